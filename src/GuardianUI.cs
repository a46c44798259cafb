/*
 * Static lookups for guardian rules. One read-only XP table serves CalcLevel, which turns XP into
 * a level from 1 to 6, and CalcMaxEXP, which turns a level back into its threshold. The other
 * lookups give per-guardian skill types and per-level values, XP conversion rates for essence,
 * cash and gold, and XP for items by tier and star. They also cover each guardian's preferred
 * resources or item kinds and its effect prefab path. No other state is kept, so the methods can
 * be called in any order.
 */
using UnityEngine;

public class GuardianUI {

	/// <summary>
	/// Index L holds the XP at which level L ends: level 1 lasts until 50 and level 5 until 31250,
	/// and reaching 31250 gives the top level 6. The -1 at index 0 lets any XP of -1 or more pass
	/// the first check.
	/// </summary>
	private static float[] guardianlevelTable = { -1f, 50f, 250f, 1250f, 6250f,31250f };
	/// <summary>
	/// Returns the index of the first threshold the XP falls below, or 6 once every threshold is
	/// met. For example, 40 fails at index 1 and gives 1, 100 passes 50 but fails 250 and gives 2,
	/// and 31250 gives 6. Only XP below -1 fails index 0 and returns 0.
	/// </summary>
	public static int CalcLevel( int newXp )
	{
		int ReLevel = 1;
		for ( int i = 0; i < 6 ; i++)
		{
			if( newXp >= guardianlevelTable[i] )
			{
				if( i == 5 )
				{
					ReLevel = 6;
					break;
				}
			}
			else
			{
				ReLevel = i;
				break;
			}
		}

		return ReLevel;
	}

	/// <summary>
	/// Returns the XP at which the given level ends: level 2 gives 250 and level 5 gives 31250.
	/// Levels outside 0 to 5, including the top level 6, return 0.
	/// </summary>
	public static float CalcMaxEXP(int level)
	{
		int size = guardianlevelTable.Length;
		if( level >= size )
		{
			return 0f;
		}
		else if( level < 0 )
		{
			return 0f;
		}
		return guardianlevelTable[level];
	}

	#region Guardian Skill

	/// <summary>
	/// IDs not listed here get GuardianType.None.
	/// </summary>
	public static  GuardianType Get_GuardianSkillType( GuardianID _guardianID )
	{
		if( _guardianID == GuardianID.misswhite ) return GuardianType.TakeDamage;
		if( _guardianID == GuardianID.chione ) return GuardianType.CoolDown;
		if( _guardianID == GuardianID.parvati) return GuardianType.Counter;
		if(_guardianID == GuardianID.odin) return GuardianType.GiveDamage;		
		if( _guardianID == GuardianID.tiamat) return GuardianType.GiveDamage;	
		if( _guardianID == GuardianID.phanes) return GuardianType.TakeDamage;	
		if( _guardianID == GuardianID.zephyr) return GuardianType.TakeDamage;
		if( _guardianID == GuardianID.minerva) return GuardianType.CoolDown;
		if( _guardianID == GuardianID.fortuna) return GuardianType.CoolDown;
		if( _guardianID == GuardianID.valkyrie) return GuardianType.TakeDamage;
		if( _guardianID == GuardianID.mimicker) return GuardianType.Counter;
		if( _guardianID == GuardianID.thoth) return GuardianType.Mission;
		if( _guardianID == GuardianID.hanuman) return GuardianType.Mission;
		if( _guardianID == GuardianID.bellona) return GuardianType.Mission;
		return GuardianType.None;
	}

