/*
 * Holds serialized item records and answers questions about item IDs. ItemData is one row: which
 * units may equip the item, which statistic it changes and a value per star level. ItemDB keeps
 * the rows in listItemDB and finds them by linear scan. The static helpers need no instance: they
 * map an ItemID to equip category, slot index and tier from its position in the ItemID enum or
 * from fixed sets, so they depend on the enum's declaration order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ItemData
{
	public ItemID itemID;
	/// <summary>
	/// Can_Equip decides equip rights from this list alone.
	/// </summary>
	public List<UnitID> availableUnits = new List<UnitID>();

	//Can_Equip_Unit
	public bool allUnit;
	public bool alltier2Unit_WithoutMAGE;
	public bool alltier3Unit_WithoutMAGE_ELEMANTALIST;

	public bool allUnit_WithoutCAVARLY;
	public bool allUnit_MAGE_ELEMANTALIST;
	public bool alltier2Unit_MAGE_ELEMANTALIST;
	public bool alltier3Unit_MAGE_ELEMANTALIST;

	//ItemInfo	  
	public EUnitStatistic StatEffected;
	/// <summary>
	/// StatBase plus one value per star level from 1 to 5; nothing in this file picks among them,
	/// so the caller chooses.
	/// </summary>
	public float StatBase;
	public float Stat1Star;
	public float Stat2Star;
	public float Stat3Star;
	public float Stat4Star;
	public float Stat5Star;
	public float RangeAdd;

	public bool custom = true;

	/// <summary>
	/// Sets only the ID; availableUnits starts empty and the numeric fields start at zero.
	/// </summary>
	public ItemData (ItemID _itemID)
	{
		itemID = _itemID;
	}
}

[Serializable]
public class ItemDB : MonoBehaviour
{			
	public List<ItemData> listItemDB = new List<ItemData>();
	
	/// <summary>
	/// Skips null rows and returns the first row with the ID, or null when none matches, so callers
	/// must check for null.
	/// </summary>
	public ItemData GetItemData(ItemID _itemID)
	{
		foreach(var item in listItemDB)
		{		
			if(item != null)
			{
				if(item.itemID == _itemID)
				    return item;
			}
		}
		return null;
	}


	/// <summary>
	/// Only the first row with the item ID counts: if its availableUnits lacks the unit the result
	/// is false even when a later duplicate row lists it; an unknown item also yields false.
	/// </summary>
	public bool Can_Equip (ItemID _itemID, UnitID _unitID)
	{
		foreach (var item in listItemDB)
		{
			if (item.itemID == _itemID)
			{
				foreach (var unitid in item.availableUnits)
				{
					if (unitid == _unitID)
						return true;
				}
				return false;
			}
		
		}
		return false;
	}
	/// <summary>
	/// Each category covers an open interval among the base IDs, bounded by neighbouring IDs, and a
	/// closed interval among the h_ IDs. Branches are tested in order, so any ID past PSkillStart
	/// that no earlier range caught becomes PowerSkill; everything else, including none, is None.
	/// </summary>
	public static ItemCategory Get_ItemCategory (ItemID _itemID)
	{
		ItemCategory result = ItemCategory.None;
		if ((_itemID > ItemID.none && _itemID < ItemID.shield) ||
            (_itemID >= ItemID.h_sword && _itemID <= ItemID.h_rapier))
        {
			result = ItemCategory.RightHand;
		}
        else if ((_itemID > ItemID.rapier && _itemID < ItemID.clotharmor) ||
                (_itemID >= ItemID.h_shield && _itemID <= ItemID.h_pistol))
        {
            result = ItemCategory.LeftHand;            
        }
        else if ((_itemID > ItemID.pistol && _itemID < ItemID.boots) ||
                (_itemID >= ItemID.h_clotharmor && _itemID <= ItemID.h_steelarmor))
        {
            result = ItemCategory.Armor;
        }
        else if ((_itemID > ItemID.steelarmor && _itemID < ItemID.ring) ||
                (_itemID >= ItemID.h_boots && _itemID <= ItemID.h_clydesdale))
        {
            result = ItemCategory.Foot;            
        }
        else if ((_itemID > ItemID.clydesdale && _itemID < ItemID.order_scroll_defence) ||
                (_itemID >= ItemID.h_ring && _itemID <= ItemID.h_twinjavelin))
        {
            result = ItemCategory.Accessory;            
        }
        else if ( _itemID > ItemID.PSkillStart)
        {
			result = ItemCategory.PowerSkill;
        }
		
		return result;
	}

	/// <summary>
	/// Uses the same ranges as Get_ItemCategory, so the two must change together. An ID after
	/// steelarmor and before ring is Foot and gets slot 2, while armor gets 3; -1 means no slot.
	/// </summary>
	public static int Get_ItemSlotIdx (ItemID _itemID)
	{
		int result = -1;
		if ((_itemID > ItemID.none && _itemID < ItemID.shield) ||
            (_itemID >= ItemID.h_sword && _itemID <= ItemID.h_rapier))
        {
            result = 0;
        }
        else if ((_itemID > ItemID.rapier && _itemID < ItemID.clotharmor) ||
                (_itemID >= ItemID.h_shield && _itemID <= ItemID.h_pistol))
        {
            result = 1;
        }
        else if ((_itemID > ItemID.pistol && _itemID < ItemID.boots) ||
                (_itemID >= ItemID.h_clotharmor && _itemID <= ItemID.h_steelarmor))
        {
            result = 3;
        }
        else if ((_itemID > ItemID.steelarmor && _itemID < ItemID.ring) ||
                (_itemID >= ItemID.h_boots && _itemID <= ItemID.h_clydesdale))
        {
            result = 2;
        }
        else if ((_itemID > ItemID.clydesdale && _itemID < ItemID.order_scroll_defence) ||
                (_itemID >= ItemID.h_ring && _itemID <= ItemID.h_twinjavelin))
        {
            result = 4;
        }
        else if (_itemID > ItemID.PSkillStart)
        {
            result = 5;
        }

		return result;
	}

    /// <summary>
    /// IDs strictly between PSkillStart and PSkillEnd are tier 4, the closed h_sword to
    /// h_twinjavelin range is tier 5, and anything else is 0. Moving an item between tiers 1 to 3
    /// means updating both its set here and the matching list method.
    /// </summary>
    public static int Get_tier_Item(ItemID _itemID)
    {
		if(_itemID ==  ItemID.sword ||  _itemID == ItemID.bow ||  _itemID == ItemID.staff ||  _itemID == ItemID.spear ||  _itemID == ItemID.mace ||  _itemID == ItemID.club ||  _itemID == ItemID.dagger ||  _itemID == ItemID.shield ||  _itemID == ItemID.clotharmor ||  _itemID == ItemID.boots ||  _itemID == ItemID.horse ||  _itemID == ItemID.ring ||  _itemID == ItemID.smalltalisman)
            return 1;
		else if(_itemID == ItemID.bastardsword ||  _itemID == ItemID.longbow ||  _itemID == ItemID.crossbow ||  _itemID == ItemID.lance ||  _itemID == ItemID.longspear ||  _itemID == ItemID.column ||  _itemID == ItemID.cutlass ||  _itemID == ItemID.kiteshield ||  _itemID == ItemID.leatherarmor ||  _itemID == ItemID.finehorse ||  _itemID == ItemID.bracelet ||  _itemID == ItemID.midiumtalisman || _itemID == ItemID.javelin)
            return 2;
        else if (_itemID == ItemID.dragonslayer || _itemID == ItemID.heavycrossbow || _itemID == ItemID.scimitar || _itemID == ItemID.tree || _itemID == ItemID.rapier || _itemID == ItemID.heatershield || _itemID == ItemID.pistol || _itemID == ItemID.steelarmor || _itemID == ItemID.pegasus || _itemID == ItemID.clydesdale || _itemID == ItemID.pendant || _itemID == ItemID.bigtalisman || _itemID == ItemID.horsearmor || _itemID == ItemID.twinjavelin)
            return 3;
        else if( _itemID > ItemID.PSkillStart + 0 && _itemID < ItemID.PSkillEnd)
            return 4;
        else if (_itemID >= ItemID.h_sword && _itemID <= ItemID.h_twinjavelin)
            return 5;
        else
            return 0;  
    }

    /// <summary>
    /// Builds a new list on each call, so callers may modify it; it holds the same IDs as the tier
    /// 1 test in Get_tier_Item.
    /// </summary>
    public static List<ItemID> Get_tier1_Item()
    {
        List<ItemID> tier1Items = new List<ItemID>();

		tier1Items.Add (ItemID.sword);
		tier1Items.Add (ItemID.bow);
		tier1Items.Add (ItemID.staff);
		tier1Items.Add (ItemID.spear);
		tier1Items.Add (ItemID.mace);
		tier1Items.Add (ItemID.club);
		tier1Items.Add (ItemID.dagger);
		tier1Items.Add (ItemID.shield);
		tier1Items.Add (ItemID.clotharmor);
		tier1Items.Add (ItemID.boots);
		tier1Items.Add (ItemID.horse);
		tier1Items.Add (ItemID.ring);
		tier1Items.Add (ItemID.smalltalisman);
		return tier1Items;

    }
    /// <summary>
    /// Same IDs as the tier 2 test in Get_tier_Item, javelin included.
    /// </summary>
    public static List<ItemID> Get_tier2_Item()
    {
		List<ItemID> tier2Items = new List<ItemID>();

		tier2Items.Add (ItemID.bastardsword);
		tier2Items.Add (ItemID.longbow);
		tier2Items.Add (ItemID.crossbow);
		tier2Items.Add (ItemID.lance);
		tier2Items.Add (ItemID.longspear);
		tier2Items.Add (ItemID.column);
		tier2Items.Add (ItemID.cutlass);
		tier2Items.Add (ItemID.kiteshield);
		tier2Items.Add (ItemID.leatherarmor);
		tier2Items.Add (ItemID.finehorse);        
		tier2Items.Add (ItemID.bracelet);
		tier2Items.Add (ItemID.midiumtalisman);
        tier2Items.Add(ItemID.javelin);
		return tier2Items;
    }
    /// <summary>
    /// Same IDs as the tier 3 test, including horsearmor and twinjavelin.
    /// </summary>
    public static List<ItemID> Get_tier3_Item()
    {
		List<ItemID> tier3Items = new List<ItemID>();

		tier3Items.Add (ItemID.dragonslayer);
		tier3Items.Add (ItemID.heavycrossbow);
		tier3Items.Add (ItemID.scimitar);
		tier3Items.Add (ItemID.tree);
		tier3Items.Add (ItemID.rapier);
		tier3Items.Add (ItemID.heatershield);
		tier3Items.Add (ItemID.pistol);
		tier3Items.Add (ItemID.steelarmor);
		tier3Items.Add (ItemID.pegasus);
		tier3Items.Add (ItemID.clydesdale);
		tier3Items.Add (ItemID.pendant);
		tier3Items.Add (ItemID.bigtalisman);
		tier3Items.Add (ItemID.horsearmor);
        tier3Items.Add(ItemID.twinjavelin);
		return tier3Items;
    }
}
