/*
 * Follows the same attack-move-first flow as the other unit behaviors, with extra handling for
 * flight and retreat. Its table also sends blocked-path events to owner.PathBlocked and sends the
 * end of a plain move back to AIBehaviorAttackMove. When attacked while bDoRetreat is set, the
 * unit steps 5 units along the world x axis, away from the side it faces. When that move ends, it
 * resumes the attack-move toward finalDestLocation.
 */
using UnityEngine;

public class AIBehaviorDragonKnight : AIBehavior
{
	#region state transition
	static System.Action<AIBehavior, EventArgs>[,] transitions;
	
	static AIBehaviorDragonKnight()
	{
		transitions = new System.Action<AIBehavior, EventArgs>[78, 14];
		transitions[0, 13] = TVictory;
		transitions[1, 2] = TMove_PathBlocked;
		transitions[1, 3] = TMove_ReachDestination;
		transitions[1, 4] = TAttackTarget_TargetDied;
		transitions[1, 13] = TVictory;
		transitions[2, 2] = TMove_PathBlocked;
		transitions[2, 4] = TAttackTarget_TargetDied;
		transitions[2, 13] = TVictory;
		transitions[3, 2] = TMove_PathBlocked;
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
	/// This is how far ahead of the starting position the final destination is placed.
	/// </summary>
	protected float distance;
	
	#region constructors/distructor
	public AIBehaviorDragonKnight( BaseUnit owner, float dis ) : base( owner )
	{
		this.type = EBehaviorType.BT_DRAGONKNIGHT;
		distance = dis;		
		// finalDestLocation lies distance units along the starting facing. Every recovery handler
		// below returns to it.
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
		(b as AIBehaviorDragonKnight).SeeTarget( args );
	}
	static void TApproachTarget_ReachDestination( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDragonKnight).ApproachTarget_ReachDestination( args );
	}
	static void TAttackTarget_TargetAttacked( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDragonKnight).AttackTarget_TargetAttacked( args );
	}
	static void TMove_ReachDestination( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDragonKnight).Move_ReachDestination( args );
	}
	static void TAttackTarget_TargetDied( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDragonKnight).AttackTarget_TargetDied( args );
	}
	static void TAttackTarget_TargetOutOfRange( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDragonKnight).AttackTarget_TargetOutOfRange( args );
	}
	static void TVictory( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDragonKnight).Victory( args );
	}
	static void TMove_PathBlocked( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorDragonKnight).Move_PathBlocked( args );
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
		// The start uses the float-distance overload, not the stored finalDestLocation.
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
		// A flying owner only switches to US_LANDING here, and this call starts no attack
		// behavior.
		if( owner.bIsFlying )
		{
			owner.ChangeUnitState( EUnitState.US_LANDING, true );
		}
		else
		{
			DoTransition( new AIBehaviorAttackTarget( owner, owner.targetUnit, owner.attackRange_SCALED ) );
		}
	}
	
	public void AttackTarget_TargetAttacked( EventArgs args )
	{
		// The cast assumes the owner is a Knight. Without bDoRetreat the event is ignored.
		if( false == (owner as Knight).bDoRetreat )
			return;
		
		//.. 드래곤 기사면서 몬스터를 공격하는 타겟 일때
		if( ( owner.transform.forward.x ) > 0 )
		{
			DoTransition( new AIBehaviorMove( owner, owner.transform.position + new Vector3( 1, 0, 0 ) * -5, 0.0f ) );		
		}
		else if( ( owner.transform.forward.x ) < 0 )
		{
			DoTransition( new AIBehaviorMove( owner, owner.transform.position + new Vector3( 1, 0, 0 ) * 5, 0.0f ) );		
		}
	}
	
	public void Move_ReachDestination( EventArgs args )
	{
		// When a retreat or any other plain move ends, the unit resumes the attack-move.
		DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	public void AttackTarget_TargetDied( EventArgs args )
	{		
		DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	public override void AttackTarget_TargetOutOfRange( EventArgs args )
	{
		// Out-of-range events matter only while the owner is in US_BASE_ATTACK.
		if( owner.unitState == EUnitState.US_BASE_ATTACK )
		{
			DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
		}
	}
	
	public void Move_PathBlocked( EventArgs args )
	{
		// The blocking unit from BlockEventArgs is passed to the owner, and the current behavior
		// stays the same.
		owner.PathBlocked( (args as BlockEventArgs).blockUnit );
	}
	
	#endregion
}
