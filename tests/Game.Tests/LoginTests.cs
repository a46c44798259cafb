// Tests of signing in, making an account and the first load (jobs 2-5): Title, Loading, Cutscene, then Main.
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class LoginTests
{
	// Runs frames (game time at 30 a second, a little real time for the server's replies) until done holds.
	public static bool Until(Func<bool> done, int frames = 3000)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			Runner.Frames(1);
			Thread.Sleep(2);
		}
		return done();
	}

	static bool Shown(string path)
	{
		GameObject go = Runner.Find(path);
		return go != null && go.activeInHierarchy;
	}

	static GameServer.Account AccountOf(string uid)
	{
		return Play.Server.Accounts.Find(a => a.Uid == uid);
	}

	// A new device whose Google id the server does not know: sign-in, Start, and the nickname page is up.
	static string NewDevice(string uid)
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", uid);
		string dir = Play.Boot();
		Assert.True(Until(() => Shown("LogIn Root/GoogleLoginDesc/confirm")));
		Runner.Click("LogIn Root/GoogleLoginDesc/confirm");
		Runner.Click("LogIn Root/Pages/lobby/main");
		Assert.True(Until(() => Shown("PlayerData/typingForMobile/submit")));
		return dir;
	}

	static void Submit(string nick)
	{
		Runner.Type("PlayerData/typingForMobile/m_InputName", nick);
		Runner.Click("PlayerData/typingForMobile/submit");
	}

	[Fact]
	public void NewPlayerGetsAnAccountOnlyWithAFreeNickname()
	{
		string uid = Guid.NewGuid().ToString("N"), nick = "hero" + uid.Substring(0, 6);
		string other = Guid.NewGuid().ToString("N"), taken = "taken" + other.Substring(0, 6);
		Play.Server.Handle("{\"req\":800,\"NickName\":\"" + taken + "\",\"UID\":\"" + other + "\"}",
			GameServer.Server.Stamp("{\"req\":800,\"NickName\":\"" + taken + "\",\"UID\":\"" + other + "\"}"));
		NewDevice(uid);

		// Empty: the client refuses it itself and sends nothing.
		Submit("");
		Runner.Frames(30);
		Assert.Equal("Invalid_Name", Runner.Find("PlayerData/warning/_message").GetComponent<UILabel>().text);
		Assert.True(Shown("PlayerData/typingForMobile/submit"));
		Runner.Click("PlayerData/warning/Closeobj");

		// Another player's: the server refuses it and the page asks again.
		Submit(taken);
		Assert.True(Until(() => Shown("PlayerData/warning") && Shown("PlayerData/typingForMobile/submit")));
		Assert.Equal("SERVER_ERROR_NAMEEXISTS", Runner.Find("PlayerData/warning/_message").GetComponent<UILabel>().text);
		Assert.Null(AccountOf(uid));
		Runner.Click("PlayerData/warning/Closeobj");

		Submit(nick);
		Assert.True(Until(() => Application.loadedLevelName == "Loading"));
		Assert.Equal(nick, AccountOf(uid).Name);
		Assert.Equal(nick, PlayerData.instance.Playername);
	}

	// The PC start: a sign-in refused for a wrong password leaves Start to be tapped again, and the next try gets in.
	[Fact]
	public void APcSignInRefusedCanBeTriedAgain()
	{
		string nick = "pc" + Guid.NewGuid().ToString("N").Substring(0, 8), create = "{\"req\":1,\"nickname\":\"" + nick + "\",\"password\":\"secret\"}";
		Play.Server.Handle(create, GameServer.Server.Stamp(create));
		Play.Boot();
		Runner.Frames(2);
		titlePagesManager title = Runner.Find("LogIn Root/Pages").GetComponent<titlePagesManager>();
		PlayerData.instance.Playername = nick;
		PlayerData.instance.Playerpassword = "wrong";
		title.OnPcVersionStart();
		Assert.True(Until(() => Shown("PlayerData/warning")));
		Runner.Click("PlayerData/warning/Closeobj");

		PlayerData.instance.Playerpassword = "secret";
		title.OnPcVersionStart();
		Assert.True(Until(() => Application.loadedLevelName == "Loading"));
	}

	[Fact]
	public void NewAccountLoadsPlaysTheOpeningAndIsSignedInAgainOnTheNextStart()
	{
		string uid = Guid.NewGuid().ToString("N"), nick = "hero" + uid.Substring(0, 6);
		string dir = NewDevice(uid);
		Submit(nick);

		// The first load ends in the opening, with the server's new-account values.
		Assert.True(Until(() => Application.loadedLevelName == "Cutscene"));
		Assert.True(PlayerData.instance.Load_StartLoadNET_Done);
		Assert.Equal(10000, PlayerData.instance.gold);
		Assert.Equal(30, PlayerData.instance.key);
		Assert.Equal(1, PlayerData.instance.currentStageidx);
		Assert.True(Until(() => Shown("CutsceneManager/skip")));
		Runner.Frames(2);
		Runner.Click("CutsceneManager/skip");
		Assert.True(Until(() => Application.loadedLevelName == "Main"));
		Assert.True(PlayerData.instance.isHaveseenOpening);

		// Started again: signed in at once, Start loads the same account straight into Main.
		bool asked = false;
		Play.Boot(dir);
		Assert.True(Until(() => PlayerData.instance != null && PlayerData.instance.UID == uid));
		Runner.Click("LogIn Root/Pages/lobby/main");
		Assert.True(Until(() => (asked |= Shown("PlayerData/typingForMobile")) || Application.loadedLevelName == "Main"));
		Assert.False(asked);
		Assert.Equal(nick, PlayerData.instance.Playername);
		Assert.Single(Play.Server.Accounts.FindAll(a => a.Uid == uid));
	}
}
