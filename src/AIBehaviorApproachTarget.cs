/*
 * Moves a unit toward its target by asking the owner, as a MobileUnit, for a path and then handing
 * movement to a ClAIStateMoveTo state. A static 78 by 14 table maps cells to static wrappers, and
 * each wrapper casts the behavior back to this class and calls the matching instance method. Path
 * results go to PathReady, and repath events run the start logic again. Losing the target leads to
 * AIBehaviorAttackMove, and being hit by an enemy leads to AIBehaviorAttackTarget. SwitchTarget
 * keeps the local target, owner.targetID and the owner's own target in step.
 */
using UnityEngine;

public class AIBehaviorApproachTarget : AIBehavior
{
	#region state transition
	/// <summary>
	/// Every instance shares this table. Cells left null have no handler in this behavior.
	/// </summary>
	static System.Action<AIBehavior, EventArgs>[,] transitions;
	
	static AIBehaviorApproachTarget()
	{
		transitions = new System.Action<AIBehavior, EventArgs>[78, 14];
		transitions[0, 0] = TPathReady;
		transitions[0, 2] = TRepath;	// may want to replace path
		transitions[0, 5] = TTargetLost;
		transitions[0, 8] = TAttack;
	}
	#endregion
		
	private BaseUnit	target;
	/// <summary>
	/// This is the stop distance given to ClAIStateMoveTo. When AIBehaviorAttackTarget.Approach
	/// builds this behavior, the value already includes both unit radii.
	/// </summary>
	private float	range;
	#region constructors/distructor
	public AIBehaviorApproachTarget( BaseUnit owner, BaseUnit target, float range ) : base( owner )
	{
		this.type = EBehaviorType.BT_APPROACHTARGET;
		this.target = target;
		this.range = range;
		// Sight checks are on while approaching. Attack turns them off and TargetLost turns them
		// back on.
		owner.checkSight = true;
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
		return "ApproachTarget";
	}
	#region transition methods
	private static void TPathReady( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorApproachTarget).PathReady( args );
	}
	
	private static void TRepath( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorApproachTarget).Repath( args );
	}

	private static void TAttack( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorApproachTarget).Attack( args );
	}
	
	private static void TTargetLost( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorApproachTarget).TargetLost( args );
	}
	#endregion
	
	#region utilities
	/// <summary>
	/// checkTargetRange is on only between registration and deregistration of this behavior.
	/// </summary>
	protected override void RegisterEventListeners() { owner.checkTargetRange = true; }
	protected override void DeregisterEventListeners() { owner.checkTargetRange = false; }
	
	protected override void OnBeginBehavior()
	{
		// if target has died, transition on target lost
		if( target == null )
		{
			owner.controller.SendEvent( EEventType.EVT_TARGET_LOST, EventArgs.none );
		}
		else
		{
			// The cast assumes the owner is a MobileUnit. A registered request only clears
			// isPathBlocked and then waits for PathReady. A clear straight line moves at the unit
			// directly. Any result not listed posts EVT_NO_PATH_AVAILABLE and leaves isPathBlocked
			// as it was.
			switch( (owner as MobileUnit).RequestPathToPosition( target.transform.position ) )
			{
			case REQUEST_PATH_RESULT.RPR_REGISTERED:
				owner.isPathBlocked = false;
				break;
			case REQUEST_PATH_RESULT.RPR_STRAIGHT_PATH_IS_CLEAR:
				DoTransition( new ClAIStateMoveTo( owner, new ClMoveTargetUnit( target ), range ) );
				owner.isPathBlocked = false;
				break;
			case REQUEST_PATH_RESULT.RPR_AT_DESTINATION:
				owner.controller.SendEvent( EEventType.EVT_REACHED_DESTINATION );
				owner.isPathBlocked = false;
				break;
			default:
				owner.controller.SendEvent( EEventType.EVT_NO_PATH_AVAILABLE );
				break;
			}
		}
	}
	
	private void PathReady( EventArgs args )
	{
		// If the target died while the path was being found, the result is dropped.
		if( target == null || target.unitState == EUnitState.US_DEAD )
		{
			return;
		}
		
		PathEventArgs pathArgs = args as PathEventArgs;
		// An empty path falls back to steering straight at the unit. A non-empty path is followed
		// with the target's transform attached.
		if( pathArgs.path.Count > 0 )
		{
			DoTransition( new ClAIStateMoveTo( owner, new ClMoveTargetPath( pathArgs.path, target.transform ), range ) );
		}
		else
		{
			DoTransition( new ClAIStateMoveTo( owner, new ClMoveTargetUnit( target ), range ) );
		}
	}
	
	private void Repath( EventArgs args )
	{
		owner.checkSight = true;
		
		// The start logic is skipped while the owner is already in
		// battleMain.listSearchRequestUnits, so the same unit is not requested a second time.
		if( false == owner.battleMain.listSearchRequestUnits.Contains(owner as MobileUnit))
		{
			OnBeginBehavior();
		}
	}
	
	protected virtual void AttackTarget()
	{
		owner.controller.currentBehavior.DoTransition( new AIBehaviorAttackTarget( owner, target, owner.attackRange_SCALED ) );
	}
	
	protected virtual void Attack( EventArgs args )
	{
		owner.checkSight = false;
		BaseUnit attacker = (args as AttackEventArgs).attacker;
		// Null attackers and attackers on the owner's own team are ignored, and checkSight stays
		// off in either case.
		if( attacker != null && attacker.teamType != owner.teamType )
		{
			SwitchTarget( attacker );
			AttackTarget();
		}
	}
	
	protected virtual void TargetLost( EventArgs args )
	{
		SwitchTarget( null );
		owner.checkSight = true;
		// The unit returns to attack-moving toward the finalDestLocation set by its top-level
		// behavior.
		owner.controller.currentBehavior.DoTransition( new AIBehaviorAttackMove( owner, owner.finalDestLocation ) );
	}
	
	protected void SwitchTarget( BaseUnit newTarget )
	{
		target = newTarget;
		// This relies on the implicit bool conversion of target, so a null target stores targetID
		// 0.
		owner.targetID = ( target ) ? target.ID : 0;
		owner.SetTarget( newTarget );
	}
	#endregion
}
