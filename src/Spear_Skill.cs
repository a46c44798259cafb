/*
 * Melee base-attack skill with ID SI_SPEAR; it sets only these fields.
 */
using UnityEngine;

public class Spear_Skill : MeleeAttackSkillBase {

	public Spear_Skill()
	{
		skillID 		= ESkillID.SI_SPEAR;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
