// The "Main" scene's battle objects: the battle manager, its camera and UI, and the battle loading panels.
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] BattleTable()
	{
		List<string> lines = new List<string>();
		// The loading panel's six unit slots a side: icon, level and rarity stars.
		string loading = "InGame Root/LoadingforLocalBattle", slots = "";
		foreach (string side in new[] { "party1", "party2" })
			foreach (string part in new[] { "icon", "lev", "rarity" })
			{
				List<string> paths = new List<string>();
				for (int i = 0; i < 6; i++)
				{
					paths.Add(loading + "/" + side + "/slot" + i + "/" + part);
					lines.Add(paths[i] + ": " + (part == "lev" ? "UILabel" : "UISprite"));
				}
				slots += "; LoadingManforLocalBattle." + side + "_" + part + "=[" + string.Join(", ", paths) + "]";
			}
		// The battle UI's unit portraits: six a side, each an icon, a dead mark, a health bar, a hit flash and stars.
		string ui = "InGame Root/BattleProto03/BattleUI", portraits = "";
		foreach (string team in new[] { "team1", "team2" })
		{
			string man = ui + "/" + team + "Portraits", parts = "";
			foreach (string part in new[] { "icons", "deadicons", "hpbar", "effecticons", "raritys" })
				parts += "; UnitPortraitHPManager." + part + "=" + Slots(lines, man + "/slot", part, "UISprite", 6);
			lines.Add(man + ": UnitPortraitHPManager" + parts);
			portraits += "; BattleUI." + team + "PortraitHPMan=" + man;
		}
		// The battle UI's formation panels: four a side, each with a background and icon for up to six units.
		string combos = "", win = ui + "/Camera/Anchor/WinPage", lose = ui + "/Camera/Anchor/LosePage", warning = ui + "/Camera/Anchor/LoseWarning";
		foreach (string team in new[] { "team1", "team2" })
		{
			List<string> paths = new List<string>();
			for (int i = 0; i < 4; i++)
			{
				paths.Add(ui + "/" + team + "Combo/combo" + i);
				lines.Add(paths[i] + ": ClassComboDescUI; ClassComboDescUI.unitbackgrounds=" + Slots(lines, paths[i] + "/unit", "background", "UISprite", 6)
					+ "; ClassComboDescUI.uniticons=" + Slots(lines, paths[i] + "/unit", "icon", "UISprite", 6));
			}
			lines.Add(ui + "/" + team + "Combo: ClassComboDescManager; ClassComboDescManager.ListClassComboDescUI=[" + string.Join(", ", paths) + "]");
			combos += "; BattleUI." + team + "ClassComboDescMan=" + ui + "/" + team + "Combo";
		}
		// The stage page (StageUI opens it from the building menu): costs, the two parties, difficulty, start.
		string si = "04 - SubUI/07 - Stage Info";
		lines.Add("-" + si + ": StageInfo" + InfoPage(lines, si, "StageInfo", "Stageinfo_battleDifficulty") + "; StageInfo.RestoreButton=" + si + "/restore"
			+ "; StageInfo.oppGuardianStarIconList=" + Slots(lines, si + "/oppguardian/star", "icon", "UISprite", 5));
		lines.Add(si + "/restore: UIButtonMessage; UIButtonMessage.target=" + si + "; UIButtonMessage.functionName=OnRestore");
		lines.Add("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left: UIButtonMessage; UIButtonMessage.target=04 - SubUI/57 - BuildingInfoSlideMenu; UIButtonMessage.functionName=OnClick_Left");
		// The shared question and warning pages (SubUI's "00 - ..." pages, also found by name).
		foreach (string page in new[] { "00 - Confirm: Confirm", "00 - UseConfirm: UseConfirm" })
		{
			string at = "04 - SubUI/" + page.Substring(0, page.IndexOf(':')), type = page.Substring(page.IndexOf(':') + 2);
			lines.Add("-" + at + ": " + type);
			lines.Add(at + "/yes: UIButtonMessage; UIButtonMessage.target=" + at + "; UIButtonMessage.functionName=YES");
			lines.Add(at + "/no: UIButtonMessage; UIButtonMessage.target=" + at + "; UIButtonMessage.functionName=NO");
		}
		lines.Add("-04 - SubUI/00 - Warning: Warning");
		lines.Add("04 - SubUI/00 - Warning/close: UIButtonMessage; UIButtonMessage.target=04 - SubUI/00 - Warning; UIButtonMessage.functionName=OnClose");
		// The spawn markers: team 1 on the east, team 2 on the west of the field's middle (BattleMain turns team 1 west, team 2 east), six rows apart.
		for (int i = 1; i <= 6; i++)
		{
			lines.Add("InGame Root/BattleProto03/SpawnLoc_Team1" + i + "; Transform.position=(188, 0, " + (165 + 5 * i) + ")");
			lines.Add("InGame Root/BattleProto03/SpawnLoc_Team2" + i + "; Transform.position=(172, 0, " + (165 + 5 * i) + ")");
		}
		// The knights' retreat points (BattleMain gives each knight its team's; Knight.DistanceToRetreatPoint reads their x): behind each team's line.
		lines.Add("InGame Root/BattleProto03/KnightRetreatPoint_T1; Transform.position=(195, 0, 180)");
		lines.Add("InGame Root/BattleProto03/KnightRetreatPoint_T2; Transform.position=(165, 0, 180)");
		// The formation markers (BattleMain.SetPartyPositions): a column a class, melee in front, ranged behind; team 1 mirrored.
		string[] classes = { "Goliath", "Knight", "Defender", "Spearman", "Swordsman", "Rogue", "Elementalist", "Mage", "Archer" };
		float[] column = { 176, 175, 174, 173, 172, 171, 169, 167, 165 };
		for (int c = 0; c < classes.Length; c++)
			for (int i = 1; i <= (c == 0 ? 1 : 6); i++)
			{
				string n = classes[c] + (c == 0 ? "" : i.ToString()), z = (165 + 3 * i) + ")";
				lines.Add("InGame Root/BattleProto03/NC_Team1_" + n + "; Transform.position=(" + (360 - column[c]) + ", 0, " + z);
				lines.Add("InGame Root/BattleProto03/NC_Team2_" + n + "; Transform.position=(" + column[c] + ", 0, " + z);
			}
		lines.AddRange(new[]
		{
			"BattleManager: BattleMain; BattleMain.Light_Default_Obj=InGame Root/BattleProto03/combat_lighting_set_default; BattleMain.Left_SkillDescManager=" + ui + "/Camera/Anchor/Panel/Team1 Skill; BattleMain.Right_SkillDescManager=" + ui + "/Camera/Anchor/Panel/Team2 Skill",
			"BattleManager/BG_Default_Obj: MeshRenderer",
			"BattleManager/Iso_BGObj: MeshRenderer",
			"BattleManager/Iso_BGObj2: MeshRenderer",
			"BattleManager/bottom_outside_Obj: MeshRenderer",
			"InGame Root/BattleProto03/combat_lighting_set_default",
			"InGame Root/BattleProto03/ClCamera: Camera, ClCamera",
			ui + "/Camera: Camera",	// the battle UI's camera (SceneChangeManager's Battle_UICamera), beside the battle's own pages
			ui + ": BattleUI" + combos + portraits + "; BattleUI.team1GuardianMan=" + ui + "/team1Guardian; BattleUI.team2GuardianMan=" + ui + "/team2Guardian"
				+ "; BattleUI.victoryPage=" + win + "; BattleUI.defeatPage=" + lose + "; BattleUI.CameraEvent=" + ui + "/CameraEvent",
			ui + "/Camera/Anchor/Panel/Team1 Skill: SkillDescManager; SkillDescManager.isleft=true",
			ui + "/Camera/Anchor/Panel/Team1 Skill/List",
			ui + "/Camera/Anchor/Panel/Team2 Skill: SkillDescManager",
			ui + "/Camera/Anchor/Panel/Team2 Skill/List",
			// The battle's controls (BattleUI's FastEvent and BGMEvent link to them): speed x1/x2, music on/off, side/iso view,
			// each icon its button's sprite; a stage 1 battle begun in the side view opens the power-skill tutorial (five steps,
			// step 1 waits in its container for the skill button).
			Button(ui + "/Camera/Anchor/Fast", ui + "/Camera/Anchor/Fast", "OnSwitch", "GameFast_Event, UISprite, UIButtonMessage") + "; GameFast_Event.icon=" + ui + "/Camera/Anchor/Fast",
			Button(ui + "/Camera/Anchor/BGM", ui + "/Camera/Anchor/BGM", "OnSwitch", "GameBGM_Event, UISprite, UIButtonMessage") + "; GameBGM_Event.icon=" + ui + "/Camera/Anchor/BGM",
			Button(ui + "/Camera/Anchor/View", ui + "/CameraEvent", "Turn_CameraMode", "UISprite, UIButtonMessage"),
			ui + "/CameraEvent: GameCameraSlider; GameCameraSlider._Camera=" + ui + "/Camera/Anchor/View; GameCameraSlider.m_kPSkillTutorial=" + ui + "/PowerSkillTutorial",
			ui + "/PowerSkillTutorial: PowerSkillTutorial; PowerSkillTutorial.TutoStrKey=[tutorial_powerskill_0, tutorial_powerskill_1, tutorial_powerskill_2, tutorial_powerskill_3, tutorial_powerskill_4]"
				+ "; PowerSkillTutorial.TutoObj=" + ui + "/PowerSkillTutorial/TutoObj; PowerSkillTutorial._message=" + ui + "/PowerSkillTutorial/TutoObj/message; PowerSkillTutorial.m_kBack=" + ui + "/PowerSkillTutorial/TutoObj/m_kBack"
				+ "; PowerSkillTutorial.m_kContainer=" + ui + "/PowerSkillTutorial/TutoObj/m_kContainer; PowerSkillTutorial.NextIcon=" + ui + "/PowerSkillTutorial/TutoObj/NextIcon",
			"-" + ui + "/PowerSkillTutorial/TutoObj",
			ui + "/PowerSkillTutorial/TutoObj/message: UILabel",
			ui + "/PowerSkillTutorial/TutoObj/m_kBack",
			Button(ui + "/PowerSkillTutorial/TutoObj/m_kContainer/skill", ui + "/PowerSkillTutorial", "OnNext"),
			Button(ui + "/PowerSkillTutorial/TutoObj/NextIcon", ui + "/PowerSkillTutorial", "OnNext"),
			ui + "/team1Guardian: GuardianManager",
			ui + "/team2Guardian: GuardianManager",
			ui + "/GuardianActive: GuardianActiveManager",
			"-" + win + ": WinPage; WinPage.reward_gold=" + win + "/gold/value; WinPage.str_reward=" + win + "/str_gold; WinPage.str_reward_val=" + win + "/str_gold/value"
				+ "; WinPage.day_reward=" + win + "/day_reward; WinPage.day_reward_val=" + win + "/day_reward/value; WinPage.reward_powerskill=" + win + "/powerskill"
				+ "; WinPage.reward_specialitem_icon=" + win + "/SpecailList/icon; WinPage.reward_specialitem_label=" + win + "/SpecailList/label"
				+ "; WinPage.reward_map_icon=" + win + "/MapList/icon; WinPage.reward_map_label=" + win + "/MapList/label; WinPage.Confirm_Obj=" + win + "/OkButton"
				+ "; WinPage.Confirm_Retry_Obj=" + win + "/OkButton_retry; WinPage.reward_item_icon=" + Slots(lines, win + "/itemList/item", "icon", "UISprite", 4),
			win + "/icon_unit: UISprite",
			win + "/xp gain/value: UILabel",
			win + "/gold/value: UILabel",
			win + "/str_gold/value: UILabel",
			win + "/day_reward/value: UILabel",
			win + "/powerskill: UISprite",
			win + "/SpecailList/icon: UISprite",
			win + "/SpecailList/label: UILabel",
			win + "/MapList/icon: UISprite",
			win + "/MapList/label: UILabel",
			win + "/victoryMessageByChallengeMode/Label_Message: UILabel",
			win + "/RewardHonor",
			win + "/OkButton: UIButtonMessage; UIButtonMessage.target=" + win + "; UIButtonMessage.functionName=OnOk",
			win + "/OkButton_retry/ok: UIButtonMessage; UIButtonMessage.target=" + win + "; UIButtonMessage.functionName=OnOk",
			win + "/OkButton_retry/retry: UIButtonMessage; UIButtonMessage.target=" + win + "; UIButtonMessage.functionName=Retry",
			"-" + lose + ": LosePage; LosePage.stageretry_cost_label=" + lose + "/gold/label; LosePage.stageretry_cost_icon=" + lose + "/gold/icon; LosePage.stageretry_cost=" + lose + "/gold/value; LosePage.warningPage=" + warning,
			// Its own warning (keys or gold short for a retry): the lobby's is drawn by the lobby's camera, off in a battle.
			// Beside the lose page, not in it: the code opens the lose page with SetActiveRecursively.
			"-" + warning + ": Warning",
			Button(warning + "/close", warning, "OnClose"),
			lose + "/label message: UILabel",
			lose + "/gold/label: UILabel",
			lose + "/gold/icon: UISprite",
			lose + "/gold/value: UILabel",
			lose + "/YesButton: UIButtonMessage; UIButtonMessage.target=" + lose + "; UIButtonMessage.functionName=OnYES",
			lose + "/NoButton: UIButtonMessage; UIButtonMessage.target=" + lose + "; UIButtonMessage.functionName=OnNO",
			// The loading pages, each with its own camera (SceneChangeManager switches the others off while one shows).
			"InGame Root/LoadingforBattleEnd/Camera: Camera",
			"InGame Root/LoadingforLocalBattle/Camera: Camera",
			"InGame Root/LoadingforPvPBattle/Camera: Camera",
			// The way back: a unit shown with its class tree's one tier, its skills and power-skill slot.
			"-InGame Root/LoadingforBattleEnd: LoadingManforBattleEnd, LoadingManforBattleEnd_DB; LoadingManforBattleEnd_DB.listEUnitIDDB=[C_SWORDSMAN]; LoadingManforBattleEnd.SkillMan=InGame Root/LoadingforBattleEnd/SkillMan",
			"InGame Root/LoadingforBattleEnd/SkillMan: SkillInventoryManager",
			"InGame Root/LoadingforBattleEnd/icon: BattleEndEffect",
			"InGame Root/LoadingforBattleEnd/battle end effect",
			"InGame Root/LoadingforBattleEnd/tier1Obj/tier1/icon: UISprite",
			"InGame Root/LoadingforBattleEnd/tier1Obj/tier1/ID: UILabel",
			"InGame Root/LoadingforBattleEnd/SkillMan/m_kPSkillSlot: BoxCollider",
			"InGame Root/LoadingforBattleEnd/SkillMan/m_kPSkillSlot/icon: UISprite",
			"InGame Root/LoadingforBattleEnd/SkillMan/m_kPSkillSlot/text_level: UILabel",
			Button("InGame Root/LoadingforBattleEnd/SkillMan/m_goParagonSkillDesc", "InGame Root/LoadingforBattleEnd/SkillMan", "OnClickParagonSkillDesc", "BoxCollider, UIButtonMessage"),
			"-InGame Root/LoadingforLocalBattle: LoadingManforLocalBattle; LoadingManforLocalBattle.tipMan=InGame Root/LoadingforLocalBattle/tip" + slots,
			"InGame Root/LoadingforLocalBattle/tip: TipManager, TipDB; TipDB.list_TipDB=[tip_1]",
			"-InGame Root/LoadingforPvPBattle: LoadingManforBattle" + PvpLoadingSlots(lines),
		});
		return lines.ToArray();
	}

	// A stage or dungeon page's objects (five enemy and five party slots, stats, difficulty, start, close) and the
	// inspector links the two pages share, as "; <type>.field=..." for the page's line.
	static string InfoPage(List<string> lines, string si, string type, string difficulty)
	{
		string enemy = "", force = "", names = "";
		for (int i = 0; i < 5; i++)
		{
			foreach (string side in new[] { "/enemy/slot", "/mainforce/slot" })
			{
				lines.Add(si + side + i + "/frame/button: MinionSlot");
				lines.Add(si + side + i + "/icon: UISprite");
				lines.Add(si + side + i + "/level: UILabel");
				lines.Add(si + side + i + "/rarity: UISprite");
			}
			lines.Add(si + "/mainforce/slot" + i + "/name: UILabel");
			enemy += (i > 0 ? ", " : "") + si + "/enemy/slot" + i + "/frame/button";
			force += (i > 0 ? ", " : "") + si + "/mainforce/slot" + i + "/frame/button";
			names += (i > 0 ? ", " : "") + si + "/mainforce/slot" + i + "/name";
		}
		lines.Add(si + "/mainforce: ReadySlotManager; ReadySlotManager.slot=[" + force + "]; ReadySlotManager.slotname=[" + names + "]");
		lines.Add(si + "/playerstat: PartyStat");
		lines.Add(si + "/enemystat: EnemyStat");
		lines.Add(si + "/difficulty: " + difficulty);
		lines.Add(si + "/start: UIButtonMessage; UIButtonMessage.target=" + si + "; UIButtonMessage.functionName=OnStart");
		lines.Add(si + "/close: UIButtonMessage; UIButtonMessage.target=" + si + "; UIButtonMessage.functionName=OnClose");
		string t = "; " + type + ".";
		return t + "battleDifficulty=" + si + "/difficulty" + t + "confirmpage=04 - SubUI/00 - Confirm" + t + "useconfirmpage=04 - SubUI/00 - UseConfirm"
			+ t + "warningpage=04 - SubUI/00 - Warning" + t + "StartButton=" + si + "/start" + t + "enemySloticon=[" + enemy + "]"
			+ t + "mainforceParty=" + si + "/mainforce" + t + "PlayerStat=" + si + "/playerstat" + t + "EnemyStat=" + si + "/enemystat"
			+ t + "GuardianStarIconList=" + Slots(lines, si + "/guardian/star", "icon", "UISprite", 5);
	}

	// n objects "<slot>i/<part>" holding the component, and the table's list value naming them.
	static string Slots(List<string> lines, string slot, string part, string component, int n)
	{
		List<string> paths = new List<string>();
		for (int i = 0; i < n; i++)
		{
			paths.Add(slot + i + "/" + part);
			lines.Add(paths[i] + ": " + component);
		}
		return "[" + string.Join(", ", paths) + "]";
	}

	// The stages' enemies (StageDB, PlayerData's inspector data): "stage: unit level vital/attack/defence, ...".
	static readonly string[] StageEnemies =
	{
		"Act1_1: C_Rebel_SWORDSMAN 1 0/1/0",
		"Act1_2: C_Rebel_SWORDSMAN 3 20/15/10, C_Rebel_SWORDSMAN 3 20/15/10, C_Rebel_ARCHER 3 15/15/5",
		"Act1_3: C_Rebel_SWORDSMAN 3 12/10/8, C_Rebel_SWORDSMAN 3 12/10/8, C_Rebel_ARCHER 3 8/10/4",
		"Act1_4: C_Rebel_SWORDSMAN 4 14/12/10, C_Rebel_SWORDSMAN 4 14/12/10, C_Rebel_ARCHER 4 10/12/6, C_Rebel_ARCHER 4 10/12/6",
		"Act1_5: C_Rebel_SWORDSMAN 5 16/14/12, C_Rebel_SWORDSMAN 5 16/14/12, C_Rebel_ARCHER 5 12/14/8, C_Rebel_ARCHER 5 12/14/8",
		"Act1_6: C_Rebel_SWORDSMAN 6 18/16/14, C_Rebel_SWORDSMAN 6 18/16/14, C_Rebel_ARCHER 6 14/16/10, C_Rebel_ARCHER 6 14/16/10",
		"Act1_7: C_Rebel_SWORDSMAN 7 20/18/16, C_Rebel_SWORDSMAN 7 20/18/16, C_Rebel_ARCHER 7 16/18/12, C_Rebel_ARCHER 7 16/18/12, C_Rebel_ARCHER 7 16/18/12",
		"Act1_8: C_Rebel_SWORDSMAN 8 22/20/18, C_Rebel_SWORDSMAN 8 22/20/18, C_Rebel_ARCHER 8 18/20/14, C_Rebel_ARCHER 8 18/20/14, C_Rebel_ARCHER 8 18/20/14",
		"Act1_9: C_Rebel_SWORDSMAN 9 24/22/20, C_Rebel_SWORDSMAN 9 24/22/20, C_Rebel_SWORDSMAN 9 24/22/20, C_Rebel_ARCHER 9 20/22/16, C_Rebel_ARCHER 9 20/22/16",
		"Act1_10: C_Rebel_SWORDSMAN 10 26/24/22, C_Rebel_SWORDSMAN 10 26/24/22, C_Rebel_SWORDSMAN 10 26/24/22, C_Rebel_ARCHER 10 22/24/18, C_Rebel_ARCHER 10 22/24/18",
		"Act1_11: C_Rebel_SWORDSMAN 11 28/26/24, C_Rebel_SWORDSMAN 11 28/26/24, C_Rebel_SWORDSMAN 11 28/26/24, C_Rebel_ARCHER 11 24/26/20, C_Rebel_ARCHER 11 24/26/20",
		"Act1_12: C_Act_Boss_1 12 30/28/26, C_Rebel_SWORDSMAN 12 30/28/26, C_Rebel_SWORDSMAN 12 30/28/26, C_Rebel_ARCHER 12 26/28/22, C_Rebel_ARCHER 12 26/28/22",
	};

	// Acts 2-7 and the seven dungeons (DungeonDB, PlayerData's inspector data): "act or dungeon: front rank, back rank", each
	// act's own pair. They scale as Act 1's last stages do: stage n of the 84 (a dungeon: its act's last stage) has level n,
	// three of the front rank at (2n+6)/(2n+4)/(2n+2) and two of the back rank at (2n+2)/(2n+4)/(2n-2).
	static readonly string[] ActEnemies =
	{
		"2: C_Rebel_WARRIOR C_Rebel_DRILLSHOOTER",
		"3: C_Rebel_DEFENDER C_Rebel_MAGE",
		"4: C_Rebel_PALADIN C_Rebel_ARCSHOOTER",
		"5: C_Rebel_KNIGHT C_Rebel_FIREMAGE",
		"6: C_Rebel_BERSERKER C_Rebel_BLACKMAGE",
		"7: C_Rebel_SUPPRESSOR C_Rebel_HAWKEYE",
	};

	// ActEnemies as StageEnemies lines: Act2_1 ... Act7_12, then Dungeon_1 ... Dungeon_7 (Dungeon_1 with Act 1's pair); an act's
	// last stage has its act's boss (C_Act_Boss_<act>) and a dungeon its own (C_Dungeon_Boss_<act>) in place of one of the front rank.
	static List<string> Enemies()
	{
		List<string> lines = new List<string>(StageEnemies);
		for (int act = 1; act <= 7; act++)
		{
			string[] pair = act == 1 ? new[] { "C_Rebel_SWORDSMAN", "C_Rebel_ARCHER" } : ActEnemies[act - 2].Substring(3).Split(' ');
			for (int stage = act == 1 ? 12 : 1; stage <= 12; stage++)
			{
				int n = 12 * (act - 1) + stage;
				string front = pair[0] + " " + n + " " + (2 * n + 6) + "/" + (2 * n + 4) + "/" + (2 * n + 2), back = pair[1] + " " + n + " " + (2 * n + 2) + "/" + (2 * n + 4) + "/" + (2 * n - 2);
				string units = string.Join(", ", front, front, back, back);
				if (act > 1) lines.Add("Act" + act + "_" + stage + ": " + (stage == 12 ? front.Replace(pair[0], "C_Act_Boss_" + act) : front) + ", " + units);
				if (stage == 12) lines.Add("Dungeon_" + act + ": " + front.Replace(pair[0], "C_Dungeon_Boss_" + act) + ", " + units);
			}
		}
		return lines;
	}

	// The items (ItemDB, PlayerData's inspector data): "items: statistic base/step [range]"; a star adds a step.
	static readonly string[] ItemStats =
	{
		"sword bastardsword dragonslayer spear lance longspear scimitar mace club column tree dagger cutlass rapier: USTAT_DAMAGE 8/2",
		"bow crossbow heavycrossbow pistol: USTAT_DAMAGE 8/2 8",
		"longbow: USTAT_DAMAGE 8/2 10",
		"staff wand javelin twinjavelin: USTAT_DAMAGE 8/2 6",
		"shield kiteshield heatershield: USTAT_BLOCKRATE 0.05/0.02",
		"clotharmor leatherarmor steelarmor horsearmor: USTAT_DEFENSE 2/1",
		"boots horse finehorse pegasus clydesdale: USTAT_MOVESPEED 0.1/0.05",
		"ring bracelet pendant: USTAT_CRITCHANCE 0.02/0.01",
		"smalltalisman midiumtalisman bigtalisman: USTAT_LIFEREGEN 0.005/0.002",
	};

	// ItemStats in the table's value form: an ItemData an item, every unit may carry it (allUnit, which ItemDB.Can_Equip reads as availableUnits).
	static string Items()
	{
		List<string> items = new List<string>();
		string[] all = System.Enum.GetNames(typeof(UnitID));
		string units = string.Join(", ", all, 1, all.Length - 1);	// every unit but None
		foreach (string line in ItemStats)
		{
			string[] w = line.Substring(line.IndexOf(':') + 1).Trim().Split(' '), step = w[1].Split('/');
			float b = float.Parse(step[0], System.Globalization.CultureInfo.InvariantCulture), d = float.Parse(step[1], System.Globalization.CultureInfo.InvariantCulture);
			string stars = "";
			string[] names = { "StatBase", "Stat1Star", "Stat2Star", "Stat3Star", "Stat4Star", "Stat5Star" };
			for (int i = 0; i < 6; i++) stars += ", " + names[i] + "=" + (b + i * d).ToString(System.Globalization.CultureInfo.InvariantCulture);
			foreach (string item in line.Substring(0, line.IndexOf(':')).Split(' '))
				foreach (string id in new[] { item, "h_" + item })	// the honour store's hidden twin (ItemID h_*) has the same stats
					items.Add("{itemID=" + id + ", allUnit=true, availableUnits=[" + units + "], StatEffected=" + w[0] + stars + (w.Length > 2 ? ", RangeAdd=" + w[2] : "") + "}");
		}
		return "[" + string.Join(", ", items) + "]";
	}

	// Enemies() in the table's value form: a StageData a stage (or a dungeon, with prefix "Dungeon_"), with a blank background material.
	static string Stages(string prefix = "Act")
	{
		List<string> stages = new List<string>();
		foreach (string line in Enemies())
		{
			if (!line.StartsWith(prefix)) continue;
			List<string> units = new List<string>();
			foreach (string unit in line.Substring(line.IndexOf(':') + 1).Split(','))
			{
				string[] w = unit.Trim().Split(' '), stat = w[2].Split('/');
				units.Add("{unitID=" + w[0] + ", rarity=Common, lev=" + w[1] + ", VITAL=" + stat[0] + ", ATK=" + stat[1] + ", DEF=" + stat[2] + ", heroinven={}}");
			}
			stages.Add("{stageID=" + line.Substring(0, line.IndexOf(':')) + ", BGObj={}, enemyUnits=[" + string.Join(", ", units) + "]}");
		}
		return "[" + string.Join(", ", stages) + "]";
	}
}
