/*
 * Melee base-attack skill with ID SI_CUTLASS; it sets only these fields.
 */
using UnityEngine;

public class Cutlass_Skill : MeleeAttackSkillBase {

	public Cutlass_Skill()
	{
		skillID 		= ESkillID.SI_CUTLASS;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
