// Tests of the lobby (job 6): "Main" opens through sign-in and loading, Main.Start's requests are answered, the top bar
// shows the account's counters, and a new player's starting grant reaches the server.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class LobbyTests : IDisposable
{
	// The device id each test picks is not left to the next test.
	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static GameServer.Account Account(string uid)
	{
		return Play.Server.Accounts.Find(a => a.Uid == uid);
	}

	static string Make()
	{
		string uid = Guid.NewGuid().ToString("N"), param = "{\"req\":800,\"NickName\":\"lord" + uid.Substring(0, 6) + "\",\"UID\":\"" + uid + "\"}";
		Play.Server.Handle(param, GameServer.Server.Stamp(param));
		Play.TutorialsDone(Account(uid));
		return uid;
	}

	static bool Shown(string path)
	{
		GameObject go = Runner.Find(path);
		return go != null && go.activeInHierarchy;
	}

	static string Label(string path)
	{
		return Runner.Find(path).GetComponent<UILabel>().text;
	}

	// The device signs in to the account and goes on to "Main" (skipping the opening where it plays); a new folder is a new device.
	static string ToLobby(string uid, string dir = null)
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", uid);
		bool known = dir != null;
		dir = Play.Boot(dir);
		if (!known)
		{
			Assert.True(LoginTests.Until(() => Shown("LogIn Root/GoogleLoginDesc/confirm")));
			Runner.Click("LogIn Root/GoogleLoginDesc/confirm");
		}
		Assert.True(LoginTests.Until(() => PlayerData.instance != null && PlayerData.instance.UID == uid));
		Runner.Click("LogIn Root/Pages/lobby/main");
		Assert.True(LoginTests.Until(() => Application.loadedLevelName == "Cutscene" || Application.loadedLevelName == "Main"));
		if (Application.loadedLevelName == "Cutscene")
		{
			Assert.True(LoginTests.Until(() => Shown("CutsceneManager/skip")));
			Runner.Frames(2);
			Runner.Click("CutsceneManager/skip");
		}
		Assert.True(LoginTests.Until(() => Application.loadedLevelName == "Main"));
		return dir;
	}

	[Fact]
	public void NewPlayersStartingKeyAndGoldReachTheServer()
	{
		string uid = Make();
		Account(uid).F["gold"] = 1;
		ToLobby(uid);

		// PlayerData.CheckInitHaveSlot (from Main.Start): 30 keys and 10000 gold, the gold sent with SaveGold.
		Assert.True(LoginTests.Until(() => (int?)Account(uid).F["gold"] == 10000));
		Assert.Equal(30, PlayerData.instance.key);
		Assert.True(LoginTests.Until(() => (int?)Account(uid).F["initHaveSlot"] == 1));
	}

	[Fact]
	public void LobbyShowsTheAccountsCountersAndAnswersItsStartRequests()
	{
		string uid = Make();
		string dir = ToLobby(uid);
		GameServer.Account a = Account(uid);
		// The first visit settles: the starting grant and the day's login reward are saved.
		Assert.True(LoginTests.Until(() => (int?)a.F["initHaveSlot"] == 1 && a.F["dailyDate"] != null));
		LoginTests.Until(() => false, 150);
		a.F["gold"] = 12345;
		a.F["cash"] = 67;
		a.F["key"] = 17;
		a.F["current_essence"] = 89;
		a.F["honor"] = 5;
		a.F["currentStageidx"] = 30;
		a.F["elo"] = 1234;
		a.Invites.Add("someone");
		a.ServerGifts.Add(JsonNode.Parse("{\"index\":1,\"why_ID\":1,\"what_ID\":1,\"itemID\":0,\"itemStar\":0,\"charID\":0,\"rarity\":0,\"Amount\":100}").AsObject());

		// The same device again: straight to the lobby, which then runs for five seconds without an exception.
		string lobby = Play.Logged(() => { ToLobby(uid, dir); Runner.Frames(150); });
		Assert.DoesNotContain("Exception:", lobby.Substring(lobby.LastIndexOf("scene: Main")));

		Assert.Equal("12345", Label("01 - Menu/top_Manager/Gold/gold_val"));
		Assert.Equal("67", Label("01 - Menu/top_Manager/Cash/cash_val"));
		Assert.StartsWith("x 17/", Label("01 - Menu/top_Manager/Key/key_val"));
		Assert.Equal("89", Label("01 - Menu/top_Manager/Essence/essence_val"));
		Assert.Equal("5", Label("01 - Menu/top_Manager/medal/val_label"));

		// Answers to Main.Start: HaveInvites lights the friend icon, GetServerGifts fills the mailbox, GetMyPVPData the rating.
		Main main = Runner.Find("01 - Menu").GetComponent<Main>();
		Assert.Equal(1f, main.Friendbutton.notice_icon.alpha);
		Assert.Single(PlayerData.instance.ServerGiftList);
		Assert.Equal(1f, main.serverGift_Button.notice_icon.alpha);
		Assert.Equal(1234f, PlayerData.instance.elo);

		// Party slots open with progress: three from stage 26 on.
		Assert.Equal(new[] { true, true, true, false, false }, PlayerData.instance.PartyslotCanUse);
	}

	// The reward stack the server holds (23, without levels, as 24 saves it) comes back at the next start: each item on its
	// own page, one after the other, and the server's stack ends empty (the day's reward and card taken, so no other item comes).
	[Fact]
	public void TheRewardStackTheServerHoldsComesBackItemByItemAtTheNextStart()
	{
		GameServer.Account a = Play.ToLobby(null, f =>
		{
			f.F["dailyDate"] = DateTime.Now.ToString("yyyyMMdd");
			f.F["bSelect_todayChance"] = 1;
			f.F["InventoryCount"] = 2;
			f.F["InventoryID"] = new JsonArray((int)ItemID.column, (int)ItemID.leatherarmor);
			f.F["InventoryIndex"] = new JsonArray(0, 1);
			f.F["InventoryStar"] = new JsonArray(1, 2);
			f.F["InventoryDurability"] = new JsonArray(50, 50);
		});
		const string page = "04 - SubUI/10 - AddItemResult";
		List<ItemID> shown = new List<ItemID>();
		Assert.True(LoginTests.Until(() =>
		{
			if (Shown(page)) shown.Add(Runner.Find(page).GetComponent<AddItemResult>().targetItem.itemID);
			foreach (string close in Play.DayPages)
				if (Play.Touchable(close)) Runner.Click(close);
			return shown.Count == 2;
		}));
		Assert.Equal(new[] { ItemID.column, ItemID.leatherarmor }, shown);
		Assert.True(LoginTests.Until(() => (int?)a.F["InventoryCount"] == 0));
	}
}
