/*
 * Melee base-attack skill with ID SI_SCIMITAR; it sets only these fields.
 */
using UnityEngine;

public class Scimitar_Skill : MeleeAttackSkillBase {

	public Scimitar_Skill()
	{
		skillID 		= ESkillID.SI_SCIMITAR;
		skillType 		= ESkillType.ST_BASEATTACK;
		damageType		= EDamageType.DT_MELEE;
	}

}
