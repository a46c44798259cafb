/*
 * Idle AI state that can optionally drop the owner's target before switching the unit to idle. It
 * does no per-frame work.
 */
using UnityEngine;

public class ClAIStateIdle: AIState
{
	public ClAIStateIdle(BaseUnit owner, bool resetOwnerTarget): base(owner)
	{
		this.resetOwnerTarget = resetOwnerTarget;
	}
	
	private bool resetOwnerTarget;
	
	public override void OnEnterState()
	{
		// Clearing happens before the state change, so the idle state starts with no target.
		if (this.resetOwnerTarget)
		{
			this.owner.targetID = 0;
			this.owner.SetTarget(null);
		}
		this.owner.ChangeUnitState(EUnitState.US_IDLE, false);
	}
	
	public override void Update(float deltaTime)
	{
	}
	
	public override string GetDescription()
	{
		return "Idle";
	}
}
