/*
 * Ranged boss that resurrects allies when one is dead. InitSkills caches SI_RESURRECTION, OnUpdate
 * scans allies for a dead unit before choosing between resurrection and the primary skill, and
 * AnimEventBaseAttack fires the attack delegate and rolls the crit flag.
 */
using UnityEngine;

public class Jack_Boss : RangedBaseUnit
{

	public Jack_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_7;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;
		
	}

	protected SkillBase resurrection_Skill;

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_RESURRECTION) {
				resurrection_Skill = skill;
			}
		}
	}

	/// <summary>
	/// Recomputed at the start of every OnUpdate; it is kept as a field but read only within the
	/// same call.
	/// </summary>
	bool bAnyDead = false;
	public override void OnUpdate (float deltaTime)
	{
		bAnyDead = false;
		// Stops at the first dead ally; one is enough to allow resurrection.
		foreach(BaseUnit unit in allies) {
			if(unit.unitState == EUnitState.US_DEAD) {
				bAnyDead = true;
				break;
			}
		}

		// If resurrection is ready but no ally is dead, neither branch runs and the current skill
		// is kept.
		if(resurrection_Skill.bSkillReady && !currentSkill.bPlayingAnimation && bAnyDead) {
			if(currentSkill.SKILLID != resurrection_Skill.SKILLID) {
				SwitchCurrentSkill(resurrection_Skill);
			}
		}
		else if(!resurrection_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// Returns to primary once resurrection is on cooldown and no animation is playing.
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
		// Example: critChance 0.2 gives critMaxRange 20, so rolls 0 to 20 set isNextAttackCrit.
		critMaxRange = (int)(100 * critChance);
		critRandomNum = Random.Range(0,100);
		if(critRandomNum <= critMaxRange) {
			isNextAttackCrit = true;
		}
	}
}
