/*
 * Serves normal-mode stage data by handing each query to the stage database held on
 * PlayerData.instance. Only the enemy roster is reworked. GetStageenemyUnits copies every enemy
 * unit into a new CharactorUI with its stats, bonuses and items, and sets all items to Star3. It
 * then adds one armor piece chosen by unit ID, raises the VITAL, ATK and DEF bonuses by about 15
 * points in total, and marks the unit Elite. Rewards, drop and treasure map ratios, materials,
 * lighting, ambient color, special item and music come back exactly as the source gives them.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageDB_Normalmode : StageDB {

	public StageDB_Normalmode(){

	}

	/// <summary>
	/// Builds the enemy roster for a normal-mode stage from the roster the PlayerData stage
	/// database returns for the same ID, then strengthens it. Each call gives the caller a fresh
	/// list of fresh units.
	/// </summary>
	public override List<CharactorUI> GetStageenemyUnits(StageID _stageID)
	{
		List<CharactorUI> list = new List<CharactorUI>();
		// The source result is copied into a new list before the loop, so the loop reads a fixed
		// snapshot of it.
		List<CharactorUI> _tempList = new List<CharactorUI>(PlayerData.instance.stageDB_normal.GetStageenemyUnits(_stageID));
		
		
		
		for(int i =0; i < _tempList.Count; ++i){
			// Each unit is rebuilt through the constructor and setters rather than reused, so the
			// equipment, stat and rarity changes below never touch the source unit objects.
			CharactorUI unit = new CharactorUI(_tempList[i].WholeIdx, _tempList[i].unitID, _tempList[i].rarity, _tempList[i].lev, _tempList[i].exp, _tempList[i].isreadyslot, _tempList[i].idx);
			unit.gender = _tempList[i].gender;
			unit.Name = _tempList[i].Name;
			
			// Skills are set first. Then the seven base stats and four bonus values are copied
			// straight from the source unit.
			unit.Set_Skill();
			unit.Set_Stat(_tempList[i].VITAL, _tempList[i].ATK, _tempList[i].DEF, _tempList[i].diligence, _tempList[i].intelligence, _tempList[i].physical, _tempList[i].courages);
			unit.Set_ADDStat(_tempList[i].VITAL_ADD, _tempList[i].ATK_ADD, _tempList[i].DEF_ADD, _tempList[i].Exam_ratio_ADD);
			
			// The copy's inventory is emptied so it ends with only the source's items plus the one
			// armor piece added by the switch below.
			unit.heroinven.item.Clear();
			for(int k=0; k < _tempList[i].heroinven.item.Count; ++k){
				ItemUI _item = new ItemUI(_tempList[i].heroinven.item[k].itemID, _tempList[i].heroinven.item[k].idx);
				ItemStar star = _tempList[i].heroinven.item[k].star;
				// The source star is read and then replaced, so every copied item is Star3
				// whatever star it had.
				star = ItemStar.Star3;
				_item.Set_Star(star);
				unit.heroinven.item.Add (_item);
			}
			
			//±×³É ±âº» Àåºñ 1-¹«±â 2-¹æ¾î±¸
			switch(unit.unitID)
			{
			   //[±¤ÇÕÁÖ±Ù]¸ÓÆ¼(¹«ÇÙ),»ç¹«¶ó(QUEEN),¹æÀÏ(³ª³»),¼ø»ó(È­°ü),Ãµ»ç(±âº´),È°³î(±â²Ù)
				case EUnitID.C_Rebel_DEMOLISHER:	case EUnitID.C_Rebel_BERSERKER:	case EUnitID.C_Rebel_SWORDMASTER:
				// The units listed in this group receive a Star3 steelarmor, created with its
				// category from ItemDB, on top of their copied items.
				case EUnitID.C_Rebel_SWORDDANCER:	case EUnitID.C_Rebel_AUGERSHOOTER:	case EUnitID.C_Rebel_INTERCEPTOR:	
				case EUnitID.C_Rebel_HAWKEYE:		case EUnitID.C_Rebel_STINGER:		case EUnitID.C_Rebel_STRIKER:	
				case EUnitID.C_Rebel_STEELKNIGHT:	case EUnitID.C_Rebel_DRAGONKNIGHT:	case EUnitID.C_Rebel_BASHER:	
				case EUnitID.C_Rebel_GIGANTES:		case EUnitID.C_Rebel_COLOSSUS:		case EUnitID.C_Rebel_ATLAS:		
				case EUnitID.C_Rebel_STOMPER:		case EUnitID.C_Rebel_DREADNOUGHT:	case EUnitID.C_Rebel_GUARDIAN:	
				case EUnitID.C_Rebel_SMASHER:		case EUnitID.C_Rebel_SUPPRESSOR:	case EUnitID.C_Rebel_EXECUTIONER:
				case EUnitID.C_Rebel_SPARTAN:		case EUnitID.C_Rebel_SWEEPER:		case EUnitID.C_Rebel_HASTATI:
				case EUnitID.C_Rebel_PIRATECAPTAIN:	case EUnitID.C_Rebel_PIRATESWORDSMAN:
				case EUnitID.C_Rebel_NINJA:			case EUnitID.C_Rebel_ASSASSIN:
					{   ItemUI basicItem  = new ItemUI(ItemID.steelarmor, (int)ItemDB.Get_ItemCategory(ItemID.steelarmor)); 
						basicItem.Set_Star(ItemStar.Star3);					
						unit.heroinven.item.Add(basicItem); }
					break;
				// [¹è¼ÆÁÖ±Ù]Ã¤»çÀü»ç(È£º£¸®),ÀüÖÂ(½ÉÆÇ),ÆÄ±«ÀÚ(¾Ç·æ),Å©¸®Æ¼(°ø¼º¹®),¼ö¸¶¼ö(¿ÀÅ©),Àü»ç¿ì°ÇÀå(¿¹¸®¾É¶û)
				case EUnitID.C_Rebel_DESTROYER:	case EUnitID.C_Rebel_WARRIOR:	case EUnitID.C_Rebel_DRILLSHOOTER:
				case EUnitID.C_Rebel_ARCSHOOTER:	case EUnitID.C_Rebel_LANCEER:	case EUnitID.C_Rebel_ASSAULTKNIGHT:	
				case EUnitID.C_Rebel_CYCLOPS:		case EUnitID.C_Rebel_TITIAN:	case EUnitID.C_Rebel_PROTECTOR:
				case EUnitID.C_Rebel_PALADIN:		case EUnitID.C_Rebel_LONGSPEARMAN:	case EUnitID.C_Rebel_JAVELINTHROWER:
				case EUnitID.C_Rebel_PIRATE:		case EUnitID.C_Rebel_SHADOW:
				// The seven act bosses share the leatherarmor group with the rebel units listed
				// just above, and each of them receives a Star3 leatherarmor.
				case EUnitID.C_Act_Boss_1:			case EUnitID.C_Act_Boss_2:		case EUnitID.C_Act_Boss_3:
				case EUnitID.C_Act_Boss_4:			case EUnitID.C_Act_Boss_5:		case EUnitID.C_Act_Boss_6:
				case EUnitID.C_Act_Boss_7:
					{ ItemUI basicItem  = new ItemUI(ItemID.leatherarmor, (int)ItemDB.Get_ItemCategory(ItemID.leatherarmor)); 
						basicItem.Set_Star(ItemStar.Star3);					
						unit.heroinven.item.Add(basicItem);  }
					break;
				// Any unit ID not named in either group gets a Star3 clotharmor, so no unit leaves
				// the switch without an added armor piece.
				default:
					{
						ItemUI basicItem  = new ItemUI(ItemID.clotharmor, (int)ItemDB.Get_ItemCategory(ItemID.clotharmor)); 
						basicItem.Set_Star(ItemStar.Star3);					
						unit.heroinven.item.Add(basicItem);  }
					break;
			}
			
			list.Add (unit);
		}

		//----------------------¼öÁ¤-----------------------//
		float add_ability = 15f;

		// Each unit gains 15 bonus points, split over VITAL_ADD, ATK_ADD and DEF_ADD in proportion
		// to the bonuses it already has. For example, bonuses of 10, 20 and 0 sum to 30, which
		// gives a ratio of 0.5 and adds 5, 10 and 0.
		foreach(CharactorUI cUnit in list)
		{
			cUnit.lev = cUnit.lev;
			
			/*°ø¼ö¼öÁ¤*/
			float _VITAL_ADD = cUnit.VITAL_ADD;
			float _ATK_ADD = cUnit.ATK_ADD;
			float _DEF_ADD = cUnit.DEF_ADD;
			int _Add_Diffcault_VITAL = 0;
			int _Add_Diffcault_ATK = 0;
			int _Add_Diffcault_DEF = 0;
			float _Decrese_ratio = 0f;
			
			if(_VITAL_ADD + _ATK_ADD + _DEF_ADD > 0)
			{
				_Decrese_ratio = add_ability/(_VITAL_ADD + _ATK_ADD + _DEF_ADD);
				
				// The int casts truncate each share, so the total can fall short of 15. Bonuses of
				// 1, 1 and 2 give a ratio of 3.75 and shares of 3, 3 and 7, which sum to 13.
				_Add_Diffcault_VITAL = (int)(_Decrese_ratio * cUnit.VITAL_ADD);
				_Add_Diffcault_ATK = (int)(_Decrese_ratio * cUnit.ATK_ADD);
				_Add_Diffcault_DEF = (int)(_Decrese_ratio * cUnit.DEF_ADD);
			}
			else
			{
				// When the existing bonuses sum to zero or less there is nothing to divide by, so
				// each stat gets 15/3 = 5 points.
				_Add_Diffcault_VITAL = (int)(add_ability/3);
				_Add_Diffcault_ATK = (int)(add_ability/3);
				_Add_Diffcault_DEF = (int)(add_ability/3);
			}
			
			float VITAL_ADD = cUnit.VITAL_ADD + _Add_Diffcault_VITAL;
			float ATK_ADD = cUnit.ATK_ADD + _Add_Diffcault_ATK;
			float DEF_ADD = cUnit.DEF_ADD + _Add_Diffcault_DEF ;
			
			// The log runs before the write-back, so cUnit.VITAL_ADD here is still the old value,
			// shown beside its added share.
			Debug.Log("Add_Diffcault("+add_ability+")("+_Decrese_ratio+") == Add_Diffcault_SUM("+(_Add_Diffcault_VITAL + _Add_Diffcault_ATK + _Add_Diffcault_DEF)+")\n"+cUnit.VITAL_ADD+" + "+_Add_Diffcault_VITAL+" = "+VITAL_ADD);
			// ÃÑ¼ÒÀ¯ ±¤¿ì..
			cUnit.VITAL_ADD = VITAL_ADD;
			cUnit.ATK_ADD   = ATK_ADD  ;
			cUnit.DEF_ADD   = DEF_ADD  ;
			
			int PlusLevel = (int)(cUnit.VITAL_ADD + cUnit.ATK_ADD + cUnit.DEF_ADD) - cUnit.lev ;
			// Every returned unit is marked Elite, whatever rarity the source unit had.
			cUnit.rarity = Rarity.Elite;
		}
		
		//------------------------------------------------//
		
		return list;
	}

	
	/// <summary>
	/// This getter and every getter below pass the stage ID straight to
	/// PlayerData.instance.stageDB_normal and return its answer unchanged. Only the enemy roster is
	/// altered by this class.
	/// </summary>
	public override int Get_reward(StageID _stageID)
	{
		int rewardGold = PlayerData.instance.stageDB_normal.Get_reward(_stageID);
		
		return rewardGold;
	}

	
	public override float GetStage_rewarditem_ratio(StageID _stageID)
	{
		return PlayerData.instance.stageDB_normal.GetStage_rewarditem_ratio(_stageID);
	}

	
	public override float GetStage_reward_treasuremap_ratio(StageID _stageID)
	{
		return PlayerData.instance.stageDB_normal.GetStage_reward_treasuremap_ratio(_stageID);
	}

	//Á¤ÀÇµÈ ½ºÅ×ÀÌÁöÀÇ ½ºÅ×ÀÌÁöµ¥ÀÌÅÍ¸¦ ¸®ÅÏ ÇÕ´Ï´Ù.
	public override StageData GetStageData(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStageData(_stageID);
	}
	
	//Á¤ÀÇµÈ ½ºÅ×ÀÌÁöÀÇ ¹Ù´Ú ¸ÓÆ¼¸®¾óÀ» ¸®ÅÏ ÇÕ´Ï´Ù.
	public override Material GetStage_BottomObj(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_BottomObj(_stageID);
	}
	
	//Á¤ÀÇµÈ ½ºÅ×ÀÌÁöÀÇ ¹è°æ ¸ÓÆ¼¸®¾óÀ» ¸®ÅÏ ÇÕ´Ï´Ù.
	public override Material GetStage_BGObj(StageID _stageID){       
		return PlayerData.instance.stageDB_normal.GetStage_BGObj(_stageID);
	}
	public override Material GetStage_iso_view_outside_Obj(StageID _stageID){       
		return PlayerData.instance.stageDB_normal.GetStage_iso_view_outside_Obj(_stageID);
	}
	public override Material GetStage_bottom_outside_Obj(StageID _stageID){       
		return PlayerData.instance.stageDB_normal.GetStage_bottom_outside_Obj(_stageID);
	}

	
	public override GameObject GetStage_LightObj(StageID _stageID){   
		return PlayerData.instance.stageDB_normal.GetStage_LightObj(_stageID);
	}

	public virtual bool GetStage_ColorCustom(StageID _stageID){   
		return PlayerData.instance.stageDB_normal.GetStage_ColorCustom(_stageID);
	}
	
	public override Color GetStage_AmbientColor(StageID _stageID){      
		return PlayerData.instance.stageDB_normal.GetStage_AmbientColor(_stageID);
	}
	
	public override float GetStage_reward_tier1_item_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_tier1_item_ratio(_stageID);
	}
	public override float GetStage_reward_tier2_item_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_tier2_item_ratio(_stageID);
	}
	public override float GetStage_reward_tier3_item_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_tier3_item_ratio(_stageID);
	}
	
	public override float GetStage_reward_star1_item_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_star1_item_ratio(_stageID);
	}
	public override float GetStage_reward_star2_item_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_star2_item_ratio(_stageID);
	}
	public override float GetStage_reward_star3_item_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_star3_item_ratio(_stageID);
	}
	
	
	public override float GetStage_reward_lev1_treasuremap_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_lev1_treasuremap_ratio(_stageID);
	}
	public override float GetStage_reward_lev2_treasuremap_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_lev2_treasuremap_ratio(_stageID);
	}
	public override float GetStage_reward_lev3_treasuremap_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_lev3_treasuremap_ratio(_stageID);
	}
	public override float GetStage_reward_lev4_treasuremap_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_lev4_treasuremap_ratio(_stageID);
	}
	public override float GetStage_reward_lev5_treasuremap_ratio(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStage_reward_lev5_treasuremap_ratio(_stageID);
	}
	
	public override EssenseID Get_specialItem(StageID _stageID){
		return PlayerData.instance.stageDB_normal.Get_specialItem(_stageID);
	}
	
	public override AudioClip GetStageBGM(StageID _stageID){
		return PlayerData.instance.stageDB_normal.GetStageBGM(_stageID);
	}

}
