/*
 * Mage-class boss that picks among three skills by priority: meteor strike when it is ready,
 * otherwise thunder, otherwise the primary skill. It changes skills only when no animation is
 * playing. Its base attack applies damage through BaseAttack_Delegate and then rolls whether the
 * next attack will be a critical hit.
 */
using UnityEngine;

public class Violet_Boss : RangedBaseUnit
{
	protected SkillBase thunder_Skill;

	protected SkillBase meteorStrike_Skill;

	public Violet_Boss()
	{
		unitID = EUnitID.C_Act_Boss_7;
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
			if (skill.SKILLID == ESkillID.SI_THUNDER)
			{
				thunder_Skill = skill;
			}
			else if (skill.SKILLID == ESkillID.SI_METEORSTRIKE)
			{
				meteorStrike_Skill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		// Meteor strike is checked first, so when both special skills are ready it wins over
		// thunder.
		if (meteorStrike_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
		{
			if (currentSkill.SKILLID != meteorStrike_Skill.SKILLID)
			{
				SwitchCurrentSkill(meteorStrike_Skill);
			}
		}
		else if (!meteorStrike_Skill.bSkillReady && thunder_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
		{
			if (currentSkill.SKILLID != thunder_Skill.SKILLID)
			{
				SwitchCurrentSkill(thunder_Skill);
			}
		}
		else if (!thunder_Skill.bSkillReady && !meteorStrike_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate(deltaTime);
	}

	public override void AnimEventBaseAttack(int param)
	{
		if (BaseAttack_Delegate != null)
		{
			damageDealt = BaseAttack_Delegate(targetUnit);
		}
		isNextAttackCrit = false;
		// critChance is treated as a fraction, so a value of 0.25 gives a critMaxRange of 25.
		critMaxRange = (int)(100f * critChance);
		critRandomNum = Random.Range(0, 100);
		// Integer Random.Range excludes 100, so rolls run from 0 to 99. With a critMaxRange of 25,
		// the rolls 0 through 25 succeed, which is 26 values out of 100.
		if (critRandomNum <= critMaxRange)
		{
			isNextAttackCrit = true;
		}
	}
}
