/*
 * Builds enemy units from the list that PlayerData.instance.dungeonDB_normal returns for a stage,
 * re-equips them at fixed star levels and spreads a 15-point budget over their added stats before
 * setting rarity. It follows the same steps as DungeonDB_Hardmode, but with plain item IDs, Star1
 * for copied items, one Star3 armor per unit and no accessories. The overridden stage lookups
 * forward to dungeonDB_normal, and Get_cost keeps the base formula.
 */
using System.Collections.Generic;
using UnityEngine;

public class DungeonDB_Normalmode : DungeonDB
{

	/// <summary>
	/// Copies the result dungeonDB_normal gives for the stage. Exp, gender and Name come straight
	/// from each source unit, whereas the base class recomputes exp and gender.
	/// </summary>
	public override List<CharactorUI> GetStageenemyUnits (DungeonID _stageID)
	{
		List<CharactorUI> enemy_temp = new List<CharactorUI> ();

		enemy_temp = new List<CharactorUI>(PlayerData.instance.dungeonDB_normal.GetStageenemyUnits(_stageID));

		
		List<CharactorUI> enemyUnits = new List<CharactorUI> ();
		for (int i=0; i< enemy_temp.Count; i++) {
			CharactorUI TempUnit = new CharactorUI(enemy_temp[i].WholeIdx , enemy_temp[i].unitID, enemy_temp[i].rarity,enemy_temp[i].lev, enemy_temp[i].exp,
			                                       enemy_temp[i].isreadyslot, enemy_temp[i].idx);
			TempUnit.gender = enemy_temp[i].gender;
			TempUnit.Name = enemy_temp[i].Name;
			
			TempUnit.Set_Skill();
			
			TempUnit.Set_Stat(enemy_temp[i].VITAL, enemy_temp[i].ATK, enemy_temp[i].DEF, 
			                  enemy_temp[i].diligence, enemy_temp[i].intelligence, enemy_temp[i].physical, enemy_temp[i].courages);
			TempUnit.Set_ADDStat(enemy_temp[i].VITAL_ADD, enemy_temp[i].ATK_ADD, enemy_temp[i].DEF_ADD,enemy_temp[i].Exam_ratio_ADD);
			
			TempUnit.heroinven.item.Clear();
			
			// Copied items keep their itemID and idx, but every one has its star set to Star1.
			for (int j=0; j<enemy_temp[i].heroinven.item.Count; j++) {
				ItemUI slotitem = new ItemUI(enemy_temp[i].heroinven.item[j].itemID , enemy_temp[i].heroinven.item[j].idx );
				ItemStar itemstar = enemy_temp[i].heroinven.item[j].star;
				
				itemstar = ItemStar.Star1;
				slotitem.Set_Star(itemstar);
				
				TempUnit.heroinven.item.Add(slotitem);
				
			}
			
			// Adds one Star3 armor by unit group: steelarmor for the first group, leatherarmor for
			// the second group and the act bosses, and clotharmor for every other unit. ItemDB's
			// category is passed as the second argument.
			switch(TempUnit.unitID){
			case EUnitID.C_Rebel_DEMOLISHER:
			case EUnitID.C_Rebel_BERSERKER:
			case EUnitID.C_Rebel_SWORDMASTER:
			case EUnitID.C_Rebel_SWORDDANCER:
			case EUnitID.C_Rebel_AUGERSHOOTER:
			case EUnitID.C_Rebel_INTERCEPTOR:
			case EUnitID.C_Rebel_HAWKEYE:
			case EUnitID.C_Rebel_STINGER:
			case EUnitID.C_Rebel_STRIKER:
			case EUnitID.C_Rebel_STEELKNIGHT:
			case EUnitID.C_Rebel_DRAGONKNIGHT:
			case EUnitID.C_Rebel_BASHER:
			case EUnitID.C_Rebel_GIGANTES:
			case EUnitID.C_Rebel_COLOSSUS:
			case EUnitID.C_Rebel_ATLAS:
			case EUnitID.C_Rebel_STOMPER:
			case EUnitID.C_Rebel_DREADNOUGHT:
			case EUnitID.C_Rebel_GUARDIAN:
			case EUnitID.C_Rebel_SMASHER:
			case EUnitID.C_Rebel_SUPPRESSOR:
			case EUnitID.C_Rebel_EXECUTIONER:
			case EUnitID.C_Rebel_SPARTAN:
			case EUnitID.C_Rebel_SWEEPER:
			case EUnitID.C_Rebel_HASTATI:
			case EUnitID.C_Rebel_PIRATECAPTAIN:
			case EUnitID.C_Rebel_PIRATESWORDSMAN:
			case EUnitID.C_Rebel_NINJA:
			case EUnitID.C_Rebel_ASSASSIN:
				ItemUI rwslotitem = new ItemUI(ItemID.steelarmor , (int)ItemDB.Get_ItemCategory(ItemID.steelarmor) );
				rwslotitem.Set_Star(ItemStar.Star3);
				
				TempUnit.heroinven.item.Add(rwslotitem);
				
				break;
				
			case EUnitID.C_Rebel_DESTROYER:
			case EUnitID.C_Rebel_WARRIOR:
			case EUnitID.C_Rebel_DRILLSHOOTER:
			case EUnitID.C_Rebel_ARCSHOOTER:
			case EUnitID.C_Rebel_LANCEER:
			case EUnitID.C_Rebel_ASSAULTKNIGHT:
			case EUnitID.C_Rebel_CYCLOPS:
			case EUnitID.C_Rebel_TITIAN:
			case EUnitID.C_Rebel_PROTECTOR:
			case EUnitID.C_Rebel_PALADIN:
			case EUnitID.C_Rebel_LONGSPEARMAN:
			case EUnitID.C_Rebel_JAVELINTHROWER:
			case EUnitID.C_Rebel_PIRATE:
			case EUnitID.C_Rebel_SHADOW:
				
			case EUnitID.C_Act_Boss_1:
			case EUnitID.C_Act_Boss_2:
			case EUnitID.C_Act_Boss_3:
			case EUnitID.C_Act_Boss_4:
			case EUnitID.C_Act_Boss_5:
			case EUnitID.C_Act_Boss_6:
			case EUnitID.C_Act_Boss_7:
				ItemUI rwslotitem2 = new ItemUI(ItemID.leatherarmor , (int)ItemDB.Get_ItemCategory(ItemID.leatherarmor) );
				rwslotitem2.Set_Star(ItemStar.Star3);
				
				TempUnit.heroinven.item.Add(rwslotitem2);
				break;
				default:
				ItemUI rwslotitem3 = new ItemUI(ItemID.clotharmor , (int)ItemDB.Get_ItemCategory(ItemID.clotharmor) );
				rwslotitem3.Set_Star(ItemStar.Star3);
				
				TempUnit.heroinven.item.Add(rwslotitem3);
				break;
			}
			
			
			
			enemyUnits.Add(TempUnit);
		}
		
		// Half the budget DungeonDB_Hardmode uses. Example: adds of 2, 3 and 5 scale by 15 / 10 =
		// 1.5 and gain 3, 4 and 7 after truncation (14 of 15), giving 5, 7 and 12. A sum of zero
		// or less gives each stat (int)(15 / 3) = 5.
		float total_stat = 15f;
		
		foreach(CharactorUI aEnemy in enemyUnits)
		{
			
			aEnemy.lev = aEnemy.lev;
			
			float VITAL_raw = aEnemy.VITAL_ADD;
			float ATK_raw = aEnemy.ATK_ADD;
			float DEF_raw = aEnemy.DEF_ADD;
			
			int vital_barance = 0;
			int atk_barance = 0;
			int def_barance = 0;
			
			if(VITAL_raw+ATK_raw+DEF_raw > 0){
				float total_stat_diff = total_stat/(VITAL_raw+ATK_raw+DEF_raw);
				
				vital_barance = (int)(total_stat_diff*VITAL_raw);
				atk_barance = (int)(total_stat_diff*ATK_raw);
				def_barance = (int)(total_stat_diff*DEF_raw);
			}
			else{
				vital_barance = (int)(total_stat/3f);
				atk_barance = (int)(total_stat/3f);
				def_barance = (int)(total_stat/3f);
			}
			
			float VITAL_Point = VITAL_raw + vital_barance;
			float ATK_Point = ATK_raw + atk_barance;
			float DEF_Point = DEF_raw + def_barance;
			
			aEnemy.VITAL_ADD = VITAL_Point;
			aEnemy.ATK_ADD = ATK_Point;
			aEnemy.DEF_ADD = DEF_Point;
			
			// Example: 5 + 7 + 12 = 24 at level 12 gives 12, which is Elite; a value of 30 or more
			// leaves the copied rarity.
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
	/// Hides DungeonDB.Stat_Point with an identical formula, so either one gives the same result.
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
	/// Ratios, rewards, StageData and visuals forward to dungeonDB_normal rather than reading this
	/// component's own listStageDB.
	/// </summary>
	public override float GetStage_rewarditem_ratio(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_rewarditem_ratio(_stageID);
	}
	
	public override float GetStage_reward_treasuremap_ratio(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_reward_treasuremap_ratio(_stageID);
	}
	
	public override int Get_reward(DungeonID _stageID)
	{
		int reward = PlayerData.instance.dungeonDB_normal.Get_reward(_stageID);
		
		return reward;
	}
	
	public override StageData GetStageData(DungeonID _stageID)
	{
		
		return PlayerData.instance.dungeonDB_normal.GetStageData(_stageID);
	}


	public override Material GetStage_BottomObj(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_BottomObj(_stageID);
	}


	public override Material GetStage_BGObj(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_BGObj(_stageID);
	}
	public override Material GetStage_iso_view_outside_Obj(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_iso_view_outside_Obj(_stageID);
	}
	public override Material GetStage_bottom_outside_Obj(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_bottom_outside_Obj(_stageID);
	}
	public override GameObject GetStage_LightObj(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_LightObj(_stageID);
	}
	
	/// <summary>
	/// Declared virtual rather than override, so it hides the base method. A call through a
	/// DungeonDB reference runs DungeonDB.GetStage_ColorCustom on this component's own listStageDB.
	/// Only a call through a DungeonDB_Normalmode reference reaches this forwarding.
	/// </summary>
	public virtual bool GetStage_ColorCustom(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_ColorCustom(_stageID);
	}
	public override Color GetStage_AmbientColor(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_AmbientColor(_stageID);
	}
	/// <summary>
	/// Essence drops use the per-stage table in dungeonDB_normal.
	/// </summary>
	public override EssenseID Get_specialItem(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.Get_specialItem(_stageID);
	}
	
	public override AudioClip GetStageBGM( DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStageBGM(_stageID);
	}
}
