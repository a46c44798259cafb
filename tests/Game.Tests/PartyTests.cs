// Tests of the away report, parties and their work, party edit, unit info, level-up, exams and the unit creator (jobs 23-28, 51).
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class PartyTests : IDisposable
{
	const string Act = "Knight Root/UI", Slots = "01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/";

	GameServer.Account account;

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	// Main.Start's pages of the day, closed as the player does: the daily reward, the chance cards (the first one picked), the
	// away report they lead to, the item an item card gives (open, it keeps the party page shut), the PvP list.
	static void CloseDayPages()
	{
		string sub = "04 - SubUI/";
		for (int i = 0; i < 20; i++)
		{
			Runner.Frames(30);
			if (Play.Shown(sub + "DailyRewardPage/close")) Runner.Click(sub + "DailyRewardPage/close");
			else if (Play.Shown(sub + "DayChanceSelect/Close")) Runner.Click(sub + "DayChanceSelect/Close");
			else if (Play.Shown(sub + "DayChanceSelect/cards/Card1/back") && Play.Until(() => Play.Touchable(sub + "DayChanceSelect/cards/Card1/back"))) Runner.Click(sub + "DayChanceSelect/cards/Card1/back");
			else if (Play.Shown(sub + "00 - ExpeditionResult/Frame/ok")) Runner.Click(sub + "00 - ExpeditionResult/Frame/ok");
			else if (Play.Shown(sub + "PvpListPage/close")) Runner.Click(sub + "PvpListPage/close");
			else if (Play.Shown(sub + "10 - AddItemResult/close")) Runner.Click(sub + "10 - AddItemResult/close");
			else if (i > 3) return;
		}
	}

	// Job 23: other players' battles against this one while away (380: league 2 won, invasion 1 won, 3 helps) come with the day's
	// chance card (381); OK pays 1000 gold a won battle and a point of honour a help.
	[Fact]
	public void TheAwayReportPaysTheBattlesWonWhileAway()
	{
		account = Play.ToLobby(null, a => { a.F["away0"] = new JsonArray(2, 1); a.F["away1"] = new JsonArray(1, 0); a.F["away2"] = new JsonArray(3, 0); });
		string sub = "04 - SubUI/", report = sub + "00 - ExpeditionResult/Frame/";
		Assert.True(Play.Until(() => Play.Shown(sub + "DailyRewardPage/close")));
		Runner.Frames(30);
		Runner.Click(sub + "DailyRewardPage/close");
		Assert.True(Play.Until(() => Play.Touchable(sub + "DayChanceSelect/cards/Card1/back")));
		Runner.Click(sub + "DayChanceSelect/cards/Card1/back");
		Assert.True(Play.Until(() => Play.Shown(sub + "DayChanceSelect/Close")));
		Runner.Click(sub + "DayChanceSelect/Close");
		Assert.True(Play.Until(() => Play.Shown(report + "ok") && Play.Label(report + "Help/Label_Honor") == "3"));
		Assert.Equal("2Win", Play.Label(report + "LeagueExpedition/Label_Result"));
		Assert.Equal("2000", Play.Label(report + "LeagueExpedition/Label_Gold"));
		Assert.Equal("1000", Play.Label(report + "Invasion/Label_Gold"));
		Runner.Frames(30);
		int gold = PlayerData.instance.gold;
		Runner.Click(report + "ok");
		Assert.Equal(gold + 3000, PlayerData.instance.gold);
		Assert.True(Play.Until(() => (int?)account.F["gold"] == gold + 3000 && (int?)account.F["honor"] == 3));
		Assert.Equal(0, (int)account.F["away0"][0]);
	}

	// A player past the work tutorials (stage 10, where Main.Start shows the study button too).
	static GameServer.Account Player()
	{
		return Play.ToLobby(null, a =>
		{
			a.F["currentStageidx"] = 10;
			foreach (string done in new[] { "TraningTutorialDone", "StudyTutorialDone", "ExplorTutorialDone" }) a.F[done] = 1;
		});
	}

	// The account changed as the player's progress would have it once the lobby has saved, then a new start.
	void Restart(Action<JsonObject> progress)
	{
		CloseDayPages();
		progress(account.F);
		Play.SignIn(account.Uid);
	}

	// The first unit copied into the party places ("readyslot", 5 a party) or the reserve places ("haveslot") given, each copy
	// a unit of its own (the next whole index).
	static void Copies(JsonObject f, string slots, params int[] places)
	{
		foreach (int place in places)
		{
			foreach (string key in ((System.Collections.Generic.IDictionary<string, JsonNode>)f).Keys.Where(k => k.StartsWith("readyslot") && f[k] is JsonArray).ToList())
				(f[slots + key.Substring(9)] as JsonArray ?? (JsonArray)(f[slots + key.Substring(9)] = new JsonArray())).Add(f[key][0].DeepClone());
			int n = (int?)f[slots + "Count"] ?? 0, whole = (int)f["readyslotCount"] + ((int?)f["haveslotCount"] ?? 0);
			f[slots + "Wholeidx"][n] = whole; f[slots + "idx"][n] = place; f[slots + "Count"] = n + 1; f["WholeUnitIdx"] = whole;
		}
	}

	static void OpenParty(string slot)
	{
		for (int i = 0; i < 3 && !PlayerData.instance.partyActMode; i++)
		{
			CloseDayPages();
			Runner.Click(Slots + slot + "/01 - Stateicon/button");
			Runner.Frames(2);
		}
	}

	static void Yes(string page)
	{
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/" + page + "/yes")));
		Runner.Click("04 - SubUI/" + page + "/yes");
	}

	// Job 24: the first party trains (level 1: 2000 gold, 30 seconds); when the time is up the result shows each unit's experience,
	// and the unit's new experience is saved.
	[Fact]
	public void TrainingIsPaidSavedAndItsResultComesWhenTheTimeIsUp()
	{
		account = Player();
		OpenParty("MainSlot");
		Assert.True(Play.Until(() => Play.Shown(Act + "/TopLeft/Button - Training")));
		int gold = PlayerData.instance.gold;	// the day's chance card may have paid some
		Runner.Click(Act + "/TopLeft/Button - Training");
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => (int?)account.F["gold"] == gold - 2000 && (long?)account.F["traning"][0] > 0 && (int?)account.F["WorkData_State"][0] == (int)PartyState.Training));
		Assert.Equal("Lv1", Play.Label(Act + "/BottomLeft/List/slot0/level"));
		string done = "04 - SubUI/22 - WorkDoneManager/Training/Unit1/exp_val";
		Assert.True(Play.Until(() => Play.Shown(done)));
		int xp = int.Parse(Play.Label(done).Trim('+', ' ', 'X', 'P'));
		Assert.True(xp > 0);
		Assert.True(Play.Until(() => (int)(double)account.F["readyslotexp"][0] == xp));
		Runner.Click("04 - SubUI/22 - WorkDoneManager/CloseButton");
		Assert.False(Play.Shown(done));
	}

	// Job 24: the training ends while the unit's page is open: its result closes over the page (WorkDoneManager.OnClose finds
	// the page by name) and the page shows the unit's new experience.
	[Fact]
	public void AWorkResultClosesOverAnOpenUnitPage()
	{
		account = Player();
		OpenParty("MainSlot");
		Runner.Click(Act + "/TopLeft/Button - Training");
		Yes("00 - UseConfirm");
		Runner.Click(Act + "/BottomLeft/List/slot0/frame/button");
		string done = "04 - SubUI/22 - WorkDoneManager/", info = "04 - SubUI/04 - Unit Info/";
		Assert.True(Play.Until(() => Play.Shown(done + "Training/Unit1/exp_val")));
		string before = Play.Label(info + "_SetUnit_exp_label");
		Runner.Click(done + "CloseButton");
		Assert.False(Play.Shown(done + "CloseButton"));
		Assert.NotEqual(before, Play.Label(info + "_SetUnit_exp_label"));
		Assert.Equal("(" + (int)PlayerData.instance.masterUnitDic[0].current_exp, Play.Label(info + "_SetUnit_exp_label"));
	}

	// Job 24: a party of five explores with a level-1 map, the only level held (SelectExplorer.TryLevel1, 30 seconds): the map is spent
	// and kept (52), the work timed (370, 42); when the time is up its result shows a wood box, which opens to an item.
	[Fact]
	public void AnExplorationSpendsAMapAndItsResultShowsTheBoxes()
	{
		account = Player();
		Restart(f => { Copies(f, "readyslot", 1, 2, 3, 4); f["lev1_treasuremap"] = 2; });
		OpenParty("MainSlot");
		string explorer = Act + "/SelectExplorer/", box = "04 - SubUI/22 - WorkDoneManager/Explorer/RewordBoxManager/box0";
		Runner.Click(Act + "/TopLeft/Button - Explorer");
		Assert.Equal("x 2", Play.Label(explorer + "Lev1/count"));
		Assert.False(Play.Shown(explorer + "Lev2"));
		Runner.Click(explorer + "Lev1");
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Play.Until(() => (int?)account.F["lev1_treasuremap"] == 1 && (long?)account.F["adventure"][0] > 0 && (int?)account.F["WorkData_State"][0] == (int)PartyState.Explorer));
		Assert.True(Play.Until(() => Play.Shown(box)));
		Assert.Equal("WoodBox", Play.Label(box + "/name"));
		for (int i = 0; i < 6; i++)	// one box, or two with the day's treasure card: once all are open the page may close
			if (Play.Shown(box.TrimEnd('0') + i)) Runner.Click(box.TrimEnd('0') + i);
		Assert.True(Play.Shown("04 - SubUI/22 - WorkDoneManager/CloseButton"));
	}

	// Job 24's rule (PartyAct.Try_Explorer): a party of fewer than five is not sent exploring.
	[Fact]
	public void APartyOfFewerThanFiveIsNotSentExploring()
	{
		account = Player();
		OpenParty("MainSlot");
		Runner.Click(Act + "/TopLeft/Button - Explorer");
		Assert.Equal("warning_desc2_PartyWork", Play.Label("04 - SubUI/00 - Warning/_message"));
		Assert.False(Play.Shown(Act + "/SelectExplorer"));
	}

	// Job 24: the second party's slot is sold for rubies (Main.CheckPartySlotLock); without them the server refuses and the warning shows.
	[Fact]
	public void ALockedPartySlotIsBoughtWithRubiesOrRefused()
	{
		account = Player();
		CloseDayPages();
		Assert.True(Play.Until(() => (int?)account.F["cash"] == PlayerData.instance.cash));
		account.F["cash"] = 0;	// the day's chance card may have given rubies
		OpenParty("Sub1Slot");
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/00 - Warning/close")));
		Assert.False((bool)account.F["party_lock"][1]);
		Runner.Click("04 - SubUI/00 - Warning/close");
		account.F["cash"] = 25;
		OpenParty("Sub1Slot");
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => PlayerData.instance.PartySlotLock[1]));
		Assert.Equal(15, (int)account.F["cash"]);
		OpenParty("Sub1Slot");
		Assert.True(Play.Until(() => Play.Shown(Act + "/party_name") && PlayerData.instance.partyActMode));
	}

	// Job 24: the price is asked once, at load (PlayerData.Load_GetStorSlot_NET), so the third slot, bought after the second, costs
	// what its confirm shows.
	[Fact]
	public void TheThirdPartySlotCostsWhatItsConfirmShows()
	{
		account = Player();
		CloseDayPages();
		Assert.True(Play.Until(() => (int?)account.F["cash"] == PlayerData.instance.cash));
		account.F["cash"] = 30;
		OpenParty("Sub1Slot");
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => PlayerData.instance.PartySlotLock[1]));
		OpenParty("Sub2Slot");
		Assert.Equal("10", Play.Label("04 - SubUI/00 - UseConfirm/_pricelabel"));
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => PlayerData.instance.PartySlotLock[2]));
		Assert.Equal(10, (int)account.F["cash"]);
	}

	// Job 24: the second party (two units of its own) made the main one through Main and its confirm (PartyAct.Set_Main, Confirm_Yes):
	// the server keeps it (26), the lobby's marker moves to its slot and the dungeon page takes it as its main force; Main on it
	// again only warns.
	[Fact]
	public void TheMainButtonMakesTheShownPartyTheMainOne()
	{
		account = Player();
		Restart(f => { Copies(f, "readyslot", 5, 6); f["party_lock"][1] = true; f["currentDungeonidx"] = 1; });
		OpenParty("Sub1Slot");
		Runner.Click(Act + "/TopLeft/Button - Main");
		Assert.Equal("bmain_title_partyact", Play.Label("04 - SubUI/00 - Confirm/_title"));
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Play.Until(() => account.F["PartyslotbMain"].ToJsonString() == "[false,true,false,false,false]"));
		Runner.Click(Act + "/TopLeft/Button - Main");
		Assert.Equal("bmain_alreay_title_partyact", Play.Label("04 - SubUI/00 - Warning/_title"));
		Runner.Click("04 - SubUI/00 - Warning/close");
		Runner.Click(Act + "/close");
		Assert.True(Play.Until(() => !PlayerData.instance.partyActMode));
		Assert.True(Play.Shown(Slots + "Sub1Slot/00 - main") && !Play.Shown(Slots + "MainSlot/00 - main"));
		Runner.Click("InGame Root/00 - Table/DungeonManager/Dungeon1");
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/31 - Dungeon Info/start")));
		Assert.NotEqual("", Play.Label("04 - SubUI/31 - Dungeon Info/mainforce/slot1/name"));
	}

	const string Creator = "01 - Menu/CharacterCreate";

	// The debug creator's swordsman (class, tier one and its one specialisation are the panel's defaults but the last).
	static void CreateSwordsman()
	{
		CloseDayPages();
		Runner.Click("01 - Menu/bottom/CharacterCreate");
		Runner.Click(Creator + "/classOne_Chk");
		Runner.Click(Creator + "/create");
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/AddUnitResult/close")));
		Runner.Click("04 - SubUI/AddUnitResult/close");
	}

	// Job 51: the unit goes into the first party's free place and the server keeps it (8, 18).
	[Fact]
	public void TheDebugCreatorAddsAUnitToTheParty()
	{
		account = Player();
		CreateSwordsman();
		Assert.Equal(2, PlayerData.instance.masterUnitDic.Count);
		Assert.True(Play.Until(() => (int?)account.F["readyslotCount"] == 2 && (int?)account.F["WholeUnitIdx"] == 1));
		Assert.Equal(1, (int)account.F["readyslotWholeidx"][1]);
		Assert.Equal((int)EUnitID.C_SWORDSMAN, (int)account.F["readyslot"][1]);
	}

	// Job 51: each inventory item the new party unit can wear goes to the reward stack, the second of two alike too.
	[Fact]
	public void TheDebugCreatorStacksEveryUsableInventoryItem()
	{
		account = Player();
		Restart(f =>
		{
			f["InventoryHaveCount"] = 2;
			f["InventoryHaveID"] = new JsonArray((int)ItemID.leatherarmor, (int)ItemID.leatherarmor);
			f["InventoryHaveIndex"] = new JsonArray(0, 1);
			f["InventoryHaveStar"] = new JsonArray(1, 1);
			f["InventoryHaveDurability"] = new JsonArray(100, 100);
			f["InventoryHaveLevel"] = new JsonArray(0, 0);
		});
		CloseDayPages();
		Runner.Click("01 - Menu/bottom/CharacterCreate");
		Runner.Click(Creator + "/classOne_Chk");
		Runner.Click(Creator + "/create");
		Assert.DoesNotContain(PlayerData.instance.Have_inventory.item, i => i.itemID == ItemID.leatherarmor);
		Assert.Equal(2, PlayerData.instance.Stack_rewardItem.item.Count(i => i.itemID == ItemID.leatherarmor));
	}

	// Job 25: a unit dragged from the party to the reserve is kept when the party page closes (18, 20) and the next start shows it
	// there; dismissed from the reserve, it is gone.
	[Fact]
	public void PartyEditMovesAUnitToTheReserveAndDismissesIt()
	{
		account = Player();
		CreateSwordsman();
		OpenParty("MainSlot");
		Assert.True(Play.Until(() => Play.Shown(Act + "/Reorganize")));
		Runner.Click(Act + "/Reorganize");
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/03 - Party Edit/HaveSlot/slot0/frame/button")));
		Runner.Frames(2);
		Runner.Drag(Act + "/BottomLeft/List/slot1/frame/button", "04 - SubUI/03 - Party Edit/HaveSlot/slot0/frame/button");
		Runner.Click(Act + "/close");
		Assert.True(Play.Until(() => (int?)account.F["haveslotCount"] == 1 && (int?)account.F["readyslotCount"] == 1));

		Play.SignIn(account.Uid);
		Assert.True(Play.Until(() => PlayerData.instance.masterUnitDic.Count == 2 && PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_BENCH).COUNT == 1));

		OpenParty("MainSlot");
		Runner.Click(Act + "/Reorganize");
		Runner.Frames(2);
		Runner.Click("04 - SubUI/03 - Party Edit/dismiss");
		Runner.Click("04 - SubUI/03 - Party Edit/HaveSlot/slot0/frame/button");
		Yes("13 - DismissConfirm");
		Assert.True(Play.Until(() => (int?)account.F["haveslotCount"] == 0));
		Assert.Single(PlayerData.instance.masterUnitDic);
	}

	// Job 25: the reserve shows five a page; its arrows (HaveSlotManager.pageUP, pageDown) reach the sixth unit (level 10) on the
	// second page and lead back.
	[Fact]
	public void TheReservesArrowsReachItsSixthUnit()
	{
		account = Player();
		Restart(f => { Copies(f, "haveslot", 0, 1, 2, 3, 4, 5); f["haveslotlev"][5] = 10; f["haveslotexp"][5] = 1112; });
		OpenParty("MainSlot");
		Runner.Click(Act + "/Reorganize");
		string have = "04 - SubUI/03 - Party Edit/HaveSlot/";
		Assert.True(Play.Until(() => Play.Shown(have + "up")));
		Runner.Click(have + "up");
		Assert.Equal("Lv10", Play.Label(have + "slot0/level"));
		Runner.Click(have + "down");
		Assert.Equal("Lv1", Play.Label(have + "slot0/level"));
	}

	// Job 26: a unit's two stat points (as after a level-up) go to vitality and attack and are kept (18); the rollback takes
	// 10 rubies, clears the added stats and gives the points back (level 1, common: none).
	[Fact]
	public void StatPointsAreSpentAndRolledBackForRubies()
	{
		account = Player();
		Restart(f => { f["readyslotAddPoint"][0] = 2; f["cash"] = 10; });
		OpenParty("MainSlot");
		string info = "04 - SubUI/04 - Unit Info/";
		Runner.Click(Act + "/BottomLeft/List/slot0/frame/button");
		Assert.True(Play.Until(() => Play.Shown(info + "_SetUnit_Vital_ADD")));
		int vital = (int)PlayerData.instance.masterUnitDic[0].VITAL_ADD, atk = (int)PlayerData.instance.masterUnitDic[0].ATK_ADD;
		Runner.Click(info + "_SetUnit_Vital_ADD");
		Runner.Click(info + "_SetUnit_ATK_ADD");
		Runner.Click(info + "AddOptionObj/ok");
		Assert.True(Play.Until(() => (int?)account.F["readyslotHP_ADD"][0] == vital + 1 && (int?)account.F["readyslotATK_ADD"][0] == atk + 1 && (int?)account.F["readyslotAddPoint"][0] == 0));
		Runner.Click(info + "RoolBackButton");
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => (int?)account.F["readyslotHP_ADD"][0] == 0 && (int?)account.F["readyslotATK_ADD"][0] == 0 && (int?)account.F["cash"] == 0));
	}

	// Job 26: a point given but not yet confirmed when the stats are rolled back is rolled back with them (UnitInfoPage.Confirm_Yes),
	// so closing the page afterwards keeps no stat that the refunded points do not pay for.
	[Fact]
	public void APendingStatPointIsRolledBackToo()
	{
		account = Player();
		Restart(f => { f["readyslotAddPoint"][0] = 2; f["cash"] = 10; });
		OpenParty("MainSlot");
		string info = "04 - SubUI/04 - Unit Info/";
		Runner.Click(Act + "/BottomLeft/List/slot0/frame/button");
		Assert.True(Play.Until(() => Play.Shown(info + "_SetUnit_Vital_ADD")));
		Runner.Click(info + "_SetUnit_Vital_ADD");
		Runner.Click(info + "RoolBackButton");
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => (int?)account.F["cash"] == 0));
		Runner.Click(info + "close");
		Assert.Equal(0f, PlayerData.instance.masterUnitDic[0].VITAL_ADD);
		Assert.True(Play.Until(() => (int?)account.F["readyslotHP_ADD"][0] == 0 && (int?)account.F["readyslotAddPoint"][0] == PlayerData.instance.masterUnitDic[0].addPoint));
	}

	// A player with a ruby and the items given in the inventory (no stars, level 1, whole), started again, on the first party's
	// unit's equipment page.
	void OpenEquipment(params ItemID[] items)
	{
		account = Player();
		Func<Func<int, JsonNode>, JsonArray> each = v => new JsonArray(Enumerable.Range(0, items.Length).Select(v).ToArray());
		Restart(f => { f["cash"] = 1; f["InventoryHaveCount"] = items.Length; f["InventoryHaveID"] = each(i => (int)items[i]); f["InventoryHaveIndex"] = each(i => i);
			f["InventoryHaveStar"] = each(i => 0); f["InventoryHaveDurability"] = each(i => 100.0); f["InventoryHaveLevel"] = each(i => 1); });
		OpenParty("MainSlot");
		Runner.Click(Act + "/BottomLeft/List/slot0/frame/button");
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/04 - Unit Info/IventoryEditButton")));
		Runner.Click("04 - SubUI/04 - Unit Info/IventoryEditButton");
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/ItemEquip/Inventory/ItemSlot/slot1/Item")));
	}

	// Job 26: a power skill (Destruction) from the inventory is put on the unit, which takes it; picking another (Gravity) asks to take
	// the first off for a ruby, which gives it back to the inventory; the inventory is kept (22) when the page closes. Between, the
	// skill rises to level 2 for 1000 gold (400's price of level 1) and a second Destruction as its scroll.
	[Fact]
	public void ASkillIsEquippedUpgradedAndTakenOffForARuby()
	{
		OpenEquipment(ItemID.Destruction, ItemID.Destruction, ItemID.Gravity);
		string equip = "04 - SubUI/ItemEquip/", slot = equip + "Inventory/ItemSlot/slot";
		Runner.Drag(slot + "0/Item", slot + "0/Item");
		Runner.Click(equip + "Confirm/ok");
		CharactorUI unit = PlayerData.instance.masterUnitDic[0];
		Assert.Equal(PowerSkillID.Destruction, unit.m_ePSkillID);
		Assert.True(Play.Shown(equip + "UnitTable/ItemSlot/slot5/Item") && !Play.Shown(slot + "2/Item"));
		Runner.Click(equip + "close");
		Runner.Click("04 - SubUI/04 - Unit Info/close");	// the unit's page shows the skill (its slot takes a tap) once opened again
		Runner.Click(Act + "/BottomLeft/List/slot0/frame/button");
		int gold = PlayerData.instance.gold;
		Runner.Click("04 - SubUI/04 - Unit Info/Unit_SkillinvenMan/m_kPSkillSlot");
		Assert.Equal("1000", Play.Label("04 - SubUI/PowerSkillUp/Info/text_price"));
		Runner.Click("04 - SubUI/PowerSkillUp/Upgrade");
		Assert.True(Play.Until(() => unit.m_iPSkillLevel == 2 && (int?)account.F["gold"] == gold - 1000));
		Runner.Click("04 - SubUI/PowerSkillUp/close");
		Runner.Click("04 - SubUI/04 - Unit Info/IventoryEditButton");
		Assert.True(Play.Until(() => Play.Shown(slot + "0/Item")));
		Runner.Drag(slot + "0/Item", slot + "0/Item");
		Runner.Click(equip + "Confirm/ok");
		Runner.Click(equip + "SkillEquip/ok");
		Assert.Equal(PowerSkillID.None, unit.m_ePSkillID);
		Assert.Equal(2, PlayerData.instance.Have_inventory.item.Count);
		Runner.Click(equip + "close");
		Assert.True(Play.Until(() => (int?)account.F["cash"] == 0 && (int?)account.F["InventoryHaveCount"] == 2));
	}

	// Job 26: an ordinary item from the inventory (the item table lets every unit carry it) goes on the unit's empty armour place;
	// a second armour takes the place and gives the first back; closing keeps both inventories (22, 50).
	[Fact]
	public void AnItemIsEquippedAndGivenBackWhenAnotherTakesItsPlace()
	{
		OpenEquipment(ItemID.clotharmor, ItemID.leatherarmor);
		string equip = "04 - SubUI/ItemEquip/", slot = equip + "Inventory/ItemSlot/slot";
		CharactorUI unit = PlayerData.instance.masterUnitDic[0];
		foreach (ItemID armour in new[] { ItemID.clotharmor, ItemID.leatherarmor })
		{
			Runner.Drag(slot + "0/Item", slot + "0/Item");
			Runner.Click(equip + "Confirm/ok");
			Assert.Equal(armour, unit.heroinven.item.Find(i => i.idx == 3).itemID);
			Assert.True(Play.Shown(equip + "UnitTable/ItemSlot/slot3/Item") && !Play.Shown(slot + "1/Item"));
		}
		Assert.Equal(ItemID.clotharmor, PlayerData.instance.Have_inventory.item[0].itemID);
		Runner.Click(equip + "close");
		Assert.True(Play.Until(() => account.F["InventoryHaveID"].ToJsonString() == "[" + (int)ItemID.clotharmor + "]"
			&& account.UnitInv.ContainsKey(0) && account.UnitInv[0]["InventoryID"].AsArray().Any(n => (int)n == (int)ItemID.leatherarmor)));
	}

	// Job 27: a training result that lifts the unit to level 2 opens the level-up page when the result closes; its point goes to
	// vitality and confirm keeps the unit (18).
	[Fact]
	public void ALevelUpFromWorkSpendsItsPoint()
	{
		account = Player();
		Restart(f => f["readyslotexp"][0] = 49);	// one short of level 2 (CharactorUI's level table)
		OpenParty("MainSlot");
		Runner.Click(Act + "/TopLeft/Button - Training");
		Yes("00 - UseConfirm");
		Assert.True(Play.Until(() => Play.Shown("04 - SubUI/22 - WorkDoneManager/CloseButton")));
		int vital = (int)PlayerData.instance.masterUnitDic[0].VITAL_ADD;
		Runner.Click("04 - SubUI/22 - WorkDoneManager/CloseButton");
		string up = "04 - SubUI/LevelupUnit/";
		Assert.True(Play.Until(() => Play.Shown(up + "vitial_add")));
		Runner.Click(up + "vitial_add");
		Runner.Click(up + "confirm");
		Assert.False(Play.Shown(up + "confirm"));
		Assert.True(Play.Until(() => (int?)account.F["readyslotlev"][0] == 2 && (int?)account.F["readyslotHP_ADD"][0] == vital + 1 && (int?)account.F["readyslotAddPoint"][0] == 0));
	}

	// Job 24's rule (WorkDoneManager.Set_Training): the experience a training gives doubles with each work level, so level 3
	// gives four times level 1 (the day's card and time bonuses multiply both alike).
	[Fact]
	public void ATrainingsExperienceGrowsWithItsLevel()
	{
		account = Player();
		CloseDayPages();
		WorkDoneManager done = Runner.Find("04 - SubUI/22 - WorkDoneManager").GetComponent<WorkDoneManager>();
		int[] xp = new int[2];
		for (int i = 0; i < 2; i++)
		{
			done.gameObject.SetActiveRecursively(true);
			done.OnOpen();
			done.Set(1 + 2 * i, 0, PartyState.Training, 1f, new System.Collections.Generic.List<int> { 0 });
			xp[i] = int.Parse(Play.Label("04 - SubUI/22 - WorkDoneManager/Training/Unit1/exp_val").Trim('+', ' ', 'X', 'P'));
			done.OnClose();
		}
		Assert.True(xp[0] > 0);
		Assert.InRange(xp[1], 4 * xp[0], 4 * xp[0] + 3);
	}

	// Job 28: a level-10 swordsman sits the exam with the small talisman (twice the 1000 gold price): it passes when the roll is
	// within its chance (UnitExam.ActSmallTalismanExam: its own rates and the talisman's 10%) and the server keeps the pass (217);
	// with its added rate at -1 no roll is within, and the failure page shows. After a pass the player picks the left class
	// (the warrior) and OK changes the unit (18) and clears the kept pass (217).
	[Fact]
	public void AnExamPassesOrFailsByItsRoll()
	{
		account = Player();
		string exam = "04 - SubUI/16 - UnitExam/", choice = exam + "02 - UnitMan/";
		foreach (int add in new[] { -1, 1 })
		{
			Restart(f => { f["readyslotlev"][0] = 10; f["readyslotexp"][0] = 1112; f["readyslotExam_ADD"][0] = add; });	// level 10 (CharactorUI's level table)
			CloseDayPages();
			int gold = PlayerData.instance.gold;
			Runner.Click("01 - Menu/bottom/Exam");
			Assert.True(Play.Until(() => Play.Shown(choice + "slot0")));
			Runner.Click(choice + "slot0");
			Runner.Click(choice + "SmallTalismanButtom");
			Assert.True(Play.Until(() => Play.Shown(exam + "03 - Confirm/yes")));
			Runner.Click(exam + "03 - Confirm/yes");
			Assert.Equal(add > 0, Play.Shown(exam + "05 - Success/ok"));
			Assert.Equal(add < 0, Play.Shown(exam + "05 - Fail/ok"));
			Assert.True(Play.Until(() => (int?)account.F["gold"] == gold - 2000 && (int?)account.F["wholeidx"] == (add > 0 ? 0 : -1)));
		}
		Runner.Click(exam + "05 - Success/ok");
		Assert.False(Play.Shown(exam + "17 - CareersChoice/LeftButton/UnitSkill/m_goParagonSkillDesc") || Play.Shown(exam + "17 - CareersChoice/RightButton/UnitSkill/m_goParagonSkillDesc"));
		Runner.Click(exam + "17 - CareersChoice/LeftButton");
		Runner.Click(exam + "17 - CareersChoice/ok");
		Assert.True(Play.Until(() => (int?)account.F["readyslot"][0] == (int)EUnitID.C_WARRIOR && (int?)account.F["wholeidx"] == -1));
		Assert.False(Play.Shown(exam + "17 - CareersChoice/ok"));
	}

	// Job 28: a level-30 demolisher's exam is its paragon's (the class tree's first choice is a paragon class): without a talisman
	// it costs 1000 gold and waits in the exam notice; when the notice's minute is up the exam runs (200), and the pass makes the
	// unit its paragon at once (18).
	[Fact]
	public void AParagonExamWaitsInItsNoticeAndMakesTheParagon()
	{
		account = Player();
		Restart(f => { f["readyslot"][0] = (int)EUnitID.C_DEMOLISHER; f["readyslotlev"][0] = 30; f["readyslotexp"][0] = 70068; f["readyslotExam_ADD"][0] = 1; });
		CloseDayPages();
		string exam = "04 - SubUI/16 - UnitExam/", choice = exam + "02 - UnitMan/";
		int gold = PlayerData.instance.gold;
		Runner.Click("01 - Menu/bottom/Exam");
		Assert.True(Play.Until(() => Play.Shown(choice + "slot0")));
		Runner.Click(choice + "slot0");
		Assert.False(Play.Shown(choice + "TryExamButtom"));
		Runner.Click(choice + "ParagonExamButtom");
		Runner.Click(exam + "ParagonConfirm/yes");
		Assert.True(Play.Until(() => (int?)account.F["gold"] == gold - 1000));
		int n = NoticeListManager.instance.noticLists.NoticeList.FindIndex(t => t.Type == NoticeType.ExamTimer);
		Runner.Frames(2);
		Assert.InRange(int.Parse(Play.Label("Managers/Notices/" + n + "/exam_timerlabel")), 55, 60);
		Assert.False(Play.Shown(exam + "05 - Success/ok"));
		Assert.True(Play.Until(() => Play.Shown(exam + "05 - Success/ok")));
		Runner.Click(exam + "05 - Success/ok");
		Assert.True(Play.Until(() => (int?)account.F["readyslot"][0] == (int)EUnitID.P_DEMOLISHER));
	}
}
