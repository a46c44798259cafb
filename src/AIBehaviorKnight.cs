/*
 * Acts as the top-level behavior for a knight unit. It fixes a destination ahead of the unit and
 * starts an AIBehaviorAttackMove. Its table then routes events raised while child behaviors run.
 * Reaching a target's position starts AIBehaviorAttackTarget. A dead target, the end of a plain
 * move, or losing range while in US_BASE_ATTACK all resume the attack-move toward
 * finalDestLocation. Being attacked is routed to a handler with an empty body, so that event
 * changes nothing.
 */
using UnityEngine;

public class AIBehaviorKnight : AIBehavior
{
	#region state transition
	static System.Action<AIBehavior, EventArgs>[,] transitions;
	
	static AIBehaviorKnight()
	{
		transitions = new System.Action<AIBehavior, EventArgs>[78, 14];
		transitions[0, 13] = TVictory;
		transitions[1, 3] = TMove_ReachDestination;
		transitions[1, 4] = TAttackTarget_TargetDied;
		transitions[1, 13] = TVictory;
		transitions[2, 4] = TAttackTarget_TargetDied;
		transitions[2, 13] = TVictory;
		transitions[3, 3] = TApproachTarget_ReachDestination;
		transitions[3, 4] = TAttackTarget_TargetDied;
		transitions[3, 13] = TVictory;
		transitions[4, 4] = TAttackTarget_TargetDied;
		transitions[4, 6] = TAttackTarget_TargetOutOfRange;
		transitions[4, 12] = TAttackTarget_TargetAttacked;
		transitions[4, 13] = TVictory;
	}
	#endregion
	
	/// <summary>
	/// This is the distance ahead of the starting position at which the final destination is
	/// placed.
	/// </summary>
	protected float distance;
	
	#region constructors/distructor
	public AIBehaviorKnight( BaseUnit owner, float dis ) : base( owner )
	{
		this.type = EBehaviorType.BT_KNIGHT;
		distance = dis;		
		// For example, at (2,0,0) facing (1,0,0) with distance 10, finalDestLocation is (12,0,0).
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
		return "Knight";
	}
	#region transition methods
	static void TSeeTarget( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorKnight).SeeTarget( args );
	}
	static void TApproachTarget_ReachDestination( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorKnight).ApproachTarget_ReachDestination( args );
	}
	static void TAttackTarget_TargetAttacked( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorKnight).AttackTarget_TargetAttacked( args );
	}
	static void TMove_ReachDestination( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorKnight).Move_ReachDestination( args );
	}
	static void TAttackTarget_TargetDied( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorKnight).AttackTarget_TargetDied( args );
	}
	static void TAttackTarget_TargetOutOfRange( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorKnight).AttackTarget_TargetOutOfRange( args );
	}
	static void TVictory( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorKnight).Victory( args );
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
		// The first attack-move uses the float-distance overload, and later ones use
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
		// The radii are added inside AIBehaviorAttackTarget, not here.
		DoTransition( new AIBehaviorAttackTarget( owner, owner.targetUnit, owner.attackRange_SCALED ) );
	}
	
	/// <summary>
	/// The table sends the attacked event here, and the empty body means it changes neither
	/// behavior nor target.
	/// </summary>
	public void AttackTarget_TargetAttacked( EventArgs args )
	{
	}
	
	public void Move_ReachDestination( EventArgs args )
	{
		// When a plain move ends, the unit goes back to attack-moving toward its final
		// destination.
		DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	public void AttackTarget_TargetDied( EventArgs args )
	{		
		DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	public override void AttackTarget_TargetOutOfRange( EventArgs args )
	{
		// Range loss is acted on only while the owner is in US_BASE_ATTACK.
		if( owner.unitState == EUnitState.US_BASE_ATTACK )
		{
			DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
		}
	}
	
	#endregion
}
