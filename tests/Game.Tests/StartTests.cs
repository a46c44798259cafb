// Tests of the start: scenes load as the code asks for them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void Scene0LoadsTitleWithGameMainAndPlayerDataKept()
	{
		Play.Boot();
		Runner.Frames(2);
		Assert.Equal("Title", Application.loadedLevelName);
		GameMain main = GameMain.instance;
		PlayerData data = PlayerData.instance;
		Assert.True(main != null && data != null);

		// Loading Title again keeps the first pair; the scene's second GameMain and PlayerData destroy themselves.
		EngineHost.LoadScene("Title");
		Runner.Frames(2);
		Assert.True(main == GameMain.instance && main != null && data == PlayerData.instance && data != null);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameMain)));
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(PlayerData)));
	}
}