	/// <summary>
	/// Valid levels are 1 to 6; any other level returns 0, as does an unlisted guardian. Each
	/// guardian follows its own step per level.
	/// </summary>
	public static float Get_GuardianSkillValue( GuardianID _guardianID, int _level  )
	{
		if( _guardianID == GuardianID.misswhite )
		{
			// misswhite ignores the level, so it returns 0.02 even at level 0 or above 6.
			return 0.02f;
		}
		else if( _guardianID == GuardianID.chione )
		{
			if( _level == 1 ) return 0.05f;
			else if( _level == 2 ) return 0.10f;
			else if( _level == 3 ) return 0.15f;
			else if( _level == 4 ) return 0.20f;
			else if( _level == 5 ) return 0.25f;
			else if( _level == 6 ) return 0.30f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.parvati)
		{
			// parvati returns minus the level, so level 3 gives -3.
			if( _level == 1 ) return -1;
			else if( _level == 2 ) return -2f;
			else if( _level == 3 ) return -3f;
			else if( _level == 4 ) return -4f;
			else if( _level == 5 ) return -5f;
			else if( _level == 6 ) return -6f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.odin)
		{
			if( _level == 1 ) return +0.05f;
			else if( _level == 2 ) return +0.10f;
			else if( _level == 3 ) return +0.15f;
			else if( _level == 4 ) return +0.20f;
			else if( _level == 5 ) return +0.25f;
			else if( _level == 6 ) return +0.30f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.tiamat)
		{
			if( _level == 1 ) return 0.05f;
			else if( _level == 2 ) return 0.10f;
			else if( _level == 3 ) return 0.15f;
			else if( _level == 4 ) return 0.20f;
			else if( _level == 5 ) return 0.25f;
			else if( _level == 6 ) return 0.3f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.phanes)
		{
			// phanes steps by 0.03, so level 4 gives 0.12; most others step by 0.05.
			if( _level == 1 ) return  0.03f;
			else if( _level == 2 ) return 0.06f;
			else if( _level == 3 ) return 0.09f;
			else if( _level == 4 ) return 0.12f;
			else if( _level == 5 ) return 0.15f;
			else if( _level == 6 ) return 0.18f;
			else
			{
				return 0f;
			}

		}
		else if( _guardianID == GuardianID.zephyr)
		{
			if( _level == 1 ) return 0.05f;
			else if( _level == 2 ) return 0.10f;
			else if( _level == 3 ) return 0.15f;
			else if( _level == 4 ) return 0.20f;
			else if( _level == 5 ) return 0.25f;
			else if( _level == 6 ) return 0.30f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.minerva)
		{
			if( _level == 1 ) return 0.05f;
			else if( _level == 2 ) return 0.10f;
			else if( _level == 3 ) return 0.15f;
			else if( _level == 4 ) return 0.20f;
			else if( _level == 5 ) return 0.25f;
			else if( _level == 6 ) return 0.30f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.fortuna)
		{
			if( _level == 1 ) return 0.05f;
			else if( _level == 2 ) return 0.10f;
			else if( _level == 3 ) return 0.15f;
			else if( _level == 4 ) return 0.20f;
			else if( _level == 5 ) return 0.25f;
			else if( _level == 6 ) return 0.30f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.valkyrie)
		{ 
			if( _level == 1 ) return 0.05f;
			else if( _level == 2 ) return 0.1f;
			else if( _level == 3 ) return 0.15f;
			else if( _level == 4 ) return 0.2f;
			else if( _level == 5 ) return 0.25f;
			else if( _level == 6 ) return 0.3f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.mimicker)
		{
			// mimicker starts at 0.50 and adds 0.10 per level, reaching 1.00 at level 6.
			if( _level == 1 ) return 0.50f;
			else if( _level == 2 ) return 0.60f;
			else if( _level == 3 ) return 0.70f;
			else if( _level == 4 ) return 0.80f;
			else if( _level == 5 ) return 0.90f;
			else if( _level == 6 ) return 1.00f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.thoth)
		{
			// thoth, hanuman and bellona all return half the level, so level 5 gives 2.50.
			if( _level == 1 ) return 0.50f;
			else if( _level == 2 ) return 1.00f;
			else if( _level == 3 ) return 1.50f;
			else if( _level == 4 ) return 2.00f;
			else if( _level == 5 ) return 2.50f;
			else if( _level == 6 ) return 3.00f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.hanuman)
		{
			if( _level == 1 ) return 0.50f;
			else if( _level == 2 ) return 1.00f;
			else if( _level == 3 ) return 1.50f;
			else if( _level == 4 ) return 2.00f;
			else if( _level == 5 ) return 2.50f;
			else if( _level == 6 ) return 3.00f;
			else return 0f;
		}
		else if( _guardianID == GuardianID.bellona)
		{
			if( _level == 1 ) return 0.50f;
			else if( _level == 2 ) return 1.00f;
			else if( _level == 3 ) return 1.50f;
			else if( _level == 4 ) return 2.00f;
			else if( _level == 5 ) return 2.50f;
			else if( _level == 6 ) return 3.00f;
			else return 0f;
		}
		return 0f;
	}

