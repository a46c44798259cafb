// Tests of the opening pages, notices and quests, tutorials and server messages (jobs 5, 7-9), as the player clicks.
using System;
using UnityEngine;
using Xunit;

public class OpeningTests : IDisposable
{
	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static bool Until(Func<bool> done) { return Play.Until(done); }

	static bool Shown(string path) { return Play.Shown(path); }

	static string Label(string path) { return Play.Label(path); }

	// A new account's device signed in; the title's start button pressed.
	static string SignIn(string uid, string dir = null)
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", uid);
		bool known = dir != null;
		dir = Play.Boot(dir);
		if (!known)
		{
			Assert.True(Until(() => Shown("LogIn Root/GoogleLoginDesc/confirm")));
			Runner.Click("LogIn Root/GoogleLoginDesc/confirm");
		}
		Assert.True(Until(() => PlayerData.instance != null && PlayerData.instance.UID == uid));
		Runner.Click("LogIn Root/Pages/lobby/main");
		return dir;
	}

	static string NewAccount()
	{
		string uid = Guid.NewGuid().ToString("N"), param = "{\"req\":800,\"NickName\":\"page" + uid.Substring(0, 6) + "\",\"UID\":\"" + uid + "\"}";
		Play.Server.Handle(param, GameServer.Server.Stamp(param));
		return uid;
	}

	[Fact]
	public void TheOpeningsPagesAreTappedThroughToTheLobbyAndNotShownAgain()
	{
		string uid = NewAccount();
		string dir = SignIn(uid);
		Assert.True(Until(() => Application.loadedLevelName == "Cutscene" && Shown("CutsceneManager/click")));
		CutsceneManager pages = Runner.Find("CutsceneManager").GetComponent<CutsceneManager>();
		for (int page = 0; page < 3; page++)
		{
			Assert.Equal(page, pages.index);
			Runner.Frames(2);
			Runner.Click("CutsceneManager/click");
		}
		Assert.True(Until(() => Application.loadedLevelName == "Main"));
		Assert.True(PlayerData.instance.isHaveseenOpening);

		// The next start goes straight to the lobby.
		bool opening = false;
		SignIn(uid, dir);
		Assert.True(Until(() => (opening |= Application.loadedLevelName == "Cutscene") || Application.loadedLevelName == "Main"));
		Assert.False(opening);
	}

	[Fact]
	public void AServerTurnedOffOnItsConsoleAnswersWithItsMessageUntilTurnedOn()
	{
		Play.ToLobby();
		Assert.Equal("server off: Back at noon", Play.Server.Command("off Back at noon"));
		try
		{
			// The stage page asks for its costs (188); the answer is ERC_SERVEROFF and the message runs on the ticker.
			Runner.Click("InGame Root/00 - Table/StageManager/act1/map1_1");
			Assert.True(Until(() => Shown("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left")));
			Runner.Click("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left");
			Assert.True(Until(() => PlayerData.instance.server_message.message_label.text == "Back at noon"));
			Assert.True(Shown("PlayerData/server_message/message_label"));
		}
		finally { Play.Server.Command("on"); }
		Runner.Click("04 - SubUI/07 - Stage Info/close");
		BattleTests.OpenStage(1, 1);
		Assert.True(Until(() => Label("04 - SubUI/07 - Stage Info/stageKey") == "- 1"));
	}
}
