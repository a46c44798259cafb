/*
 * Melee base-attack skill with ID SI_BASTARDSWORD; it sets only these three fields.
 */
using UnityEngine;

public class BastardSword_Skill : MeleeAttackSkillBase {

	public BastardSword_Skill()
	{
		skillID 		= ESkillID.SI_BASTARDSWORD;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}
}
