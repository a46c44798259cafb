/*
 * Straight-shot magic base attack with no logic of its own beyond these settings.
 */
using UnityEngine;

public class Fireball_Skill : RangedAttackSkillBase {

    public Fireball_Skill() {
        skillID = ESkillID.SI_FIREBALL;
        skillType = ESkillType.ST_BASEATTACK;
        damageType = EDamageType.DT_MAGIC;
        shotType = EShotType.ST_STRAIGHT;
    }
}
