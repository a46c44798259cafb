/*
 * Registers a skill identity with no type and no events of its own.
 */
using UnityEngine;

public class Horse_Skill : SkillBase
{
	public Horse_Skill()
	{
		skillID = ESkillID.SI_HORSE;
		skillType = ESkillType.ST_NOTSET;
	}
}
