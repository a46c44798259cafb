/*
 * Melee base-attack skill with ID SI_TREE; it sets only these fields.
 */
using UnityEngine;

public class Tree_Skill : MeleeAttackSkillBase {

	public Tree_Skill()
	{
		skillID 		= ESkillID.SI_TREE;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
