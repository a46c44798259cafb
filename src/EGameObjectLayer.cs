/// <summary>
/// Layer numbers for game objects; values skip gaps, and GOL_UI follows GOL_Terrain as 19.
/// </summary>
public enum EGameObjectLayer
	{
		GOL_Default,
		GOL_TransparentFX,
		GOL_IgnoreRaycast,
		GOL_Water=3,
		GOL_TEAM1_PROJ=8,
		GOL_TEAM2_PROJ=9,
		GOL_NeutralProjectile=10,
		GOL_GroundProjectile=11,
		GOL_TEAM1_UNIT =12,
		GOL_TEAM2_UNIT =13,

		GOL_Object=14,

		GOL_Terrain = 18,
      GOL_UI
	}
