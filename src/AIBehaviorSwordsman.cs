/*
 * Acts as the top-level behavior for a swordsman unit. It fixes a final destination ahead of the
 * unit, starts an AIBehaviorAttackMove, and reacts through its table to events raised while child
 * behaviors run. Reaching a target's position starts AIBehaviorAttackTarget. A dead target, or
 * losing range while in US_BASE_ATTACK, resumes the attack-move toward finalDestLocation. Several
 * table cells route to Victory.
 */
using UnityEngine;

public class AIBehaviorSwordsman : AIBehavior
{
	#region state transition
	static System.Action<AIBehavior, EventArgs>[,] transitions;
	
	static AIBehaviorSwordsman()
	{
		transitions = new System.Action<AIBehavior, EventArgs>[78, 14];
		transitions[0, 13] = TVictory;
		transitions[1, 4] = TAttackTarget_TargetDied;
		transitions[1, 13] = TVictory;
		transitions[2, 4] = TAttackTarget_TargetDied;
		transitions[2, 13] = TVictory;
		transitions[3, 3] = TApproachTarget_ReachDestination;
		transitions[3, 4] = TAttackTarget_TargetDied;
		transitions[3, 13] = TVictory;
		transitions[4, 4] = TAttackTarget_TargetDied;
		transitions[4, 6] = TAttackTarget_TargetOutOfRange;
		transitions[4, 13] = TVictory;
	}
	#endregion
	
	/// <summary>
	/// This is the distance ahead of the starting position used for the final destination.
	/// </summary>
	protected float distance;
	
	#region constructors/distructor
	public AIBehaviorSwordsman( BaseUnit owner, float dis ) : base( owner )
	{
		this.type = EBehaviorType.BT_SWORDSMAN;
		distance = dis;
		// For example, at (0,0,5) facing (0,0,-1) with distance 5, finalDestLocation is (0,0,0).
		owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * distance;
	}
	#endregion

	#region accessors
	protected override System.Action<AIBehavior, EventArgs>[,] Transitions
	{
		get
		{
			return transitions;
		}
	}
	#endregion
	
	
	public override string GetDescription()
	{
		return "Swordsman";
	}
	#region transition methods
	static void TSeeTarget( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorSwordsman).SeeTarget( args );
	}
	static void TApproachTarget_ReachDestination( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorSwordsman).ApproachTarget_ReachDestination( args );
	}
	static void TAttackTarget_TargetDied( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorSwordsman).AttackTarget_TargetDied( args );
	}
	static void TAttackTarget_TargetOutOfRange( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorSwordsman).AttackTarget_TargetOutOfRange( args );
	}

	static void TVictory( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorSwordsman).Victory( args );
	}
	#endregion
	
	#region utilities
	protected override void RegisterEventListeners()
	{
	}
	
	protected override void DeregisterEventListeners()
	{
	}
	
	protected override void OnBeginBehavior()
	{
		owner.unitCommandState = EUnitCommandState.UCS_NONE;
		// This first attack-move takes the float distance. The handlers below use the stored
		// finalDestLocation.
		DoTransition( new AIBehaviorAttackMove( owner, distance ) );
	}
	
	protected override void OnEndBehavior()
	{
	}
	
	public override void SeeTarget( EventArgs args )
	{
	}
	
	public override void ApproachTarget_ReachDestination( EventArgs args )
	{
		// AIBehaviorAttackTarget adds both unit radii to attackRange_SCALED itself.
		DoTransition( new AIBehaviorAttackTarget( owner, owner.targetUnit, owner.attackRange_SCALED ) );
	}
	
	public void AttackTarget_TargetDied( EventArgs args )
	{		
		DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	public override void AttackTarget_TargetOutOfRange( EventArgs args )
	{
		// Out-of-range events are ignored unless the owner is in US_BASE_ATTACK.
		if( owner.unitState == EUnitState.US_BASE_ATTACK )
		{
			DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
		}
	}
	#endregion
}
