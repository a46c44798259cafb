// Tests of a summon on the stage page (jobs 10, 11) from the lobby, as the player clicks, and of the rules it rests on.
using System;
using System.Linq;
using Xunit;

public class SummonTests : IDisposable
{
	const string Info = "04 - SubUI/07 - Stage Info", Confirm = "04 - SubUI/00 - SummonConfirm", Warning = "04 - SubUI/00 - Warning";

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static BattleMain Battle { get { return SceneChangeManager.instance.battlemain; } }

	// A player past the summon tutorial, on Act1_1's page.
	static GameServer.Account OnStage()
	{
		GameServer.Account account = Play.ToLobby(progress: a => a.F["SummonTutorialDone"] = 1);
		BattleTests.OpenStage(1, 1);
		return account;
	}

	static void Buy(string slot)
	{
		Runner.Click(Info + "/" + slot);
		Assert.True(Play.Until(() => Play.Shown(Confirm + "/yes")));
		Runner.Click(Confirm + "/yes");
	}

	[Fact]
	public void ADragonBoughtForItsPriceFightsBesideTheParty()
	{
		GameServer.Account account = OnStage();
		int gold = PlayerData.instance.gold;
		Buy("Dragon1Obj");
		Assert.False(Play.Shown(Confirm));
		BattleTests.StartStage();
		Assert.True(Play.Until(() => Battle != null && Battle.BATTLESTATE == EBattleState.BS_COMBAT));
		Assert.Equal(new[] { EUnitID.C_SWORDSMAN, EUnitID.C_Summon_Xuelong }, Battle.team1Units.Select(u => u.unitID));
		// Xuelong's staff shoots its frost projectile, which reaches its target.
		ProjectileBase shot = null;
		Assert.True(Play.Until(() => (shot = UnityEngine.Object.FindObjectsOfType(typeof(ProjectileBase)).Cast<ProjectileBase>().FirstOrDefault(p => p.owner == Battle.team1Units[1])) != null));
		BaseUnit target = shot.targetUnit;
		float hp = target.hitPoints;
		Assert.True(Play.Until(() => shot == null || !shot.gameObject.activeSelf));
		Assert.True(target.hitPoints < hp);
		Assert.Equal(gold - 1000, PlayerData.instance.gold);
		Assert.True(Play.Until(() => (int)account.F["gold"] == gold - 1000));
	}

	// Indra (10 rubies) waits in the battle on its button (SummonManager.UseOnClick): one strike fells every enemy.
	[Fact]
	public void IndrasButtonInTheBattleStrikesEveryEnemy()
	{
		Play.ToLobby(progress: a => { a.F["SummonTutorialDone"] = 1; a.F["cash"] = 10; });
		BattleTests.OpenStage(1, 2);
		Buy("IndraObj");
		BattleTests.StartStage();
		Assert.True(Play.Until(() => Battle != null && Battle.BATTLESTATE == EBattleState.BS_COMBAT));
		Assert.Equal(0, PlayerData.instance.cash);
		Runner.Click("InGame Root/BattleProto03/BattleUI/SummonMan/icon_collider");
		Assert.All(Battle.team2Units, u => Assert.True(u.hitPoints <= 0f));
		Assert.True(Play.Until(() => Play.Shown("InGame Root/BattleProto03/BattleUI/Camera/Anchor/WinPage")));
	}

	[Fact]
	public void ASecondSummonIsRefused()
	{
		OnStage();
		Buy("Dragon1Obj");
		Runner.Click(Info + "/Dragon2Obj");
		Assert.True(Play.Shown(Warning));
		Assert.False(Play.Shown(Confirm));
		Assert.Equal("alreadysummon_title_stageinfo", Play.Label(Warning + "/_title"));
		Assert.Equal(SummonID.Dragon_1, PlayerData.instance._currentSummonID);
	}

	[Fact]
	public void NoFriendSummonWhenNoneIsLeftToday()
	{
		GameServer.Account account = Play.ToLobby(progress: a => a.F["FriendTutorialDone"] = 1);
		account.SummonsToday = 2;	// friends none, recommended players at most two: both summoned today
		BattleTests.OpenStage(1, 1);
		Runner.Click(Info + "/FriendObj");
		Assert.True(Play.Shown(Warning));
		Assert.Equal("summoncap_title_stageinfo", Play.Label(Warning + "/_title"));
		Assert.False(Play.Shown("04 - SubUI/FriendSummonPage"));
	}
}
