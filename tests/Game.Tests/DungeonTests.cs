// Tests of dungeons and the bandit raid, invasions and restores, buildings (jobs 15-17) from the lobby, as the player clicks,
// and of the rules they rest on.
using System;
using UnityEngine;
using Xunit;

public class DungeonTests : IDisposable
{
	const string Info = "04 - SubUI/31 - Dungeon Info", Win = "InGame Root/BattleProto03/BattleUI/Camera/Anchor/WinPage";

	GameServer.Account account;

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("GPG_LOCAL_ID", null);
	}

	static bool Until(Func<bool> done) { return Play.Until(done); }

	static bool Shown(string path) { return Play.Shown(path); }

	static string Label(string path) { return Play.Label(path); }

	static BattleMain Battle { get { return SceneChangeManager.instance.battlemain; } }

	// A player who has reached the first dungeon (the index the tutorial of stage 12 opens), back in the lobby.
	void ToDungeonLobby()
	{
		account = Play.ToLobby(null, a => a.F["currentDungeonidx"] = 1);
	}

	// The fight's enemies fall at once (the player's one swordsman is no match for a dungeon), then the result page is up.
	static void Rout()
	{
		Assert.True(Until(() => Battle.BATTLESTATE == EBattleState.BS_COMBAT));
		foreach (BaseUnit u in Battle.team2Units)
		{
			u.hitPoints = 0f;
			u.ChangeUnitState(EUnitState.US_DEAD, true);
		}
		Assert.True(Until(() => Shown(Win)));
		Runner.Frames(10);
	}

	[Fact]
	public void ADungeonIsFoughtFromItsPageAndPaysTheServersReward()
	{
		ToDungeonLobby();
		Runner.Click("InGame Root/00 - Table/DungeonManager/Dungeon1");
		Assert.True(Until(() => Shown(Info + "/start")));
		Assert.Equal("- 3", Label(Info + "/stageKey"));
		Assert.Equal("- 1000", Label(Info + "/stageCost"));
		Assert.Equal("+ 2000", Label(Info + "/stageReward"));
		Runner.Click(Info + "/start");
		Assert.True(Until(() => Shown("04 - SubUI/00 - Confirm/yes")));
		Runner.Click("04 - SubUI/00 - Confirm/yes");
		Assert.True(Until(() => (int)account.F["key"] == 27 && (int)account.F["gold"] == 9000));
		Rout();
		Assert.Equal(5, Battle.team2Units.Count);
		Assert.Equal("+2000", Label(Win + "/gold/value"));
		Assert.True(Until(() => (int)account.F["gold"] == 11000));
		Runner.Click(Shown(Win + "/OkButton") ? Win + "/OkButton" : Win + "/OkButton_retry/ok");
		Assert.True(Until(() => SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene));
		Assert.True(Shown("InGame Root/00 - Table/DungeonManager/Dungeon1"));
	}
}
