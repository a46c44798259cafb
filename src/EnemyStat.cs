/*
 * Totals a party's combat stats for display. For each unit it adds up equipped item bonuses,
 * taking each item's value for its star tier from itemDB. It adds those to the unit's base and
 * bonus stats, then writes the HP, attack and defense totals to labels as integers.
 */
using System.Collections.Generic;
using UnityEngine;


public class EnemyStat : MonoBehaviour
{
    public UILabel _SetUnit_Level;
    public UILabel _SetUnit_HP;
    public UILabel _SetUnit_ATK;
    public UILabel _SetUnit_DEF;
    public UILabel _SetUnit_ATKSPEED;
    public UILabel _SetUnit_MOVESPEED;


    public int PartyCount;
    public float AVG_Level;
    public float SUM_HP;
    public float SUM_ATK;
    public float SUM_DEF;
    public float AVG_ATKSPEED;
    public float AVG_MOVESPEED;


    public void SetParty(List<CharactorUI> UnitUI)
    {
        ForReady(UnitUI);
    }

    public void ForReady(List<CharactorUI> UnitUI)
    {
        // The totals are reset on every call so that repeated calls do not pile up.
        PartyCount = 0;
        AVG_Level = 0;
        SUM_HP = 0;
        SUM_ATK = 0;
        SUM_DEF = 0;
        AVG_ATKSPEED = 0;
        AVG_MOVESPEED = 0;


        // An empty list leaves every total at zero.
        if (UnitUI.Count > 0)
        {
            foreach (CharactorUI ui in UnitUI)
            {
                float _vital = 0;
                float _damage = 0;
                float _defense = 0;
                float _attackspeed = 0;
                float _movespeed = 0;


                foreach (ItemUI item in ui.heroinven.item)
                {
                    // Items with no entry in itemDB add nothing.
                    ItemData itemdata = PlayerData.instance.itemDB.GetItemData(item.itemID);
                    if (itemdata == null)
                        continue;

                    // An item raises only the stat named by its StatEffected value, using the
                    // column for its star tier. For example, a damage item at Star2 with Stat2Star
                    // of 15 adds 15 to _damage. A star value outside Base to Star5 adds nothing.
                    if (itemdata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                    {
                        if (item.star == ItemStar.Base)
                            _vital += itemdata.StatBase;
                        else if (item.star == ItemStar.Star1)
                            _vital += itemdata.Stat1Star;
                        else if (item.star == ItemStar.Star2)
                            _vital += itemdata.Stat2Star;
                        else if (item.star == ItemStar.Star3)
                            _vital += itemdata.Stat3Star;
                        else if (item.star == ItemStar.Star4)
                            _vital += itemdata.Stat4Star;
                        else if (item.star == ItemStar.Star5)
                            _vital += itemdata.Stat5Star;
                    }
                    if (itemdata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                    {
                        if (item.star == ItemStar.Base)
                            _damage += itemdata.StatBase;
                        else if (item.star == ItemStar.Star1)
                            _damage += itemdata.Stat1Star;
                        else if (item.star == ItemStar.Star2)
                            _damage += itemdata.Stat2Star;
                        else if (item.star == ItemStar.Star3)
                            _damage += itemdata.Stat3Star;
                        else if (item.star == ItemStar.Star4)
                            _damage += itemdata.Stat4Star;
                        else if (item.star == ItemStar.Star5)
                            _damage += itemdata.Stat5Star;
                    }
                    if (itemdata.StatEffected == EUnitStatistic.USTAT_DEFENSE)
                    {
                        if (item.star == ItemStar.Base)
                            _defense += itemdata.StatBase;
                        else if (item.star == ItemStar.Star1)
                            _defense += itemdata.Stat1Star;
                        else if (item.star == ItemStar.Star2)
                            _defense += itemdata.Stat2Star;
                        else if (item.star == ItemStar.Star3)
                            _defense += itemdata.Stat3Star;
                        else if (item.star == ItemStar.Star4)
                            _defense += itemdata.Stat4Star;
                        else if (item.star == ItemStar.Star5)
                            _defense += itemdata.Stat5Star;
                    }
                    if (itemdata.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
                    {
                        if (item.star == ItemStar.Base)
                            _attackspeed += itemdata.StatBase;
                        else if (item.star == ItemStar.Star1)
                            _attackspeed += itemdata.Stat1Star;
                        else if (item.star == ItemStar.Star2)
                            _attackspeed += itemdata.Stat2Star;
                        else if (item.star == ItemStar.Star3)
                            _attackspeed += itemdata.Stat3Star;
                        else if (item.star == ItemStar.Star4)
                            _attackspeed += itemdata.Stat4Star;
                        else if (item.star == ItemStar.Star5)
                            _attackspeed += itemdata.Stat5Star;
                    }
                    if (itemdata.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
                    {
                        if (item.star == ItemStar.Base)
                            _movespeed += itemdata.StatBase;
                        else if (item.star == ItemStar.Star1)
                            _movespeed += itemdata.Stat1Star;
                        else if (item.star == ItemStar.Star2)
                            _movespeed += itemdata.Stat2Star;
                        else if (item.star == ItemStar.Star3)
                            _movespeed += itemdata.Stat3Star;
                        else if (item.star == ItemStar.Star4)
                            _movespeed += itemdata.Stat4Star;
                        else if (item.star == ItemStar.Star5)
                            _movespeed += itemdata.Stat5Star;
                    }
                }

                // Each unit adds base, bonus and item values. For example, VITAL 100, VITAL_ADD 20
                // and item vitality 30 add 150 to SUM_HP. The level and speed fields hold sums,
                // and nothing here divides them by the party size.
                AVG_Level += ui.lev;
                SUM_HP += ui.VITAL + ui.VITAL_ADD + _vital;
                SUM_ATK += ui.ATK + ui.ATK_ADD + _damage;
                SUM_DEF += ui.DEF + ui.DEF_ADD + _defense;
                // The speed totals have no _ADD term, only the base value plus items.
                AVG_ATKSPEED += ui.ATKSPEED + _attackspeed;
                AVG_MOVESPEED += ui.MOVESPEED + _movespeed;
            }
        }
        else
        {
            AVG_Level = 0;
            SUM_HP = 0;
            SUM_ATK = 0;
            SUM_DEF = 0;
            AVG_ATKSPEED = 0;
            AVG_MOVESPEED = 0;

        }

        Rebuild();
    }

    public void Rebuild()
    {
        // The int cast truncates, so 150.9 is shown as "150"; level and speed are not written to
        // any label here.
        _SetUnit_HP.text = ((int)SUM_HP).ToString();
        _SetUnit_ATK.text = ((int)SUM_ATK).ToString();
        _SetUnit_DEF.text = ((int)SUM_DEF).ToString();
    }
}
