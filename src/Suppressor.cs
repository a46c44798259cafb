/*
 * Paladin unit that prefers its shield dash skill to its primary attack. While it moves toward a
 * target that is out of range and the dash is ready, it forces the run clip. Skill switching in
 * either direction happens only when no animation is playing, and InitSkills must have stored the
 * SI_SHIELDDASH skill before OnUpdate runs.
 */
using UnityEngine;

public class Suppressor : Paladin
{
	protected SkillBase shieldDash_Skill;

	public Suppressor()
	{
		unitID = EUnitID.C_SUPPRESSOR;
	}

	public override void Awake()
	{
		base.Awake();
		base.animation["attack"].wrapMode = WrapMode.Once;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach (SkillBase skill in Skills)
		{
			if (skill.SKILLID == ESkillID.SI_SHIELDDASH)
			{
				shieldDash_Skill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		// Checking whether run is enabled stops the cross-fade from being restarted in every frame
		// while the clip is already playing.
		if (unitState == EUnitState.US_MOVE && !IsInTargetRange(0) && shieldDash_Skill.bSkillReady && !base.animation["run"].enabled)
		{
			CrossFadeAnim("run");
		}
		if (shieldDash_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
		{
			if (currentSkill.SKILLID == primarySkill.SKILLID)
			{
				SwitchCurrentSkill(shieldDash_Skill);
			}
		}
		else if (!shieldDash_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
