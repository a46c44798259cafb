// Tests of the machine, star pig, recruiting, guardians, inventory and item building and collection book (jobs 29-34)
// from the lobby, as the player clicks, and of the rules they rest on.
using System;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class MachineTests : IDisposable
{
	const string Inv = "01 - Menu/invenedit";

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static bool Until(Func<bool> done) { return Play.Until(done); }

	static bool Shown(string path) { return Play.Shown(path); }

	static string Label(string path) { return Play.Label(path); }

	// The lobby of a player who has had today's login reward and chance card (so Main.Start opens neither), settled: the
	// gold and the starting swordsman saved.
	static GameServer.Account Lobby(Action<GameServer.Account> stored = null)
	{
		GameServer.Account account = Play.ToLobby(null, a =>
		{
			a.F["dailyDate"] = DateTime.Now.ToString("yyyyMMdd");
			a.F["bSelect_todayChance"] = 1;
			if (stored != null) stored(a);
		});
		Runner.Frames(30);
		if (Shown("04 - SubUI/PvpListPage/close"))
			Runner.Click("04 - SubUI/PvpListPage/close");
		Assert.True(Until(() => (int?)account.F["gold"] == PlayerData.instance.gold && (int?)account.F["readyslotCount"] == 1));
		return account;
	}

	// The same device started again, to the lobby: what the server keeps loads anew.
	static void Again()
	{
		Play.Boot(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
		Assert.True(Until(() => PlayerData.instance != null && PlayerData.instance.UID == Environment.GetEnvironmentVariable("GPG_LOCAL_ID")));
		Runner.Click("LogIn Root/Pages/lobby/main");
		Assert.True(Until(() => Application.loadedLevelName == "Main" && Shown("01 - Menu/bottom/Achivement")));
		Runner.Frames(30);
	}

	// A second unit the server keeps in the first party, as the first (EUnitID, experience, level).
	static void SecondUnit(GameServer.Account account, int unit, int exp, int level)
	{
		foreach (string key in new System.Collections.Generic.List<string>(((System.Collections.Generic.IDictionary<string, JsonNode>)account.F).Keys))
			if (key.StartsWith("readyslot") && account.F[key] is JsonArray list)
				list.Add(list[0].DeepClone());
		account.F["readyslotCount"] = 2;
		account.F["readyslotWholeidx"][1] = 1;
		account.F["readyslotidx"][1] = 1;
		account.F["readyslot"][1] = unit;
		account.F["readyslotexp"][1] = exp;
		account.F["readyslotlev"][1] = level;
		account.F["WholeUnitIdx"] = 2;
	}

	// The machine opened from the lobby in a mode, its unit list up.
	static void MachineMode(string mode)
	{
		Runner.Click("01 - Menu/bottom/Machine");
		Assert.True(Until(() => Shown("04 - SubUI/machin_page/ModeSelect/" + mode)));
		Runner.Click("04 - SubUI/machin_page/ModeSelect/" + mode);
		Assert.True(Until(() => Shown("04 - SubUI/machin_page/02 - UnitMan/slot0")));
	}

	// The player, holding the essence given, started again, runs the machine's EXP mode on the first unit with the essence typed.
	static CharactorUI EssenceRun(GameServer.Account account, int held, int typed)
	{
		const string M = "04 - SubUI/machin_page";
		account.F["current_essence"] = held;
		Again();
		MachineMode("EXP");
		Runner.Click(M + "/02 - UnitMan/slot0");
		CharactorUI unit = Runner.Find(M + "/02 - UnitMan/slot0").GetComponent<MachineUnitSlot>().UnitUI;
		Runner.Type(M + "/LevelScreen/InputButton/selectXPessenceInput", typed.ToString());
		Runner.Frames(2);
		Runner.Click(M + "/ActiveButton");
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		return unit;
	}

	// The experience the machine's result page shows as added ("+N XP"), on its level-up page or the other.
	static int Added()
	{
		string page = Shown("04 - SubUI/MachineResult/Success_levelup") ? "Success_levelup" : "Success_not_levelup";
		return int.Parse(Label("04 - SubUI/MachineResult/" + page + "/exp val").Trim('+', 'X', 'P'));
	}

	// Items the server keeps for the player: id, star (ItemID, ItemStar).
	static Action<GameServer.Account> Items(params int[] idStar)
	{
		return a =>
		{
			JsonArray ids = new JsonArray(), index = new JsonArray(), stars = new JsonArray(), durability = new JsonArray(), level = new JsonArray();
			for (int i = 0; i < idStar.Length; i += 2)
			{
				ids.Add(idStar[i]);
				index.Add(i / 2);
				stars.Add(idStar[i + 1]);
				durability.Add(100);
				level.Add(0);
			}
			a.F["InventoryHaveCount"] = ids.Count;
			a.F["InventoryHaveID"] = ids;
			a.F["InventoryHaveIndex"] = index;
			a.F["InventoryHaveStar"] = stars;
			a.F["InventoryHaveDurability"] = durability;
			a.F["InventoryHaveLevel"] = level;
		};
	}

	[Fact]
	public void InventorySellsTheChosenItemsAndAPageNeedsRubies()
	{
		GameServer.Account account = Lobby(Items(2, 1, 5, 2, 8, 1));
		Runner.Click("01 - Menu/bottom/Inventory");
		Assert.True(Shown(Inv + "/InventoryMan/slot2/button"));
		Runner.Click(Inv + "/remove");
		Runner.Click(Inv + "/InventoryMan/slot0/button");
		Runner.Click(Inv + "/InventoryMan/slot1/button");
		Runner.Frames(2);
		// GuardianUI.Clac_ItemToExp times 100: 4 for a one-star sword, 8 for a two-star bow (both tier 1).
		Assert.Equal("1200", Label(Inv + "/m_kSlotInfo/CoinFrame/label_selltext"));
		int gold = PlayerData.instance.gold;
		Runner.Click(Inv + "/RemoveObj");
		Until(() => PlayerData.instance.gold == gold + 1200);
		Assert.Equal(gold + 1200, PlayerData.instance.gold);
		Assert.Equal(gold + 1200, (int)account.F["gold"]);
		Until(() => account.F["InventoryHaveID"].AsArray().Count == 1);
		Assert.Equal("[8]", account.F["InventoryHaveID"].ToJsonString());

		// No rubies: the page's yes does nothing and the page count stays.
		Runner.Click(Inv + "/addpage");
		Runner.Click(Inv + "/m_kConfirm/yes");
		Runner.Frames(30);
		Assert.Equal(1, PlayerData.instance.Have_inventory.m_iPageNum);
		Assert.Equal(1, (int)account.F["InventorySlotCount"]);
	}

	// A sale while the server is out of reach (GAME_SERVER_URL on a closed port) holds back no later request: the next sale,
	// the server back, reaches it (MDNetwork.RequestWebCommand frees its queue after a failed request too).
	[Fact]
	public void ASaleAfterAFailedRequestStillReachesTheServer()
	{
		GameServer.Account account = Lobby(Items(2, 1, 5, 2, 8, 1));
		Runner.Click("01 - Menu/bottom/Inventory");
		Assert.True(Shown(Inv + "/InventoryMan/slot2/button"));
		System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		probe.Start();
		string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL"), closed = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", closed);
		try
		{
			Runner.Click(Inv + "/remove");
			Runner.Click(Inv + "/InventoryMan/slot0/button");
			Runner.Frames(2);
			Runner.Click(Inv + "/RemoveObj");
			Runner.Frames(60, true);
		}
		finally { Environment.SetEnvironmentVariable("GAME_SERVER_URL", server); }
		Runner.Click(Inv + "/remove");
		Runner.Click(Inv + "/InventoryMan/slot0/button");
		Runner.Frames(2);
		Runner.Click(Inv + "/RemoveObj");
		Assert.True(Until(() => account.F["InventoryHaveID"].AsArray().Count == 1));
	}

	[Fact]
	public void ItemBuildingRaisesTheBasesStarWithThreeMaterialsAndSynthesisGivesANewItem()
	{
		const string Ib = "04 - SubUI/ItemBuild", Slot = Ib + "/Inventory/ItemSlot/slot", Table = Ib + "/ItemTable/";
		// Eleven one-star items (a page holds ten, so the page shows the mix button) and a two-star bow.
		GameServer.Account account = Lobby(Items(2, 1, 5, 1, 8, 1, 11, 1, 2, 1, 5, 1, 8, 1, 11, 1, 2, 1, 5, 1, 8, 2));
		account.F["gold"] = 30000;
		Again();
		Runner.Click("01 - Menu/bottom/Inventory");
		Runner.Click(Inv + "/m_goMixIconButton");
		Assert.True(Shown(Slot + "10/Item"));
		Runner.Drag(Slot + "0/Item", Table + "BuildUp/Base");
		Assert.Equal("10000", Label(Table + "BuildUp/price"));
		// MaterialZone refuses a material of another star than the base's.
		Runner.Drag(Slot + "10/Item", Table + "BuildUp/Materials/0");
		for (int i = 0; i < 3; i++)
			Runner.Drag(Slot + (i + 1) + "/Item", Table + "BuildUp/Materials/" + i);
		Runner.Frames(1);
		Runner.Click(Table + "Buttons/btn_starton");
		Assert.True(Until(() => Shown(Ib + "/Result/close")));
		// The sword is two-star, the three materials spent, 10000 gold paid; the server keeps both (22, 40).
		Assert.Equal(ItemStar.Star2, PlayerData.instance.Have_inventory.item.Find(item => item.itemID == (ItemID)2).star);
		Assert.True(Until(() => (int?)account.F["gold"] == 20000 && account.F["InventoryHaveID"].AsArray().Count == 8));
		Runner.Click(Ib + "/Result/close");

		// Synthesis: a base and two materials of one star (the list now starts with the two-star sword) become a random item a
		// star higher, for 10000 gold.
		Runner.Click(Table + "Buttons/btn_synthesize");
		Runner.Drag(Slot + "1/Item", Table + "Synthesize/Base");
		Runner.Drag(Slot + "2/Item", Table + "Synthesize/Materials/0");
		Runner.Drag(Slot + "3/Item", Table + "Synthesize/Materials/1");
		Runner.Frames(1);
		Runner.Click(Table + "Buttons/btn_starton");
		Assert.True(Until(() => Shown(Ib + "/Result/close")));
		Assert.True(Until(() => (int?)account.F["gold"] == 10000 && account.F["InventoryHaveID"].AsArray().Count == 6));
		Assert.Equal(3, PlayerData.instance.Have_inventory.item.FindAll(item => item.star == ItemStar.Star2).Count);
	}

	// A four-star base raised with three four-star materials becomes its five-star honour item ("h_" + its id), kept and saved.
	[Fact]
	public void ItemBuildingAFourStarBaseGivesItsHonourItem()
	{
		const string Ib = "04 - SubUI/ItemBuild", Slot = Ib + "/Inventory/ItemSlot/slot", Table = Ib + "/ItemTable/";
		// Four four-star swords and seven one-star items (more than a page, so the page shows the mix button).
		GameServer.Account account = Lobby(Items(2, 4, 2, 4, 2, 4, 2, 4, 5, 1, 8, 1, 11, 1, 5, 1, 8, 1, 11, 1, 5, 1));
		account.F["gold"] = 640000;
		Again();
		Runner.Click("01 - Menu/bottom/Inventory");
		Runner.Click(Inv + "/m_goMixIconButton");
		Assert.True(Shown(Slot + "10/Item"));
		Runner.Drag(Slot + "0/Item", Table + "BuildUp/Base");
		Assert.Equal("640000", Label(Table + "BuildUp/price"));
		for (int i = 0; i < 3; i++)
			Runner.Drag(Slot + (i + 1) + "/Item", Table + "BuildUp/Materials/" + i);
		Runner.Frames(1);
		Runner.Click(Table + "Buttons/btn_starton");
		Assert.True(Until(() => Shown(Ib + "/Result/close")));
		Assert.Contains(PlayerData.instance.Have_inventory.item, item => item.itemID == ItemID.h_sword && item.star == ItemStar.Star5);
		Assert.DoesNotContain(PlayerData.instance.Have_inventory.item, item => item.itemID == ItemID.sword);
		Assert.True(Until(() => (int?)account.F["gold"] == 0 && account.F["InventoryHaveID"].AsArray().Count == 8));
		Assert.Contains(account.F["InventoryHaveID"].AsArray(), id => (int)id == (int)ItemID.h_sword);
	}

	[Fact]
	public void RecruitingChargesTheServersPriceAndKeepsAUnitOfThePlace()
	{
		const string Su = "04 - SubUI/SearchUnit", Place = "04 - SubUI/SearchUnitPlace";
		GameServer.Account account = Lobby();
		int gold = PlayerData.instance.gold, units = PlayerData.instance.masterUnitDic.Count;
		Runner.Click("01 - Menu/bottom/Search");
		Assert.True(Until(() => Shown(Su + "/SelectMode/NormalSearch") && Label(Su + "/SelectMode/NormalSearch/serachprice_label") == "1000"));

		// No honour: SearchUnit.Try_Buy offers only close for the honour search.
		Runner.Click(Su + "/SelectMode/HonorNormalSearch");
		Assert.False(Shown(Su + "/SearchCloseObj"));
		Assert.True(Shown(Su + "/CloseObj"));

		Runner.Click(Su + "/SelectMode/NormalSearch");
		Runner.Click(Su + "/SearchCloseObj");
		Assert.True(Until(() => Shown(Place + "/Kingdom/icon")));
		Runner.Frames(2);
		Runner.Click(Place + "/Kingdom/icon");
		Runner.Click("04 - SubUI/Confirm_Place/yes");
		// The unit found takes the first party's free place (RandomSlotPack.Check_LeftReadySlot): added (8) and saved (18); the search is paid on the server too.
		Assert.True(Until(() => PlayerData.instance.masterUnitDic.Count == units + 1 && (int?)account.F["readyslotCount"] == 2));
		Assert.Equal(gold - 1000, PlayerData.instance.gold);
		Assert.Equal(gold - 1000, (int)account.F["gold"]);
		// A normal search in the kingdom finds a Common swordsman, archer or mage, which the client keeps as its militia
		// (M_SWORDSMAN ... M_MAGE, CharactorUI's Common rule).
		int found = (int)account.F["lastSearch"]["unitID"];
		Assert.Contains(found, new[] { 130, 131, 132 });
		Assert.Equal(found, (int)account.F["readyslot"][1]);
		Assert.Equal(0, (int)account.F["lastSearch"]["rarity"]);
		// Named by its class's gender (the swordsman and archer male, the mage female), as RandomSlotPackManager names a recruit.
		Assert.Matches(found == 132 ? "^name_female_[0-9]+$" : "^name_male_[0-9]+$", PlayerData.instance.masterUnitDic[(int)account.F["readyslotWholeidx"][1]].Name);
		// Its page shows its class's items (CharactorUI.Set_DefaultItem, each militia's boots in place 2): a tap opens the tooltip.
		Assert.True(Until(() => Shown("04 - SubUI/RandomSlotPack/Unit_invenMan/slot2/button")));
		Runner.Click("04 - SubUI/RandomSlotPack/Unit_invenMan/slot2/button");
		Assert.Equal("boots", Label("04 - SubUI/00 - Tooltip/_title"));
	}

	// A recruit's page closed at once (its close and the confirm's yes) still keeps the unit found: the yes waits until
	// RandomSlotPack.OnBuy has stored and saved it.
	[Fact]
	public void ARecruitClosedAtOnceIsStillKept()
	{
		const string Su = "04 - SubUI/SearchUnit", Place = "04 - SubUI/SearchUnitPlace";
		GameServer.Account account = Lobby();
		int units = PlayerData.instance.masterUnitDic.Count;
		Runner.Click("01 - Menu/bottom/Search");
		Assert.True(Until(() => Shown(Su + "/SelectMode/NormalSearch") && Label(Su + "/SelectMode/NormalSearch/serachprice_label") == "1000"));
		Runner.Click(Su + "/SelectMode/NormalSearch");
		Runner.Click(Su + "/SearchCloseObj");
		Assert.True(Until(() => Shown(Place + "/Kingdom/icon")));
		Runner.Frames(2);
		Runner.Click(Place + "/Kingdom/icon");
		Runner.Click("04 - SubUI/Confirm_Place/yes");
		Assert.True(Until(() => Play.Touchable("04 - SubUI/RandomSlotPack/close")));
		Runner.Click("04 - SubUI/RandomSlotPack/close");
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => !PlayerData.instance.RandomSlotmode && PlayerData.instance.masterUnitDic.Count == units + 1 && (int?)account.F["readyslotCount"] == 2));
	}

	// A unit's page (its own inventory, UnitInfoPage.Unit_invenMan) leaves the lobby's inventory whole, so the machine, opened
	// and closed after it, hides the inventory page (Main.HideInvenEdit) without a fault and the recruit page opens next.
	[Fact]
	public void RecruitOpensAfterAUnitsPageAndTheMachine()
	{
		const string Unit = "Knight Root/UI/BottomLeft/List/slot0/frame/button", M = "04 - SubUI/machin_page";
		Lobby();
		Runner.Click("01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/MainSlot/01 - Stateicon/button");
		Assert.True(Until(() => Shown(Unit)));
		Runner.Click(Unit);
		Assert.True(Until(() => Shown("04 - SubUI/04 - Unit Info/close")));
		Runner.Click("04 - SubUI/04 - Unit Info/close");
		Runner.Click("Knight Root/UI/close");
		Assert.True(Until(() => !PlayerData.instance.partyActMode));
		Runner.Click("01 - Menu/bottom/Machine");
		Assert.True(Until(() => Shown(M + "/close")));
		Assert.True(Until(() => { if (Shown(M + "/close")) Runner.Click(M + "/close"); return !PlayerData.instance.machinemode; }));
		Runner.Click("01 - Menu/bottom/Search");
		Assert.True(Until(() => Shown("04 - SubUI/SearchUnit/SelectMode/NormalSearch")));
		Assert.False(Shown(M));
	}

	[Fact]
	public void CollectionBookShowsTheClassesUnitsCollected()
	{
		const string Book = "04 - SubUI/14 - AchivementPage/CollectBook";
		GameServer.Account account = Lobby();
		// Started again: the units saved on the server load, and PlayerData.CheckCollection records each; the third start has an archer
		// in the swordsman's place, and the book the device keeps (a flag a unit) still has the swordsman, no longer held.
		Again();
		account.F["readyslot"][0] = (int)EUnitID.C_ARCHER;
		Again();
		Runner.Click("01 - Menu/bottom/Achivement");
		Runner.Click("04 - SubUI/14 - AchivementPage/collectbook");
		Assert.True(Shown(Book));
		// The starting swordsman is collected; the destroyer and the last paragon are not.
		Assert.Equal(1f, Runner.Find(Book + "/slot0/unit_icon").GetComponent<UISprite>().alpha);
		Assert.Equal(0.2f, Runner.Find(Book + "/slot1/unit_icon").GetComponent<UISprite>().alpha);
		Assert.Equal(0.2f, Runner.Find(Book + "/slot10/unit_icon").GetComponent<UISprite>().alpha);
		Runner.Click(Book + "/Archer");
		Assert.Equal(UnitID.archer, Runner.Find(Book + "/slot0").GetComponent<CollectBookSlot>().unitID);
		Assert.Equal(1f, Runner.Find(Book + "/slot0/unit_icon").GetComponent<UISprite>().alpha);
		Assert.Equal(0.2f, Runner.Find(Book + "/slot1/unit_icon").GetComponent<UISprite>().alpha);
		// A slot's class details: the drill shooter's line ends there (no next class shown); and their close.
		Runner.Click(Book + "/slot1");
		Assert.False(Shown("04 - SubUI/CareersDetail/NotEnd_ClassUPDesc"));
		Runner.Click("04 - SubUI/CareersDetail/close");
		Assert.False(Shown("04 - SubUI/CareersDetail"));
	}

	// Back closes the page on top first: the book's class details, then the achievement page with the book under them.
	[Fact]
	public void BackClosesTheBooksClassDetailsBeforeTheBook()
	{
		const string Book = "04 - SubUI/14 - AchivementPage/CollectBook", Detail = "04 - SubUI/CareersDetail";
		Action back = () => { Input.Press(KeyCode.Escape); Runner.Frames(1); };
		Lobby();
		back();	// the first Back of a start closes the building menu the lobby leaves parked
		Runner.Click("01 - Menu/bottom/Achivement");
		Runner.Click("04 - SubUI/14 - AchivementPage/collectbook");
		Runner.Click(Book + "/slot0");
		Assert.True(Shown(Detail));
		back();
		Assert.False(Shown(Detail));
		Assert.True(Shown(Book));
		back();
		Assert.False(Shown(Book));
	}

	[Fact]
	public void MachineTurnsTheEssenceTypedIntoTheUnitsExperience()
	{
		const string Result = "04 - SubUI/MachineResult";
		GameServer.Account account = Lobby();
		CharactorUI unit = EssenceRun(account, 500, 200);
		// After the machine's run, the server's usable essence (202) becomes experience on the result page.
		Assert.True(Until(() => Shown(Result + "/close")));
		int added = Added();
		Assert.Equal(added, (int)unit.exp);
		Assert.Equal(CharactorUI.CalcLevel(added), unit.lev);
		Runner.Click(Result + "/close");
		Assert.True(Until(() => (int?)account.F["readyslotexp"][0] == added));
		Assert.Equal(300, PlayerData.instance.current_Essence);
		Assert.True(Until(() => (int?)account.F["current_essence"] == 300));
	}

	// A level-up in the machine (150 essence: level 1 to 3) gives two stat points: one to attack then cancel gives it back; two
	// to attack then ok raise the unit's attack by 2, kept at the next start.
	[Fact]
	public void MachinesLevelUpPointsGoToTheStatsChosen()
	{
		const string Up = "04 - SubUI/MachineResult/Success_levelup/";
		GameServer.Account account = Lobby();
		CharactorUI unit = EssenceRun(account, 150, 150);
		// GameMain.TimeEventPromotionUpdate's weekday 08:00-10:00 essence bonus (1.5 times, by the device's clock; EventPromotion
		// sets it again every ten seconds) off, as outside those hours, before each frame up to the one the result is worked out in.
		Assert.True(Until(() => { PlayerData.instance.m_TimeEventPromotion_Essence = string.Empty; return Shown(Up + "01 - ATK/add"); }));
		Assert.Equal(2, unit.addPoint);
		int atk = int.Parse(Label(Up + "01 - ATK/val"));
		float added = unit.ATK_ADD;
		Runner.Click(Up + "01 - ATK/add");
		Runner.Click(Up + "AddOptionObj/cancel");
		Assert.Equal(2, unit.addPoint);
		Runner.Click(Up + "01 - ATK/add");
		Runner.Click(Up + "01 - ATK/add");
		Assert.False(Shown(Up + "01 - ATK/add"));
		Runner.Click(Up + "AddOptionObj/ok");
		Assert.Equal((atk + 2).ToString(), Label(Up + "01 - ATK/val"));
		Assert.Equal(0, unit.addPoint);
		Assert.False(Shown(Up + "AddOptionObj"));
		Assert.True(Until(() => (double?)account.F["readyslotATK_ADD"][0] == added + 2 && (int?)account.F["readyslotAddPoint"][0] == 0));
		Runner.Click("04 - SubUI/MachineResult/close");
		Again();
		CharactorUI kept = PlayerData.instance.masterUnitDic[unit.WholeIdx];
		Assert.Equal(added + 2, kept.ATK_ADD);
		Assert.Equal(0, kept.addPoint);
	}

	[Fact]
	public void MachineMixesTheSecondUnitsExperienceIntoTheFirst()
	{
		const string M = "04 - SubUI/machin_page", Result = "04 - SubUI/MachineResult";
		GameServer.Account account = Lobby();
		// A second swordsman in the party with 400 experience; the first of Standard build (Physical 3).
		SecondUnit(account, 1, 400, 1);
		account.F["readyslotPhysical"][0] = 3;
		Again();
		MachineMode("Mix");
		Assert.True(Shown(M + "/02 - UnitMan/slot1"));
		CharactorUI first = Runner.Find(M + "/02 - UnitMan/slot0").GetComponent<MachineUnitSlot>().UnitUI;
		Runner.Click(M + "/02 - UnitMan/slot0");
		Runner.Click(M + "/02 - UnitMan/slot1");
		Runner.Frames(2);
		Runner.Click(M + "/ActiveButton");
		// Machine.Set_Unit2_Mix: 30 and half the second unit's experience, by the first's build.
		Assert.Equal("230 XP", Label("04 - SubUI/00 - Confirm/_title"));
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => Shown(Result + "/close")));
		Assert.Equal(Added(), (int)first.exp);
		Runner.Click(Result + "/close");
		Assert.True(Until(() => (int?)account.F["readyslotCount"] == 1 && (int?)account.F["readyslotexp"][0] == (int)first.exp));
	}

	// The first unit of Slowcoach build (Physical 2): the mix gives the 218.5 the confirm shows (230 times 0.95; the server takes
	// 218), its build not counted twice; MachineResult keeps 90%, all or 110% of it by the roll.
	[Fact]
	public void AMixGivesTheExperienceItsConfirmShows()
	{
		const string M = "04 - SubUI/machin_page", Result = "04 - SubUI/MachineResult";
		GameServer.Account account = Lobby();
		SecondUnit(account, 1, 400, 1);
		account.F["readyslotPhysical"][0] = 2;
		Again();
		MachineMode("Mix");
		Runner.Click(M + "/02 - UnitMan/slot0");
		Runner.Click(M + "/02 - UnitMan/slot1");
		Runner.Frames(2);
		Runner.Click(M + "/ActiveButton");
		Assert.Equal("218.5 XP", Label("04 - SubUI/00 - Confirm/_title"));
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		// The weekday morning essence bonus off, as in MachinesLevelUpPointsGoToTheStatsChosen.
		Assert.True(Until(() => { PlayerData.instance.m_TimeEventPromotion_Essence = string.Empty; return Shown(Result + "/close"); }));
		Assert.Contains(Added(), new[] { 196, 218, 239 });
	}

	[Fact]
	public void AStarFallsNearTheActsPigWhichRunsToItWhenClicked()
	{
		// A player who has reached the second act (stage 13): that act's pig.
		const string Stage = "InGame Root/00 - Table/StageManager/StarPigManager/Stage2";
		GameServer.Account account = Lobby(a => a.F["currentStageidx"] = 13);
		Assert.True(Shown(Stage + "/StarPig"));
		// Main.Update's star fall, every 174 seconds, with StageStarPigManager's chance (15 in 100).
		StageStarPigManager stars = Runner.Find("01 - Menu").GetComponent<Main>().m_StageStarPigManager;
		GameObject star = null;
		for (int i = 0; i < 200 && star == null; i++)
		{
			stars.CalcuStarFallProbability();
			for (int j = 0; j < 5 && star == null; j++)
				if (Shown(Stage + "/star2" + j)) star = Runner.Find(Stage + "/star2" + j);
		}
		Assert.NotNull(star);
		Assert.Equal("StarPigStarFall", Label("04 - SubUI/56 - StarPigInfoPopup/Label_starValueDesc"));
		Runner.Click("04 - SubUI/56 - StarPigInfoPopup/close");
		Runner.Click(Runner.PathOf(star));
		// The pig runs there, gains the star (411) and shows one star.
		Assert.True(Until(() => !star.activeSelf));
		Assert.True(Until(() => account.F["starpiginfo"][1].ToJsonString() == "[1,1]"));
		Runner.Click(Stage + "/StarPig");
		Assert.Equal("X 1", Label("04 - SubUI/56 - StarPigInfoPopup/MidFrameForPigInfo/Label_starValue"));
	}

	[Fact]
	public void StageInfoChoosesTheNextGuardianForThePartyAndFeedsIt()
	{
		const string Info = "04 - SubUI/07 - Stage Info", G = "04 - SubUI/GuardianManagement";
		// The first guardian tutorial done: GuardianManagement.OnRight reaches the guardians after Miss White.
		GameServer.Account account = Lobby(a =>
		{
			a.F["Guardian_1_TutorialDone"] = 1;
			Items(2, 1)(a);
		});
		Runner.Click("InGame Root/00 - Table/StageManager/act1/map1_1");
		Assert.True(Until(() => Shown("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left")));
		Runner.Click("04 - SubUI/57 - BuildingInfoSlideMenu/root/Left");
		Assert.True(Until(() => Shown(Info + "/guardian")));
		Runner.Click(Info + "/guardian");
		Assert.Equal("misswhite_Guardian", Label(G + "/Name"));
		Assert.False(Shown(G + "/SelectObj"));
		Runner.Click(G + "/right");
		Assert.Equal("parvati_Guardian", Label(G + "/Name"));
		Runner.Click(G + "/SelectObj");
		Assert.Equal(GuardianID.parvati, PlayerData.instance.PartyslotGuardian[0]);
		Assert.True(Until(() => (int?)account.F["party_guardian"][0] == (int)GuardianID.parvati));

		// Experience from an item (GuardianUI.Clac_ItemToExp: 4 for a one-star sword), the item spent.
		Runner.Click(G + "/ModeSelectObj/item");
		Runner.Click(G + "/ItemMode/ItemMan/slot0");
		Runner.Click(G + "/ItemMode/confirm");
		Assert.Equal(4f, PlayerData.instance.Guardian_exp[(int)GuardianID.parvati]);
		Assert.Empty(PlayerData.instance.Have_inventory.item);
		Assert.True(Until(() => (int?)account.F["GuardianEXP"][(int)GuardianID.parvati] == 4 && account.F["InventoryHaveID"].AsArray().Count == 0));

		// Minerva: with no essence the essence mode warns and closes; gold is taken in steps of 3000, and the slider dragged to
		// its bar's end is the 9000 of the 10000 gold held (GuardianUI.Clac_GoldToExp: 45 experience).
		Runner.Click(G + "/right");
		Runner.Click(G + "/right");
		Runner.Click(G + "/SelectObj");
		Runner.Click(G + "/ModeSelectObj/essence");
		Assert.Equal("title_essenceless_Guardian", Label("04 - SubUI/00 - Warning/_title"));
		Assert.False(Shown(G + "/EssenceMode"));
		Runner.Click("04 - SubUI/00 - Warning/close");
		Assert.Equal(10000, PlayerData.instance.gold);
		Runner.Click(G + "/ModeSelectObj/gold");
		Runner.Drag(G + "/GoldMode/_Slider", G + "/GoldMode/_Slider/Foreground");
		Runner.Click(G + "/GoldMode/confirm");
		Assert.Equal(45f, PlayerData.instance.Guardian_exp[(int)GuardianID.minerva]);
		Assert.True(Until(() => (int?)account.F["GuardianEXP"][(int)GuardianID.minerva] == 45 && (int?)account.F["gold"] == 1000));

		// The next battle has her: after her seven seconds' cooldown the player uses her through her icon.
		Runner.Click(G + "/close");
		BattleTests.StartStage();
		BattleMain battle = SceneChangeManager.instance.battlemain;
		Assert.True(Until(() => battle.BATTLESTATE == EBattleState.BS_COMBAT));
		GuardianManager mine = battle.battleUI.team1GuardianMan;
		Assert.Equal(GuardianID.minerva, mine.guardian_ID);
		Assert.True(Until(() => mine.icon_collider.enabled));
		Runner.Click("InGame Root/BattleProto03/BattleUI/team1Guardian/icon_collider");
		Assert.True(mine.bUsed);
	}

	[Fact]
	public void MachinesStarModeRaisesTheRarityWithALevel30MilitiaAndAFullPig()
	{
		const string M = "04 - SubUI/machin_page";
		GameServer.Account account = Lobby();
		// A level 30 militia swordsman (M_SWORDSMAN, Common) beside the swordsman, and the first act's pig with its 100 stars.
		SecondUnit(account, 130, (int)CharactorUI.CalcMaxEXP(29) + 1, 30);
		account.F["readyslotrarity"][1] = 0;
		account.F["starpiginfo"] = new JsonArray(new JsonArray(1, 100));
		Again();
		MachineMode("StarReinforce/icon");
		CharactorUI hero = Runner.Find(M + "/02 - UnitMan/slot0").GetComponent<MachineUnitSlot>().UnitUI;
		Rarity rarity = hero.rarity;
		Runner.Click(M + "/02 - UnitMan/slot0");
		Runner.Click(M + "/02 - UnitMan/slot1");
		Assert.True(Until(() => Shown(M + "/m_MachineStarPig/Charactor_1")));
		Runner.Click(M + "/m_MachineStarPig/Charactor_1");
		Assert.True(Until(() => Shown(M + "/ActiveButton")));
		Runner.Click(M + "/ActiveButton");
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => Shown("04 - SubUI/MachineResultForStarMode/close")));
		Assert.Equal(rarity + 1, hero.rarity);
		// The militia is gone, the pig used (412) and the unit's new rarity kept.
		Assert.True(Until(() => (int?)account.F["readyslotCount"] == 1 && account.F["starpiginfo"][0].ToJsonString() == "[0,0]"));
		Assert.True(Until(() => (int?)account.F["readyslotrarity"][0] == (int)rarity + 1));
	}
}
