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

	// The lobby of a player who has had today's login reward and chance card (so Main.Start opens neither), settled.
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
		Assert.True(Until(() => (int?)account.F["gold"] == PlayerData.instance.gold));
		return account;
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
	}

	[Fact]
	public void CollectionBookShowsTheClassesUnitsCollected()
	{
		const string Book = "04 - SubUI/14 - AchivementPage/CollectBook";
		Lobby();
		// The same device started again: the units saved on the server load, and PlayerData.CheckCollection records each.
		Play.Boot(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
		Assert.True(Until(() => PlayerData.instance != null && PlayerData.instance.UID == Environment.GetEnvironmentVariable("GPG_LOCAL_ID")));
		Runner.Click("LogIn Root/Pages/lobby/main");
		Assert.True(Until(() => Application.loadedLevelName == "Main" && Shown("01 - Menu/bottom/Achivement")));
		Runner.Frames(30);
		Runner.Click("01 - Menu/bottom/Achivement");
		Runner.Click("04 - SubUI/14 - AchivementPage/collectbook");
		Assert.True(Shown(Book));
		// The starting swordsman is collected; the destroyer is not.
		Assert.Equal(1f, Runner.Find(Book + "/slot0/unit_icon").GetComponent<UISprite>().alpha);
		Assert.Equal(0.2f, Runner.Find(Book + "/slot1/unit_icon").GetComponent<UISprite>().alpha);
		Runner.Click(Book + "/Archer");
		Assert.Equal(UnitID.archer, Runner.Find(Book + "/slot0").GetComponent<CollectBookSlot>().unitID);
		Assert.Equal(0.2f, Runner.Find(Book + "/slot0/unit_icon").GetComponent<UISprite>().alpha);
	}
}
