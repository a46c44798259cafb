/*
 * Melee base-attack skill with ID SI_MACE; it sets only these fields.
 */
using UnityEngine;

public class Mace_Skill : MeleeAttackSkillBase {

	public Mace_Skill()
	{
		skillID 		= ESkillID.SI_MACE;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}
}
