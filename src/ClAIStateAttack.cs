/*
 * Attack AI state: on entry it marks the owner as attacking, records the target's ID and starts a
 * base attack; on exit it clears the attacking flag.
 */
using UnityEngine;

public class ClAIStateAttack: AIState
{
	public ClAIStateAttack(BaseUnit owner, BaseUnit target): base(owner)
	{
		this.target = target;
	}
	
	private BaseUnit target;
	
	public override void OnEnterState()
	{
		// target must be non-null here, since its ID is read without a check.
		this.owner.isAttackTarget = true;
		this.owner.targetID = this.target.ID;
		this.owner.ChangeUnitState(EUnitState.US_BASE_ATTACK, false);
	}
	
	public override void OnExitState()
	{
		this.owner.isAttackTarget = false;
	}
	
	public override string GetDescription()
	{
		return "Attack";
	}
}
