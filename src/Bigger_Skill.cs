/*
 * Passive skill tagged SI_BIGGER whose constructor sets hitpoints as its stat.
 */
using UnityEngine;

public class Bigger_Skill : PassiveSkillBase {
    public Bigger_Skill() {
        skillID = ESkillID.SI_BIGGER;
        skillType = ESkillType.ST_PASSIVE;
        statEffected = EUnitStatistic.USTAT_HITPOINTS;
    }
}
