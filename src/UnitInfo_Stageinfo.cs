/*
 * Fills a unit detail panel with name, level, rarity and tag icons, combat stats and trait labels.
 * SetUnitData binds the unit's equipment and skill inventories to their managers. It then adds up
 * the bonuses of the equipped items, grouped by the stat each one affects and chosen by its star
 * grade, and calls Rebuild to write the labels. Rebuild can also be called alone to refresh the
 * labels, reusing the item totals from the last SetUnitData. RarityChange and TagChange map enum
 * values to sprite names and return an empty string for any value they do not list.
 */
using UnityEngine;

public class UnitInfo_Stageinfo : MonoBehaviour {
	public CharactorUI _SetUnit_Data;
    public MinionSlot _SetSlot_Data;

    public UISprite _SetUnit_ID;
    public UILabel _SetUnit_Name;
    public UILabel _SetUnit_Level;
    public UILabel _SetUnit_rarity_label;
    public UILabel _SetUnit_tag_label;
    public UISprite _SetUnit_rarity;
    public UISprite _SetUnit_tag;
    public UILabel _SetUnit_VITAL;
    public UILabel _SetUnit_ATK;
    public UILabel _SetUnit_DEF;
    public UILabel _SetUnit_ATKSPEED;
    public UILabel _SetUnit_MOVESPEED;

    /// <summary>
    /// Item bonus totals, set back to zero by each SetUnitData call and read by Rebuild.
    /// </summary>
    public float Item_VITAL = 0;
    public float Item_ATK = 0;
    public float Item_DEF = 0;
    public float Item_ATKSPEED = 0;
    public float Item_MOVESPEED = 0;

    /// <summary>
    /// Trait labels; each one is left blank when its trait is Standard.
    /// </summary>
    public UILabel _SetUnit_Diligence;
    public UILabel _SetUnit_Intelligence;
    public UILabel _SetUnit_Physical;
    public UILabel _SetUnit_Courage;

    public InventoryManager Unit_invenMan;
	public SkillInventoryManager Unit_SkillinvenMan;

	void Start () {
    }
    
