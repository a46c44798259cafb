// Tests of the store, honour store, coupons, tax, day timer, keys, achievements, daily reward, chance card, gifts and
// time events (jobs 35-45) from the lobby, as the player clicks, and of the rules they rest on.
using System;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class StoreTests : IDisposable
{
	const string Store = "04 - SubUI/29 - Store", Gifts = "04 - SubUI/31 - ServerGiftPage", Warning = "04 - SubUI/00 - Warning",
		Confirm = "04 - SubUI/29 - StoreConfirm", Honor = "04 - SubUI/29 - HonorStore";

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static bool Until(Func<bool> done) { return Play.Until(done); }

	static bool Shown(string path) { return Play.Shown(path); }

	static string Label(string path) { return Play.Label(path); }

	// The lobby settled: the day's pages (daily reward, chance card, away report) closed as the player would.
	static GameServer.Account Lobby()
	{
		GameServer.Account account = Play.ToLobby();
		Settle();
		return account;
	}

	static void Settle()
	{
		for (int round = 0; round < 6; round++)
		{
			Runner.Frames(30);
			foreach (string page in new[] { "04 - SubUI/DailyRewardPage/close", "04 - SubUI/DayChanceSelect/cards/Card1/back", "04 - SubUI/DayChanceSelect/Close", "04 - SubUI/00 - ExpeditionResult/Frame/ok", "04 - SubUI/PvpListPage/close" })
				if (Shown(page))
					Runner.Click(page);
		}
	}

	static void Coupon(string code)
	{
		Runner.Type(Store + "/coupon/code", code);
		Runner.Click(Store + "/coupon/confirm");
	}

	// Job 35: the top bar's key button opens the store on its tab; 10 rubies buy 10 keys (180), the server answers the totals.
	[Fact]
	public void KeysBoughtWithRubies()
	{
		GameServer.Account account = Lobby();
		account.F["cash"] = 10;
		PlayerData.instance.cash = 10;
		Runner.Click("01 - Menu/top_Manager/Key/add");
		Assert.True(Until(() => Label(Store + "/key/slot2/charge_label") == "+ 10"));
		Assert.Equal("- 10", Label(Store + "/key/slot2/buyprice_label"));
		int keys = PlayerData.instance.key;
		Runner.Click(Store + "/key/slot2");
		Runner.Click(Confirm + "/yes");
		Assert.True(Until(() => PlayerData.instance.cash == 0));
		Assert.Equal(keys + 10, PlayerData.instance.key);
		Assert.Equal(keys + 10, (int)account.F["key"]);
	}

	// Without the rubies the store refuses before asking; a ruby pack goes to billing, which answers unpaid.
	[Fact]
	public void GoldWithoutRubiesIsRefusedAndARubyPackIsUnpaid()
	{
		GameServer.Account account = Lobby();
		Runner.Click("01 - Menu/bottom/Store");
		Assert.True(Until(() => Label(Store + "/gold/slot1/buyprice_label") == "- 10"));
		Runner.Click(Store + "/gold/slot1");
		Assert.True(Shown(Warning));
		Assert.Equal("waring_lesscash", Label(Warning + "/_title"));
		Assert.False(Shown(Confirm));
		Runner.Click(Warning + "/close");

		Runner.Click(Store + "/cashtab");
		Assert.True(Until(() => Label(Store + "/cash/slot1/buyprice_label") == "3000KRW"));
		Runner.Click(Store + "/cash/slot1");
		Runner.Click(Confirm + "/yes");
		Assert.True(Until(() => Shown(Warning)));
		Assert.Equal("CashbuyFail", Label(Warning + "/_title"));
		Runner.Frames(30);
		Assert.Equal(0, PlayerData.instance.cash);
		Assert.Equal(0, (int)account.F["cash"]);
	}

	// Job 37: a code not in CONSTANT's tables, one that is (its reward becomes a server gift), then another code of the same kind.
	[Fact]
	public void ACouponCodeIsTakenOnceAKind()
	{
		GameServer.Account account = Lobby();
		Runner.Click("01 - Menu/bottom/Store");
		Assert.True(Until(() => Label(Store + "/gold/slot1/buyprice_label") == "- 10"));
		Runner.Click(Store + "/coupontab");
		Assert.True(Until(() => PlayerData.instance.m_CuponList.Count == 9));
		Coupon("ABCD-1234");
		Assert.Equal("Store_Desc_coupon_Fail_NotExistCode", Label(Store + "/Desc_message"));
		Coupon("xxxx-xxxx-xxxx-0013");
		Assert.Equal("Store_Desc_coupon_Success", Label(Store + "/Desc_message"));
		Assert.True(Until(() => PlayerData.instance.ServerGiftList.Count == 1));
		Assert.Equal(What_ServerGift.Ruby, PlayerData.instance.ServerGiftList[0].what_ID);
		Coupon("XXXX-XXXX-XXXX-0014");
		Assert.Equal("Store_Desc_coupon_Fail_AlreadyUseCode", Label(Store + "/Desc_message"));
		Runner.Frames(30);
		Assert.Single(account.ServerGifts);
	}

	// Job 44: the mailbox shows the gift; accepting it adds its rubies and the server drops it.
	[Fact]
	public void AGiftAcceptedAddsItsReward()
	{
		GameServer.Account account = Play.ToLobby();
		account.ServerGifts.Add(JsonNode.Parse("{\"index\":7,\"why_ID\":8,\"what_ID\":4,\"itemID\":0,\"itemStar\":0,\"charID\":0,\"rarity\":0,\"Amount\":50}").AsObject());
		Settle();
		Runner.Click("01 - Menu/bottom/Gift");
		Assert.True(Until(() => Shown(Gifts + "/slot1/accept") && Label(Gifts + "/slot1/base/label") == "+ 50"));
		Runner.Click(Gifts + "/slot1/accept");
		Assert.True(Until(() => (int?)account.F["cash"] == 50));
		Assert.Empty(account.ServerGifts);
		Assert.True(Until(() => Label("01 - Menu/top_Manager/Cash/cash_val") == "50"));
	}

	// Job 36: the honour store's scrolls; without the honour, refused; with it, the recovery scroll (363) restores the stages.
	[Fact]
	public void HonourBuysTheRecoveryScroll()
	{
		GameServer.Account account = Lobby();
		Runner.Click("01 - Menu/bottom/Store");
		Assert.True(Until(() => Label(Store + "/gold/slot1/buyprice_label") == "- 10"));
		Runner.Click(Store + "/honortab");
		Runner.Click(Honor + "/BaseUI/Button_Scroll/Sprite_bg");
		Transform scrolls = Runner.Find(Honor + "/ItemGroup/UI_GridForScroll").transform;
		Assert.True(Until(() => scrolls.childCount == 2));
		Transform recovery = scrolls.GetChild(1);
		Assert.Equal("100", recovery.Find("Label_ItemCost").GetComponent<UILabel>().text);
		recovery.SendMessage("OnClick");
		Assert.True(Shown(Warning));
		Assert.Equal("HonorPointWarninig", Label(Warning + "/_title"));
		Runner.Click(Warning + "/close");

		account.F["honor"] = 150;
		PlayerData.instance.honor = 150;
		account.F["RestoreStage_Count"] = 1;
		recovery.SendMessage("OnClick");
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => Shown(Honor + "/Result")));
		Assert.Equal(50, (int)account.F["honor"]);
		Assert.Equal(0, (int)account.F["RestoreStage_Count"]);
	}
}
