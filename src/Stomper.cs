/*
 * Titan unit that alternates its primary skill with the SI_EARTHQUAKE skill, which InitSkills
 * stores in it. Both directions of the switch wait until the current skill's animation has
 * finished, so neither one cuts off an attack in progress. OnUpdate relies on InitSkills having
 * found that skill, and Awake makes the attack clip play once.
 */
using UnityEngine;

public class Stomper : Titan
{
	protected SkillBase it;

	public Stomper()
	{
		unitID = EUnitID.C_STOMPER;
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
			if (skill.SKILLID == ESkillID.SI_EARTHQUAKE)
			{
				it = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		if (it.bSkillReady && !currentSkill.bPlayingAnimation)
		{
			if (currentSkill.SKILLID == primarySkill.SKILLID)
			{
				SwitchCurrentSkill(it);
			}
		}
		else if (!it.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
