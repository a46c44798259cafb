/*
 * Boss form that keeps its transform skill as the current skill and rolls a crit for each base
 * attack. InitSkills finds SI_TRANSFORM, OnUpdate switches to it whenever no animation is playing,
 * and AnimEventBaseAttack runs the attack delegate and then rolls for the next hit.
 */
using UnityEngine;

public class BlackHumanForm_Boss : RangedBaseUnit
{
	/// <summary>
	/// The first SI_TRANSFORM entry in Skills is the one kept, because the loop breaks on it.
	/// </summary>
	public SkillBase transform_skill;

	public BlackHumanForm_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_8_Human;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;
		
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_TRANSFORM) {
				transform_skill = skill;
				break;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// Whenever no animation plays and the current skill is not the transform skill, the boss
		// switches to it.
		if(!currentSkill.bPlayingAnimation) {
			if(currentSkill.SKILLID != transform_skill.SKILLID) {
				SwitchCurrentSkill(transform_skill);
			}
		}
		else if(currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate (deltaTime);
	}
	public override void AnimEventBaseAttack (int param)
	{
		if(BaseAttack_Delegate != null)
		{
			// Invokes every handler added to the delegate; damageDealt receives the return value
			// of the last handler.
			damageDealt = BaseAttack_Delegate(targetUnit);
		}
		
		isNextAttackCrit = false;
		// Example: critChance 0.25 gives critMaxRange 25, and Random.Range(0,100) yields 0 to 99,
		// so rolls 0 through 25 mark the next attack as a crit.
		critMaxRange = (int)(100 * critChance);
		critRandomNum = Random.Range(0,100);
		if(critRandomNum <= critMaxRange) {
			isNextAttackCrit = true;
		}
	}
}
