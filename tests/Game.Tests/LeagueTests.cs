// Tests of the league, ranks, leaderboards and challenge mode (jobs 18-22) from the lobby, as the player clicks, and of the
// rules they rest on.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class LeagueTests : IDisposable
{
	const string Anchor = "InGame Root/BattleProto03/BattleUI/Camera/Anchor", List = "04 - SubUI/PvpListPage";

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static bool Until(Func<bool> done) { return Play.Until(done); }

	static bool Shown(string path) { return Play.Shown(path); }

	static string Label(string path) { return Play.Label(path); }

	// A league player and two rivals at a rating of their own: one from another device, with its swordsman (unarmed, or a
	// veteran of level 40), who heads the player's list of opponents, and one a point away who has never played.
	static GameServer.Account Rivals(bool strong, out GameServer.Account rival, double from = 100, int cash = 0)
	{
		ChallengeMode.GetSetWiningStreak = false;	// as in a new process: no streak of an earlier test's run
		double elo = from + new System.Random().NextDouble() * 8;
		GameServer.Account made = rival = Play.ToLobby(null, a => a.F["elo"] = elo);
		Assert.True(Until(() => made.F["readyslotATK"] is JsonArray && made.UnitInv.Count > 0));
		if (strong)
			Veteran(rival, 40, 400);
		else
			rival.UnitInv.Clear();
		string param = "{\"req\":800,\"NickName\":\"far" + elo + "\",\"UID\":\"far" + elo + "\"}";
		Play.Server.Handle(param, GameServer.Server.Stamp(param));
		Play.Server.Accounts.Find(a => a.Uid == "far" + elo).F["elo"] = elo + 1;
		return Play.ToLobby(null, a => { a.F["elo"] = elo; a.F["LeagueTutorialDone"] = 1; a.F["cash"] = cash; });
	}

	// The account's one unit made a veteran of that level, with that vitality, attack and defence.
	static void Veteran(GameServer.Account a, int level, int stat)
	{
		foreach (string k in new[] { "readyslotlev", "readyslotVITAL", "readyslotATK", "readyslotDEF" })
			a.F[k] = new JsonArray(k == "readyslotlev" ? level : stat);
	}

	// The day's pages (with the item a chance card may give), the first ranking and the PvP list closed as they come, as the
	// player does (the lobby's pages wait for them), until done.
	static void Pages(Func<bool> done)
	{
		string[] closes = Play.DayPages.Concat(new[] { "04 - SubUI/51 - RankChange_first/close", "04 - SubUI/51 - RankChange/close" }).ToArray();
		for (int i = 0; i < 300 && !done(); i++)
		{
			Runner.Frames(15);
			foreach (string close in closes)
				if (Play.Touchable(close))
					Runner.Click(close);
		}
	}

	// The league timer run down to the rival's loading (the four minutes before it are skipped), then the match.
	static void Match()
	{
		GameMain.instance.GetPVPManager().Seconds = 51f;
		Pages(() => SceneChangeManager.instance.CurrentSceneID != SceneID.MainScene);
		Assert.NotEqual(SceneID.MainScene, SceneChangeManager.instance.CurrentSceneID);
		Assert.True(PlayerData.instance.bLeague);
	}

	[Fact]
	public void LeagueInfoShowsTheRecordAndTheListsRefreshTicketIsRefusedWithoutRubies()
	{
		GameServer.Account rival, me = Rivals(false, out rival);
		Assert.False(Shown("Enter_Obj"));	// the timer's enter button is the ButtonShow mode's only
		Runner.Click("01 - Menu/PvPTimer");
		Assert.True(Until(() => Shown("04 - SubUI/LeagueInfo/close")));
		Assert.Equal(me.Name, Label("04 - SubUI/LeagueInfo/name_label"));
		Assert.True(Until(() => PlayerData.instance.m_PvPListCashVlaue == 10));
		Runner.Click("04 - SubUI/LeagueInfo/define");
		Assert.Equal("300", Label("04 - SubUI/LeagueDefinePage/MiddleGroup/GridGroup/GridIcon/01/Label_HonorPoint"));
		Runner.Click("04 - SubUI/LeagueDefinePage/close");
		Runner.Click("04 - SubUI/LeagueInfo/close");

		Runner.Click("01 - Menu/bottom/PvpList");
		Assert.True(Until(() => Shown(List + "/close")));
		Assert.Equal(rival.Name, Label(List + "/slot0/name_label"));
		Runner.Click(List + "/refresh");
		Runner.Frames(20);
		Assert.False(Shown(List + "/close"));
		Assert.Equal(0, PlayerData.instance.cash);

		me.F["cash"] = 15;
		PlayerData.instance.cash = 15;
		Runner.Click("01 - Menu/bottom/PvpList");
		Runner.Click(List + "/refresh");
		Assert.True(Until(() => PlayerData.instance.cash == 5));
		Assert.Equal(5, (int)me.F["cash"]);
	}

	[Fact]
	public void AWinRaisesTheRatingAndARiseInTierOffersALeagueItemTheServerKeeps()
	{
		GameServer.Account rival, me = Rivals(false, out rival, 990);
		rival.Invites.Add(me.Name);	// invited to be friends already: no invitation page after the match
		Match();
		Assert.True(Until(() => Shown(Anchor + "/WinPage")));
		Assert.Equal(PlayerData.instance.pvpDB.GetPvPData().win_reward, Runner.Find(Anchor + "/WinPage").GetComponent<WinPage>().reward);
		Assert.True(Until(() => (int?)me.F["wins"] == 1));
		Assert.True((double)me.F["elo"] > 1000);
		Assert.Equal(1, (int)me.F["winStreak"]);

		// Back in the lobby the new rating is the second tier: the tier-up page offers the league items, one is chosen.
		string up = "04 - SubUI/LeagueTierUpPage";
		Runner.Click(Shown(Anchor + "/WinPage/OkButton") ? Anchor + "/WinPage/OkButton" : Anchor + "/WinPage/OkButton_retry/ok");
		Pages(() => Shown(up + "/add0/item"));
		Assert.False(LeagueNoticeBar.instance._label.gameObject.activeInHierarchy);	// the match's warning hidden with its bar
		Runner.Click(up + "/add0/item");
		Assert.True(Until(() => Shown(up + "/confirm/yes")));
		Runner.Click(up + "/confirm/yes");
		Assert.True(Until(() => (int?)me.F["leagueCount"] == 1 && PlayerData.instance.m_leagueItemCount == 1));
		Assert.False(Shown(up + "/add0/item"));
	}

	// Stage 1's page (its building, then the menu's battle half), the day's pages closed as they come.
	static void OpenStage()
	{
		string menu = "04 - SubUI/57 - BuildingInfoSlideMenu/root/Left";
		Pages(() => Shown("04 - SubUI/07 - Stage Info/start") || Shown(menu) && Click(menu) || Click("InGame Root/00 - Table/StageManager/act1/map1_1"));
	}

	// A player's stage, then the same player holding the swords at level 2 and the tax trophy (as taken on tier rises): the
	// party's attack on the stage page shows the swords' 20 more, and the stage starts with them on the unit.
	[Fact]
	public void ATrophyHolderStartsAStageWithTheTrophysBonus()
	{
		const string Atk = "04 - SubUI/07 - Stage Info/playerstat/_SetUnit_ATK";
		GameServer.Account me = Play.ToLobby();
		OpenStage();
		int atk = int.Parse(Label(Atk));
		me.F["league3"] = 2;
		me.F["league1"] = 1;
		Play.SignIn(me.Uid);
		OpenStage();
		Assert.Equal(2, PlayerData.instance.LeagueInventory.GetHaveLeagueItems().Count);
		Assert.Equal(atk + 20, int.Parse(Label(Atk)));
		BattleTests.StartStage();
		Assert.True(Until(() => SceneChangeManager.instance.battlemain != null && SceneChangeManager.instance.battlemain.BATTLESTATE == EBattleState.BS_COMBAT));
		Assert.Equal(atk + 20, SceneChangeManager.instance.battlemain.team1Units[0].baseAttackDamage);
	}

	[Fact]
	public void ALostMatchShowsTheLosePageAndTheRatingFalls()
	{
		GameServer.Account rival, me = Rivals(true, out rival);
		Match();
		Assert.True(Until(() => Shown(Anchor + "/LeagueLosePage")));
		Assert.True(Until(() => (int?)me.F["loses"] == 1));
		Assert.True((double)me.F["elo"] < (double)rival.F["elo"]);
		Assert.Equal(0, (int)me.F["winStreak"]);
	}

	// The loss page's ok tapped twice while the invite answer is pending: the loss reward is paid once.
	[Fact]
	public void ALossRewardIsPaidOnceWhenOkIsTappedTwice()
	{
		GameServer.Account rival, me = Rivals(true, out rival);
		Match();
		string lose = Anchor + "/LeagueLosePage";
		Assert.True(Until(() => Shown(lose)));
		int gold = PlayerData.instance.gold, reward = Runner.Find(lose).GetComponent<PvPLosePage>().reward;
		Runner.Click(lose + "/ok");
		Runner.Click(lose + "/ok");
		Assert.Equal(gold + reward, PlayerData.instance.gold);
	}

	[Fact]
	public void AMatchLeftWithoutAnEndCountsAsLostAtTheNextLoad()
	{
		GameServer.Account rival, me = Rivals(false, out rival);
		Match();
		Play.Boot(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
		Assert.True(Until(() => PlayerData.instance != null && PlayerData.instance.UID == me.Uid));
		Runner.Click("LogIn Root/Pages/lobby/main");
		Assert.True(Until(() => (int?)me.F["loses"] == 1));
		Assert.Null(me.F["wins"]);
	}

	const string Challenge = "04 - SubUI/55 - ChallengeMode", Retry = "04 - SubUI/00 - UseConfirm_mini";

	// The lobby's war button, once the day's pages are closed: the challenger, or the offer of a paid run. Tapped once
	// (ChallengeMode.Init marks PlayerData.ChallengeMode at once): a second tap while the lobby's requests are queued asks
	// for the challenger list again, and its late answer offers the paid run again after it was answered.
	static void OpenChallenge()
	{
		// The day's card picked first (its backs take a tap once dealt): what it saves later would move the rubies a test sets.
		Pages(() => PlayerData.instance.bSelect_todayChance && (Shown(Retry + "/yes") || Shown(Challenge + "/FrameInfo/StartButton") && Label(Challenge + "/FrameInfo/EnemyInfo/Label_EnemyName") != ""
			|| !PlayerData.instance.ChallengeMode && Click("01 - Menu/bottom/war")));
		Assert.True(Until(() => Shown(Retry + "/yes") || Shown(Challenge + "/FrameInfo/StartButton") && Label(Challenge + "/FrameInfo/EnemyInfo/Label_EnemyName") != ""));
	}

	static bool Click(string path)
	{
		Runner.Click(path);
		return false;
	}

	[Fact]
	public void ChallengeModeShowsAnotherPlayersPartyAsTheChallenger()
	{
		GameServer.Account rival, me = Rivals(false, out rival);
		OpenChallenge();
		Assert.False(Shown(Retry + "/yes"));
		string enemy = Label(Challenge + "/FrameInfo/EnemyInfo/Label_EnemyName");
		Assert.NotEqual(me.Name, enemy);
		Assert.Contains(Play.Server.Accounts, a => a.Name == enemy);
		Assert.True(Until(() => Shown(Challenge + "/Enemy/ChoiceList/Slot0")));
		Assert.Equal("Lv1", Label(Challenge + "/Player/Summon/SummonList/Slot0/m_LabelLevel"));
	}

	// The player's veteran (named from the name tables by its gender, as ChallengeStartClick requires) against a challenger
	// the server picks among the players with a party: the battle is won, the server keeps the streak and points (351), and
	// back in the lobby the challenge page shows them with the next challenger; the run's six-hour timer runs on the war button.
	[Fact]
	public void AChallengeWonKeepsTheStreakAndBringsTheNextChallenger()
	{
		GameServer.Account rival, me = Rivals(false, out rival);
		Assert.True(Until(() => me.F["readyslotATK"] is JsonArray));	// the new unit saved (18), then made stronger than any other
		Veteran(me, 50, 1000);	// test's unit: the challenger is any of them
		OpenChallenge();
		Assert.True(Until(() => Shown(Challenge + "/Enemy/ChoiceList/Slot0")));
		Runner.Frames(30);
		Runner.Click(Challenge + "/Player/Summon/SummonList/Slot0");
		Assert.True(Until(() => Label(Challenge + "/Player/Stats/Atk/label") != "0"));	// its equipment loaded (236)
		Runner.Click(Challenge + "/FrameInfo/StartButton");
		Assert.True(Until(() => (int?)me.F["challenges"]["runs"] == 1 && SceneChangeManager.instance.CurrentSceneID == SceneID.BattleScene));
		Assert.True(Until(() => Shown(Anchor + "/WinPage/OkButton") && (int?)me.F["challengeStreak"] == 1));
		Assert.Equal(10, (int)me.F["challengePoints"]);
		Runner.Click(Anchor + "/WinPage/OkButton");
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene && Shown(Challenge + "/FrameInfo/StartButton")
			&& Label(Challenge + "/FrameInfo/EnemyInfo/Label_EnemyName") != ""));
		Assert.Equal("1W", Label(Challenge + "/FrameInfo/PlayerInfo/Label_PlayerWinStreak"));
		Assert.Equal("10 P", Label(Challenge + "/FrameInfo/PlayerInfo/Label_PlayerPoint"));
		Assert.True(Until(() => (int?)me.F["honor"] == 10));
		Assert.StartsWith("05:59:", Label("01 - Menu/bottom/war/ChallengeModeTimer/time_val"));

		// Closed and opened again, the streak goes on: today's run is used, yet no paid run is asked for.
		Runner.Click(Challenge + "/FrameInfo/CloseButton");
		OpenChallenge();
		Assert.False(Shown(Retry + "/yes"));
		Assert.Equal("1W", Label(Challenge + "/FrameInfo/PlayerInfo/Label_PlayerWinStreak"));
	}

	[Fact]
	public void OnceTheDaysRunIsUsedAnotherCostsRubiesAndIsRefusedWithoutThem()
	{
		GameServer.Account rival, me = Rivals(false, out rival, 100, 15);
		me.F["challenges"] = new JsonObject { ["day"] = DateTime.Now.ToString("yyyyMMdd"), ["runs"] = 1, ["bought"] = 0 };
		OpenChallenge();
		Assert.True(Shown(Retry + "/yes"));
		Runner.Click(Retry + "/yes");
		Assert.True(Until(() => (int)me.F["challenges"]["bought"] == 1 && Label(Challenge + "/FrameInfo/EnemyInfo/Label_EnemyName") != ""));
		Assert.Equal((int)me.F["cash"], PlayerData.instance.cash);
		Runner.Click(Challenge + "/FrameInfo/CloseButton");

		me.F["challenges"]["runs"] = 2;	// the bought run used too, and fewer rubies than a run costs
		me.F["cash"] = 5;
		PlayerData.instance.cash = 5;
		OpenChallenge();
		Runner.Click(Retry + "/yes");
		Assert.True(Until(() => Shown("04 - SubUI/00 - Warning/close")));
		Assert.False(Shown(Challenge + "/FrameInfo/StartButton"));
		Assert.Equal(1, (int)me.F["challenges"]["bought"]);
	}

	[Fact]
	public void TheLeagueRankingListsThePlayersOfTheTierByRatingAndThePlayersOwnRow()
	{
		string lb = "04 - SubUI/54 - LeaderBoard", lp = lb + "/LeaguePanel";
		GameServer.Account rival, me = Rivals(false, out rival);
		rival.F["elo"] = 999.9;
		me.F["elo"] = 999.8;
		Pages(() => Shown(lb + "/LeaderBoardMenu/Label_leagueRanking") || Click("01 - Menu/bottom/League"));
		Runner.Click(lb + "/LeaderBoardMenu/Label_leagueRanking");
		Assert.True(Until(() => Label(lp + "/Go_UserList/GoUserList1/Label_RankerName") == me.Name));
		Runner.Frames(60);
		Assert.Equal(rival.Name, Label(lp + "/Go_UserList/GoUserList0/Label_RankerName"));
		Assert.Equal(int.Parse(Label(lp + "/Go_UserList/GoUserList0/Label_LeagueRank")) + 1, int.Parse(Label(lp + "/Go_UserList/GoUserList1/Label_LeagueRank")));
		Assert.True(Until(() => Label(lp + "/Go_PlayerScore/Label_RankerName") == me.Name));
	}

	// The console ends the season: at his next load the top player of the top tier is offered its payout on the league ranking
	// (LeagueAccounts: tier 7, the top grade, 1500 honour, which the server adds), and the hall of fame shows him.
	[Fact]
	public void ASeasonEndedOnTheConsolePaysItsRewardAtTheNextLoadAndKeepsTheTopsInTheHallOfFame()
	{
		string lb = "04 - SubUI/54 - LeaderBoard", accounts = lb + "/LeagueAccounts/MiddleGroup";
		GameServer.Account me = Play.ToLobby(null, a => a.F["elo"] = 9000 + new System.Random().NextDouble());
		Assert.StartsWith("season ended", Play.Server.Command("season"));
		Play.SignIn(me.Uid);
		Assert.Equal(new[] { 6, 4, 1500 }, PlayerData.instance.m_lastLeagueReward);
		Assert.True(Until(() => Label("01 - Menu/top_Manager/medal/val_label") == "1500"));
		Pages(() => Shown(lb + "/LeaderBoardMenu/Label_leagueRanking") || Click("01 - Menu/bottom/League"));
		Runner.Click(lb + "/LeaderBoardMenu/Label_leagueRanking");
		Assert.True(Until(() => Shown(accounts)));
		Assert.Equal("tier_7", Runner.Find(accounts + "/Sprite_Mark").GetComponent<UISprite>().spriteName);
		Assert.Equal("RewardTop", Label(accounts + "/Label_RankingRange"));
		Runner.Click(lb + "/LeagueAccounts/NextBtn");
		Assert.True(Shown(lb + "/LeagueAccountsResult/MiddleGroup/GridGroup/GridIcon/46/Sprite_star"));
		Assert.False(Shown(lb + "/LeagueAccountsResult/MiddleGroup/GridGroup/GridIcon/36/Sprite_star"));
		Runner.Click(lb + "/LeagueAccountsResult/NextBtn");

		Runner.Click(lb + "/LeaguePanel/Btn_Back");
		Runner.Click(lb + "/LeaderBoardMenu/Label_HonorRanking");
		Assert.True(Until(() => Label(lb + "/HonorPanel/Go_UserList/GoUserList0/Label_name") == me.Name));
		Assert.Equal("1", Label(lb + "/HonorPanel/Go_UserList/GoUserList0/Label_totalWin"));
	}
}
