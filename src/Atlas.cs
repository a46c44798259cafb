/*
 * Titan unit that alternates between its club skill and the impregnable skill as each becomes
 * usable. InitSkills has to run before OnUpdate, because OnUpdate reads impregSkill, and
 * InitSkills picks that skill out of Skills by SI_IMPREGNABLE.
 */
using UnityEngine;

public class Atlas : Titan
{
	protected SkillBase impregSkill;

	public Atlas()
	{
		unitID = EUnitID.C_ATLAS;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach (SkillBase skill in Skills)
		{
			if (skill.SKILLID == ESkillID.SI_IMPREGNABLE)
			{
				impregSkill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		if (impregSkill.bSkillReady)
		{
			// The switch waits until the club animation has finished, so a swing in progress is
			// not cut off.
			if (currentSkill.SKILLID == ESkillID.SI_CLUB && !currentSkill.bPlayingAnimation)
			{
				SwitchCurrentSkill(impregSkill);
			}
		}
		else if (!impregSkill.bSkillReady && currentSkill.SKILLID == ESkillID.SI_IMPREGNABLE)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
