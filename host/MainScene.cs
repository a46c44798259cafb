// The "Main" scene's lobby objects (the battle ones are in BattleScene.cs).
public static partial class Scenes
{
	static string[] MainTable()
	{
		return new[]
		{
			"00 - Localization: Localization",
			"00 - Main Camera: Camera, CameraSmoothMove, Main_MainCamea",
			"00 - UI Camera: Camera, UICamera",
			"TutorialDB: TutorialDB",
			"InGame Root: SceneInGame",
			"InGame Root/00 - Table/StageManager: StageManager",
			"InGame Root/00 - Table/DungeonManager: DungeonManager",
			"InGame Root/00 - Table/MainTable: MainTable",
			"InGame Root/00 - Table/UnitComaUIManager: UnitComaUIManager",
			"InGame Root/00 - Table/StageStarPigManager: StageStarPigManager",
			"Knight Root: SceneKnight",
			"Knight Root/Scene/day",
			"Knight Root/Scene/night",
			"Knight Root/UI",
			"01 - Menu: Main",
			"01 - Menu/bottom",
			"01 - Menu/top_Manager",
			"04 - SubUI",
			"04 - SubUI/28 - TutorialReward: TutorialReward",
			"Managers: CashManager, GoldManager, KeyManager, EssenceManager, TaxCollectManager, RewardWindow, TutorialManager",
			"Managers/Notices: NoticeListManager, NoticeListManagerMain, LeagueNoticeBar",
			"SceneChangeManager: SceneChangeManager; SceneChangeManager.Main_MainCamera=00 - Main Camera; SceneChangeManager.Main_UICamera=00 - UI Camera;"
				+ " SceneChangeManager.Battle_ClCamera=InGame Root/BattleProto03/ClCamera; SceneChangeManager.LoadingBattleEnd_ParantObj=InGame Root/LoadingforBattleEnd;"
				+ " SceneChangeManager.LoadingforLocalBattle_ParantObj=InGame Root/LoadingforLocalBattle; SceneChangeManager.LoadingforPvPBattle_ParantObj=InGame Root/LoadingforPvPBattle",
		};
	}
}
