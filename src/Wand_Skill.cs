/*
 * Straight-shot ranged base attack with ID SI_WAND; it sets only its identifying fields.
 */
using UnityEngine;

public class Wand_Skill : RangedAttackSkillBase {

	public Wand_Skill()
	{
		skillID 		= ESkillID.SI_WAND;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_RANGE;
		shotType		= EShotType.ST_STRAIGHT;
	}

}
