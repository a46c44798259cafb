/*
 * Melee base-attack skill with ID SI_DRAGONSWORD; it sets only its identifying fields.
 */
using UnityEngine;

public class DragonSword_Skill : MeleeAttackSkillBase {

	public DragonSword_Skill()
	{
		skillID 		= ESkillID.SI_DRAGONSWORD;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
