/*
 * Boss form that uses only its primary skill and rolls crits on base attacks. OnUpdate returns to
 * the primary skill once an animation ends, and AnimEventBaseAttack runs the attack delegate and
 * then sets the crit flag for the next hit.
 */
using UnityEngine;

public class BlackSpiderForm_Boss : RangedBaseUnit
{
	public BlackSpiderForm_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_8_Spider;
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
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// Any other skill stays in place until its animation finishes.
		if(currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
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
		// Example: critChance 0.1 gives critMaxRange 10, so rolls 0 to 10 out of 0 to 99 set
		// isNextAttackCrit.
		critMaxRange = (int)(100 * critChance);
		critRandomNum = Random.Range(0,100);
		if(critRandomNum <= critMaxRange) {
			isNextAttackCrit = true;
		}
	}
}
