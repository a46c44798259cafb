/*
 * Base melee attack that only sets its ID, type and melee damage type; all hit behaviour comes
 * from MeleeAttackSkillBase.
 */
using UnityEngine;

public class Lance_Skill : MeleeAttackSkillBase
{
    public Lance_Skill() : base()
    {
        skillID     = ESkillID.SI_LANCE;
        skillType   = ESkillType.ST_BASEATTACK;
        damageType  = EDamageType.DT_MELEE;
    }
}
