// Tests of the store, honour store, coupons, tax, day timer, keys, achievements, daily reward, chance card, gifts and
// time events (jobs 35-45) from the lobby, as the player clicks, and of the rules they rest on.
using System;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class StoreTests : IDisposable
{
	const string Store = "04 - SubUI/29 - Store", Gifts = "04 - SubUI/31 - ServerGiftPage", Warning = "04 - SubUI/00 - Warning",
		Confirm = "04 - SubUI/29 - StoreConfirm", Honor = "04 - SubUI/29 - HonorStore",
		Achieve = "04 - SubUI/14 - AchivementPage";

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
		GameServer.Server.Clock = Play.Morning;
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
		for (int round = 0; round < 12; round++)
		{
			Runner.Frames(30);
			foreach (string page in Play.DayPages)
				if (Play.Touchable(page))
					Runner.Click(page);
		}
	}

	// The store from the lobby's icon, on its gold tab once the server's shelf is in.
	static void OpenStore()
	{
		Runner.Click("01 - Menu/bottom/Store");
		Assert.True(Until(() => Label(Store + "/gold/slot1/buyprice_label") == "- 10"));
	}

	static void Coupon(string code)
	{
		Runner.Type(Store + "/coupon/code", code);
		Runner.Click(Store + "/coupon/confirm");
	}

	// The player holds the rubies; the top bar's key button opens the store on its tab, the slot's keys are bought. The keys before.
	static int BuyKeys(GameServer.Account account, int slot, int rubies)
	{
		account.F["cash"] = rubies;
		PlayerData.instance.cash = rubies;
		Runner.Click("01 - Menu/top_Manager/Key/add");
		Assert.True(Until(() => Label(Store + "/key/slot" + slot + "/charge_label") == "+ " + rubies));
		int keys = PlayerData.instance.key;
		Runner.Click(Store + "/key/slot" + slot);
		Runner.Click(Confirm + "/yes");
		Assert.True(Until(() => PlayerData.instance.key == keys + rubies));
		return keys;
	}

	// Job 35: the top bar's key button opens the store on its tab; 10 rubies buy 10 keys (180), the server answers the totals.
	[Fact]
	public void KeysBoughtWithRubies()
	{
		GameServer.Account account = Lobby();
		int keys = BuyKeys(account, 2, 10);
		Assert.Equal("- 10", Label(Store + "/key/slot2/buyprice_label"));
		Assert.Equal(0, PlayerData.instance.cash);
		Assert.Equal(keys + 10, (int)account.F["key"]);
	}

	// Without the rubies the store refuses before asking; a ruby pack goes to billing, which answers unpaid.
	[Fact]
	public void GoldWithoutRubiesIsRefusedAndARubyPackIsUnpaid()
	{
		GameServer.Account account = Lobby();
		int cash = PlayerData.instance.cash;	// the day's ruby card gives 15, under slot 2's 30
		OpenStore();
		Runner.Click(Store + "/gold/slot2");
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
		Assert.Equal(cash, PlayerData.instance.cash);
		Assert.Equal(cash, (int)account.F["cash"]);
	}

	// Job 37: a code not in CONSTANT's tables, one that is (its reward becomes a server gift), then another code of the same kind.
	[Fact]
	public void ACouponCodeIsTakenOnceAKind()
	{
		GameServer.Account account = Lobby();
		OpenStore();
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
		int cash = PlayerData.instance.cash + 50;	// beside the day's ruby card, if it came
		Runner.Click("01 - Menu/bottom/Gift");
		Assert.True(Until(() => Shown(Gifts + "/slot1/accept") && Label(Gifts + "/slot1/base/label") == "+ 50"));
		Runner.Click(Gifts + "/slot1/accept");
		Assert.True(Until(() => (int?)account.F["cash"] == cash));
		Assert.Empty(account.ServerGifts);
		Assert.True(Until(() => Label("01 - Menu/top_Manager/Cash/cash_val") == cash.ToString()));
	}

	// A legendary knight by gift: the server keeps one on UniqueKnightage (116), and EliteKnightage stays untouched.
	[Fact]
	public void AGiftedLegendaryCountsOnUniqueKnightage()
	{
		GameServer.Account account = Play.ToLobby();
		account.ServerGifts.Add(JsonNode.Parse("{\"index\":7,\"why_ID\":8,\"what_ID\":11,\"itemID\":0,\"itemStar\":0,\"charID\":1,\"rarity\":5,\"Amount\":1}").AsObject());
		Settle();
		Runner.Click("01 - Menu/bottom/Gift");
		Assert.True(Until(() => Shown(Gifts + "/slot1/accept") && Label(Gifts + "/slot1/char/label") == "swordsman"));
		Runner.Click(Gifts + "/slot1/accept");
		Assert.True(Until(() => (int?)account.F["UniqueKnightage_value"] == 1));
		Assert.Equal(0, (int?)account.F["EliteKnightage_value"]);
	}

	// Job 36: the honour store's scrolls; without the honour, refused; with it, the recovery scroll (363) restores the stages.
	[Fact]
	public void HonourBuysTheRecoveryScroll()
	{
		GameServer.Account account = Lobby();
		OpenStore();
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
		Assert.True(Until(() => PlayerData.instance.honor == 50 && Label("01 - Menu/top_Manager/medal/val_label") == "50"));
		Assert.Equal(0, (int)account.F["RestoreStage_Count"]);
	}

	// The grid's rows all bear the prefab's name: the second weapon (300 honour) is read and bought by its path's "#2".
	[Fact]
	public void TheSecondHonourRowIsBoughtByItsPath()
	{
		GameServer.Account account = Lobby();
		account.F["honor"] = 300;
		PlayerData.instance.honor = 300;
		OpenStore();
		Runner.Click(Store + "/honortab");
		string row = Honor + "/ItemGroup/UI_GridForWeapon/Item_Honor(Clone)";
		Assert.True(Until(() => Shown(row + "#2")));
		Assert.NotEqual(Label(row + "/Label_ItemName"), Label(row + "#2/Label_ItemName"));
		Runner.Click(row + "#2");
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => Shown(Honor + "/Result")));
		Assert.Equal(Label(row + "#2/Label_ItemName"), Label(Honor + "/Result/Item/text_name"));
		Assert.Equal(0, (int)account.F["honor"]);
	}

	// Job 36: the protection scroll bought, its day counts down on the top bar and the lobby's timers (here the day's) run on;
	// at the next start the purchase's guard time (27) keeps it counting.
	[Fact]
	public void TheProtectionScrollCountsDownAndTheLobbysTimersRunOn()
	{
		GameServer.Account account = Lobby();
		account.F["honor"] = 150;
		PlayerData.instance.honor = 150;
		PlayerData.instance.TaxTutorialDone = true;
		OpenStore();
		Runner.Click(Store + "/honortab");
		Runner.Click(Honor + "/BaseUI/Button_Scroll/Sprite_bg");
		Transform scrolls = Runner.Find(Honor + "/ItemGroup/UI_GridForScroll").transform;
		Assert.True(Until(() => scrolls.childCount == 2));
		scrolls.GetChild(0).SendMessage("OnClick");
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => Shown(Honor + "/Result") && Shown("01 - Menu/top_Manager/ScrollDefend")));
		float day = GameMain.instance._daytimeMan.Seconds;
		Runner.Frames(60);
		Assert.StartsWith("23:59:5", Label("01 - Menu/top_Manager/ScrollDefend/exam_timerlabel"));
		Assert.True(GameMain.instance._daytimeMan.Seconds > day);
		Play.SignIn(account.Uid);
		Assert.True(Until(() => Shown("01 - Menu/top_Manager/ScrollDefend") && Label("01 - Menu/top_Manager/ScrollDefend/exam_timerlabel").StartsWith("23:")));
	}

	// Job 38: the tax's button shows only when its six hours are up; collecting pays the tax and starts the time again (166).
	[Fact]
	public void TaxIsCollectedWhenItsTimeIsUp()
	{
		GameServer.Account account = Lobby();
		PlayerData.instance.TaxTutorialDone = true;
		GameMain.instance._collectTaxTimeMan.Seconds = 21000;
		Runner.Frames(5);
		Assert.False(Shown("Managers/Active"));
		GameMain.instance._collectTaxTimeMan.Seconds = 21599.9f;
		Runner.Frames(5);
		Assert.True(Shown("Managers/Active"));
		int gold = PlayerData.instance.gold, tax = PlayerData.instance.collect_tax_gold;
		Runner.Click("Managers/Active");
		Assert.True(Until(() => (int?)account.F["gold"] == gold + tax));
		Assert.True(D(account.F["CollectTax_Time"]) < 1);
		Assert.Equal(gold + tax, PlayerData.instance.gold);
	}

	// Job 39: the day timer's report pays the day's tax less the units' salary (the server's ledger from the load, 39);
	// under 1000 gold the bailout page pays 10000, until the day's count (tutorial_doneIdx[7]) reaches 2.
	[Fact]
	public void TheDaysReportPaysTaxLessSalary()
	{
		GameServer.Account account = Lobby();
		PlayerData.instance.TaxTutorialDone = true;
		PlayerData.instance.StoreTutorialDone = true;
		PlayerData.instance.today_tax_addgold = 100;
		PlayerData.instance.today_salary_subgold = 600;
		PlayerData.instance.gold = 1200;
		PlayerData.instance.tutorial_doneIdx[7] = 1;	// the day's last bailout
		GameMain.instance._daytimeMan.Seconds = 299.9f;
		Runner.Frames(5);
		Runner.Click("01 - Menu/top_Manager/daytimer");
		Runner.Frames(2);
		Assert.True(Shown("01 - Menu/top_Manager/daytimer/miniReport"));
		Assert.True(Until(() => Shown("04 - SubUI/30 - FinancialTrouble")));
		Assert.Equal(1200 + 100 - 600 + 10000, PlayerData.instance.gold);
		Assert.Equal(2, PlayerData.instance.tutorial_doneIdx[7]);
		Assert.True(Until(() => (int?)account.F["gold"] == 10700));
		Assert.Equal(0, (int)account.F["today_salary_subgold"]);
		Runner.Click("04 - SubUI/30 - FinancialTrouble/ok");
		PlayerData.instance.gold = 500;
		Runner.Frames(30);
		Assert.False(Shown("04 - SubUI/30 - FinancialTrouble"));
	}

	// Job 40: below the maximum a key comes back after KeyTimeManager's 180 seconds (12), not before.
	[Fact]
	public void AKeyComesBackAfterThreeMinutes()
	{
		GameServer.Account account = Lobby();
		PlayerData.instance.TaxTutorialDone = true;
		account.F["key"] = 28;
		PlayerData.instance.key = 28;
		GameMain.instance._keytimeMan.Seconds = 170;
		Runner.Frames(30);
		Assert.Equal(28, PlayerData.instance.key);
		GameMain.instance._keytimeMan.Seconds = 179.9f;
		Assert.True(Until(() => PlayerData.instance.key == 29));
		Assert.Equal(29, (int)account.F["key"]);
		Assert.True(Until(() => Label("01 - Menu/top_Manager/Key/key_val").StartsWith("x 29/")));
	}

	static double D(JsonNode n) { return n == null ? 0 : n.GetValue<double>(); }

	// Job 42: the first day's reward on the first visit; the same day again gives nothing; the server's next day gives day 2's.
	[Fact]
	public void TheNextDayGivesDayTwosReward()
	{
		GameServer.Account account = Lobby();
		Assert.Equal(1, (int)account.F["dailyStamp"]);
		Play.SignIn(account.Uid);
		Settle();
		Assert.Equal(1, (int)account.F["dailyStamp"]);
		GameServer.Server.Clock = () => Play.Morning().AddDays(1);
		Play.SignIn(account.Uid);
		Assert.True(Until(() => Shown("04 - SubUI/DailyRewardPage/close")));
		Assert.Equal(1, PlayerData.instance.daily_stemp);
		Assert.True(Until(() => (int?)account.F["dailyStamp"] == 2));
	}

	// Job 43: a card chosen is kept (38), the only one (its backs' colliders are off after a pick); the same day brings no second
	// choice, the next day does.
	[Fact]
	public void TheNextDayBringsANewChanceCard()
	{
		const string Cards = "04 - SubUI/DayChanceSelect/cards/";
		GameServer.Account account = Play.ToLobby(null, a => a.F["dailyDate"] = Play.Morning().ToString("yyyyMMdd"));
		Assert.True(Until(() => Play.Touchable(Cards + "Card1/back")));
		Runner.Click(Cards + "Card1/back");
		Assert.True(Until(() => (int?)account.F["bSelect_todayChance"] == 1));
		Runner.Frames(30, true);	// a second more for the pick's other saves (a timed card saves the date again)
		account.F.Remove("bSelect_todayChance");	// only a second pick's save would put it back
		Assert.StartsWith("not touchable: ", Assert.Throws<ArgumentException>(() => Runner.Click(Cards + "Card2/back")).Message);
		Runner.Frames(30, true);
		Assert.Null(account.F["bSelect_todayChance"]);
		account.F["bSelect_todayChance"] = 1;
		Assert.True(PlayerData.instance.bSelect_todayChance);
		Play.SignIn(account.Uid);
		Runner.Frames(90);
		Assert.False(Shown("04 - SubUI/DayChanceSelect"));
		GameServer.Server.Clock = () => Play.Morning().AddDays(1);
		Play.SignIn(account.Uid);
		Settle();
		Assert.Equal(Play.Morning().AddDays(1).ToString("yyyyMMdd"), (string)account.F["lastReal_date"]);
		Assert.True(PlayerData.instance.bSelect_todayChance);
		Assert.True(Until(() => (int?)account.F["bSelect_todayChance"] == 1));	// (a timed card also keeps its day; the others none)
	}

	// Job 43: a timed card drawn today (the training card, held to the day's end, as the server keeps it) is a lobby notice; its
	// tap opens the card's tooltip (NoticeListManager.ShowChanceCardToolTip), and close shuts it.
	[Fact]
	public void TheChanceCardsNoticeOpensItsTooltip()
	{
		const string Tip = "04 - SubUI/00 - CardTooltip";
		if (NoticeLists.instance != null)
			NoticeLists.instance.NoticeList.Clear();	// as in a new process: the list (static) holds no earlier test's card
		Play.ToLobby(null, a =>
		{
			a.F["dailyDate"] = Play.Morning().ToString("yyyyMMdd");
			a.F["bSelect_todayChance"] = 1;
			a.F["currentChanceCard"] = (int)ChanceCard.training_chancecard;
			a.F["currentChanceCard_Type"] = (int)ChanceCardType.DayApply;
		});
		string icon = "Managers/Notices/0/base_icon";
		Assert.True(Until(() => Shown(icon) && Runner.Find(icon).GetComponent<UIButtonMessage>().functionName == "ShowChanceCardToolTip"));
		Runner.Click(icon);
		Assert.True(Shown(Tip));
		Assert.Equal("training_chancecard", Label(Tip + "/_title"));
		Runner.Click(Tip + "/close");
		Assert.False(Shown(Tip));
	}

	// Job 45: in the login present's hour the load's check (424) puts the keys in the mailbox, once a day; the top bar's
	// event icon tells of the hour's event.
	[Fact]
	public void TheLoginPresentArrivesOnceADay()
	{
		DateTime today = Play.Morning().Date, lunch = today.AddHours(today.DayOfWeek == DayOfWeek.Saturday || today.DayOfWeek == DayOfWeek.Sunday ? 11.5 : 12.5);
		GameServer.Server.Clock = () => lunch;
		GameServer.Account account = Lobby();
		Assert.True(Until(() => PlayerData.instance.ServerGiftList.Exists(g => g.what_ID == What_ServerGift.Key && g.why_ID == Why_ServerGift.DayEvent)));
		Play.SignIn(account.Uid);
		Runner.Frames(90);
		Assert.Single(account.ServerGifts);

		Transform icons = Runner.Find("01 - Menu/top_Manager/EventPromotion").transform;
		Transform shown = null;
		foreach (Transform icon in icons)
			if (icon.gameObject.activeSelf) shown = icon;
		Runner.Click(Runner.PathOf(shown.gameObject));
		Assert.True(Shown(Warning));
		Assert.Equal("EventPromotion_" + shown.name, Label(Warning + "/_message"));
	}

	// Job 41: keys bought reach ManOfAction's first goal; the badge lights, the doing tab's row claims its 10 keys, and the
	// server keeps the key total and the claimed flag.
	[Fact]
	public void AnAchievementReachedGivesItsReward()
	{
		GameServer.Account account = Lobby();
		int keys = BuyKeys(account, 1, 5);
		Main main = Runner.Find("01 - Menu").GetComponent<Main>();
		Assert.Equal(1f, main.Achivebutton.notice_icon.alpha);
		Runner.Click(Store + "/close");

		Runner.Click("01 - Menu/bottom/Achivement");
		string row = null;
		for (int i = 1; i <= 5 && row == null; i++)
			if (Label(Achieve + "/doing/row" + i + "/name") == "ManOfAction I")
				row = Achieve + "/doing/row" + i;
		Assert.NotNull(row);
		Runner.Click(row + "/ready");
		Assert.Equal(keys + 15, PlayerData.instance.key);
		Assert.True(Until(() => (int?)account.F["key"] == keys + 15));
		Assert.True(Until(() => (bool?)account.F["ManOfAction_isrewards"][0] == true));
	}
}
