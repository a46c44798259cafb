/*
 * Base ranged attack with an arcing shot and ranged damage type; all firing and hit behaviour
 * comes from RangedAttackSkillBase.
 */
using UnityEngine;

public class Longbow_Skill : RangedAttackSkillBase
{
    public Longbow_Skill() : base()
    {
        skillID     = ESkillID.SI_LONGBOW;
        skillType   = ESkillType.ST_BASEATTACK;
        damageType  = EDamageType.DT_RANGE;
        shotType    = EShotType.ST_ARC;
    }
}
