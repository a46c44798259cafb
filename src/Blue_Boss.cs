/*
 * Ranged boss with three skill tiers: water shield first, then water pillar, then the primary
 * attack. InitSkills caches both water skills, OnUpdate picks the highest ready tier whenever no
 * animation is playing, and AnimEventBaseAttack fires the attack delegate and rolls the next crit.
 */
using UnityEngine;

public class Blue_Boss : RangedBaseUnit
{

	public Blue_Boss()
	{
		unitID 				= EUnitID.C_Act_Boss_5;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;
		
	}

	protected SkillBase waterPillar_Skill;
	protected SkillBase waterShield_Skill;
	/// <summary>
	/// Both fields must be found here, or OnUpdate dereferences null. Duplicate IDs resolve to the
	/// last entry.
	/// </summary>
	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_WATERPILLAR) {
				waterPillar_Skill = skill;
			}
			else if(skill.SKILLID == ESkillID.SI_WATERSHIELD) {
				waterShield_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// The shield has priority and can replace any skill, including the pillar, once no
		// animation is playing.
		if(waterShield_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			if(currentSkill.SKILLID != waterShield_Skill.SKILLID) {
				SwitchCurrentSkill(waterShield_Skill);
			}
		}
		else if(!waterShield_Skill.bSkillReady && waterPillar_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			// The pillar is chosen only while the shield is on cooldown.
			if(currentSkill.SKILLID != waterPillar_Skill.SKILLID) {
				SwitchCurrentSkill(waterPillar_Skill);
			}
		}
		else if(!waterPillar_Skill.bSkillReady && !waterShield_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// Falls back to the primary skill only when both water skills are cooling down.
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
		// Example: critChance 0.3 gives critMaxRange 30, and rolls 0 to 30 set the crit flag.
		critMaxRange = (int)(100 * critChance);
		critRandomNum = Random.Range(0,100);
		if(critRandomNum <= critMaxRange) {
			isNextAttackCrit = true;
		}
	}
}
