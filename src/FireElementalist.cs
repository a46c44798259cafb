/*
 * CombatElementalist that switches from its primary skill to ignition whenever ignition is ready,
 * even in the middle of an animation. It returns to the primary skill only once ignition is
 * unavailable and no animation is playing. InitSkills must run first to set ignition_Skill.
 */
using UnityEngine;

public class FireElementalist : CombatElementalist
{
	protected SkillBase ignition_Skill;

	public FireElementalist()
	{
		unitID = EUnitID.C_FIREELEMENTALIST;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach (SkillBase skill in Skills)
		{
			if (skill.SKILLID == ESkillID.SI_IGNITION)
			{
				ignition_Skill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		if (ignition_Skill.bSkillReady)
		{
			if (currentSkill.SKILLID == primarySkill.SKILLID)
			{
				SwitchCurrentSkill(ignition_Skill);
			}
		}
		else if (!ignition_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
