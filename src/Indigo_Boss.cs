/*
 * Ranged boss with three skill tiers: zero hour first, then gravity field, then the primary
 * attack. InitSkills caches both secondary skills, OnUpdate picks the highest ready tier between
 * animations, and AnimEventBaseAttack fires the attack delegate and rolls the crit flag for the
 * next hit.
 */
using UnityEngine;

public class Indigo_Boss : RangedBaseUnit
{

	public Indigo_Boss()
	{
		unitID 				= EUnitID.C_Act_Boss_6;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;
		
	}

	protected SkillBase gravityField_Skill;
	protected SkillBase zeroHour_Skill;

	/// <summary>
	/// Both skills must be present in Skills, or OnUpdate dereferences null. When an ID appears
	/// more than once, the later entry overwrites the earlier one.
	/// </summary>
	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_GRAVITYFIELD) {
				gravityField_Skill = skill;
			}
			else if(skill.SKILLID == ESkillID.SI_ZEROHOUR) {
				zeroHour_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// Zero hour takes priority and replaces any other skill, gravity field included, once no
		// animation is playing.
		if(zeroHour_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			if(currentSkill.SKILLID != zeroHour_Skill.SKILLID) {
				SwitchCurrentSkill(zeroHour_Skill);
			}
		}
		else if(!zeroHour_Skill.bSkillReady && gravityField_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			// Gravity field is used only while zero hour is on cooldown.
			if(currentSkill.SKILLID != gravityField_Skill.SKILLID) {
				SwitchCurrentSkill(gravityField_Skill);
			}
		}
		else if(!gravityField_Skill.bSkillReady && !zeroHour_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// The primary skill comes back only when both secondary skills are on cooldown.
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate (deltaTime);
	}

	public override void AnimEventBaseAttack (int param)
	{
		if(BaseAttack_Delegate != null)
		{
			damageDealt = BaseAttack_Delegate(targetUnit);
		}
		
		isNextAttackCrit = false;
		// Example: critChance 0.5 gives critMaxRange 50, so rolls 0 to 50 of 0 to 99 mark the next
		// attack as a crit.
		critMaxRange = (int)(100 * critChance);
		critRandomNum = Random.Range(0,100);
		if(critRandomNum <= critMaxRange) {
			isNextAttackCrit = true;
		}
	}
}
