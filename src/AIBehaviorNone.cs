/*
 * Puts a unit back to idle unless it is dead, then signals the controller's current behavior done.
 * It refuses every event, so no handler table drives it.
 */
using System;
using UnityEngine;

public class AIBehaviorNone : AIBehavior
{
	bool resetOwnerTarget = false;
	
	public AIBehaviorNone(BaseUnit owner, bool resetOwnerTarget) : base(owner)
	{
	    type = EBehaviorType.BT_NONE;
		this.resetOwnerTarget = resetOwnerTarget;
	}

	protected override void OnBeginBehavior()
	{
		if(owner.unitState != EUnitState.US_DEAD)
		{
			// The flag passed in is handed on to the idle state.
			DoTransition(new ClAIStateIdle(owner, resetOwnerTarget));
		}
		
		if(owner.controller.currentBehavior != null)
			owner.controller.currentBehavior.OnDone();
	}
	
	public override bool OnEvent(EEventType eventType, EventArgs args)
	{
		// Every event is reported as unhandled.
		return false;
	}

    public override string GetDescription() { return "None"; }
}
