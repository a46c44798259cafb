// Tests of the league, ranks, leaderboards and challenge mode (jobs 18-22) from the lobby, as the player clicks, and of the
// rules they rest on.
using System;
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

	// A league player and a rival (another device's account, its swordsman's attack set by attack) at a rating of their own,
	// so the rival heads the player's list of opponents.
	static GameServer.Account Rivals(int attack, out GameServer.Account rival)
	{
		double elo = 1200 + new System.Random().Next(100000);
		rival = Play.ToLobby(null, a => a.F["elo"] = elo);
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
		rival.F["readyslotATK"] = new JsonArray(attack);
		return Play.ToLobby(null, a => { a.F["elo"] = elo; a.F["LeagueTutorialDone"] = 1; });
	}

	// The league timer run down to the rival's loading (the four minutes before it are skipped), then the match.
	static void Match()
	{
		GameMain.instance.GetPVPManager().Seconds = 51f;
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.BattleScene || SceneChangeManager.instance.CurrentSceneID == SceneID.LoadingforPvPBattle));
		Assert.True(PlayerData.instance.bLeague);
	}

	[Fact]
	public void LeagueInfoShowsTheRecordAndTheListsRefreshTicketIsRefusedWithoutRubies()
	{
		GameServer.Account rival, me = Rivals(1, out rival);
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
	public void ALeagueMatchIsWonAgainstAnotherPlayersPartyAndTheRatingRises()
	{
		GameServer.Account rival, me = Rivals(0, out rival);
		Match();
		Assert.True(Until(() => Shown(Anchor + "/WinPage")));
		Assert.True(Until(() => (int?)me.F["wins"] == 1));
		Assert.True((double)me.F["elo"] > (double)rival.F["elo"]);
		Assert.Equal(1, (int)me.F["winStreak"]);
	}
}
