/*
 * A magic-damage, straight-shot base attack whose behaviour comes entirely from its base class.
 */
using UnityEngine;

public class Staff_Skill : RangedAttackSkillBase
{	
	public Staff_Skill() 
	{
	    skillID = ESkillID.SI_STAFF;
	    skillType = ESkillType.ST_BASEATTACK;
		damageType = EDamageType.DT_MAGIC;
		shotType = EShotType.ST_STRAIGHT;
	}
}
