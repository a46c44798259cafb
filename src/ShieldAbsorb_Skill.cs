/*
 * Passive that turns the owner's block chance into flat armor when its events are assigned:
 * blockChance 0.15 adds 15 armor.
 */
using UnityEngine;

public class ShieldAbsorb_Skill : PassiveSkillBase
{
    public ShieldAbsorb_Skill() : base()
    {
        skillID     = ESkillID.SI_SHIELDABSORB;
        skillType   = ESkillType.ST_PASSIVE;
        statEffected = EUnitStatistic.USTAT_DEFENSE;
    }

    public override void AssignEvents()
    {
        // Reads blockChance once at assignment; later changes to block chance do not update the
        // armor.
        addStatAmount = skillOwner.blockChance * 100;
        skillOwner.armor += addStatAmount;
    }
}
