/*
 * Cyclops unit that can block flying units and swaps from its column skill to giant swing whenever
 * giant swing is ready. InitSkills stores the SI_GIANTSWING skill and calls UnAssignEvents on it.
 * OnUpdate needs that field set, and it returns to the primary skill once giant swing is
 * unavailable and no animation is playing.
 */
using UnityEngine;

public class Colossus : Cyclops
{
	protected SkillBase giantSwing_Skill;

	public Colossus()
	{
		unitID = EUnitID.C_COLOSSUS;
		bCanBlockFlying = true;
	}

	public override void Awake()
	{
		base.Awake();
		// The attack clip plays once instead of repeating.
		base.animation["attack"].wrapMode = WrapMode.Once;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach (SkillBase skill in Skills)
		{
			if (skill.SKILLID == ESkillID.SI_GIANTSWING)
			{
				giantSwing_Skill = skill;
				giantSwing_Skill.UnAssignEvents();
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		if (giantSwing_Skill.bSkillReady)
		{
			if (currentSkill.SKILLID == ESkillID.SI_COLUMN && !currentSkill.bPlayingAnimation)
			{
				SwitchCurrentSkill(giantSwing_Skill);
			}
		}
		else if (!giantSwing_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
