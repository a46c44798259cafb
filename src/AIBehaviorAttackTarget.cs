/*
 * Decides whether a unit can hit its target now or must close in first, then hands off to a
 * ClAIStateAttack state or to AIBehaviorApproachTarget. The stored range is the attack range plus
 * both unit radii, and centre-to-centre distance is compared against it. A dead target, or a lost
 * one, sends the owner back to AIBehaviorAttackMove toward finalDestLocation. Only the target-lost
 * cell of the static table is filled, so the other handlers run only through direct calls.
 */
using UnityEngine;

public class AIBehaviorAttackTarget : AIBehavior
{
	#region state transition
	static System.Action<AIBehavior, EventArgs>[,] transitions;
	
	static AIBehaviorAttackTarget()
	{
		transitions = new System.Action<AIBehavior, EventArgs>[78, 14];
		transitions[0, 5] = TTargetLost;
	}
	#endregion
	
	#region member variables
	BaseUnit	target;
	float	range;
	#endregion
		
	#region constructors/distructor
	public AIBehaviorAttackTarget( BaseUnit owner, BaseUnit target, float range ) : base( owner )
	{
		this.type = EBehaviorType.BT_ATTACKTARGET;
		this.target = target;
		// For example, attack range 1.0 with radii 0.5 and 0.5 gives a range of 2.0.
		this.range = range + owner.unitRadius + target.unitRadius;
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
		return "AttackTarget";
	}
	#region transition methods
	static void TApproach( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorAttackTarget).Approach( args );
	}
		
	static void TAttack( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorAttackTarget).Attack( args );
	}
	
	static void TTargetDied( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorAttackTarget).TargetDied( args );
	}
	
	static void TTargetLost( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorAttackTarget).TargetLost( args );
	}
	#endregion
	
	#region utilities
	protected override void RegisterEventListeners() { owner.checkTargetRange = true; }
	protected override void DeregisterEventListeners() { owner.checkTargetRange = false; }
	
	protected override void OnBeginBehavior()
	{
		owner.unitCommandState = EUnitCommandState.UCS_ATTACK_TARGET;
		// if target is within range, attack immediately
		// otherwise, approach
		Vector3 diff = owner.transform.position - target.transform.position;
		// Comparing squared lengths avoids a square root. With range 2.0 and a 3.0 gap, dist is
		// 1.0, which is not under 0.75, so the unit approaches. At a 2.5 gap, dist is 0.5; if both
		// small-tile index differences are at most 1 and bTILECHECK is true, the unit attacks
		// without moving.
		if( diff.sqrMagnitude > range * range )
		{
			float dist = diff.magnitude - range;
			int xDiffTarg = Mathf.Abs(target.smallTileIndexX - owner.smallTileIndexX);
			int zDiffTarg = Mathf.Abs(target.smallTileIndexZ - owner.smallTileIndexZ);
			// 가까이 있으면 바로 공격 함. 경로 못찾은 상태에서 반복적으로 공격시도하면 게임 튕길 수 있음.
			// 용기사랑 kields 가 본부 공격할 때 문제가 많았었음 ㅡㅡ;
			if( xDiffTarg <= 1 && zDiffTarg <= 1 && dist < 0.75f && owner.bTILECHECK == true )
			{
				// 타겟하고의 거리가 타일 하나보다 작을 때는 바로 공격
				// 용기사랑 킬드는 발을 묶어놓았기 때문에 타일체크 예외
				Attack( EventArgs.none );
				return;
			}
			
			Approach( EventArgs.none );
		}
		else
		{
			Attack( EventArgs.none );
		}
	}
	
	void Approach( EventArgs args )
	{
		// The radius-padded range is passed on, so AIBehaviorApproachTarget stops at this same
		// reach.
		owner.controller.currentBehavior.DoTransition( new AIBehaviorApproachTarget( owner, target, range ) );
	}
	
	void Attack( EventArgs args )
	{
		// A target that is already dead goes straight to TargetDied and no attack state starts.
		if( target.unitState == EUnitState.US_DEAD )
		{
			// keep trying to do stuff
			TargetDied( new EventArgs() );
		}
		else
		{
			DoTransition( new ClAIStateAttack( owner, target ) );
		}
	}
	
	protected virtual void TargetLost( EventArgs args )
	{
		SwitchTarget( null );
		owner.checkSight = true;
		owner.controller.currentBehavior.DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	public override void TargetDied( EventArgs args )
	{
		owner.controller.currentBehavior.DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	protected void SwitchTarget( BaseUnit newTarget )
	{
		target = newTarget;
		// A null target gives targetID 0 through the implicit bool conversion.
		owner.targetID = ( target ) ? target.ID : 0;
		owner.SetTarget( newTarget );
	}
	#endregion
}
