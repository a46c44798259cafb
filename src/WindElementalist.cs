/*
 * CombatElementalist that switches from its primary skill to hurricane whenever hurricane is
 * ready, even in the middle of an animation. It returns to the primary skill only once hurricane
 * is unavailable and no animation is playing. InitSkills must run first to set hurricane_Skill.
 */
using UnityEngine;

public class WindElementalist : CombatElementalist
{
	protected SkillBase hurricane_Skill;

	public WindElementalist()
	{
		unitID = EUnitID.C_WINDELEMENTALIST;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach (SkillBase skill in Skills)
		{
			if (skill.SKILLID == ESkillID.SI_HURRICANE)
			{
				hurricane_Skill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		if (hurricane_Skill.bSkillReady)
		{
			if (currentSkill.SKILLID == primarySkill.SKILLID)
			{
				SwitchCurrentSkill(hurricane_Skill);
			}
		}
		else if (!hurricane_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
