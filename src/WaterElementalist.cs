/*
 * GuardianElementalist that switches from its primary skill to water shield whenever the shield is
 * ready, without waiting for an animation to finish. It goes back to the primary skill only when
 * the shield is unavailable and no animation is playing. OnUpdate needs waterShield_Skill, which
 * InitSkills sets.
 */
using UnityEngine;

public class WaterElementalist : GuardianElementalist
{
	protected SkillBase waterShield_Skill;

	public WaterElementalist()
	{
		unitID = EUnitID.C_WATERELEMENTALIST;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach (SkillBase skill in Skills)
		{
			if (skill.SKILLID == ESkillID.SI_WATERSHIELD)
			{
				waterShield_Skill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		if (waterShield_Skill.bSkillReady)
		{
			if (currentSkill.SKILLID == primarySkill.SKILLID)
			{
				SwitchCurrentSkill(waterShield_Skill);
			}
		}
		else if (!waterShield_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
