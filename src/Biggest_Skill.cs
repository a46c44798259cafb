/*
 * Passive skill tagged SI_BIGGEST whose constructor sets hitpoints as its stat.
 */
using UnityEngine;

public class Biggest_Skill : PassiveSkillBase {
    public Biggest_Skill() {
        skillID = ESkillID.SI_BIGGEST;
        skillType = ESkillType.ST_PASSIVE;
        statEffected = EUnitStatistic.USTAT_HITPOINTS;
    }
}