	#endregion

	#region Exp

	/// <summary>
	/// XP still needed to reach the level 6 threshold of 31250: 30000 XP leaves 1250. XP past that
	/// threshold gives a negative result.
	/// </summary>
	public static float Check_LeftMaxExp( float currentexp )
	{
		float maxExp = CalcMaxEXP(5);
		return maxExp - currentexp;
	}

	/// <summary>
	/// One essence is worth 0.04 XP, so 250 essence gives 10 XP.
	/// </summary>
	public static float Clac_EssenceToExp( int _essence )
	{
		return (float)_essence / 100f * 4f;
	}
	/// <summary>
	/// Inverse of Clac_EssenceToExp, truncated toward zero by the int cast: 10 XP gives 250
	/// essence, and 10.1 XP gives 252.5, which becomes 252.
	/// </summary>
	public static int Clac_ExpToEssence( float _exp )
	{
		float exp = _exp * 100f;
		int essence = (int)(exp / 4f);
		return essence;
	}

	/// <summary>
	/// One cash is worth 50 XP; dividing by 1 leaves the value unchanged.
	/// </summary>
	public static float Clac_CashToExp( int _cash )
	{
		return (float)_cash/1f * 50f;
	}
	/// <summary>
	/// Truncates, so 120 XP gives 2 cash and any XP under 50 gives 0.
	/// </summary>
	public static int Clac_ExpToCash( float _exp )
	{
		float exp = _exp * 1f;
		int cash = (int)(exp / 50f);
		return cash;
	}

	/// <summary>
	/// 10000 gold is worth 50 XP, so 3000 gold gives 15 XP.
	/// </summary>
	public static float Clac_GoldToExp( int _gold )
	{
		return (float)_gold/10000f * 50f;
	}
	/// <summary>
	/// Inverse of Clac_GoldToExp: 15 XP gives 3000 gold, with any remainder truncated.
	/// </summary>
	public static int Clac_ExpToGold( float _exp )
	{
		float exp = _exp * 10000f;
		int gold = (int)(exp / 50f);
		return gold;
	}

	/// <summary>
	/// XP depends on the item's tier from ItemDB and on its star. Tiers 1 to 3 pay 4 per step
	/// through Star1..Star4, counting on across tiers, so tier 2 Star3 gives 28. Tier 4 pays only
	/// for Base, Star1 and Star2, and tier 5 pays 100 for any star. Every other tier and star pair
	/// falls through to 0.
	/// </summary>
	public static float Clac_ItemToExp( ItemID _itemID, ItemStar _star )
	{
		int tier = ItemDB.Get_tier_Item( _itemID );
		if( tier == 1 )
		{
			if( _star == ItemStar.Star1 ) return 4;
			else if( _star == ItemStar.Star2 ) return 8;
			else if( _star == ItemStar.Star3 ) return 12;
			else if( _star == ItemStar.Star4 ) return 16;
		}
		else if( tier == 2 )
		{
			if( _star == ItemStar.Star1 ) return 20;
			else if( _star == ItemStar.Star2 ) return 24;
			else if( _star == ItemStar.Star3 ) return 28;
			else if( _star == ItemStar.Star4 ) return 32;
		}
		else if( tier == 3 )
		{
			if( _star == ItemStar.Star1 ) return 36;
			else if( _star == ItemStar.Star2 ) return 40;
			else if( _star == ItemStar.Star3 ) return 44;
			else if( _star == ItemStar.Star4 ) return 48;
		}
		else if( tier == 4 )
		{
			if( _star == ItemStar.Base ) return 20f;
			else if( _star == ItemStar.Star1 ) return 50;
			else if( _star == ItemStar.Star2 ) return 100;
		}
		else if( tier == 5 )
		{
			return 100f;
		}


		return 0;
	}


