/*
 * Passive skill tagged SI_BIG that affects the hitpoints stat.
 */
using UnityEngine;

public class Big_Skill : PassiveSkillBase {
    public Big_Skill() {
        skillID = ESkillID.SI_BIG;
        skillType = ESkillType.ST_PASSIVE;
        statEffected = EUnitStatistic.USTAT_HITPOINTS;
    }
}
