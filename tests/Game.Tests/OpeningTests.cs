// Tests of the opening pages, notices and quests, tutorials and server messages (jobs 5, 7-9), as the player clicks.
using System;
using System.Linq;
using System.Text.Json.Nodes;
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
		ClGlobal.initGameData = false;	// as in Play.ToLobby: a new process's prefabs get their animation events again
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

	static GameServer.Account Account(string uid) { return Play.Server.Accounts.Find(a => a.Uid == uid); }

	// Signed in and in the lobby, the opening skipped where it plays.
	static string Lobby(string uid, string dir = null)
	{
		dir = SignIn(uid, dir);
		Assert.True(Until(() => Application.loadedLevelName == "Cutscene" || Application.loadedLevelName == "Main"));
		if (Application.loadedLevelName == "Cutscene")
		{
			Assert.True(Until(() => Shown("CutsceneManager/skip")));
			Runner.Frames(2);
			Runner.Click("CutsceneManager/skip");
		}
		Assert.True(Until(() => Application.loadedLevelName == "Main" && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene
			&& PlayerData.instance.masterUnitDic.Count == 1 && PlayerData.instance.gold > 0));
		return dir;
	}

	const string Step = "04 - SubUI/14 - Tutorial/right/message", Ok = "04 - SubUI/14 - Tutorial/right/OkButton1", Reward = "04 - SubUI/28 - TutorialReward";

	static int Saved(GameServer.Account a, int chain)
	{
		JsonArray done = a.F["Tutorial_doneIdx"] as JsonArray;
		return done == null || done.Count <= chain ? -1 : (int)done[chain];
	}

	static void Next(int times)
	{
		for (int i = 0; i < times; i++)
		{
			Runner.Click(Ok);
			Runner.Frames(2);
		}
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

	[Fact]
	public void ANewPlayersLobbyTutorialLeadsToTheFirstBattleAndIsKeptDone()
	{
		string uid = NewAccount();
		GameServer.Account a = Account(uid);
		string dir = Lobby(uid);
		Assert.True(Until(() => Shown(Step) && Label(Step) == "tutorial_Main1_1_0"));
		Assert.True(PlayerData.instance.tutorialmode);

		// Step 7's OK puts up the first quest (its notice is saved, 32) and its reward page over step 9.
		Next(8);
		Assert.Equal("tutorial_Main1_1_9", Label(Step));
		Assert.True(Shown(Reward) && Shown("Managers/Notices/0/base_icon"));
		Assert.Equal("quest_icon", Runner.Find("Managers/Notices/0/base_icon").GetComponent<UISprite>().spriteName);
		Assert.True(Until(() => a.F["Stack_TutorialNotice"] is JsonArray stack && stack.Count == 1 && (int)stack[0] == (int)BaseNoticeID.Quest_1_1));
		Runner.Click(Reward + "/ok");
		Next(2);

		// Steps 12 to 14 wait for the player's own clicks: the building, its battle half (the stage page), start.
		Assert.Equal("tutorial_Main1_1_12", Label(Step));
		Assert.False(Shown(Ok));
		BattleTests.OpenStage(1, 1);
		Assert.True(Until(() => Label(Step) == "tutorial_Main1_1_14"));
		Runner.Click("04 - SubUI/07 - Stage Info/start");
		Assert.Equal(SceneID.LoadingforLocalBattle, SceneChangeManager.instance.CurrentSceneID);
		Assert.False(PlayerData.instance.tutorialmode);
		Assert.True(Until(() => Saved(a, 0) == 15));

		// The next start keeps it done (a later chain may follow).
		Lobby(uid, dir);
		Runner.Frames(10);
		Assert.Equal(15, PlayerData.instance.tutorial_doneIdx[0]);
		Assert.False(Shown(Step) && Label(Step).StartsWith("tutorial_Main1_1_"));
	}

	// Back while a tutorial step is up closes no page and asks nothing (PanelDepthManager looks for it in the SubUI).
	[Fact]
	public void BackIsRefusedWhileATutorialStepIsUp()
	{
		Lobby(NewAccount());
		Assert.True(Until(() => Shown(Step) && Label(Step) == "tutorial_Main1_1_0"));
		Func<string> pages = () => string.Join(",", Runner.Find("04 - SubUI").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
		string before = pages();
		for (int i = 0; i < 2; i++)
		{
			Input.Press(KeyCode.Escape);
			Runner.Frames(1);
		}
		Assert.Equal(before, pages());
		Assert.False(Shown("04 - SubUI/ExitPopup"));
	}

	[Fact]
	public void TheFirstQuestsNoticeIsShownAndItsRubiesArePaidOnStage12()
	{
		string uid = NewAccount();
		GameServer.Account a = Account(uid);
		a.F["currentStageidx"] = 11;
		a.F["Tutorial_doneIdx"] = new JsonArray(15);
		a.F["Stack_TutorialNotice"] = new JsonArray((int)BaseNoticeID.Quest_1_1);
		string dir = Lobby(uid);

		// The notice opens the quest's page (Main.OnQuest): seven rubies, not yet earned.
		Assert.True(Until(() => Shown("Managers/Notices/0/base_icon")));
		Runner.Click("Managers/Notices/0/base_icon");
		Assert.True(Shown(Reward));
		Assert.Equal("tutorial_quest_1_1_title", Label(Reward + "/title_label"));
		Assert.Equal("7", Label(Reward + "/val_label"));
		Runner.Click(Reward + "/ok");
		Assert.False(Shown(Reward));
		Assert.Equal(0, PlayerData.instance.cash);

		// On stage 12 the quest is done: its notice goes (32) and its page, now complete, pays on OK (170).
		a.F["currentStageidx"] = 12;
		Lobby(uid, dir);
		Assert.True(Until(() => Shown(Reward) && Label(Step) == "tutorial_Main1_2_0"));
		Assert.False(Shown("Managers/Notices/0/base_icon"));
		Assert.True(Until(() => a.F["Stack_TutorialNotice"] is JsonArray stack && stack.Count == 0));
		Runner.Click(Reward + "/ok");
		Assert.Equal(7, PlayerData.instance.cash);
		Assert.True(Until(() => (int?)a.F["cash"] == 7));
		Assert.True(Until(() => Label("01 - Menu/top_Manager/Cash/cash_val") == "7"));
	}

	[Fact]
	public void TheQuestIsPaidOnceAndItsTutorialIsSavedAtItsEndAndNotPlayedAgain()
	{
		string uid = NewAccount();
		GameServer.Account a = Account(uid);
		a.F["currentStageidx"] = 12;
		a.F["Tutorial_doneIdx"] = new JsonArray(15);
		string dir = Lobby(uid);
		Assert.True(Until(() => Shown(Reward) && Label(Step) == "tutorial_Main1_2_0"));

		// The tutorial's OK pays; the reward page's OK after it only moves the tutorial on.
		Next(1);
		Assert.Equal(7, PlayerData.instance.cash);
		Runner.Click(Reward + "/ok");
		Assert.Equal("tutorial_Main1_2_2", Label(Step));
		Assert.Equal(7, PlayerData.instance.cash);
		Assert.Equal(-1, Saved(a, 1));

		// Its last OK (step 4) opens the second party, saves the chain (30) and goes on to Main1_3; the next start goes on after it.
		Next(3);
		Assert.Equal("tutorial_Main1_3_0", Label(Step));
		Assert.True(Until(() => Saved(a, 1) == 5 && (bool)((JsonArray)a.F["PartyslotCanUse"])[1]));
		Lobby(uid, dir);
		Runner.Frames(10);
		Assert.False(Shown(Reward));
		Assert.Equal("tutorial_Main1_3_0", Label(Step));
		Assert.Equal(5, PlayerData.instance.tutorial_doneIdx[1]);
		Assert.Equal(7, PlayerData.instance.cash);
		Assert.Equal(7, (int)a.F["cash"]);
	}

	[Fact]
	public void AtStage4TheStoreTutorialRunsToItsEndAndTheNextStageStaysOpen()
	{
		string uid = NewAccount();
		GameServer.Account a = Account(uid);
		a.F["currentStageidx"] = 4;
		string dir = Lobby(uid);

		// Main.Start begins Event_4 on stage 3's map; its first OK moves the player to stage 4 (6) and its last ends and saves it (30).
		Assert.True(Until(() => Shown(Step) && Label(Step) == "tutorial_Event_4_0"));
		Assert.Equal(3, PlayerData.instance.currentStageidx);
		Next(1);
		Assert.Equal("tutorial_Event_4_1", Label(Step));
		Assert.Equal(4, PlayerData.instance.currentStageidx);
		Next(1);
		Assert.False(PlayerData.instance.tutorialmode);
		Assert.True(Until(() => Saved(a, (int)TutorialType.Event_4) == 2 && (int)a.F["currentStageidx"] == 4));

		// The next start keeps stage 4 (stage 5 open) and goes on to the store tour.
		Lobby(uid, dir);
		Assert.True(Until(() => Shown(Step) && Label(Step) == "tutorial_Event_6_0"));
		Assert.Equal(4, PlayerData.instance.currentStageidx);
	}

	[Fact]
	public void TheGuardianTutorialPausesTheBattleUntilThePlayerUsesTheGuardian()
	{
		string uid = NewAccount();
		GameServer.Account a = Account(uid);
		Play.TutorialsDone(a);
		((JsonArray)a.F["Tutorial_doneIdx"])[108] = -1;
		Lobby(uid);
		BattleTests.OpenStage(1, 2);
		BattleTests.StartStage();

		// The party's guardian is ready: GuardianManager.Active_Wait pauses the fight for the tutorial's five steps.
		const string Guide = "InGame Root/BattleProto03/BattleUI/IngameTutorial";
		BattleMain battle = SceneChangeManager.instance.battlemain;
		Assert.True(Until(() => Label(Guide + "/TutoObj/message") == "tutorial_guardian_0"));
		Assert.True(Shown(Guide + "/NextIcon"));
		Assert.Equal(EBattleState.BS_PAUSE, battle.BATTLESTATE);
		for (int step = 0; step < 4; step++)
		{
			Assert.Equal("tutorial_guardian_" + step, Label(Guide + "/TutoObj/message"));
			Runner.Click(Guide + "/NextIcon");
		}
		Assert.Equal("tutorial_guardian_4", Label(Guide + "/TutoObj/message"));
		Assert.False(Shown(Guide + "/NextIcon"));
		Assert.Equal(EBattleState.BS_PAUSE, battle.BATTLESTATE);

		// The last step waits for the guardian's own icon; using it ends the tutorial (saved, 30) and the fight goes on.
		Runner.Click("InGame Root/BattleProto03/BattleUI/team1Guardian/icon_collider");
		Assert.Equal(EBattleState.BS_COMBAT, battle.BATTLESTATE);
		Assert.False(Shown(Guide + "/TutoObj/message"));
		Assert.True(Until(() => Saved(a, 108) == 5));
	}

	// Event_2's recruit ends in the equipment tutorial (Event_90): the leader's equipment list holds the new account's two books
	// (its first inventory, 21), and pressing one and equipping it moves the tutorial from step 6 to 8.
	[Fact]
	public void TheEquipmentTutorialEquipsABookOfTheNewAccountsInventory()
	{
		string uid = NewAccount();
		Account(uid).F["Tutorial_doneIdx"] = new JsonArray(15, -1, -1, 6);	// the first battle's and Act1_2's tutorials behind
		Lobby(uid);
		Assert.True(Until(() => Shown(Step) && Label(Step) == "tutorial_Event_2_0"));
		string equip = "04 - SubUI/ItemEquip/", slot = equip + "Inventory/ItemSlot/slot", party = "01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/MainSlot/01 - Stateicon/button";
		foreach (string[] press in new[] { new[] { Ok, "Event_2_1" }, new[] { "01 - Menu/bottom/Search", "Event_2_2" }, new[] { "04 - SubUI/SearchUnit/SelectMode/NormalSearch", "Event_2_3", "04 - SubUI/SearchUnit/CloseObj" },
			new[] { "04 - SubUI/SearchUnit/SearchCloseObj", "Event_2_4" }, new[] { "04 - SubUI/SearchUnitPlace/Kingdom/icon", "Event_2_5" }, new[] { "04 - SubUI/Confirm_Place/yes", "Event_2_7" },
			new[] { "04 - SubUI/RandomSlotPack/close", "Event_2_7" }, new[] { "04 - SubUI/00 - Confirm/yes", "Event_2_9" }, new[] { Ok, "Event_90_0" }, new[] { Ok, "Event_90_1" },
			new[] { party, "Event_90_2" }, new[] { "Knight Root/UI/Units/unit0/info", "Event_90_3" }, new[] { "04 - SubUI/04 - Unit Info/IventoryEditButton", "Event_90_4" },
			new[] { Ok, "Event_90_5" }, new[] { Ok, "Event_90_6" } })
		{
			Assert.True(Until(() => Play.Touchable(press[0]) && (press.Length < 3 || Shown(press[2]))));	// the recruit's prices come first (203)
			Runner.Click(press[0]);
			Runner.Frames(2);	// a player's next touch comes a frame or more later (the places' page takes its replies from Start)
			Assert.True(Until(() => Label(Step) == "tutorial_" + press[1]), press[0]);
		}
		Assert.Equal("power_destruction", Runner.Find(slot + "1/Item/icon").GetComponent<UISprite>().spriteName);
		Assert.True(Shown(slot + "0/Item") && !Shown(slot + "2/Item"));
		Runner.Drag(slot + "0/Item", slot + "0/Item");
		Assert.Equal("tutorial_Event_90_7", Label(Step));
		Runner.Click(equip + "Confirm/ok");
		Assert.Equal("tutorial_Event_90_8", Label(Step));
		Assert.Equal(PowerSkillID.Destruction, PlayerData.instance.masterUnitDic[0].m_ePSkillID);
	}
}
