// The "Main" scene's battle objects: the battle manager, its camera and UI, and the battle loading panels.
public static partial class Scenes
{
	static string[] BattleTable()
	{
		return new[]
		{
			"BattleManager: BattleMain",
			"InGame Root/BattleProto03/ClCamera: Camera, ClCamera",
			"InGame Root/BattleProto03/BattleUI: BattleUI",
			"-InGame Root/LoadingforBattleEnd: LoadingManforBattleEnd, LoadingManforBattleEnd_DB; LoadingManforBattleEnd_DB.listEUnitIDDB=[C_SWORDSMAN]",
			"-InGame Root/LoadingforLocalBattle: LoadingManforLocalBattle",
			"-InGame Root/LoadingforPvPBattle: LoadingManforBattle",
		};
	}
}
