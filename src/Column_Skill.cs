/*
 * Melee base-attack skill with ID SI_COLUMN; it sets only these fields.
 */
using UnityEngine;

public class Column_Skill : MeleeAttackSkillBase {

	public Column_Skill()
	{
		skillID 		= ESkillID.SI_COLUMN;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
