/*
 * Melee base-attack skill with ID SI_LONGSPEAR; it sets only these fields.
 */
using UnityEngine;

public class Longspear_Skill : MeleeAttackSkillBase {

	public Longspear_Skill()
	{
		skillID 		= ESkillID.SI_LONGSPEAR;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
