/*
 * A passive defence skill that raises the owner's armor by addStatAmount as a fraction when
 * assigned. For example, armor 50 with 0.2 becomes 60.
 */
using UnityEngine;

public class StoneSkin_Skill : PassiveSkillBase
{
	public StoneSkin_Skill()
	{
	    skillID = ESkillID.SI_STONESKIN;
	    skillType = ESkillType.ST_PASSIVE;
		statEffected = EUnitStatistic.USTAT_DEFENSE;
	}
	
	public override void AssignEvents()
	{
		skillOwner.armor += skillOwner.armor * addStatAmount;
	}
}
