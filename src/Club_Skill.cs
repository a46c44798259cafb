/*
 * Melee base-attack skill with ID SI_CLUB; it sets only these fields.
 */
using UnityEngine;

public class Club_Skill : MeleeAttackSkillBase {

	public Club_Skill()
	{
		skillID 		= ESkillID.SI_CLUB;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
