/*
 * Melee base-attack skill with ID SI_DAGGER; it sets only these fields.
 */
using UnityEngine;

public class Dagger_Skill : MeleeAttackSkillBase {

	public Dagger_Skill()
	{
		skillID 		= ESkillID.SI_DAGGER;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}
}
