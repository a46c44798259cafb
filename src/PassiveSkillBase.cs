/*
 * Base for passive skills that apply one flat or scaled stat change to a unit. AddStatAmount maps
 * statEffected to the matching unit field; derived skills set statEffected and addStatAmount, or
 * override the method.
 */
using UnityEngine;

public class PassiveSkillBase : SkillBase
{
    /// <summary>
    /// Stat to change; values not handled in AddStatAmount produce no change.
    /// </summary>
    public EUnitStatistic statEffected;
    public float addStatAmount;

    public PassiveSkillBase() : base()
    {
        
    }

    /// <summary>
    /// Adds to the unit's current values, so calling it twice stacks the bonus.
    /// </summary>
    public virtual void AddStatAmount(BaseUnit owner)
    {
        if (statEffected == EUnitStatistic.USTAT_CRITCHANCE)
        {
            owner.critChance += addStatAmount;
        }
        else if (statEffected == EUnitStatistic.USTAT_DEFENSE)
        {
            owner.armor += addStatAmount;
        }
        else if (statEffected == EUnitStatistic.USTAT_BLOCKRATE)
        {
            owner.blockChance += addStatAmount;
        }
        else if (statEffected == EUnitStatistic.USTAT_HITPOINTS)
        {
            // Hit points scale by a fraction: 0.2 on 500 max gives 600, and current hit points are
            // refilled to that full value.
            owner.maxHitPoints *= (1 + addStatAmount);
            owner.hitPoints = owner.maxHitPoints;
        }
    }
}
