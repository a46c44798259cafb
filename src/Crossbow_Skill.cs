/*
 * Straight-shot ranged base attack with ID SI_CROSSBOW; it sets only its identifying fields.
 */
using UnityEngine;

public class Crossbow_Skill : RangedAttackSkillBase {

	public Crossbow_Skill()
	{
		skillID 		= ESkillID.SI_CROSSBOW;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_RANGE;
		shotType		= EShotType.ST_STRAIGHT;
	}

}
