// Tests of the store, honour store, coupons, tax, day timer, keys, achievements, daily reward, chance card, gifts and
// time events (jobs 35-45) from the lobby, as the player clicks, and of the rules they rest on.
using System;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class StoreTests : IDisposable
{
	const string Store = "04 - SubUI/29 - Store", Gifts = "04 - SubUI/31 - ServerGiftPage", Warning = "04 - SubUI/00 - Warning";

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
		for (int round = 0; round < 6; round++)
		{
			Runner.Frames(30);
			foreach (string page in new[] { "04 - SubUI/DailyRewardPage/close", "04 - SubUI/DayChanceSelect/cards/Card1/back", "04 - SubUI/DayChanceSelect/Close", "04 - SubUI/00 - ExpeditionResult/Frame/ok", "04 - SubUI/PvpListPage/close" })
				if (Shown(page))
					Runner.Click(page);
		}
		return account;
	}

	static void Coupon(string code)
	{
		Runner.Type(Store + "/coupon/code", code);
		Runner.Click(Store + "/coupon/confirm");
	}

	[Fact]
	public void ACouponsRubiesArriveAsAGiftAndBuyGold()
	{
		GameServer.Account account = Lobby();
		Runner.Click("01 - Menu/bottom/Store");
		Assert.True(Until(() => Label(Store + "/gold/slot1/charge_label") == "+ 1000"));
		Runner.Click(Store + "/coupontab");
		Assert.True(Until(() => PlayerData.instance.m_CuponList.Count == 9));
		Coupon("XXXX-XXXX-XXXX-0013");
		Assert.True(Until(() => account.ServerGifts.Count == 1));
		Assert.Equal("Store_Desc_coupon_Success", Label(Store + "/Desc_message"));
		Runner.Click(Store + "/close");
		Assert.True(Until(() => PlayerData.instance.ServerGiftList.Count == 1));
		Runner.Click("01 - Menu/bottom/Gift");
		Runner.Frames(5);
		Assert.True(Until(() => Shown(Gifts + "/slot1/accept")));
		Runner.Click(Gifts + "/slot1/accept");
		Assert.True(Until(() => (int?)account.F["cash"] == 50));
		Assert.Empty(account.ServerGifts);
		Assert.True(Until(() => Label("01 - Menu/top_Manager/Cash/cash_val") == "50"));

		// 10 of the 50 rubies buy 1000 gold (181); the server answers the new totals.
		Runner.Click(Gifts + "/close");
		Runner.Click("01 - Menu/top_Manager/Gold/add");
		Assert.True(Until(() => Shown(Store + "/gold/slot1/charge_label")));
		int gold = PlayerData.instance.gold;
		Runner.Click(Store + "/gold/slot1");
		Assert.True(Shown("04 - SubUI/29 - StoreConfirm/yes"));
		Runner.Click("04 - SubUI/29 - StoreConfirm/yes");
		Assert.True(Until(() => PlayerData.instance.cash == 40));
		Assert.Equal(gold + 1000, PlayerData.instance.gold);
		Assert.Equal(gold + 1000, (int)account.F["gold"]);
	}
}
