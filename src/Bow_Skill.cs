/*
 * Straight-shot ranged base attack with ID SI_BOW; it sets only its identifying fields.
 */
using UnityEngine;

public class Bow_Skill : RangedAttackSkillBase {

	public Bow_Skill()
	{
		skillID 		= ESkillID.SI_BOW;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_RANGE;
		shotType		= EShotType.ST_STRAIGHT;
	}

}
