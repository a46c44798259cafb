/*
 * Mage-class boss that alternates its primary skill with sand storm. OnUpdate switches to sand
 * storm only when it is ready, the primary skill is current and no animation is playing. It
 * returns to the primary skill once sand storm is unavailable, again only between animations.
 * InitSkills must set sandStorm_Skill first, and Awake makes the attack clip play once.
 */
using UnityEngine;

public class Yellow_Boss : RangedBaseUnit
{
	protected SkillBase sandStorm_Skill;

	public Yellow_Boss()
	{
		unitID = EUnitID.C_Act_Boss_3;
		unitClass = EUnitClass.UC_MAGE;
		spawnClass = unitClass;
		unitTag = UnitTag.Boss;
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
			if (skill.SKILLID == ESkillID.SI_SANDSTORM)
			{
				sandStorm_Skill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		if (sandStorm_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
		{
			if (currentSkill.SKILLID == primarySkill.SKILLID)
			{
				SwitchCurrentSkill(sandStorm_Skill);
			}
		}
		else if (!sandStorm_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}
}
