/*
 * Declares a passive that targets the defense statistic with an amount of 0.30.
 */
using UnityEngine;

public class HorseArmor_Skill : PassiveSkillBase
{
	public HorseArmor_Skill()
	{
		skillID = ESkillID.SI_HORSEARMOR;
		skillType = ESkillType.ST_PASSIVE;
		statEffected = EUnitStatistic.USTAT_DEFENSE;
		addStatAmount = .30f;
	}
}