	/// <summary>
	/// Gold, essence and item preference are separate checks, and misswhite and fortuna appear in
	/// none of them.
	/// </summary>
	public static bool Check_Preferred_Gold( GuardianID _guardianID )
	{
		if( _guardianID == GuardianID.parvati )
		{
			return true;
		}
		else if( _guardianID == GuardianID.mimicker )
		{
			return true;
		}
		else if( _guardianID == GuardianID.thoth)
		{
			return true;
		}
		else if( _guardianID == GuardianID.hanuman)
		{
			return true;
		}
		else if( _guardianID == GuardianID.bellona)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only chione, phanes and zephyr prefer essence.
	/// </summary>
	public static bool Check_Preferred_Essence( GuardianID _guardianID )
	{
		if( _guardianID == GuardianID.chione )
		{
			return true;
		}
		else if( _guardianID == GuardianID.phanes)
		{
			return true;
		}
		else if( _guardianID == GuardianID.zephyr)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Decided by ItemDB category, with staff and wand set apart from other right-hand items. odin
	/// takes right-hand items except those two, minerva takes accessories plus those two, and
	/// tiamat takes armor. valkyrie takes any item without a lookup, and other guardians return
	/// false.
	/// </summary>
	public static bool Check_Preferred_Item( GuardianID _guardianID, ItemID _itemID )
	{
		if( _guardianID == GuardianID.odin )
		{
			ItemCategory cate = ItemDB.Get_ItemCategory( _itemID );
			if( cate == ItemCategory.RightHand && _itemID != ItemID.staff  && _itemID != ItemID.wand)
			{
				return true;
			}

			return false;
		}
		else if( _guardianID == GuardianID.tiamat)
		{
			ItemCategory cate = ItemDB.Get_ItemCategory( _itemID );
			if( cate == ItemCategory.Armor )
			{
				return true;
			}
			return false;
		}
		else if( _guardianID == GuardianID.minerva)
		{
			ItemCategory cate = ItemDB.Get_ItemCategory( _itemID );
			if( cate == ItemCategory.Accessory )
			{
				return true;
			}
			else if( cate == ItemCategory.RightHand )
			{
				if( _itemID == ItemID.staff || _itemID == ItemID.wand ) return true;
			}
			return false;
		}
		else if( _guardianID == GuardianID.valkyrie ) 
		{
			return true;
		}
		return false;
	}
	#endregion

	#region Log effect

	/// <summary>
	/// misswhite, mimicker and any unlisted ID return an empty string.
	/// </summary>
	public static string Get_Guardian_SkillEffectPath( GuardianID _guardianID )
	{
		if( _guardianID == GuardianID.misswhite ) return "";
		else if( _guardianID == GuardianID.chione ) return "Prefabs/Effects/guardians/chione";
		else if( _guardianID == GuardianID.parvati) return "Prefabs/Effects/guardians/parvati";
		else if( _guardianID == GuardianID.odin) return "Prefabs/Effects/guardians/odin";		
		else if( _guardianID == GuardianID.tiamat) return "Prefabs/Effects/guardians/tiamat";	
		else if( _guardianID == GuardianID.phanes) return "Prefabs/Effects/guardians/phanes";	
		else if( _guardianID == GuardianID.zephyr) return "Prefabs/Effects/guardians/zephyr";
		else if( _guardianID == GuardianID.minerva) return "Prefabs/Effects/guardians/minerva";
		else if( _guardianID == GuardianID.fortuna) return "Prefabs/Effects/guardians/fortuna";
		else if( _guardianID == GuardianID.valkyrie) return "Prefabs/Effects/guardians/valkyrie";
		else if( _guardianID == GuardianID.mimicker) return "";
		else if( _guardianID == GuardianID.thoth) return "Prefabs/Effects/guardians/thoth";
		else if( _guardianID == GuardianID.hanuman) return "Prefabs/Effects/guardians/hanuman";
		else if( _guardianID == GuardianID.bellona) return "Prefabs/Effects/guardians/bellona";

		return "";
	}

	#endregion
}
