using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inspector-edited per-stage setup. The constructor sets only the id; the ratios default to 0 and
/// the assets to null.
/// </summary>
[System.Serializable]
public class StageData {
	public StageID stageID = StageID.Start;					// 스테이지 아이디
	public List<CharactorUI> 	enemyUnits = new List<CharactorUI>();		// 적 유닛
	public AudioClip			BGM;					// 배경음

	/// <summary>
	/// The tier ratios below, like the star and level groups, are shares within one drop, separate
	/// from this per-item chance.
	/// </summary>
	public float rewarditem_ratio;						// 보상 템 하나당 나올 확률 (개인 장비)
	public float reward_tier1_item_ratio;				// 보상 템 등급(tier)1 나올 비율 (개인 장비)
	public float reward_tier2_item_ratio;				// 보상 템 등급(tier)2 나올 비율 (개인 장비)
	public float reward_tier3_item_ratio;				// 보상 템 등급(tier)3 나올 비율 (개인 장비)
	public float reward_star1_item_ratio;				// 보상 템 등급(star)1 나올 비율 (개인 장비)
	public float reward_star2_item_ratio;				// 보상 템 등급(star)2 나올 비율 (개인 장비)
	public float reward_star3_item_ratio;				// 보상 템 등급(star)3 나올 비율 (개인 장비)

	public float reward_treasuremap_ratio;				// 보상 보물지도 하나당 나올 확률
	public float reward_lev1_treasuremap_ratio;			// 보상 보물지도 레벨1 나올 비율
	public float reward_lev2_treasuremap_ratio;			// 보상 보물지도 레벨2 나올 비율
	public float reward_lev3_treasuremap_ratio;			// 보상 보물지도 레벨3 나올 비율
	public float reward_lev4_treasuremap_ratio;			// 보상 보물지도 레벨4 나올 비율
	public float reward_lev5_treasuremap_ratio;			// 보상 보물지도 레벨5 나올 비율

	public bool		ColorCustom = false;				// 커스텀 색상 사용하는지 여부 (회색 보스는 해당 false)
	/// <summary>
	/// Gray default of 104/255, 107/255, 107/255 with full alpha, i.e. about 0.41, 0.42, 0.42.
	/// </summary>
	public Color	Ambient_Color = new Color( 104f / 255f, 107f / 255f, 107f / 255f, 1f );						// 배경 앰비언스 색 (스테이지별로 다름)

	public Material	BGObj;								// 배경 머티리얼
	public GameObject	LightObj;							// 배경 Light
	public Material	Bottom_Obj;							// 발바닥 머티리얼

	public Material	iso_view_outside;					// 황금보물, 광선검, 미스틱데이지 스테이지 발바닥 머티리얼
	public Material	bottom_outside;						// 황금보물, 광선검, 미스틱데이지 스테이지 발바닥 머티리얼
	
	public StageData ( StageID _stageID ) {
		stageID = _stageID;
	}
}
