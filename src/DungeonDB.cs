/*
 * Holds a per-stage table of dungeon settings (music, materials, lighting, ambient color, reward
 * ratios and template enemy units) and answers lookups by DungeonID. Each lookup scans listStageDB
 * in order, skips null entries and returns the first match or a fixed default. GetStageenemyUnits
 * builds fresh enemy copies from a stage's templates and then gives each one a rarity band from
 * its added stats. Get_specialItem, Get_cost, Get_reward and Stat_Point work from fixed formulas
 * and tables rather than from StageData. The methods are virtual so that subclasses can redirect
 * them to another table.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


[System.Serializable]
public class DungeonDB : MonoBehaviour
{
	/// <summary>
	/// One stage's settings, serializable so Unity can store a list of them on the component. The
	/// constructor sets only stageID; every other field keeps its declared default.
	/// </summary>
	[System.Serializable]
	public class StageData
	{
		public DungeonID stageID = DungeonID.Start;

		public AudioClip BGM;

		/// <summary>
		/// Reward probabilities; of these, only rewarditem_ratio and reward_treasuremap_ratio are
		/// read by the lookups in this class.
		/// </summary>
		public float rewarditem_ratio;
		public float reward_tier1_item_ratio;
		public float reward_tier2_item_ratio;
		public float reward_tier3_item_ratio;

		public float reward_star1_item_ratio;
		public float reward_star2_item_ratio;
		public float reward_star3_item_ratio;
		public float XP50_dropratio; 
		public float XP100_dropratio; 
		public float XP500_dropratio;
	
		
		public float reward_treasuremap_ratio;
		public float reward_lev1_treasuremap_ratio;
		public float reward_lev2_treasuremap_ratio;
		public float reward_lev3_treasuremap_ratio;
		public float reward_lev4_treasuremap_ratio;
		public float reward_lev5_treasuremap_ratio;


		/// <summary>
		/// Template enemies for the stage. GetStageenemyUnits reads them to build new units and
		/// applies its stat and rarity changes only to those new units.
		/// </summary>
		public List<CharactorUI> enemyUnits = new List<CharactorUI>();

		public bool ColorCustom;

		public Material BGObj;
		public GameObject LightObj;
		/// <summary>
		/// Defaults to a gray of 104, 107, 107 on the 0–255 scale, divided by 255 because Color
		/// takes components from 0 to 1.
		/// </summary>
		public Color Ambient_Color = new Color (104 / 255f, 107 / 255f, 107 / 255f);

		public Material Bottom_Obj;
		public Material iso_view_outside;
		public Material bottom_outside;
		
		public StageData (DungeonID _stageID)
		{
			this.stageID = _stageID;
		}
	}
	
	/// <summary>
	/// Searched front to back by every lookup, so when stageIDs are duplicated only the first
	/// matching entry is ever returned.
	/// </summary>
	public List<StageData> listStageDB = new List<StageData> ();
	
	/// <summary>
	/// Returns null when no entry matches, so callers must check the result before reading its
	/// fields.
	/// </summary>
	public virtual StageData GetStageData (DungeonID _stageID)
	{
		
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data;
			}		
		}		
		return null;
	}
	

	/// <summary>
	/// Builds a new list from the first StageData whose stageID matches, or an empty list when none
	/// does. Each template is rebuilt field by field into a new CharactorUI, so the later stat and
	/// rarity edits change only these copies.
	/// </summary>
	public virtual List<CharactorUI> GetStageenemyUnits (DungeonID _stageID)
	{
		List<CharactorUI> enemy_temp = new List<CharactorUI> ();
		
		foreach (StageData S in listStageDB) {
			if (S.stageID == _stageID) {	
				enemy_temp = S.enemyUnits;	
				break;
				
			}
		}


		
		List<CharactorUI> enemyUnits = new List<CharactorUI> ();
		for (int i=0; i< enemy_temp.Count; i++) {
			// Experience is recomputed with CalcMaxEXP for the level below the unit's own. Gender
			// comes from Find_Gender for the unit ID rather than from the template.
			CharactorUI TempUnit = new CharactorUI(enemy_temp[i].WholeIdx , enemy_temp[i].unitID, enemy_temp[i].rarity,enemy_temp[i].lev, CharactorUI.CalcMaxEXP(enemy_temp[i].lev-1),
			                                      enemy_temp[i].isreadyslot, enemy_temp[i].idx);
			TempUnit.gender = CharactorUI.Find_Gender(TempUnit.unitID);
			TempUnit.Set_Name(enemy_temp[i].Name);
			TempUnit.Set_Skill();
				
				TempUnit.Set_Stat(enemy_temp[i].VITAL, enemy_temp[i].ATK, enemy_temp[i].DEF, 
			                  enemy_temp[i].diligence, enemy_temp[i].intelligence, enemy_temp[i].physical, enemy_temp[i].courages);
				TempUnit.Set_ADDStat(enemy_temp[i].VITAL_ADD, enemy_temp[i].ATK_ADD, enemy_temp[i].DEF_ADD,enemy_temp[i].Exam_ratio_ADD);

			TempUnit.heroinven.item.Clear();

			// Each template item is recreated with the same itemID and idx, and its star is set to
			// ItemStar.Base whatever the template had.
			for (int j=0; j<enemy_temp[i].heroinven.item.Count; j++) {
				ItemUI slotitem = new ItemUI(enemy_temp[i].heroinven.item[j].itemID , enemy_temp[i].heroinven.item[j].idx );
				ItemStar itemstar = enemy_temp[i].heroinven.item[j].star;

				itemstar = ItemStar.Base;
				slotitem.Set_Star(itemstar);
						
				TempUnit.heroinven.item.Add(slotitem);
			
			}

			
			
			
				enemyUnits.Add(TempUnit);
		}
		
		
		// Here the balance terms are all zero, so VITAL_ADD, ATK_ADD and DEF_ADD come out
		// unchanged; the subclasses run the same steps with a nonzero stat budget.
		foreach(CharactorUI aEnemy in enemyUnits)
		{

		aEnemy.lev = aEnemy.lev;

		float temp_vital = aEnemy.VITAL_ADD;
		float temp_atk = aEnemy.ATK_ADD;
		float temp_def = aEnemy.DEF_ADD;

		int vital_barance = 0;
		int atk_barance = 0;
		int def_barance = 0;

		float VITAL_Point = temp_vital + vital_barance;
		float ATK_Point = temp_atk + atk_barance;
		float DEF_Point = temp_def + def_barance;

		aEnemy.VITAL_ADD = VITAL_Point;
		aEnemy.ATK_ADD = ATK_Point;
		aEnemy.DEF_ADD = DEF_Point;

		// The band value is the truncated sum of the three added stats minus the level, mapped in
		// steps of 5. Anything below 10 gives Veteran, then Elite, Ace, Hero and Legendary up to
		// 29. At 30 or more no branch matches and the template's rarity is kept. Example: adds of
		// 4, 5 and 6 at level 3 give 15 − 3 = 12, which is Elite.
		int Sum  = (int)(aEnemy.VITAL_ADD+aEnemy.ATK_ADD+aEnemy.DEF_ADD);
		int lev = (int)Sum - aEnemy.lev;
		if(lev < 5){
			aEnemy.rarity = Rarity.Veteran;
		}
		else if(lev<10){
			aEnemy.rarity = Rarity.Veteran;
		}
		else if(lev<15){
			aEnemy.rarity = Rarity.Elite;
		}
		else if(lev<20){
			aEnemy.rarity = Rarity.Ace;
		}
		else if(lev<25){
			aEnemy.rarity = Rarity.Hero;
		}
		else if(lev<30){
			aEnemy.rarity = Rarity.Legendary;
		}
		
		}
		
		return enemyUnits;
	}

	/// <summary>
	/// Returns the level plus 5 for each rarity step above Common (0, 5, 10, 15, 20, 25), the same
	/// step size as the rarity bands in GetStageenemyUnits. Example: level 7 at Ace gives 22; a
	/// rarity not listed adds nothing.
	/// </summary>
	public int Stat_Point(EUnitID UnitID, int level, Rarity rarity)
	{
		int point =0;
		
		point +=level;

		switch (rarity) {
		case Rarity.Common:
			point =point;
			break;
		case Rarity.Veteran:
			point +=5;
			break;
		case Rarity.Elite:
			point +=10;
			break;
		case Rarity.Ace:
			point +=15;
			break;
		case Rarity.Hero:
			point +=20;
			break;
		case Rarity.Legendary:
			point +=25;
			break;
		}
		return point;
	}
	/// <summary>
	/// Draws an XP essence from cumulative probabilities set for each stage. A draw in [0, 1] is
	/// compared with running sums of the ratios in order, and the first sum that reaches it picks
	/// the essence. Example for Dungeon_1: a draw of 0.95 fails 0.9 but passes 0.9 + 0.1 = 1.0,
	/// giving XP_100.
	/// </summary>
	public virtual EssenseID Get_specialItem(DungeonID _stageID)
	{
		EssenseID item = EssenseID.None;

		float XP50_ratio = 0.0f;
		float XP100_ratio = 0.0f;
		float XP200_ratio = 0.0f;
		float XP300_ratio = 0.0f;
		float XP400_ratio = 0.0f;
		float XP500_ratio = 0.0f;
		float XP1000_ratio = 0.0f;

		// Stages not listed leave every ratio at zero. The result is then None, unless the draw is
		// exactly 0, which passes the first test and gives XP_50.
		switch(_stageID){
		case DungeonID.Dungeon_1:
			XP50_ratio = 0.90f;
			
			XP100_ratio = 0.1f;
			break;
		case DungeonID.Dungeon_2:
			XP100_ratio=0.9f;
			
			XP200_ratio = 0.1f;
			break;
		case DungeonID.Dungeon_3:
			XP200_ratio = 0.9f;
			
			XP300_ratio = 0.1f;
			break;
		case DungeonID.Dungeon_4:
			XP300_ratio = 0.8f;
			
			XP400_ratio= 0.2f;
			break;
		case DungeonID.Dungeon_5:
			XP400_ratio=0.7f;
			XP500_ratio = 0.3f;

			break;
		case DungeonID.Dungeon_6:
			XP400_ratio = 0.4f;
			XP500_ratio = 0.3f;
			XP1000_ratio = 0.3f;
			break;
		case DungeonID.Dungeon_7:
			XP500_ratio = 0.5f;
			XP1000_ratio = 0.5f;
			break;
		}

	
		Debug.Log ("XP50:" + XP50_ratio.ToString ()+", XP100:" + XP100_ratio.ToString ()+", XP200:" + XP200_ratio.ToString ()+", XP300:" + XP300_ratio.ToString ()+", XP400:" + XP400_ratio.ToString ()+", XP500:" + XP500_ratio.ToString () + ", XP1000:" + XP1000_ratio.ToString () + ", ");
		float _ran = UnityEngine.Random.Range (0.0f, 1.0f);

			if(XP50_ratio >= _ran) {
				item = EssenseID.XP_50;
			}
			else if(XP50_ratio+XP100_ratio >= _ran) {
				item = EssenseID.XP_100;
			}
			else if(XP50_ratio+XP100_ratio+XP200_ratio >= _ran) {
				item = EssenseID.XP_200;
			}
			else if(XP50_ratio+XP100_ratio+XP200_ratio+XP300_ratio >= _ran) {
				item = EssenseID.XP_300;
			}
			else if(XP50_ratio+XP100_ratio+XP200_ratio+XP300_ratio+XP400_ratio >= _ran) {
				item = EssenseID.XP_400;
			}
			else if(XP50_ratio+XP100_ratio+XP200_ratio+XP300_ratio+XP400_ratio+XP500_ratio >= _ran) {
				item =EssenseID.XP_500;
			}
			else if(XP50_ratio+XP100_ratio+XP200_ratio+XP300_ratio+XP400_ratio+XP500_ratio+XP1000_ratio >= _ran) {
				item =EssenseID.XP_1000;
			}

		return item;

	}
	/// <summary>
	/// Cost is 1000 times the stage's underlying enum value; a stage whose value is 3 costs 3000.
	/// </summary>
	public virtual int Get_cost(DungeonID _stageID)
	{
		int reward = 0;

		int temp = (int)_stageID;

		reward = 1000 * temp;

		return reward;
	}
	/// <summary>
	/// Dungeon_1 pays a flat 2000. Any other stage pays 4000 × (enum value − 1), so a value of 3
	/// pays 2 × 1000 × (2 × 2) = 8000.
	/// </summary>
	public virtual int Get_reward(DungeonID _stageID)
	{
		int reward = 0;

		if (_stageID == DungeonID.Dungeon_1) {
			reward = 2000;
		} else {
			reward = 2 * 1000 * (2 * ((int)_stageID - 1));

		}

		return reward;
	}

	/// <summary>
	/// The lookups from here on use GetStageData's scan and return the matching entry's field or a
	/// default: null for assets, false for ColorCustom, white for the ambient color and 0 for
	/// ratios.
	/// </summary>
	public virtual AudioClip GetStageBGM( DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.BGM;
			}		
		}		
		return null;
	}

	public virtual Material GetStage_BottomObj(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.Bottom_Obj;
			}		
		}		
		return null;
	}

	public virtual Material GetStage_BGObj(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.BGObj;
			}		
		}		
		return null;
	}
	public virtual Material GetStage_iso_view_outside_Obj(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.iso_view_outside;
			}		
		}		
		return null;
	}
	public virtual Material GetStage_bottom_outside_Obj(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.bottom_outside;
			}		
		}		
		return null;
	}
	public virtual GameObject GetStage_LightObj(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.LightObj;
			}		
		}		
		return null;
	}

	public virtual bool GetStage_ColorCustom(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.ColorCustom;
			}		
		}		
		return false;
	}
	/// <summary>
	/// Falls back to white, not to the gray field default, when no stage matches.
	/// </summary>
	public virtual Color GetStage_AmbientColor(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.Ambient_Color;
			}		
		}		
		return Color.white;
	}

	public virtual float GetStage_reward_treasuremap_ratio(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.reward_treasuremap_ratio;
			}		
		}		
		return 0.0f;
	}
	public virtual float GetStage_rewarditem_ratio(DungeonID _stageID)
	{
		foreach (StageData data in this.listStageDB) {
			if (data != null && data.stageID == _stageID) {
				return data.rewarditem_ratio;
			}		
		}		
		return 0.0f;
	}




}
