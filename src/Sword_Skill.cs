/*
 * Melee base-attack skill with ID SI_SWORD; it sets only these fields.
 */
using UnityEngine;

public class Sword_Skill : MeleeAttackSkillBase {

	public Sword_Skill()
	{
		skillID 		= ESkillID.SI_SWORD;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
