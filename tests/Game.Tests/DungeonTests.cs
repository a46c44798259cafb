// Tests of dungeons and the bandit raid, invasions and restores, buildings (jobs 15-17) from the lobby, as the player clicks,
// and of the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class DungeonTests : IDisposable
{
	const string Info = "04 - SubUI/31 - Dungeon Info", Win = "InGame Root/BattleProto03/BattleUI/Camera/Anchor/WinPage";

	GameServer.Account account;

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static BattleMain Battle { get { return SceneChangeManager.instance.battlemain; } }

	// A player who has reached the first dungeon (the index the tutorial of stage 12 opens), in the lobby.
	void ToDungeonLobby(bool bandits = false)
	{
		account = Play.ToLobby(null, a => { a.F["currentDungeonidx"] = 1; a.F["BanditTutorialDone"] = bandits ? 1 : 0; });
	}

	// The day's pages Main.Start opens one after another (daily reward, chance card, away report, PvP list, as the day
	// and the server's lists have them), each closed once as the player does, until none comes for five seconds; an item
	// card's item page (which holds the lobby's notices) is closed when it shows.
	static void CloseDayPages()
	{
		string[] buttons = { "DailyRewardPage/close", "DayChanceSelect/cards/Card1/back", "DayChanceSelect/Close", "00 - ExpeditionResult/Frame/ok", "PvpListPage/close" };
		int calm = 0, next = 0;
		Assert.True(Until(() =>
		{
			int up = Array.FindIndex(buttons, next, b => Shown("04 - SubUI/" + b));
			if (Shown("04 - SubUI/10 - AddItemResult/close")) Runner.Click("04 - SubUI/10 - AddItemResult/close");
			if (up < 0) return ++calm > 150;
			if (!Play.Touchable("04 - SubUI/" + buttons[up])) return false;	// the chance cards while they are dealt
			Runner.Frames(30);	// a second's look, while the page's own request is answered
			Runner.Click("04 - SubUI/" + buttons[up]);
			next = up + 1;
			calm = 0;
			return false;
		}));
	}

	// The lobby's notice icon that calls the given Main function (NoticeListManagerMain gives each icon its function).
	static void ClickNotice(string function)
	{
		string icon = null;
		Assert.True(Until(() => (icon = Enumerable.Range(0, 5).Select(i => "Managers/Notices/main/" + i + "/base_icon")
			.FirstOrDefault(p => Shown(p) && Runner.Find(p).GetComponent<UIButtonMessage>().functionName == function)) != null));
		Runner.Click(icon);
	}

	// The dungeon's building, then its page with the server's costs.
	static void OpenDungeon()
	{
		Runner.Click("InGame Root/00 - Table/DungeonManager/Dungeon1");
		Assert.True(Until(() => Shown(Info + "/start")));
	}

	static void StartDungeon()
	{
		Runner.Click(Info + "/start");
		Assert.True(Until(() => Shown("04 - SubUI/00 - Confirm/yes")));
		Runner.Click("04 - SubUI/00 - Confirm/yes");
	}

	// The fight's enemies fall at once (the player's one swordsman is no match for a dungeon), then the result page is up.
	static void Rout()
	{
		Assert.True(Until(() => Battle.BATTLESTATE == EBattleState.BS_COMBAT));
		foreach (BaseUnit u in Battle.team2Units)
		{
			u.hitPoints = 0f;
			u.ChangeUnitState(EUnitState.US_DEAD, true);
		}
		Assert.True(Until(() => Shown(Win)));
		Runner.Frames(10);
	}

	[Fact]
	public void ADungeonIsFoughtFromItsPageAndPaysTheServersReward()
	{
		ToDungeonLobby();
		OpenDungeon();
		Assert.Equal("- 3", Label(Info + "/stageKey"));
		Assert.Equal("- 1000", Label(Info + "/stageCost"));
		Assert.Equal("+ 2000", Label(Info + "/stageReward"));
		StartDungeon();
		Assert.True(Until(() => (int)account.F["key"] == 27 && (int)account.F["gold"] == 9000));
		Rout();
		Assert.Equal(5, Battle.team2Units.Count);
		Assert.Equal("+2000", Label(Win + "/gold/value"));
		Assert.True(Until(() => (int)account.F["gold"] == 11000));
		Runner.Click(Shown(Win + "/OkButton") ? Win + "/OkButton" : Win + "/OkButton_retry/ok");
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene));
		Assert.True(Shown("InGame Root/00 - Table/DungeonManager/Dungeon1"));
	}

	[Fact]
	public void ABanditRaidIsKeptShownOnTheMapAndFoughtWithoutAKey()
	{
		ToDungeonLobby(true);
		CloseDayPages();
		// The raid timer runs out again and again until its 30% chance strikes (GameMain.BanditTimerEvent).
		Assert.True(Until(() =>
		{
			if (!PlayerData.instance.BanditOutbreak) GameMain.instance._banditTimerMan.Seconds = 0.01f;
			return PlayerData.instance.BanditOutbreak;
		}));
		Assert.True(RewardWindow.instance.bshow);
		Assert.True(Until(() => account.F["Bandit_Outbreak"] != null && (bool)account.F["Bandit_Outbreak"] && (int)account.F["Bandittime_Where"] == 1));
		ClickNotice("OnBandit");
		DungeonManager dungeons = GameObject.Find("InGame Root/00 - Table/DungeonManager").GetComponent<DungeonManager>();
		Assert.Equal("Dungeon1", dungeons.currentDungeonObj.name);
		Assert.True(Main_MainCamea.instance.doing_StartZoom);
		Assert.Equal(new Vector3(-15.1f, 26.67303f, 4f), dungeons.target_Pos);
		OpenDungeon();
		Assert.Equal("", Label(Info + "/stageKey"));
		int gold = PlayerData.instance.gold, key = PlayerData.instance.key;
		StartDungeon();
		Assert.True(Until(() => (int)account.F["gold"] == gold - 1000));
		Assert.Equal(key, (int)account.F["key"]);
		Rout();
		Runner.Click(Shown(Win + "/OkButton") ? Win + "/OkButton" : Win + "/OkButton_retry/ok");
		Assert.False(PlayerData.instance.BanditOutbreak);
		Assert.True(Until(() => !(bool)account.F["Bandit_Outbreak"]));
	}

	const string Menu = "04 - SubUI/57 - BuildingInfoSlideMenu/root", Upgrade = "04 - SubUI/00 - BuildingUpgradePopup";

	static StageUI Building(int act, int stage)
	{
		return GameObject.Find("InGame Root/00 - Table/StageManager/act" + act + "/map" + act + "_" + stage).GetComponent<StageUI>();
	}

	// A building's menu, its battle half, the stage page's start and yes, until the fight is on.
	static void FightFrom(int act, int stage)
	{
		Runner.Click("InGame Root/00 - Table/StageManager/act" + act + "/map" + act + "_" + stage);
		Assert.True(Until(() => Shown(Menu + "/Left")));
		Runner.Click(Menu + "/Left");
		Assert.True(Until(() => Shown("04 - SubUI/07 - Stage Info/start")));
		Runner.Click("04 - SubUI/07 - Stage Info/start");
		Assert.True(Until(() => Shown("04 - SubUI/00 - Confirm/yes")));
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => Battle != null && Battle.BATTLESTATE == EBattleState.BS_COMBAT));
	}

	[Fact]
	public void ABuildingIsUpgradedForGoldAndLevelsUpWhenItsTimerEnds()
	{
		account = Play.ToLobby(null, a => a.F["currentStageidx"] = 9);
		Runner.Click("InGame Root/00 - Table/StageManager/act1/map1_7");
		Assert.True(Until(() => Shown(Menu + "/Right")));
		Runner.Click(Menu + "/Right");
		Assert.True(Until(() => Shown(Upgrade + "/YesButton")));
		Assert.Equal("Lv1", Label(Upgrade + "/Middle/Label_Level"));
		Assert.Equal("Lv2", Label(Upgrade + "/Middle/Label_NextLevel"));
		Assert.Equal("500", Label(Upgrade + "/Middle/Label_Cost"));
		int gold = PlayerData.instance.gold;
		Runner.Click(Upgrade + "/YesButton");
		Assert.True(Until(() => (int)account.F["gold"] == gold - 500 && PlayerData.instance.gold == gold - 500));
		StageUI building = Building(1, 7);
		Assert.True(Until(() => building.GS_BuildingUpgrade));
		Assert.InRange(building.GS_BuildingConstructTimer, 55f, 60f);
		building.GS_BuildingConstructTimer = 0.5f;	// the minute passes
		Assert.True(Until(() => (int)account.F["buildinglevel"][6] == 2));
		Assert.Equal(2, building.GS_BuildingLevel);
		Assert.False(building.GS_BuildingUpgrade);
		Runner.Frames(5);
		Assert.Contains("Lv.2", Runner.Labels().Values);
	}

	[Fact]
	public void TheKeyBuildingGivesItsLevelsKeysAndThenWaitsItsHour()
	{
		account = Play.ToLobby(null, a => { a.F["currentStageidx"] = 13; a.F["buildinglevel"][11] = 4; });
		StageUI building = Building(1, 12);
		GameObject harvest = CommonUtil.RecursiveFind(building.gameObject, "HarvestNormal");
		Assert.True(Until(() => harvest.activeInHierarchy));
		int key = PlayerData.instance.key;
		Runner.Click(Runner.PathOf(harvest));
		Assert.True(Until(() => (int)account.F["key"] == key + 3 && PlayerData.instance.key == key + 3));	// level 4: the config's third step
		Assert.True(Until(() => account.F["harvesttime"][0].ToJsonString() != "0"));
		Assert.False(harvest.activeInHierarchy);
		Assert.InRange(building.GS_HavestSecond, 3590f, 3600f);
	}

	// The item-box building (act 5's twelfth) at level 2 gives the config's first box, a wood box, on the work-result page:
	// it opens on a tier 1 item, which the server keeps, and only then may the page close.
	[Fact]
	public void TheItemBoxBuildingGivesABoxThatOpensOnAnItemTheServerKeeps()
	{
		account = Play.ToLobby(null, a => { a.F["currentStageidx"] = 61; a.F["buildinglevel"][59] = 2; });
		GameObject harvest = CommonUtil.RecursiveFind(Building(5, 12).gameObject, "HarvestNormal");
		Assert.True(Until(() => harvest.activeInHierarchy));
		Runner.Click(Runner.PathOf(harvest));
		const string box = "04 - SubUI/22 - WorkDoneManager/Explorer/RewordBoxManager/box", close = "04 - SubUI/22 - WorkDoneManager/CloseButton";
		Assert.True(Until(() => Shown(box + "0")));
		Assert.Equal("WoodBox", Label(box + "0/name"));
		Assert.False(Shown(box + "1") || Shown(close));
		Runner.Click(box + "0");
		ItemID item = PlayerData.instance.Stack_rewardItem.item[0].itemID;
		Assert.Equal(1, ItemDB.Get_tier_Item(item));
		Assert.Equal(item.ToString(), Label(box + "0/name"));
		Assert.True(Shown(close));
		Assert.True(Until(() => (int?)account.F["InventoryCount"] == 1 && (int)account.F["InventoryID"][0] == (int)item));
	}

	// A player past stage 9 whose stage 7 lies in ruins (no HP left), on its restore question.
	void ToRuinedLobby()
	{
		account = Play.ToLobby(null, a =>
		{
			a.F["currentStageidx"] = 9;
			a.F["StageCount"] = 85;
			a.F["StageCurrentHP"] = new System.Text.Json.Nodes.JsonArray(Enumerable.Range(0, 85).Select(i => (System.Text.Json.Nodes.JsonNode)(i == 7 ? 0 : 10)).ToArray());
		});
		Runner.Click("InGame Root/00 - Table/StageManager/act1/map1_7");
		Assert.True(Until(() => Shown("04 - SubUI/00 - UseConfirm/yes")));
	}

	[Fact]
	public void ARuinIsRestoredFor7000GoldOverTenMinutes()
	{
		ToRuinedLobby();
		int gold = PlayerData.instance.gold;
		Runner.Click("04 - SubUI/00 - UseConfirm/yes");
		Assert.True(Until(() => (int)account.F["gold"] == gold - 7000 && account.F["recovertime"][7].ToJsonString() != "0"));
		StageUI ruin = Building(1, 7);
		Assert.True(ruin.doing_restore);
		RestoreData timer = PlayerData.instance.RestoreStage_List.Find(r => r.stageID == StageID.Act1_7);
		Assert.InRange(timer.GetRemainTime(), 590f, 600f);
		// Ten minutes pass, one HP a minute (RestoreTimerManager).
		Assert.True(Until(() =>
		{
			timer.Deltaseconds = 61f;
			timer.SumRemainTime(60f);
			return !PlayerData.instance.RestoreStage_List.Contains(timer);
		}));
		Runner.Frames(2);
		Assert.True(PlayerData.instance.StageCurrentHP[7] > 0f);
		Assert.True(ruin.restore && !ruin.doing_restore);
	}

	// A restore bought, then the game left: its ten minutes over by the server's clock, the next start finds the stage whole.
	[Fact]
	public void ARestoreOverWhileAwayLeavesTheStageWholeAtTheNextStart()
	{
		ToRuinedLobby();
		Runner.Click("04 - SubUI/00 - UseConfirm/yes");
		Assert.True(Until(() => account.F["recovertime"][7].ToJsonString() != "0" && (int?)account.F["RestoreStage_Count"] == 1));
		account.F["recovertime"][7] = (long)account.F["recovertime"][7] - 600;
		Play.SignIn(account.Uid);
		Assert.Equal(10f, PlayerData.instance.StageCurrentHP[7]);
		Assert.Empty(PlayerData.instance.RestoreStage_List);
		Assert.False(Building(1, 7).CheckISDestroyed());
	}

	[Fact]
	public void ARestoreIsRefusedWithoutTheGold()
	{
		ToRuinedLobby();
		int gold = PlayerData.instance.gold = 6999, kept = (int)account.F["gold"];	// the rest spent
		Runner.Click("04 - SubUI/00 - UseConfirm/yes");
		Assert.True(Until(() => Shown("04 - SubUI/00 - Warning")));
		Runner.Frames(10);
		Assert.Equal(gold, PlayerData.instance.gold);
		Assert.Equal(kept, (int)account.F["gold"]);
		Assert.Equal("0", account.F["recovertime"][7].ToJsonString());
		Assert.Empty(PlayerData.instance.RestoreStage_List);
	}

	// The restore question answered no, a whole stage's fight then starts (StageInfo.Confirm_No ends the restore question).
	[Fact]
	public void ARestoreRefusedLeavesTheNextFightFree()
	{
		ToRuinedLobby();
		Runner.Click("04 - SubUI/00 - UseConfirm/no");
		Assert.True(Until(() => !Shown("04 - SubUI/00 - UseConfirm/yes")));
		FightFrom(1, 8);
	}

	// A player past stage 9, the dungeon tutorial done (the invasion timer runs), of the rating given (his tier's league items
	// taken), in the lobby with another player's party on his invasion list; then the invasion timer runs out again and
	// again (InvasionTimerManager: an opponent loaded at 90 s, the attack at 0) until done.
	void Invade(int elo, Func<bool> done)
	{
		GameServer.Account other = Play.ToLobby();
		Assert.True(Until(() => other.F["readyslot"] is System.Text.Json.Nodes.JsonArray units && units.Count == 1));	// a player with a party, at least
		account = Play.ToLobby(null, a => { a.F["currentStageidx"] = 9; a.F["Act1DungeonTutorialDone"] = 1; a.F["elo"] = elo; a.F["leagueCount"] = elo / 100 - 9; });
		CloseDayPages();
		Runner.Click("01 - Menu/bottom/war/InvasionList");
		Assert.True(Until(() => Shown("04 - SubUI/InvasionListPage/slot0/name_label")));
		Runner.Click("04 - SubUI/InvasionListPage/OnClose");
		InvasionTimerManager timer = GameMain.instance.GetInvasionTimerManager();
		Assert.True(Until(() =>
		{
			if (timer.Seconds > 3f) timer.Seconds = 3f;
			return done();
		}));
	}

	[Fact]
	public void AnInvaderTakesAStageThatIsDefendedAndCountedOnHisReport()
	{
		// Of the league's second tier, its item taken, until the invasion's chance strikes (StageManager.Set_Invasion).
		Invade(1000, () => PlayerData.instance.InvasionStage_List.Count > 0);
		InvasionData invasion = PlayerData.instance.InvasionStage_List[0];
		int stage = (int)invasion.stageID;
		GameServer.Account raider = Play.Server.Accounts.Find(x => x.Name == invasion.AttackerName);
		int lost = raider.F["away1"] == null ? 0 : (int)raider.F["away1"][1];
		Assert.True(Until(() => (int)account.F["InvasionStage_Count"] == 1 && account.F["InvasionStage_ID"][0].ToJsonString() == stage.ToString()));
		// A minute passes: the stage loses one HP of ten.
		invasion.Deltaseconds = 61f;
		Runner.Frames(2);
		Assert.Equal(9f, PlayerData.instance.StageCurrentHP[stage]);
		Assert.Contains("10%", Runner.Labels().Values);
		// The lobby's invasion notice (Main.OnInvasion) takes the camera to the invaded stage.
		ClickNotice("OnInvasion");
		Assert.Same(Building(1, stage).gameObject, Singleton<StageManager>.Instance.currentStageObj);
		// The defence: the building's menu, its battle half, the invader's party, and the fight.
		FightFrom(1, stage);
		Assert.True(PlayerData.instance.bDefend);
		Rout();
		Assert.True(Until(() => raider.F["away1"] != null && (int)raider.F["away1"][1] == lost + 1));	// his invasion lost
	}

	// The league's first tier is never invaded (StageManager.Set_Invasion): each invader is beaten off and named on the slide.
	[Fact]
	public void AFirstTierPlayerBeatsOffEveryInvader()
	{
		string slide = "04 - SubUI/59 - AttackerDefendSlide/Label_attacker";
		Invade(900, () => Shown(slide));
		Assert.EndsWith(" AttackerDefendSlide_Attacker_Label", Label(slide));
		Assert.Empty(PlayerData.instance.InvasionStage_List);
	}

	[Fact]
	public void APaladinsAuraShieldsTheAlliesAroundHim()
	{
		account = Play.ToLobby(null, a => a.F["currentStageidx"] = 38);
		FightFrom(4, 1);
		BaseUnit archer = Battle.team2Units.Find(u => u.unitID == EUnitID.C_Rebel_ARCSHOOTER);
		// The trigger sphere on the paladin's aura child: the archers inside it get his shield (ShieldAura_Skill.OnTriggerEnter).
		Assert.True(Until(() => archer.GetComponentInChildren<ShieldAura_Buff>() != null || archer.buffsApplied.Exists(b => b is ShieldAura_Buff)));
	}
}
