// Tests of a stage battle (jobs 10-14) from the lobby, as the player clicks, and of the rules the fight rests on.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BattleTests : IDisposable
{
	const string Info = "04 - SubUI/07 - Stage Info", Anchor = "InGame Root/BattleProto03/BattleUI/Camera/Anchor", Win = Anchor + "/WinPage",
		Lose = Anchor + "/LosePage", LoseWarning = Anchor + "/LoseWarning";

	GameServer.Account account;

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static bool Until(Func<bool> done) { return Play.Until(done); }

	static bool Shown(string path) { return Play.Shown(path); }

	static string Label(string path) { return Play.Label(path); }

	static BattleMain Battle { get { return SceneChangeManager.instance.battlemain; } }

	// The stage's building, then the building menu's battle half: StageInfo asks the server for the stage's costs (188).
	internal static void OpenStage(int act, int stage)
	{
		Runner.Click("InGame Root/00 - Table/StageManager/act" + act + "/map" + act + "_" + stage);
		Assert.True(Until(() => Shown("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left")));
		Runner.Click("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left");
		Assert.True(Until(() => Shown(Info + "/start")));
	}

	internal static void StartStage()
	{
		Runner.Click(Info + "/start");
		Assert.True(Until(() => Shown("04 - SubUI/00 - Confirm/yes")));
		Runner.Click("04 - SubUI/00 - Confirm/yes");
	}

	// A new player's stage of act 1 started from the lobby, in combat.
	void ToCombat(int stage)
	{
		account = Play.ToLobby();
		OpenStage(1, stage);
		StartStage();
		Assert.True(Until(() => Battle.BATTLESTATE == EBattleState.BS_COMBAT));
	}

	// The fight until one side falls and the result page is up (with the server's answer).
	static void Fight()
	{
		Assert.True(Until(() => Shown(Win) || Shown(Lose)));
		Runner.Frames(10);
	}

	[Fact]
	public void StageInfoShowsTheServersCostsAndStartSpendsTheKey()
	{
		account = Play.ToLobby();
		OpenStage(1, 1);
		Assert.Equal("- 1", Label(Info + "/stageKey"));
		Assert.Equal("+ 400", Label(Info + "/stageReward"));
		Assert.StartsWith("name_", Label(Info + "/mainforce/slot0/name"));	// the knight's name key in the title's language, not its row
		StartStage();
		Assert.Equal(SceneID.LoadingforLocalBattle, SceneChangeManager.instance.CurrentSceneID);
		Assert.True(Until(() => PlayerData.instance.key == 29));
		Assert.Equal(29, (int)account.F["key"]);
	}

	[Fact]
	public void BattleRunsUntilOneSideFalls()
	{
		ToCombat(1);
		Assert.Single(Battle.team1Units);
		Assert.Single(Battle.team2Units);
		BaseUnit mine = Battle.team1Units[0], theirs = Battle.team2Units[0];
		Assert.Equal(EUnitID.C_SWORDSMAN, mine.unitID);
		Assert.Equal(EUnitID.C_Rebel_SWORDSMAN, theirs.unitID);
		Assert.True(Until(() => Battle.BATTLESTATE == EBattleState.BS_ENDCOMBAT));
		Assert.True(theirs.hitPoints <= 0f);
		Assert.True(mine.hitPoints > 0f && mine.hitPoints < mine.maxHitPoints);
	}

	[Fact]
	public void WinShowsTheServersRewardAndAddsTheGold()
	{
		account = Play.ToLobby();
		OpenStage(1, 1);
		StartStage();
		int gold = PlayerData.instance.gold;
		Fight();
		Assert.True(Shown(Win));
		Assert.Equal("+400", Label(Win + "/gold/value"));
		Assert.Equal(gold + 400, PlayerData.instance.gold);
		Assert.True(Until(() => (int?)account.F["gold"] == gold + 400));
	}

	// A stage won on hard, where the server's item and map chances are 1.0 (177): three items and a treasure map on the win page.
	// With auto-equip off (the options page), each item comes up in the lobby and goes to the inventory; the map is counted and saved (52).
	[Fact]
	public void AHardWinGivesThreeItemsAndAMapThatThePlayerKeeps()
	{
		account = Play.ToLobby(progress: a => a.F["stageDifficulty"] = 2);
		Assert.True(Until(() =>
		{
			foreach (string close in Play.DayPages)
				if (Play.Touchable(close)) Runner.Click(close);
			if (!Shown("04 - SubUI/Setup")) Runner.Click("01 - Menu/bottom/Setup");
			return Shown("04 - SubUI/Setup");
		}));
		Runner.Click("04 - SubUI/Setup/GameSetObj/AutoEquip/right");
		Runner.Click("04 - SubUI/Setup/close");
		OpenStage(1, 1);
		Runner.Click(Info + "/difficulty");	// easy, normal, hard
		Runner.Click(Info + "/difficulty");
		Assert.Equal("hardLevel_Setup", Label(Info + "/difficulty/_val"));
		Assert.True(Until(() => Shown(Info + "/start")));	// the page asks for the stage's costs again
		StartStage();
		Fight();
		WinPage page = Runner.Find(Win).GetComponent<WinPage>();
		List<ItemUI> items = new List<ItemUI>(page.reward_item);
		MapID map = page.reward_map;
		Assert.Equal(3, items.Count);
		Assert.Equal("level" + (int)map + "_treasuremap", Label(Win + "/MapList/label"));
		Runner.Click(Shown(Win + "/OkButton") ? Win + "/OkButton" : Win + "/OkButton_retry/ok");
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene));
		PlayerData p = PlayerData.instance;
		Assert.True(Until(() =>
		{
			foreach (string close in Play.DayPages)
				if (Play.Touchable(close)) Runner.Click(close);
			return items.TrueForAll(i => p.Have_inventory.item.Exists(h => h.itemID == i.itemID && h.star == i.star));
		}));
		Assert.Equal(1, p.lev1_treasuremap + p.lev2_treasuremap + p.lev3_treasuremap + p.lev4_treasuremap + p.lev5_treasuremap);
		Assert.True(Until(() => (int?)account.F["lev" + (int)map + "_treasuremap"] == 1));
	}

	[Fact]
	public void LoseShowsTheLosePageAndTheServerKeepsTheResult()
	{
		account = Play.ToLobby();
		OpenStage(1, 2);
		StartStage();
		Fight();
		Assert.True(Shown(Lose));
		Assert.False(Runner.Find(Lose).GetComponent<LosePage>().warningPage.gameObject.activeInHierarchy);
		// A retry without the keys is refused with the battle's own warning, shown over the lose page.
		PlayerData.instance.key = 0;
		Runner.Click(Lose + "/YesButton");
		Assert.True(Shown(LoseWarning + "/close"));
		Assert.Equal("waring_lesskey_title_ingame", Play.Label(LoseWarning + "/_title"));
		Runner.Click(LoseWarning + "/close");
		Runner.Click(Lose + "/NoButton");
		Assert.True(Until(() => account.F["lastStageResult"] != null && (int)account.F["lastStageResult"]["stageID"] == 2 && (int)account.F["lastStageResult"]["result"] == 0));
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene));
	}

	// Act 5's first stage (49): its rebel knights turn back after each charge, and the fight ends with no exception logged.
	[Fact]
	public void AnAct5BattleOfRebelKnightsEndsWithNoException()
	{
		account = Play.ToLobby(progress: a => a.F["currentStageidx"] = 49);
		OpenStage(5, 1);
		Assert.DoesNotContain("Exception:", Play.Logged(() => { StartStage(); Fight(); }));
	}

	[Fact]
	public void BackInTheLobbyTheTopBarShowsTheNewGoldAndKey()
	{
		account = Play.ToLobby();
		OpenStage(1, 1);
		StartStage();
		Fight();
		int gold = PlayerData.instance.gold;
		Runner.Click(Shown(Win + "/OkButton") ? Win + "/OkButton" : Win + "/OkButton_retry/ok");
		Assert.Equal(SceneID.LoadingBattleEnd, SceneChangeManager.instance.CurrentSceneID);
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene));
		Runner.Frames(5);
		Assert.Equal(gold.ToString(), Label("01 - Menu/top_Manager/Gold/gold_val"));
		Assert.Equal("x 29/30", Label("01 - Menu/top_Manager/Key/key_val"));
	}

	[Fact]
	public void TheSpeedMusicAndViewButtonsSwitchInCombatAndAreKeptAsOptions()
	{
		ToCombat(1);
		Runner.Frames(2);	// the camera's start (the view switches from then on)
		foreach (string button in new[] { "/Fast", "/BGM", "/View" })
			Runner.Click(Anchor + button);
		Assert.True(Battle.bDoubleFast);
		Assert.Equal("x2", Runner.Find(Anchor + "/Fast").GetComponent<UISprite>().spriteName);
		PlayerData p = PlayerData.instance;
		Assert.True(p.x2Fast && p.bgmCnt == 2 && p.ingame_camera_iso_view);
		Assert.Equal(new[] { 1, 2, 1 }, new[] { PlayerPrefs.GetInt(p.Playername + "x2Fast"), PlayerPrefs.GetInt("isbgm"), PlayerPrefs.GetInt(p.Playername + "ingame_camera_iso_view") });
	}

	// In combat the lobby's UI camera is off: its buttons are neither listed nor touched, while the battle's own pause is.
	[Fact]
	public void InCombatTheLobbysButtonsAreRefusedAndThePauseIsReached()
	{
		ToCombat(1);
		Assert.DoesNotContain(Runner.List(), line => line.StartsWith("01 - Menu/"));
		Assert.Equal("not shown: 01 - Menu/top_Manager/Gold/add", Assert.Throws<ArgumentException>(() => Runner.Click("Gold/add")).Message);
		Runner.Click(Anchor + "/Pause");
		Assert.Equal(EBattleState.BS_PAUSE, Battle.BATTLESTATE);
		Runner.Click(Anchor + "/PausePage/resume");
		Assert.Equal(EBattleState.BS_COMBAT, Battle.BATTLESTATE);
	}

	// Stage 1 in the side view: the power-skill tutorial pauses the fight; its step 1 waits in its container for the skill button.
	[Fact]
	public void ThePowerSkillTutorialRunsToItsEndIsSavedAndTheBattleGoesOn()
	{
		account = Play.ToLobby(progress: a => ((System.Text.Json.Nodes.JsonArray)a.F["Tutorial_doneIdx"])[109] = 0);
		OpenStage(1, 1);
		StartStage();
		const string Tuto = "InGame Root/BattleProto03/BattleUI/PowerSkillTutorial/TutoObj";
		Assert.True(Until(() => Shown(Tuto + "/message")));
		Assert.Equal(EBattleState.BS_PAUSE, Battle.BATTLESTATE);
		Runner.Click(Tuto + "/NextIcon");
		Assert.Equal("tutorial_powerskill_1", Label(Tuto + "/message"));
		Assert.False(Shown(Tuto + "/NextIcon"));
		Runner.Click(Tuto + "/m_kContainer/skill");
		for (int step = 2; step < 5; step++)
			Runner.Click(Tuto + "/NextIcon");
		Assert.False(Shown(Tuto));
		Assert.Equal(EBattleState.BS_COMBAT, Battle.BATTLESTATE);
		Assert.Equal(5, PlayerData.instance.tutorial_doneIdx[109]);
		Assert.True(Until(() => (int)account.F["Tutorial_doneIdx"][109] == 5));
	}

	// Act 1's last stage: its boss taunts before the fight (its name and message keys), a tap skips the taunt, and the fight ends.
	[Fact]
	public void TheActBossTauntsATapSkipsItAndTheBattleEnds()
	{
		account = Play.ToLobby(progress: a => a.F["currentStageidx"] = 12);
		OpenStage(1, 12);
		StartStage();
		const string Taunt = Anchor + "/Panel/TauntDesc";
		Assert.True(Until(() => Shown(Taunt + "/Message")));
		Assert.Equal(EBattleState.BS_BOSSTAUNT, Battle.BATTLESTATE);
		Assert.Equal("C_Act_Boss_1_Name", Label(Taunt + "/Name"));
		Assert.Equal("C_Act_Boss_1_Taunt", Label(Taunt + "/Message"));
		Runner.Click(Taunt + "/Collider");
		Assert.False(Shown(Taunt + "/Message"));
		Assert.Equal(EBattleState.BS_CLASSCOMBO, Battle.BATTLESTATE);
		Fight();
	}

	// A started fight against Act1_2 (three enemies), stopped before the first blow.
	void Arena()
	{
		ToCombat(2);
		Battle.OnPause();
	}

	[Fact]
	public void DamageIsCutByArmorAndACriticalHitsHalfAgainHarder()
	{
		Arena();
		BaseUnit mine = Battle.team1Units[0], theirs = Battle.team2Units[0];
		Assert.True(theirs.armor > 0f);

		// BaseUnit.TakeDamage: 100 / (100 + armor x multiplier) of the blow.
		float before = theirs.hitPoints, ratio = 100f / (100f + theirs.armor * theirs.armorMultiplier);
		theirs.TakeDamage(30f, mine, EDamageType.DT_MELEE);
		Assert.Equal(30f * ratio, before - theirs.hitPoints, 3);

		// The swordsman's sword (MeleeAttackSkillBase.GiveDamage): a critical blow is 1.5 times the plain one.
		MeleeAttackSkillBase sword = (MeleeAttackSkillBase)mine.primarySkill;
		before = theirs.hitPoints;
		float plain = sword.GiveDamage(theirs);
		Assert.Equal(mine.GetDamage() * ratio, plain, 3);
		mine.isNextAttackCrit = true;
		Assert.Equal(plain * 1.5f, sword.GiveDamage(theirs), 3);
		Assert.Equal(before - plain * 2.5f, theirs.hitPoints, 3);
	}

	[Fact]
	public void ABuffRaisesItsStatForItsLifeTimeAndThenLeaves()
	{
		Arena();
		Battle.OnResume();
		BaseUnit mine = Battle.team1Units[0];
		float speed = mine.attackSpeed;
		Encouragement_Buff buff = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Buffs/Encouragement_Buff"))).GetComponent<Encouragement_Buff>();
		buff.attackSpeedPer = 0.5f;
		buff.lifeTime = 1f;
		buff.skillOwner = mine;
		buff.SetBuffOwner(mine);
		buff.Activate();
		Assert.Equal(speed + 0.5f, mine.attackSpeed, 3);
		Assert.Contains(buff, mine.buffsApplied);
		Runner.Frames(15);
		Assert.Equal(speed + 0.5f, mine.attackSpeed, 3);
		Runner.Frames(30);
		Assert.Equal(speed, mine.attackSpeed, 3);
		Assert.DoesNotContain(buff, mine.buffsApplied);
	}

	// WaterShield_Buff.Attacked: TakeDamage takes off what the shield returns, so the shield takes a hit whole and a
	// breaking hit lets only what its last hit points do not hold through.
	[Fact]
	public void AWaterShieldHoldsAHitAndLetsOnlyTheOverflowOfTheBreakingHitThrough()
	{
		Arena();
		BaseUnit mine = Battle.team1Units[0];
		WaterShield_Buff shield = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Buffs/WaterShield_Buff"))).GetComponent<WaterShield_Buff>();
		shield.shieldHP = 30f;
		shield.lifeTime = -1f;
		shield.SetBuffOwner(mine);
		shield.Activate();
		float hp = mine.hitPoints;
		mine.TakeDamage(10f, null, EDamageType.DT_PURE);
		Assert.Equal(hp, mine.hitPoints, 3);
		mine.TakeDamage(50f, null, EDamageType.DT_PURE);
		Assert.Equal(hp - 30f, mine.hitPoints, 3);
		Assert.DoesNotContain(shield, mine.buffsApplied);
	}

	// MeteorStrike_Skill.GiveDamage with its target gone and a fire wall set: no wall, and the strike falls back to the last target.
	[Fact]
	public void AMeteorStrikeWhoseTargetIsGoneFallsBackToTheLastTarget()
	{
		Arena();
		BaseUnit archer = Battle.team2Units.Find(u => u.unitID == EUnitID.C_Rebel_ARCHER);
		MeteorStrike_Skill meteor = archer.gameObject.AddComponent<MeteorStrike_Skill>();
		meteor.projectileID = EProjectileID.PID_ARCHER_PROJ;
		meteor.fireWallEffectID = EEffectID.EID_FIREMASTER_FIREWALL;
		meteor.SetSkillOwner(archer);
		meteor.prevTargetUnit = Battle.team1Units[0];
		meteor.GiveDamage(null);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(Projectile_FromAbove)));
	}

	// Block_Skill.Blocks rolls on the shared generator without reseeding it, so the game's later rolls are not held to a hundred.
	[Fact]
	public void ABlockCheckLeavesTheSharedRandomNumbersRandom()
	{
		Arena();
		BaseUnit mine = Battle.team1Units[0];
		Block_Skill block = mine.gameObject.AddComponent<Block_Skill>();
		block.blockTypes.Add(EDamageType.DT_MELEE);
		block.SetSkillOwner(mine);
		mine.blockChance = -1f;	// no roll blocks
		HashSet<int> next = new HashSet<int>();
		for (int i = 0; i < 300; i++)
		{
			block.Blocks(EDamageType.DT_MELEE);
			next.Add(UnityEngine.Random.Range(0, 1000000));
		}
		Assert.True(next.Count > 200);
	}

	// The executioner's power swing (its hit place left unset, as its prefab has it) hurts every enemy in its sphere.
	[Fact]
	public void APowerSwingWithNoHitPlaceHurtsEveryEnemyInItsSphere()
	{
		Arena();
		BaseUnit mine = Battle.team1Units[0];
		GameObject go = new GameObject("power swing");
		go.transform.parent = mine.transform;
		go.transform.localPosition = Vector3.zero;
		PowerSwing_Skill swing = go.AddComponent<PowerSwing_Skill>();
		swing.sphereCollider = go.AddComponent<SphereCollider>();
		swing.sphereCollider.isTrigger = true;
		swing.swingRadius = 100f;
		swing.SetSkillOwner(mine);
		swing.AssignEvents();
		Runner.Frames(2);	// the sphere's touches begin
		Dictionary<BaseUnit, float> hp = new Dictionary<BaseUnit, float>();
		foreach (BaseUnit u in Battle.team2Units)
			hp[u] = u.hitPoints;
		swing.GiveDamage(Battle.team2Units[0]);
		foreach (BaseUnit u in Battle.team2Units)
			Assert.True(u.hitPoints < hp[u]);
	}

	[Fact]
	public void AnArchersArrowFliesToItsTargetAndHurtsIt()
	{
		Arena();
		BaseUnit mine = Battle.team1Units[0];
		BaseUnit archer = Battle.team2Units.Find(u => u.unitID == EUnitID.C_Rebel_ARCHER);
		foreach (BaseUnit u in Battle.team2Units)
			if (u != archer) { u.hitPoints = 0f; u.ChangeUnitState(EUnitState.US_DEAD, true); }
		Battle.OnResume();
		float hp = mine.hitPoints;
		((RangedAttackSkillBase)archer.primarySkill).Fire(mine);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(Projectile_StraightAtTarget)));
		Assert.Equal(hp, mine.hitPoints);
		Assert.True(Until(() => mine.hitPoints < hp));
	}

	[Fact]
	public void AUnitTargetsTheClosestLivingEnemy()
	{
		Arena();
		BaseUnit mine = Battle.team1Units[0];
		List<BaseUnit> enemies = new List<BaseUnit>(Battle.team2Units);
		enemies.Sort((a, b) => mine.GetDistanceToUnit(a).CompareTo(mine.GetDistanceToUnit(b)));
		enemies[0].transform.position = mine.transform.position + new Vector3(30f, 0f, 0f);
		Assert.Same(enemies[1], mine.FindAttackableEnemyUnit(EUnitFindType.EUFT_CLOSEST));
		enemies[1].ChangeUnitState(EUnitState.US_DEAD, true);
		BaseUnit next = mine.GetDistanceToUnit(enemies[2]) < mine.GetDistanceToUnit(enemies[0]) ? enemies[2] : enemies[0];
		Assert.Same(next, mine.FindAttackableEnemyUnit(EUnitFindType.EUFT_CLOSEST));
	}
}
