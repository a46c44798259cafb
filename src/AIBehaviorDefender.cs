/*
 * Acts as the top-level behavior for a defending unit. It fixes a final destination ahead of the
 * unit, starts an AIBehaviorAttackMove, and reacts through its table to events raised while child
 * behaviors run. When a target's position is reached, AIBehaviorAttackTarget starts. A dead target
 * resumes the attack-move toward finalDestLocation, and so does losing range while in
 * US_BASE_ATTACK. Several table cells route to Victory.
 */
using UnityEngine;

public class AIBehaviorDefender : AIBehavior
{
	#region state transition
	static System.Action<AIBehavior, EventArgs>[,] transitions;
	
	static AIBehaviorDefender()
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
	/// This is how far ahead of the starting position the final destination lies.
	/// </summary>
	protected float distance;
	
	#region constructors/distructor
	public AIBehaviorDefender( BaseUnit owner, float dis ) : base( owner )
	{
		this.type = EBehaviorType.BT_DEFENDER;
		distance = dis;
		// For example, at (0,0,0) facing (0,0,1) with distance 8, finalDestLocation is (0,0,8).
		// Every recovery handler below returns to this point.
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
		return "Defender";
	}
	#region transition methods
	static void TSeeTarget( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDefender).SeeTarget( args );
	}
	static void TApproachTarget_ReachDestination( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDefender).ApproachTarget_ReachDestination( args );
	}
	static void TAttackTarget_TargetDied( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDefender).AttackTarget_TargetDied( args );
	}
	static void TAttackTarget_TargetOutOfRange( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDefender).AttackTarget_TargetOutOfRange( args );
	}
	static void TVictory( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDefender).Victory( args );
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
		// The start uses the AIBehaviorAttackMove overload that takes a float distance, while the
		// handlers below use the stored finalDestLocation.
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
