// Tests of friends, invite codes, chat, options, back key and rating (jobs 46-50) from the lobby, as the player clicks,
// and of the rules they rest on.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class FriendTests : IDisposable
{
	const string Friends = "04 - SubUI/FriendManagement", Setup = "04 - SubUI/Setup", Chat = "InGame Root/ChatSystem/ChatWindow",
		PausePage = "InGame Root/BattleProto03/BattleUI/Camera/Anchor/PausePage";

	// The chat-server stand-in, in this process for the whole run (ports another program holds are left out).
	static readonly ChatServer.Relay Relay = StartRelay();

	static ChatServer.Relay StartRelay()
	{
		ChatServer.Relay relay = new ChatServer.Relay();
		relay.Start(IPAddress.Loopback, 1, 999);
		return relay;
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static bool Until(Func<bool> done) { return Play.Until(done); }

	static bool Shown(string path) { return Play.Shown(path); }

	static string Label(string path) { return Play.Label(path); }

	// The day's pages that Main.Start opens are closed as they come up, then the lobby icon opens its page.
	static void Open(string icon, string page)
	{
		Assert.True(Until(() =>
		{
			foreach (string close in Play.DayPages)
				if (Play.Touchable(close)) Runner.Click(close);
			if (!Shown(page)) Runner.Click(icon);
			return Shown(page);
		}));
	}

	// A request another player's device sends (that player signed in earlier and keeps the session).
	static string As(GameServer.Account player, string json)
	{
		string param = "{\"session\":\"" + player.Session + "\"," + json + "}";
		return Play.Server.Handle(param, GameServer.Server.Stamp(param));
	}

	[Fact]
	public void FriendsAreFoundInvitedAcceptedGiftedAndRemoved()
	{
		GameServer.Account other = Play.ToLobby(), me = Play.ToLobby();
		Open("01 - Menu/bottom/Friend", Friends + "/Search/search");

		// A name nobody has: the search says so and offers no invite.
		Runner.Type(Friends + "/Search/input", "nobody" + Guid.NewGuid().ToString("N"));
		Runner.Click(Friends + "/Search/search");
		Assert.True(Until(() => Shown(Friends + "/Search/NoneObj")));
		Assert.False(Shown(Friends + "/Search/InviteObj"));

		// The other player is found and invited.
		Runner.Type(Friends + "/Search/input", other.Name);
		Runner.Click(Friends + "/Search/search");
		Assert.True(Until(() => Shown(Friends + "/Search/InviteObj")));
		Assert.Equal(other.Name, Label(Friends + "/Search/name_label"));
		Runner.Click(Friends + "/Search/InviteObj");
		Assert.True(Until(() => other.Invites.Contains(me.Name)));
		Assert.True(Until(() => !Shown(Friends + "/Search/InviteObj")));

		// The other player invites back and sends a gift once friends; here the invitation is accepted.
		As(other, "\"req\":64,\"name\":\"" + me.Name + "\"");
		Runner.Click(Friends + "/inviteList_Tab");
		Assert.True(Until(() => Shown(Friends + "/InviteList/slot0/accept_icon")));
		Assert.Equal(other.Name, Label(Friends + "/InviteList/slot0/name_label"));
		Runner.Click(Friends + "/InviteList/slot0/accept_icon");
		Assert.True(Until(() => Shown(Friends + "/CurrentList/slot0/sendgift_icon")));
		Assert.Contains(other.Name, me.Friends);
		Assert.Equal("1 / 20", Label(Friends + "/CurrentList/m_kCount"));

		// A gift each way: mine reaches the other player, theirs opens into keys or essence.
		Runner.Click(Friends + "/CurrentList/slot0/sendgift_icon");
		Assert.True(Until(() => other.Gifts.Contains(me.Name)));
		As(other, "\"req\":72,\"name\":\"" + me.Name + "\"");
		int key = PlayerData.instance.key, essence = PlayerData.instance.current_Essence;
		Runner.Click(Friends + "/giftList_Tab");
		Assert.True(Until(() => Shown(Friends + "/GiftList/slot0/gift_icon")));
		Runner.Click(Friends + "/GiftList/slot0/gift_icon");
		Assert.True(Until(() => Shown(Friends + "/GiftList/GiftOpen/fist/fist_0/val")));
		bool keys = PlayerData.instance.key == key + 5;
		Assert.True(keys || PlayerData.instance.current_Essence == essence + 100);
		Assert.True(Until(() => keys ? (int?)me.F["key"] == key + 5 : (int?)me.F["current_essence"] == essence + 100));
		Assert.Empty(me.Gifts);

		// The friend's page: removed on both sides.
		// (tabs switch once the gift list has its answer)
		Assert.True(Until(() => Runner.Find(Friends).GetComponent<FriendManagement>().CanSwitchTab()));
		Runner.Click(Friends + "/CurrentList/slot0");
		Assert.True(Until(() => Shown(Friends + "/CurrentInfo/RemoveButton")));
		Runner.Click(Friends + "/CurrentInfo/RemoveButton");
		Assert.True(Until(() => me.Friends.Count == 0 && other.Friends.Count == 0));
	}

	[Fact]
	public void AnotherPlayersInviteCodeGivesAServerGiftOnce()
	{
		GameServer.Account other = Play.ToLobby(), me = Play.ToLobby();
		Open("01 - Menu/bottom/Friend", Friends + "/inviteCode_Tab");
		Runner.Click(Friends + "/inviteCode_Tab");
		Assert.True(Until(() => Label(Friends + "/InviteCode/myinviteCode") == me.Code));
		Runner.Click(Friends + "/InviteCode/inviteCode_CopyObj");
		Assert.Equal(me.Code, AndroidJavaObject.Clipboard);

		// Another player's code, pasted and sent: the reward waits in the mailbox, and the code's owner counts one more use.
		AndroidJavaObject.Clipboard = other.Code;
		Runner.Click(Friends + "/InviteCode/inviteCode_PasteObj");
		Assert.Equal(other.Code, Label(Friends + "/InviteCode/inviteCode"));
		Runner.Click(Friends + "/InviteCode/inviteCode_ConfirmObj");
		Assert.True(Until(() => Label(Friends + "/InviteCode/inviteCode_Result") == "Success_InviteCode"));
		Assert.True(Until(() => PlayerData.instance.ServerGiftList.Count == 1));
		Assert.Equal(Why_ServerGift.Recommend, PlayerData.instance.ServerGiftList[0].why_ID);
		Assert.Equal(1, other.Redeems);

		// Sent again: used already, and nothing more is given.
		Runner.Click(Friends + "/InviteCode/inviteCode_ConfirmObj");
		Assert.True(Until(() => Label(Friends + "/InviteCode/inviteCode_Result") == "Fail_AlreadyUseCode_InviteCode"));
		Assert.Single(me.ServerGifts);
	}

	// A chat client on another device: the raw socket ChatSystem's frames travel on.
	static Socket Listener(int channel)
	{
		Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { ReceiveTimeout = 3000 };
		s.Connect(IPAddress.Loopback, ChatServer.Relay.PortBase + channel);
		return s;
	}

	static void Say(Socket s, string text)
	{
		byte[] body = Encoding.UTF8.GetBytes(text);
		s.Send(Encoding.ASCII.GetBytes(body.Length.ToString().PadLeft(4)));
		s.Send(body);
	}

	static void Move(int channel)
	{
		Runner.Click(Chat + "/SubmitBtn");
		Runner.Type(Chat + "/ChannelMoving/InputText", channel.ToString());
		Runner.Click(Chat + "/ChannelMoving/ok");
		Assert.Equal(channel.ToString(), Label(Chat + "/InputChannel/UILabel"));
	}

	[Fact]
	public void ChatIsRelayedOnlyWithinItsChannel()
	{
		Assert.True(Relay.Channels.Count >= 2, "no free chat ports");
		int first = Relay.Channels[0], second = Relay.Channels[1];
		Play.ToLobby();
		Runner.Click(Chat + "/MiniChatWindow");
		Assert.True(ChatSystem.instance.IsLargeWindow);
		Move(first);
		using (Socket here = Listener(first), there = Listener(second))
		{
			Runner.Frames(5);
			Say(here, "from first");
			Assert.True(Until(() => Label(Chat + "/Text List/LabelTextArea").EndsWith("from first")));

			// Each line goes to every client of the channel with ChatSystem's length header, the sender too: mine to the
			// other device and back to me.
			Runner.Type(Chat + "/SendMessage", "hello");
			string heard = string.Empty;
			byte[] got = new byte[64];
			while (!heard.EndsWith("hello"))
				heard += Encoding.UTF8.GetString(got, 0, here.Receive(got));
			Assert.Equal("  10from first   5hello", heard);
			Assert.True(Until(() => Label(Chat + "/Text List/LabelTextArea").EndsWith("hello")));

			// Moved on: the first channel's talk no longer arrives, the second's does.
			Move(second);
			Runner.Frames(5);
			Say(here, "left behind");
			Say(there, "from second");
			Assert.True(Until(() => Label(Chat + "/Text List/LabelTextArea").EndsWith("from second")));
			Runner.Frames(10);
			Assert.DoesNotContain("left behind", Label(Chat + "/Text List/LabelTextArea"));
		}
		Runner.Click(Chat + "/Close");
		Assert.False(ChatSystem.instance.IsLargeWindow);
	}

	// Lines said one after another reach the client together, in one read: each is shown as it was said.
	[Fact]
	public void ChatLinesThatArriveTogetherAreEachShown()
	{
		int channel = Relay.Channels[2];
		string[] lines = { "안녕하세요", "one", "둘 two", "three", "넷", "five", "여섯", "seven" };
		Play.ToLobby();
		Runner.Click(Chat + "/MiniChatWindow");
		Move(channel);
		using (Socket there = Listener(channel))
		{
			Runner.Frames(5);
			foreach (string line in lines)
				Say(there, line);
			Assert.True(Until(() => Label(Chat + "/Text List/LabelTextArea").EndsWith("seven")));
		}
		Assert.Equal(string.Join("\n", lines), Label(Chat + "/Text List/LabelTextArea"));
	}

	[Fact]
	public void OptionsAreSavedShownAndTheGameResetClearsTheAccount()
	{
		GameServer.Account me = Play.ToLobby();
		Open("01 - Menu/bottom/Setup", Setup + "/close");
		Assert.Equal("x1_Setup", Label(Setup + "/GameSetObj/Speed/_val"));
		foreach (string row in new[] { "BGM", "CameraView", "Speed", "League", "AutoEquip" })
			Runner.Click(Setup + "/GameSetObj/" + row + "/right");
		Assert.Equal("x2_Setup", Label(Setup + "/GameSetObj/Speed/_val"));
		Runner.Click(Setup + "/close");
		Assert.True(PlayerData.instance.x2Fast && PlayerData.instance.ingame_camera_iso_view && !PlayerData.instance.m_bIsAutoEquip);
		Assert.Equal(1, PlayerData.instance.bgmCnt);
		Assert.False(PlayerData.instance.isAutoLeague || PlayerData.instance.isSTOPLeague);

		// Game info: the versions and the device's id; the terms open in the device's browser.
		Runner.Click("01 - Menu/bottom/Setup");
		Runner.Click(Setup + "/GameInfo_tab");
		Assert.Equal(me.Uid, Label(Setup + "/GameInfoObj/m_phonUID"));
		Assert.EndsWith(" / 12.4", Label(Setup + "/GameInfoObj/vernum"));
		Runner.Click(Setup + "/GameInfoObj/term1");
		Assert.Equal("http://www.studio.example/terms_of_service.htm", Application.OpenedURLs[Application.OpenedURLs.Count - 1]);

		// Reset: the server forgets what the account saved, and the game loads again.
		Assert.True(Until(() => me.F["initHaveSlot"] != null));
		Runner.Click(Setup + "/GameInfoObj/reset");
		Assert.True(Until(() => Application.loadedLevelName == "Loading" && me.F["initHaveSlot"] == null));
		Assert.True(Until(() => Application.loadedLevelName == "Main"));
	}

	// A reset while the day's reward is on its way: its late answer meets no page, and the game loads again.
	[Fact]
	public void AResetWhileTheDaysRewardIsOnItsWayStillLoadsTheGame()
	{
		Play.ToLobby();
		Assert.True(Until(() => Shown("04 - SubUI/DailyRewardPage/close")));
		Runner.Find(Setup).GetComponent<Setup>().OnGameReset();
		Assert.True(Until(() => Application.loadedLevelName == "Loading"));
		Assert.True(Until(() => Application.loadedLevelName == "Main"));
	}

	[Fact]
	public void ASettingIsKeptAcrossStarts()
	{
		GameServer.Account me = Play.ToLobby();
		Open("01 - Menu/bottom/Setup", Setup + "/close");
		Runner.Click(Setup + "/GameSetObj/Speed/right");
		Assert.False(PlayerData.instance.x2Fast);
		Runner.Click(Setup + "/GameSetObj/Difficulty");
		Assert.Equal("normalLevel_Setup", Label(Setup + "/GameSetObj/Difficulty/_val"));
		Runner.Click(Setup + "/close");

		// The same device started again reads them back.
		Restart(me);
		Assert.True(PlayerData.instance.x2Fast);
		Assert.Equal(Difficulty.normal, PlayerData.instance.battleDifficulty);
		Open("01 - Menu/bottom/Setup", Setup + "/close");
		Assert.Equal("x2_Setup", Label(Setup + "/GameSetObj/Speed/_val"));
	}

	// The same device started again, signed in to the lobby.
	static void Restart(GameServer.Account me)
	{
		Play.Boot(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
		Assert.True(Until(() => PlayerData.instance != null && PlayerData.instance.UID == me.Uid));
		Runner.Click("LogIn Root/Pages/lobby/main");
		Assert.True(Until(() => Application.loadedLevelName == "Main" && PlayerData.instance.masterUnitDic.Count == 1));
	}

	static void Back()
	{
		Input.Press(KeyCode.Escape);
		Runner.Frames(1);
	}

	[Fact]
	public void TheBackKeyClosesTheTopPageThenAsksBeforeQuitting()
	{
		Play.ToLobby();
		Open("01 - Menu/bottom/Setup", Setup + "/close");
		Runner.Click(Setup + "/GameInfo_tab");
		Runner.Click(Setup + "/GameInfoObj/language");

		// One page a press, the top one first (the lobby's building menu, parked open at the start, is one of them).
		for (int i = 0; i < 2 && Shown(Setup + "/LanguageOptions"); i++)
			Back();
		Assert.False(Shown(Setup + "/LanguageOptions"));
		Assert.True(Shown(Setup + "/close"));
		Back();
		Assert.False(Shown(Setup));

		// Nothing left open: the exit question; no stays, yes quits.
		Back();
		Assert.True(Shown("04 - SubUI/ExitPopup/yes"));
		Runner.Click("04 - SubUI/ExitPopup/no");
		Assert.False(Shown("04 - SubUI/ExitPopup") || EngineHost.QuitRequested);
		Assert.True(Until(() => { if (!Shown("04 - SubUI/ExitPopup/yes")) Back(); return Shown("04 - SubUI/ExitPopup/yes"); }));
		Runner.Click("04 - SubUI/ExitPopup/yes");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void WinningAct2_9AsksForARatingOnceAndASummonedPlayerCanBeInvited()
	{
		GameServer.Account other = Play.ToLobby();
		string uid = Guid.NewGuid().ToString("N");
		Play.SignIn(uid, "rater" + uid.Substring(0, 6));	// this device's new account, signed up as the player types it
		GameServer.Account me = Play.Server.Accounts.Find(a => a.Uid == uid);
		Assert.True(Until(() => PlayerData.instance.masterUnitDic.Count == 1 && PlayerData.instance.gold > 0));
		Runner.Click("InGame Root/00 - Table/StageManager/act1/map1_1");
		Assert.True(Until(() => Shown("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left")));
		Runner.Click("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left");
		Assert.True(Until(() => Shown("04 - SubUI/07 - Stage Info/start")));
		Runner.Click("04 - SubUI/07 - Stage Info/start");
		Assert.True(Until(() => Shown("04 - SubUI/00 - Confirm/yes")));
		Runner.Click("04 - SubUI/00 - Confirm/yes");

		// A recommended player fights beside me (the summon page's choice); the enemies fall.
		BattleMain battle = SceneChangeManager.instance.battlemain;
		Assert.True(Until(() => battle.BATTLESTATE == EBattleState.BS_COMBAT));
		// Back pauses the fight with its page, Back again resumes it.
		Back();
		Assert.True(Shown(PausePage + "/resume") && battle.BATTLESTATE == EBattleState.BS_PAUSE);
		Back();
		Assert.True(!Shown(PausePage) && battle.BATTLESTATE == EBattleState.BS_COMBAT);
		PlayerData.instance._currentSummonID = SummonID.Friend;
		PlayerData.instance.recommandFriend = true;
		PlayerData.instance._currentSummonFriend = new FriendData { Name = other.Name };
		foreach (BaseUnit u in battle.team2Units)
		{
			u.hitPoints = 0f;
			u.ChangeUnitState(EUnitState.US_DEAD, true);
		}
		string win = "InGame Root/BattleProto03/BattleUI/Camera/Anchor/WinPage";
		Assert.True(Until(() => Shown(win + "/OkButton") || Shown(win + "/OkButton_retry/ok")));
		Runner.Frames(10);
		Runner.Find(win).GetComponent<WinPage>().currentStageID = StageID.Act2_9;	// (only act 1's stages have their enemies yet)
		Runner.Click(Shown(win + "/OkButton") ? win + "/OkButton" : win + "/OkButton_retry/ok");

		// The invitation page for the summoned player.
		string invite = "InGame Root/BattleProto03/BattleUI/Camera/Anchor/InvitePage";
		Assert.True(Shown(invite + "/send"));
		Runner.Click(invite + "/send");
		Assert.True(Until(() => other.Invites.Contains(me.Name) && !Shown(invite)));
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene));

		// The rating, a lobby page (under SubUI), back in the lobby: its button opens the store's page, and the question is not
		// kept for another win.
		GameRateReport rate = (GameRateReport)UnityEngine.Object.FindObjectOfType(typeof(GameRateReport));
		Assert.NotNull(rate);
		Runner.Click(Runner.PathOf(rate.gameObject));
		Assert.Equal("market://details?id=com.example.game", Application.OpenedURLs[Application.OpenedURLs.Count - 1]);
		Assert.False(rate.gameObject.activeSelf || PlayerPrefs.HasKey("GameRateReport"));
	}
}