	/// <summary>
	/// Sets the unit data.
	/// </summary>
	/// <param name="_slotdata">Slotdata.</param>
	/// <param name="_data">Data.</param>
    public void SetUnitData(MinionSlot _slotdata, CharactorUI _data)
    {
        // Reset first so that calling SetUnitData again, or for another unit, does not add onto
        // the previous totals.
        Item_VITAL = 0;
        Item_ATK = 0;
        Item_DEF = 0;
        Item_ATKSPEED = 0;
        Item_MOVESPEED = 0;

        _SetSlot_Data = _slotdata;
        _SetUnit_Data = _data;

        // The equipment manager is pointed at the unit's own heroinven and opened at once.
        Unit_invenMan.inventory = _SetUnit_Data.heroinven;
        Unit_invenMan.OpenStart();

        Unit_SkillinvenMan.inventory = _SetUnit_Data.heroskill;
        //  스킬이 없을때 걍 넣어줘버리기.
        Unit_SkillinvenMan.inventory.skill = Unit_SkillinvenMan.inventory.GetHaveSkill(_SetUnit_Data.unitID);
		Unit_SkillinvenMan.OpenStart();
        
        // UnitID,rarity,tag로 Status정보 찾아서 Inven에 표기해야함.
        foreach (ItemUI _list in _SetUnit_Data.heroinven.item)
        {
            // Each equipped item is looked up by id in the item database; an id with no entry adds
            // nothing.
            ItemData _itemdata = PlayerData.instance.itemDB.GetItemData(_list.itemID);

            if (_itemdata == null)
                continue;

            // Each stat block adds the value for the item's star grade: Base uses StatBase, Star1
            // to Star5 use Stat1Star to Stat5Star, and any other grade adds nothing. Two vitality
            // items at Base 10 and Star2 25 give an Item_VITAL of 35.
            if (_itemdata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
            {
                if (_list.star == ItemStar.Base)
                {
                    Item_VITAL += _itemdata.StatBase;
                }
                else if (_list.star == ItemStar.Star1)
                {
                    Item_VITAL += _itemdata.Stat1Star;
                }
                else if (_list.star == ItemStar.Star2)
                {
                    Item_VITAL += _itemdata.Stat2Star;
                }
                else if (_list.star == ItemStar.Star3)
                {
                    Item_VITAL += _itemdata.Stat3Star;
                }
                else if (_list.star == ItemStar.Star4)
                {
                    Item_VITAL += _itemdata.Stat4Star;
                }
                else if (_list.star == ItemStar.Star5)
                {
                    Item_VITAL += _itemdata.Stat5Star;
                }
            }

            // Damage items add to Item_ATK, which Rebuild adds into the attack label.
            if (_itemdata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
            {
                if (_list.star == ItemStar.Base)
                {
                    Item_ATK += _itemdata.StatBase;
                }
                else if (_list.star == ItemStar.Star1)
                {
                    Item_ATK += _itemdata.Stat1Star;
                }
                else if (_list.star == ItemStar.Star2)
                {
                    Item_ATK += _itemdata.Stat2Star;
                }
                else if (_list.star == ItemStar.Star3)
                {
                    Item_ATK += _itemdata.Stat3Star;
                }
                else if (_list.star == ItemStar.Star4)
                {
                    Item_ATK += _itemdata.Stat4Star;
                }
                else if (_list.star == ItemStar.Star5)
                {
                    Item_ATK += _itemdata.Stat5Star;
                }
            }

            // Defense items add to Item_DEF in the same way.
            if (_itemdata.StatEffected == EUnitStatistic.USTAT_DEFENSE)
            {
                if (_list.star == ItemStar.Base)
                {
                    Item_DEF += _itemdata.StatBase;
                }
                else if (_list.star == ItemStar.Star1)
                {
                    Item_DEF += _itemdata.Stat1Star;
                }
                else if (_list.star == ItemStar.Star2)
                {
                    Item_DEF += _itemdata.Stat2Star;
                }
                else if (_list.star == ItemStar.Star3)
                {
                    Item_DEF += _itemdata.Stat3Star;
                }
                else if (_list.star == ItemStar.Star4)
                {
                    Item_DEF += _itemdata.Stat4Star;
                }
                else if (_list.star == ItemStar.Star5)
                {
                    Item_DEF += _itemdata.Stat5Star;
                }
            }

            // Attack-speed and move-speed totals are summed the same way, but Rebuild writes empty
            // text to their labels, so they never appear.
            if (_itemdata.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
            {
                if (_list.star == ItemStar.Base)
                {
                    Item_ATKSPEED += _itemdata.StatBase;
                }
                else if (_list.star == ItemStar.Star1)
                {
                    Item_ATKSPEED += _itemdata.Stat1Star;
                }
                else if (_list.star == ItemStar.Star2)
                {
                    Item_ATKSPEED += _itemdata.Stat2Star;
                }
                else if (_list.star == ItemStar.Star3)
                {
                    Item_ATKSPEED += _itemdata.Stat3Star;
                }
                else if (_list.star == ItemStar.Star4)
                {
                    Item_ATKSPEED += _itemdata.Stat4Star;
                }
                else if (_list.star == ItemStar.Star5)
                {
                    Item_ATKSPEED += _itemdata.Stat5Star;
                }
            }

            if (_itemdata.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
            {
                if (_list.star == ItemStar.Base)
                {
                    Item_MOVESPEED += _itemdata.StatBase;
                }
                else if (_list.star == ItemStar.Star1)
                {
                    Item_MOVESPEED += _itemdata.Stat1Star;
                }
                else if (_list.star == ItemStar.Star2)
                {
                    Item_MOVESPEED += _itemdata.Stat2Star;
                }
                else if (_list.star == ItemStar.Star3)
                {
                    Item_MOVESPEED += _itemdata.Stat3Star;
                }
                else if (_list.star == ItemStar.Star4)
                {
                    Item_MOVESPEED += _itemdata.Stat4Star;
                }
                else if (_list.star == ItemStar.Star5)
                {
                    Item_MOVESPEED += _itemdata.Stat5Star;
                }
            }
        }

        Rebuild();
    }

    /// <summary>
    /// Rebuild this instance.
    /// </summary>
    public void Rebuild()
    {
		// The sprite name is "title_" plus the name of the UnitID value with the same integer as
		// the unit's EUnitID, so the atlas needs a matching sprite for each unit.
		_SetUnit_ID.spriteName = "title_" + ((UnitID)(int)_SetUnit_Data.unitID).ToString();
        
        _SetUnit_Name.text = _SetUnit_Data.Name;
        // For example, level 7 shows "Lv7".
        _SetUnit_Level.text = "Lv" + _SetUnit_Data.lev.ToString();

        _SetUnit_rarity.spriteName = RarityChange(_SetUnit_Data.rarity);
        // Rarity and tag labels use the enum value's name as the localization key.
        _SetUnit_rarity_label.text = Localization.instance.Get(_SetUnit_Data.rarity.ToString());

        _SetUnit_tag.spriteName = TagChange(_SetUnit_Data.tag);
        _SetUnit_tag_label.text = Localization.instance.Get(_SetUnit_Data.tag.ToString());

        // Each shown value is base plus bonus plus item total, cut toward zero: 100 + 12.5 + 7.9 =
        // 120.4 shows "120".
        _SetUnit_VITAL.text = ((int)(_SetUnit_Data.VITAL + _SetUnit_Data.VITAL_ADD + Item_VITAL)).ToString();
        _SetUnit_ATK.text = ((int)(_SetUnit_Data.ATK + _SetUnit_Data.ATK_ADD + Item_ATK)).ToString();
        _SetUnit_DEF.text = ((int)(_SetUnit_Data.DEF + _SetUnit_Data.DEF_ADD + Item_DEF)).ToString();
        // The speed labels are cleared rather than filled.
        _SetUnit_ATKSPEED.text = string.Empty;
        _SetUnit_MOVESPEED.text = string.Empty;

        // Each trait label is blank for Standard and otherwise shows the localized enum name.
        if (_SetUnit_Data.diligence == Diligence.Standard)
        {
            _SetUnit_Diligence.text = string.Empty;
        }
        else
        {
            _SetUnit_Diligence.text = Localization.instance.Get(_SetUnit_Data.diligence.ToString());
        }

        if (_SetUnit_Data.intelligence == Intelligence.Standard)
        {
            _SetUnit_Intelligence.text = string.Empty;
        }
        else
        {
            _SetUnit_Intelligence.text = Localization.instance.Get(_SetUnit_Data.intelligence.ToString());
        }


        if (_SetUnit_Data.physical == Physical.Standard)
        {
            _SetUnit_Physical.text = string.Empty;
        }
        else
        {
            _SetUnit_Physical.text = Localization.instance.Get(_SetUnit_Data.physical.ToString());
        }
        

        if (_SetUnit_Data.courages == Courage.Standard)
        {
            _SetUnit_Courage.text = string.Empty;
        }
        else
        {
            _SetUnit_Courage.text = Localization.instance.Get(_SetUnit_Data.courages.ToString());
        }
    }

    /// <summary>
    /// Raritys the change.
    /// </summary>
    /// <returns>The change.</returns>
    /// <param name="_rarity">Rarity.</param>
    public string RarityChange(Rarity _rarity)
    {
        // Common through Legendary map in order to "1_star_tag" through "6_star_tag".
        if (_rarity == Rarity.Common)
        {
            return "1_star_tag";
        }
        else if (_rarity == Rarity.Veteran)
        {
            return "2_star_tag";
        }
        else if (_rarity == Rarity.Elite)
        {
            return "3_star_tag";
        }
        else if (_rarity == Rarity.Ace)
        {
            return "4_star_tag";
        }
        else if (_rarity == Rarity.Hero)
        {
            return "5_star_tag";
        }
        else if (_rarity == Rarity.Legendary)
        {
            return "6_star_tag";
        }

        // A rarity not listed above gives an empty sprite name.
        return string.Empty;
    }

    /// <summary>
    /// Tags the change.
    /// </summary>
    /// <returns>The change.</returns>
    /// <param name="_tag">Tag.</param>
    public string TagChange(UnitTag _tag)
    {
        // Each unit tag maps to its own sprite name, which must match the atlas exactly as
        // written.
        if (_tag == UnitTag.Cavalry)
        {
            return "cavarly_tag";
        }
        else if (_tag == UnitTag.Fighter)
        {
            return "fighter_tag";
        }
        else if (_tag == UnitTag.Ranged)
        {
            return "ranged_tag";
        }
        else if (_tag == UnitTag.Support)
        {
            return "support_tag";
        }
        else if (_tag == UnitTag.Tank)
        {
            return "tank_tag";
        }
        else if (_tag == UnitTag.Mage)
        {
            return "mage_tag";
        }
        else if (_tag ==UnitTag.Special)
        {
            return "special_tag";
        }

        // A tag not listed above gives an empty sprite name.
        return string.Empty;
    }
}
