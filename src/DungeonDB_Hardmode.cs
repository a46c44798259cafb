/*
 * Builds enemy units from the list that PlayerData.instance.dungeonDB_hard returns for a stage.
 * Every item is swapped for its "h_" counterpart at Star5, an armor and for some units an
 * accessory are added, and a 30-point budget is spread over the added stats before rarity is set
 * as in the base class. All overridden stage lookups forward to
 * PlayerData.instance.dungeonDB_normal, so art, music, reward ratios, money rewards and XP essence
 * drops come from that table. Get_cost is not overridden and keeps the base formula.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class DungeonDB_Hardmode : DungeonDB
{


	
	/// <summary>
	/// Copies the list dungeonDB_hard returns for the stage, so an empty or unmatched stage yields
	/// an empty result. Unlike the base class, exp, gender and Name are taken straight from each
	/// source unit.
	/// </summary>
	public override List<CharactorUI> GetStageenemyUnits (DungeonID _stageID)
	{
		List<CharactorUI> enemy_temp = new List<CharactorUI> ();

		enemy_temp = new List<CharactorUI>(PlayerData.instance.dungeonDB_hard.GetStageenemyUnits(_stageID));
		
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
			
			for (int j=0; j<enemy_temp[i].heroinven.item.Count; j++) {

				// Each item ID is renamed by putting "h_" before its enum name and parsing it
				// back, so steelarmor becomes h_steelarmor. Enum.Parse throws ArgumentException if
				// ItemID has no such member. Every copied item's star is then forced to Star5.
				string name= enemy_temp[i].heroinven.item[j].itemID.ToString();
					name = "h_" + name;

				ItemID id = (ItemID)System.Enum.Parse(typeof(ItemID),name);
				ItemUI slotitem = new ItemUI(id , enemy_temp[i].heroinven.item[j].idx );
				ItemStar itemstar = enemy_temp[i].heroinven.item[j].star;

				itemstar = ItemStar.Star5;

				slotitem.Set_Star(itemstar);
				
				TempUnit.heroinven.item.Add(slotitem);

			}

			// Adds one armor by unit group: h_steelarmor for the first group, h_leatherarmor for
			// the second group and the act bosses, and h_clotharmor for every other unit. The
			// second ItemUI argument is the item's category from ItemDB, cast to int.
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
				ItemUI rwslotitem = new ItemUI(ItemID.h_steelarmor , (int)ItemDB.Get_ItemCategory(ItemID.h_steelarmor) );
				rwslotitem.Set_Star(ItemStar.Star5);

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
				ItemUI rwslotitem2 = new ItemUI(ItemID.h_leatherarmor , (int)ItemDB.Get_ItemCategory(ItemID.h_leatherarmor) );
				rwslotitem2.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem2);
				break;
			default:
							
				ItemUI rwslotitem3 = new ItemUI(ItemID.h_clotharmor , (int)ItemDB.Get_ItemCategory(ItemID.h_clotharmor) );
				rwslotitem3.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem3);
				break;
			}
			
			// Adds an accessory only for the listed units; all others get none. GIGANTES,
			// COLOSSUS, ATLAS and STOMPER end up with h_steelarmor plus h_bigtalisman. CYCLOPS and
			// TITIAN end up with h_leatherarmor plus h_midiumtalisman. GOLIATH gets h_clotharmor
			// from the default above plus h_smalltalisman.
			switch(TempUnit.unitID){
			case EUnitID.C_Rebel_FIREMASTER:
			case EUnitID.C_Rebel_DOOMCASTER:
			case EUnitID.C_Rebel_DEATHBRINGER:
			case EUnitID.C_Rebel_SILENCER:
			case EUnitID.C_Rebel_FIREELEMENTALIST:
			case EUnitID.C_Rebel_WINDELEMENTALIST:
			case EUnitID.C_Rebel_WATERELEMENTALIST:
			case EUnitID.C_Rebel_EARTHELEMENTALIST:
				ItemUI rwslotitem = new ItemUI(ItemID.h_pendant , (int)ItemDB.Get_ItemCategory(ItemID.h_pendant) );
				rwslotitem.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem);
				break;
			case EUnitID.C_Rebel_FIREMAGE:
			case EUnitID.C_Rebel_BLACKMAGE:
			case EUnitID.C_Rebel_COMBATELEMENTALIST:
			case EUnitID.C_Rebel_GUARDIANELEMENTALIST:

				ItemUI rwslotitem2 = new ItemUI(ItemID.h_bracelet , (int)ItemDB.Get_ItemCategory(ItemID.h_bracelet) );
				rwslotitem2.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem2);
				break;
			case EUnitID.C_Rebel_MAGE:
			case EUnitID.C_Rebel_ELEMENTALIST:
				
				ItemUI rwslotitem3 = new ItemUI(ItemID.h_ring , (int)ItemDB.Get_ItemCategory(ItemID.h_ring) );
				rwslotitem3.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem3);
				break;
			case EUnitID.C_Rebel_GIGANTES:
			case EUnitID.C_Rebel_COLOSSUS:
			case EUnitID.C_Rebel_ATLAS:
			case EUnitID.C_Rebel_STOMPER:

				ItemUI rwslotitem4 = new ItemUI(ItemID.h_bigtalisman , (int)ItemDB.Get_ItemCategory(ItemID.h_bigtalisman) );
				rwslotitem4.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem4);
				break;
			case EUnitID.C_Rebel_CYCLOPS:
			case EUnitID.C_Rebel_TITIAN:
				
				ItemUI rwslotitem5 = new ItemUI(ItemID.h_midiumtalisman , (int)ItemDB.Get_ItemCategory(ItemID.h_midiumtalisman) );
				rwslotitem5.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem5);
				break;
			case EUnitID.C_Rebel_GOLIATH:
			ItemUI rwslotitem6 = new ItemUI(ItemID.h_smalltalisman , (int)ItemDB.Get_ItemCategory(ItemID.h_smalltalisman) );
				rwslotitem6.Set_Star(ItemStar.Star5);
				
				TempUnit.heroinven.item.Add(rwslotitem6);
				break;
				
			default:


				break;
			}
			
			
			
			
			
			enemyUnits.Add(TempUnit);
		}
		
		// Stat budget spread over each enemy's VITAL_ADD, ATK_ADD and DEF_ADD in proportion to
		// their current values.
		float total_stat = 30f;
		
		foreach(CharactorUI aEnemy in enemyUnits)
		{
			
			aEnemy.lev = aEnemy.lev;
			
			float VITAL_raw = aEnemy.VITAL_ADD;
			float ATK_raw = aEnemy.ATK_ADD;
			float DEF_raw = aEnemy.DEF_ADD;
			
			int vital_barance = 0;
			int atk_barance = 0;
			int def_barance = 0;
			
			float total_stat_diff = 0f;
			
			// With a positive sum, each stat gains budget × share, truncated: adds of 2, 3 and 5
			// scale by 30 / 10 = 3 and gain 6, 9 and 15. Truncation can drop points, since 1, 1
			// and 2 scale by 7.5 and gain 7, 7 and 15 = 29. With a sum of zero or less, each stat
			// gains (int)(30 / 3) = 10, which avoids dividing by zero.
			if(VITAL_raw+ATK_raw+DEF_raw > 0){
				total_stat_diff = total_stat/(VITAL_raw+ATK_raw+DEF_raw);
				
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

			
			// Logs the budget, the scale factor (left at 0 on the fallback branch), the total
			// actually added and the vitality calculation.
			Debug.Log ("Add_Diffcault("+total_stat+")("+total_stat_diff+") == Add_Diffcault_SUM("+(vital_barance+atk_barance+def_barance)+")\n"
			           +VITAL_raw +" + "+vital_barance+" = "+ VITAL_Point);
			
			
			aEnemy.VITAL_ADD = VITAL_Point;
			aEnemy.ATK_ADD = ATK_Point;
			aEnemy.DEF_ADD = DEF_Point;
			
			// Rarity bands work as in the base class but on the raised stats. 8 + 12 + 20 = 40 at
			// level 22 gives 18, which is Ace. At level 10 the value is 30, no band matches and
			// the copied rarity stays.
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
	/// Same formula as DungeonDB.Stat_Point. It is not marked override or new, so it hides the base
	/// method; which one runs depends on the reference's static type, and both give the same
	/// results.
	/// </summary>
	public  int Stat_Point(EUnitID UnitID, int level, Rarity rarity)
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
	/// Reward ratios, the money reward and StageData come from dungeonDB_normal, so this table
	/// reports whatever values dungeonDB_normal gives for the stage.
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
	
	
	/// <summary>
	/// Visual and audio lookups also forward to dungeonDB_normal; none of these overrides reads
	/// this component's own listStageDB.
	/// </summary>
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
	/// Overrides the base method, so a call made through a DungeonDB reference reaches the
	/// normal-mode lookup.
	/// </summary>
	public override bool GetStage_ColorCustom(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_ColorCustom(_stageID);
	}
	public override Color GetStage_AmbientColor(DungeonID _stageID)
	{
		return PlayerData.instance.dungeonDB_normal.GetStage_AmbientColor(_stageID);
	}
	/// <summary>
	/// The XP essence draw uses dungeonDB_normal's table, so the drop odds for each stage match
	/// those of that table.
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
