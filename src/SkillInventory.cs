/*
 * Maps a unit ID to its default skill loadout, and holds the skill list that
 * SkillInventoryManager.Rebuild spreads across its slots. GetHaveSkill walks a long chain of ID
 * comparisons. The first branch whose IDs match fills a new list with SkillUI entries whose idx
 * values count up from 0 with no gaps, so entry k is meant for slot k. The method reads no fields
 * and changes none, so storing its result into skill is left to the caller. parantMan is filled in
 * by SkillInventoryManager.OpenStart, which links the manager, this inventory and each slot in the
 * manager's list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable, so Unity can store the inventory and its skill list as a field of the manager
/// component and show them in the inspector.
/// </summary>
[System.Serializable]
public class SkillInventory
{
	//=============================================
	//	Properties
	//=============================================
	public SkillInventoryManager	parantMan;	

	/// <summary>
	/// Rebuild matches each entry's idx against slot positions. An entry whose idx is negative, or
	/// not below the slot count, is never displayed. When two entries share an idx, the later one
	/// ends up in the slot. parantMan is set by OpenStart but is not read anywhere in this class.
	/// </summary>
	public List< SkillUI >			skill = new List<SkillUI>(); // information of holding item
	
	//=============================================
	//	Functions
	//=============================================

	public List<SkillUI> GetHaveSkill(EUnitID eunitID)
	{
		// A new list is created on every call, holding new SkillUI objects, so callers may keep or
		// change the result without affecting other calls or the skill field. A unit ID that no
		// branch below names, such as C_EMPTY, fails every test and gets this list back empty.
		List<SkillUI> skilllist = new List<SkillUI>();

		// Only the first matching branch runs. Each branch lists its IDs by enum equality, usually
		// a C_ unit, its C_Rebel_ variant and an M_ or P_ variant. An ID named in no branch
		// returns an empty list.
		if(eunitID == EUnitID.C_SWORDSMAN || eunitID == EUnitID.C_Rebel_SWORDSMAN || eunitID == EUnitID.M_SWORDSMAN)
		{
			// Single-entry loadout: the weapon skill goes to slot 0, and no entry is produced for
			// slots 1 and up.
			skilllist.Add (new SkillUI(SkillID.sword_item_skill,0));
		}
		else if(eunitID == EUnitID.C_DESTROYER || eunitID == EUnitID.C_Rebel_DESTROYER)
		{
			// The destroyer has the same bastardsword_item_skill as the berserker below, but gets
			// no second skill.
			skilllist.Add (new SkillUI(SkillID.bastardsword_item_skill,0));
		}
		else if(eunitID == EUnitID.C_DEMOLISHER || eunitID == EUnitID.C_Rebel_DEMOLISHER || eunitID == EUnitID.P_DEMOLISHER)
		{
			skilllist.Add (new SkillUI(SkillID.dragonslayer_item_skill,0));	
		}
		else if(eunitID == EUnitID.C_BERSERKER || eunitID == EUnitID.C_Rebel_BERSERKER || eunitID == EUnitID.P_BERSERKER)
		{
			// Two-entry loadouts put the weapon skill at idx 0 and the active skill at idx 1; the
			// berserker's list is the destroyer's list plus Rage.
			skilllist.Add (new SkillUI(SkillID.bastardsword_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.Rage,1));		
		}
		else if(eunitID == EUnitID.C_WARRIOR || eunitID == EUnitID.C_Rebel_WARRIOR)
		{
			// Warrior, swordmaster and sworddancer all start with sword_item_skill at 0 and
			// DeadlySwing at 1; the latter two differ only in the skill at idx 2. Each branch
			// builds its own SkillUI objects, so editing one list leaves the others unchanged.
			skilllist.Add (new SkillUI(SkillID.sword_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.DeadlySwing,1));		
		}
		else if(eunitID == EUnitID.C_SWORDMASTER || eunitID == EUnitID.C_Rebel_SWORDMASTER || eunitID == EUnitID.P_SWORDMASTER)
		{
			skilllist.Add (new SkillUI(SkillID.sword_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.DeadlySwing,1));		
			skilllist.Add (new SkillUI(SkillID.Slipping,2));
		}
		else if(eunitID == EUnitID.C_SWORDDANCER || eunitID == EUnitID.C_Rebel_SWORDDANCER || eunitID == EUnitID.P_SWORDDANCER)
		{
			skilllist.Add (new SkillUI(SkillID.sword_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.DeadlySwing,1));		
			skilllist.Add (new SkillUI(SkillID.SwordDance,2));		
		}
		else if(eunitID == EUnitID.C_ARCHER || eunitID == EUnitID.C_Rebel_ARCHER || eunitID == EUnitID.M_ARCHER)
		{
			// The ranged branches follow one pattern: a weapon skill at idx 0, plus at most one
			// active skill at idx 1.
			skilllist.Add (new SkillUI(SkillID.bow_item_skill,0));
		}
		else if(eunitID == EUnitID.C_DRILLSHOOTER || eunitID == EUnitID.C_Rebel_DRILLSHOOTER)
		{
			skilllist.Add (new SkillUI(SkillID.crossbow_item_skill,0));	
		}
		else if(eunitID == EUnitID.C_AUGERSHOOTER || eunitID == EUnitID.C_Rebel_AUGERSHOOTER || eunitID == EUnitID.P_AUGERSHOOTER)
		{
			skilllist.Add (new SkillUI(SkillID.heavycrossbow_item_skill,0));	
		}
		else if(eunitID == EUnitID.C_INTERCEPTOR || eunitID == EUnitID.C_Rebel_INTERCEPTOR || eunitID == EUnitID.P_INTERCEPTOR)
		{
			// The interceptor uses the drillshooter's crossbow_item_skill rather than the
			// augershooter's heavycrossbow_item_skill, and adds SupportingFire at idx 1.
			skilllist.Add (new SkillUI(SkillID.crossbow_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.SupportingFire,1));
		}
		else if(eunitID == EUnitID.C_ARCSHOOTER || eunitID == EUnitID.C_Rebel_ARCSHOOTER)
		{
			skilllist.Add (new SkillUI(SkillID.longbow_item_skill,0));
		}
		else if(eunitID == EUnitID.C_HAWKEYE || eunitID == EUnitID.C_Rebel_HAWKEYE || eunitID == EUnitID.P_HAWKEYE)
		{
			skilllist.Add (new SkillUI(SkillID.longbow_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.Sniping,1));
		}
		else if(eunitID == EUnitID.C_STINGER || eunitID == EUnitID.C_Rebel_STINGER || eunitID == EUnitID.P_STINGER)
		{
			skilllist.Add (new SkillUI(SkillID.longbow_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.Penetration,1));
		}
		else if(eunitID == EUnitID.C_MAGE || eunitID == EUnitID.C_Rebel_MAGE ||eunitID == EUnitID.M_MAGE)
		{
			// Every caster branch from mage through silencer begins with staff_item_skill at idx
			// 0, and they differ only in the spells placed at idx 1 and beyond.
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.FireBall,1));
		}
		else if(eunitID == EUnitID.C_FIREMAGE || eunitID == EUnitID.C_Rebel_FIREMAGE)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.Explosion,1));
		}
		else if(eunitID == EUnitID.C_FIREMASTER || eunitID == EUnitID.C_Rebel_FIREMASTER || eunitID == EUnitID.P_FIREMASTER)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.FireWall,1));
		}
		else if(eunitID == EUnitID.C_DOOMCASTER || eunitID == EUnitID.C_Rebel_DOOMCASTER || eunitID == EUnitID.P_DOOMCASTER)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.MeteoStrike,1));
		}
		else if(eunitID == EUnitID.C_BLACKMAGE || eunitID == EUnitID.C_Rebel_BLACKMAGE )
		{
			// The blackmage's list is the first two entries of the silencer's list; the silencer
			// adds Silence at idx 2.
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.PoisionArrow,1));
		}
		else if(eunitID == EUnitID.C_DEATHBRINGER || eunitID == EUnitID.C_Rebel_DEATHBRINGER || eunitID == EUnitID.P_DEATHBRINGER)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.PoisionField,1));
		}
		else if(eunitID == EUnitID.C_SILENCER || eunitID == EUnitID.C_Rebel_SILENCER || eunitID == EUnitID.P_SILENCER)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.PoisionArrow,1));
			skilllist.Add (new SkillUI(SkillID.Silence,2));
		}
		else if(eunitID == EUnitID.C_KNIGHT ||eunitID == EUnitID.C_Rebel_KNIGHT|| eunitID == EUnitID.M_KNIGHT)
		{
			// Mounted branches put the mount skill at idx 0 and the weapon at idx 1. Knight,
			// lancer, striker and steelknight use horse_item_skill; the three spear users that
			// follow use finehorse, pegasus or clydesdale instead.
			skilllist.Add (new SkillUI(SkillID.horse_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.spear_item_skill,1));
		}
		else if(eunitID == EUnitID.C_LANCER || eunitID == EUnitID.C_Rebel_LANCEER)
		{
			skilllist.Add (new SkillUI(SkillID.horse_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.lance_item_skill,1));
		}
		else if(eunitID == EUnitID.C_STRIKER || eunitID == EUnitID.C_Rebel_STRIKER || eunitID == EUnitID.P_STRIKER)
		{
			skilllist.Add (new SkillUI(SkillID.horse_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.lance_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.ComboSpear,2));
		}
		else if(eunitID == EUnitID.C_STEELKNIGHT || eunitID == EUnitID.C_Rebel_STEELKNIGHT || eunitID == EUnitID.P_STEELKNIGHT)
		{
			skilllist.Add (new SkillUI(SkillID.horse_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.lance_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.horsearmor_item_skill,2));
		}
		else if(eunitID == EUnitID.C_ASSAULTKNIGHT || eunitID == EUnitID.C_Rebel_ASSAULTKNIGHT )
		{
			// Assaultknight, dragonknight and basher share spear_item_skill at idx 1 and Getaway
			// at idx 2. Dragonknight and basher add a fourth entry at idx 3, Leap or KnockBack,
			// which makes four entries the longest list this method returns.
			skilllist.Add (new SkillUI(SkillID.finehorse_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.spear_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.Getaway,2));
		}
		else if(eunitID == EUnitID.C_DRAGONKNIGHT || eunitID == EUnitID.C_Rebel_DRAGONKNIGHT ||eunitID == EUnitID.P_DRAGONKNIGHT)
		{
			skilllist.Add (new SkillUI(SkillID.pegasus_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.spear_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.Getaway,2));
			skilllist.Add (new SkillUI(SkillID.Leap,3));
		}
		else if(eunitID == EUnitID.C_BASHER || eunitID == EUnitID.C_Rebel_BASHER || eunitID == EUnitID.P_BASHER)
		{
			skilllist.Add (new SkillUI(SkillID.clydesdale_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.spear_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.Getaway,2));
			skilllist.Add (new SkillUI(SkillID.KnockBack,3));
		}

		else if(eunitID == EUnitID.C_DEFENDER || eunitID == EUnitID.C_Rebel_DEFENDER || eunitID == EUnitID.M_DEFENDER)
		{
			// Shield branches put mace_item_skill at 0 and a shield at 1. The kind of shield
			// (shield, kiteshield or heatershield) varies, and so do the skills at 2 and 3.
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.shield_item_skill,1));
		}

		else if(eunitID == EUnitID.C_PROTECTOR || eunitID == EUnitID.C_Rebel_PROTECTOR)
		{
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.kiteshield_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.ShieldAbsorption,2));
		}
		else if(eunitID == EUnitID.C_DREADNAUGHT || eunitID == EUnitID.C_Rebel_DREADNOUGHT || eunitID == EUnitID.P_DREADNAUGHT)
		{
			// The dreadnaught's four entries are repeated unchanged by C_Dungeon_Boss_5 further
			// down, built there as separate SkillUI objects.
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.heatershield_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.ShieldAbsorption,2));
			skilllist.Add (new SkillUI(SkillID.IronWall,3));
		}
		else if(eunitID == EUnitID.C_GUARDIAN || eunitID == EUnitID.C_Rebel_GUARDIAN || eunitID == EUnitID.P_GUARDIAN)
		{
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.heatershield_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.ShieldAbsorption,2));
			skilllist.Add (new SkillUI(SkillID.MagicShield,3));
		}
		else if(eunitID == EUnitID.C_PALADIN || eunitID == EUnitID.C_Rebel_PALADIN)
		{
			// The paladin's list is the defender's list plus ShieldAura at idx 2; smasher and
			// suppressor extend it with Smash or ShieldDash at idx 3.
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.shield_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.ShieldAura,2));
		}
		else if(eunitID == EUnitID.C_SMASHER || eunitID == EUnitID.C_Rebel_SMASHER || eunitID == EUnitID.P_SMASHER)
		{
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.shield_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.ShieldAura,2));
			skilllist.Add (new SkillUI(SkillID.Smash,3));
		}
		else if(eunitID == EUnitID.C_SUPPRESSOR || eunitID == EUnitID.C_Rebel_SUPPRESSOR|| eunitID == EUnitID.P_SUPPRESSOR)
		{
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.shield_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.ShieldAura,2));
			skilllist.Add (new SkillUI(SkillID.ShieldDash,3));
		}
		else if(eunitID == EUnitID.C_ELEMENTALIST || eunitID == EUnitID.C_Rebel_ELEMENTALIST|| eunitID == EUnitID.M_ELEMENTALIST)
		{
			// Elementalist branches share wand_item_skill at 0 and ForestProtection at 1, then
			// split into two lines. Combat, wind and fire take Encouragement at 2, while guardian,
			// water and earth take Reflection at 2. Wind, fire, water and earth each add a fourth
			// skill at 3.
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.ForestProtection,1));
		}
		else if(eunitID == EUnitID.C_COMBATELEMENTALIST || eunitID == EUnitID.C_Rebel_COMBATELEMENTALIST )
		{
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.ForestProtection,1));		
			skilllist.Add (new SkillUI(SkillID.Encouragement,2));
		}
		else if(eunitID == EUnitID.C_WINDELEMENTALIST || eunitID == EUnitID.P_WINDELEMENTALIST)
		{
			// The wind and water branches name only a C_ and a P_ ID, so no C_Rebel_ ID reaches
			// them.
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.ForestProtection,1));		
			skilllist.Add (new SkillUI(SkillID.Encouragement,2));
			skilllist.Add (new SkillUI(SkillID.Hurricane,3));
		}
		else if(eunitID == EUnitID.C_FIREELEMENTALIST || eunitID == EUnitID.P_FIREELEMENTALIST || eunitID == EUnitID.C_Rebel_FIREELEMENTALIST)
		{
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.ForestProtection,1));		
			skilllist.Add (new SkillUI(SkillID.Encouragement,2));
			skilllist.Add (new SkillUI(SkillID.Ignition,3));
		}
		else if(eunitID == EUnitID.C_GUARDIANELEMENTALIST || eunitID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
		{
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.ForestProtection,1));		
			skilllist.Add (new SkillUI(SkillID.Reflection,2));
		}
		else if(eunitID == EUnitID.C_WATERELEMENTALIST || eunitID == EUnitID.P_WATERELEMENTALIST)
		{
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.ForestProtection,1));		
			skilllist.Add (new SkillUI(SkillID.Reflection,2));
			skilllist.Add (new SkillUI(SkillID.WaterShield,3));
		}
		else if(eunitID == EUnitID.C_EARTHELEMENTALIST || eunitID == EUnitID.P_EARTHELEMENTALIST || eunitID == EUnitID.C_Rebel_EARTHELEMENTALIST)
		{
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.ForestProtection,1));		
			skilllist.Add (new SkillUI(SkillID.Reflection,2));
			skilllist.Add (new SkillUI(SkillID.EarthProtection,3));
		}

		else if(eunitID == EUnitID.C_SPEARMAN || eunitID == EUnitID.C_Rebel_SPEARMAN || eunitID == EUnitID.M_SPEARMAN)
		{
			// The spearman and longspearman each hold a single weapon at idx 0, while the spartan
			// further down pairs longspear_item_skill with shield_item_skill.
			skilllist.Add (new SkillUI(SkillID.spear_item_skill,0));
		}
		else if(eunitID == EUnitID.C_LONGSPEARMAN || eunitID == EUnitID.C_Rebel_LONGSPEARMAN)
		{
			skilllist.Add (new SkillUI(SkillID.longspear_item_skill,0));
		}
		else if(eunitID == EUnitID.C_EXECUTIONER || eunitID == EUnitID.C_Rebel_EXECUTIONER || eunitID == EUnitID.P_EXECUTIONER)
		{
			// The executioner pairs scimitar_item_skill at 0 with PowerSwing at 1.
			skilllist.Add (new SkillUI(SkillID.scimitar_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.PowerSwing,1));		
		}
		else if(eunitID == EUnitID.C_SPARTAN || eunitID == EUnitID.C_Rebel_SPARTAN || eunitID == EUnitID.P_SPARTAN)
		{
			skilllist.Add (new SkillUI(SkillID.longspear_item_skill,0));
			skilllist.Add (new SkillUI(SkillID.shield_item_skill,1));		
		}
		else if(eunitID == EUnitID.C_JAVELINTHROWER || eunitID == EUnitID.C_Rebel_JAVELINTHROWER)
		{
			skilllist.Add (new SkillUI(SkillID.javelin_item_skill,0));		
		}
		else if(eunitID == EUnitID.C_SWEEPER || eunitID == EUnitID.C_Rebel_SWEEPER || eunitID == EUnitID.P_SWEEPER)
		{
			skilllist.Add (new SkillUI(SkillID.twinjavelin_item_skill,0));		
		}
		else if(eunitID == EUnitID.C_HASTATI|| eunitID == EUnitID.C_Rebel_HASTATI)
		{
			// Hastati hold three items at idx 0 to 2. P_HASTATI has its own branch because its
			// third entry is kiteshield_item_skill instead of shield_item_skill.
			skilllist.Add (new SkillUI(SkillID.javelin_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.sword_item_skill,1));	
			skilllist.Add (new SkillUI(SkillID.shield_item_skill,2));	
		}
		else if(eunitID == EUnitID.P_HASTATI)
		{
			skilllist.Add (new SkillUI(SkillID.javelin_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.sword_item_skill,1));	
			skilllist.Add (new SkillUI(SkillID.kiteshield_item_skill,2));	
		}
		else if(eunitID == EUnitID.C_GOLIATH || eunitID == EUnitID.C_Rebel_GOLIATH || eunitID == EUnitID.M_GOLIATH)
		{
			// Giant branches put a size skill (Big, Bigger or Bigest) at idx 0 ahead of the
			// weapon, so the weapon sits at idx 1 rather than 0.
			skilllist.Add (new SkillUI(SkillID.Big,0));	
			skilllist.Add (new SkillUI(SkillID.club_item_skill,1));
		}
		else if(eunitID == EUnitID.C_CYCLOPS || eunitID == EUnitID.C_Rebel_CYCLOPS)
		{
			skilllist.Add (new SkillUI(SkillID.Bigger,0));	
			skilllist.Add (new SkillUI(SkillID.column_item_skill,1));
		}
		else if(eunitID == EUnitID.C_GIGANTES || eunitID == EUnitID.C_Rebel_GIGANTES || eunitID == EUnitID.P_GIGANTES)
		{
			skilllist.Add (new SkillUI(SkillID.Bigest,0));	
			skilllist.Add (new SkillUI(SkillID.tree_item_skill,1));
		}
		else if(eunitID == EUnitID.C_COLOSSUS || eunitID == EUnitID.C_Rebel_COLOSSUS || eunitID == EUnitID.P_COLOSSUS)
		{
			// The colossus repeats the cyclops's Bigger and column_item_skill and adds GiantSwing
			// at idx 2. In the same way, titian, atlas and stomper build on the goliath's Big and
			// club_item_skill.
			skilllist.Add (new SkillUI(SkillID.Bigger,0));	
			skilllist.Add (new SkillUI(SkillID.column_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.GiantSwing,2));
		}
		else if(eunitID == EUnitID.C_TITIAN || eunitID == EUnitID.C_Rebel_TITIAN)
		{
			skilllist.Add (new SkillUI(SkillID.Big,0));	
			skilllist.Add (new SkillUI(SkillID.club_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.StoneSkin,2));
		}
		else if(eunitID == EUnitID.C_ATLAS || eunitID == EUnitID.C_Rebel_ATLAS || eunitID == EUnitID.P_ATLAS)
		{
			// Atlas and stomper take the titian's three entries plus Impregnability or Earthquake
			// at idx 3.
			skilllist.Add (new SkillUI(SkillID.Big,0));	
			skilllist.Add (new SkillUI(SkillID.club_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.StoneSkin,2));
			skilllist.Add (new SkillUI(SkillID.Impregnability,3));
		}
		else if(eunitID == EUnitID.C_STOMPER || eunitID == EUnitID.C_Rebel_STOMPER || eunitID == EUnitID.P_STOMPER)
		{
			skilllist.Add (new SkillUI(SkillID.Big,0));	
			skilllist.Add (new SkillUI(SkillID.club_item_skill,1));
			skilllist.Add (new SkillUI(SkillID.StoneSkin,2));
			skilllist.Add (new SkillUI(SkillID.Earthquake,3));
		}
		else if(eunitID == EUnitID.C_ROGUE || eunitID == EUnitID.C_Rebel_ROGUE || eunitID == EUnitID.M_ROGUE)
		{
			// Rogue, shadow, ninja and assassin all start from dagger_item_skill. Shadow, ninja
			// and assassin add StealthMode at 1, and ninja and assassin add a third skill at 2.
			skilllist.Add (new SkillUI(SkillID.dagger_item_skill,0));	
		}	
		else if(eunitID == EUnitID.C_PIRATE || eunitID == EUnitID.C_Rebel_PIRATE)
		{
			// Pirate and piratecaptain share cutlass_item_skill at 0, and the captain adds
			// pistol_item_skill at 1. The pirate swordsman uses rapier_item_skill with TripleStabs
			// instead.
			skilllist.Add (new SkillUI(SkillID.cutlass_item_skill,0));	
		}
		else if(eunitID == EUnitID.C_PIRATECAPTAIN || eunitID == EUnitID.C_Rebel_PIRATECAPTAIN || eunitID == EUnitID.P_PIRATECAPTAIN)
		{
			skilllist.Add (new SkillUI(SkillID.cutlass_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.pistol_item_skill,1));	
		}
		else if(eunitID == EUnitID.C_PIRATESWORDSMAN || eunitID == EUnitID.C_Rebel_PIRATESWORDSMAN || eunitID == EUnitID.P_PIRATESWORDSMAN)
		{
			skilllist.Add (new SkillUI(SkillID.rapier_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.TripleStabs,1));	
		}
		else if(eunitID == EUnitID.C_SHADOW || eunitID == EUnitID.C_Rebel_SHADOW)
		{
			skilllist.Add (new SkillUI(SkillID.dagger_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.StealthMode,1));	
		}
		else if(eunitID == EUnitID.C_NINJA || eunitID == EUnitID.C_Rebel_NINJA || eunitID == EUnitID.P_NINJA)
		{
			skilllist.Add (new SkillUI(SkillID.dagger_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.StealthMode,1));	
			skilllist.Add (new SkillUI(SkillID.ShurikenStorm,2));	
		}
		else if(eunitID == EUnitID.C_ASSASSIN || eunitID == EUnitID.C_Rebel_ASSASSIN || eunitID == EUnitID.P_ASSASSIN)
		{
			skilllist.Add (new SkillUI(SkillID.dagger_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.StealthMode,1));	
			skilllist.Add (new SkillUI(SkillID.MageKiller,2));	
		}
		else if(eunitID == EUnitID.C_Act_Boss_1)
		{
			// The act and dungeon boss branches each test a single C_ ID, with no rebel or P_
			// variant. All seven act bosses start with staff_item_skill, and C_Act_Boss_1 gets the
			// same two entries as the firemage.
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.Explosion,1));	
		}
		else if(eunitID == EUnitID.C_Act_Boss_2)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.Thunder,1));	
		}
		else if(eunitID == EUnitID.C_Act_Boss_3)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.SandStorm,1));	
		}
		else if(eunitID == EUnitID.C_Act_Boss_4)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.PoisionField,1));	
		}
		else if(eunitID == EUnitID.C_Act_Boss_5)
		{
			// Act bosses 5 to 7 carry three entries, up to idx 2.
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.WaterPilar,1));	
			skilllist.Add (new SkillUI(SkillID.WaterShield,2));	
		}
		else if(eunitID == EUnitID.C_Act_Boss_6)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.GravityField,1));	
			skilllist.Add (new SkillUI(SkillID.ZeroHour,2));	
		}	
		else if(eunitID == EUnitID.C_Act_Boss_7)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.MeteoStrike,1));	
			skilllist.Add (new SkillUI(SkillID.Thunder,2));	
		}
		else if(eunitID == EUnitID.C_Dungeon_Boss_1)
		{
			// Dungeon bosses reuse weapons from the unit lines above; C_Dungeon_Boss_1 has only
			// the longbow at idx 0.
			skilllist.Add (new SkillUI(SkillID.longbow_item_skill,0));	
		}
		else if(eunitID == EUnitID.C_Dungeon_Boss_2)
		{
			skilllist.Add (new SkillUI(SkillID.sword_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.WaterPilar,1));	
		}
		else if(eunitID == EUnitID.C_Dungeon_Boss_3)
		{
			skilllist.Add (new SkillUI(SkillID.club_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.Earthquake,1));	
		}	
		else if(eunitID == EUnitID.C_Dungeon_Boss_4)
		{
			// C_Dungeon_Boss_4 lists pistol_item_skill before cutlass_item_skill, the reverse of
			// the piratecaptain's order, so its slots show the two swapped.
			skilllist.Add (new SkillUI(SkillID.pistol_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.cutlass_item_skill,1));	
		}
		else if(eunitID == EUnitID.C_Dungeon_Boss_5)
		{
			skilllist.Add (new SkillUI(SkillID.mace_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.heatershield_item_skill,1));	
			skilllist.Add (new SkillUI(SkillID.ShieldAbsorption,2));					
			skilllist.Add (new SkillUI(SkillID.IronWall,3));	
		}
		else if(eunitID == EUnitID.C_Dungeon_Boss_6)
		{
			skilllist.Add (new SkillUI(SkillID.staff_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.Blizzard,1));	
		}
		else if(eunitID == EUnitID.C_Dungeon_Boss_7)
		{
			// Bonearrow and Resurrection appear in no other branch.
			skilllist.Add (new SkillUI(SkillID.wand_item_skill,0));	
			skilllist.Add (new SkillUI(SkillID.Bonearrow,1));	
			skilllist.Add (new SkillUI(SkillID.Resurrection,2));
		}

		
		// Returned unsorted, since the insertion order already matches ascending idx, from 0 up to
		// at most 3.
		return skilllist;
	}
	//=============================================
}
