/*
 * Runs an elementalist unit through a shared table of event handlers. The constructor stores a
 * forward destination on the owner. Beginning the behavior starts an attack-move, and table
 * entries switch between attacking the target and resuming the move to that destination. Static
 * wrappers cast the behavior back to this class before dispatching. The table's death entries call
 * TargetDied, an empty override. So AttackTarget_TargetDied, which checks the dead unit against
 * the target, is not reached through the table.
 */
using System;

public class AIBehaviorElementalist : AIBehavior
{
	private static Action<AIBehavior, EventArgs>[,] transitions;
	
	protected override Action<AIBehavior, EventArgs>[,] Transitions
	{
		get
		{
			return transitions;
		}
	}

	protected float distance;
	public AIBehaviorElementalist(BaseUnit owner, float dis) : base(owner)
	{
		type = EBehaviorType.BT_ELEMENTALIST;
		distance = dis;

		// The destination is kept on the owner for later transitions. For example, an owner at
		// (0,0,0) facing +z with dis 8 gets (0,0,8).
		owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * distance;
	}

	static AIBehaviorElementalist()
	{
		// Twelve cells are filled. Unlike the archer table, row 3 also maps column 6 to the
		// out-of-range handler.
		Action<AIBehavior, EventArgs>[,] table = new Action<AIBehavior, EventArgs>[78, 14];
		table[0, 13] = TVictory;
		table[1, 4] = TAttackTarget_TargetDied;
		table[1, 13] = TVictory;
		table[2, 4] = TAttackTarget_TargetDied;
		table[2, 13] = TVictory;
		table[3, 3] = TApproachTarget_ReachDestination;
		table[3, 4] = TAttackTarget_TargetDied;
		table[3, 6] = TAttackTarget_TargetOutOfRange;
		table[3, 13] = TVictory;
		table[4, 4] = TAttackTarget_TargetDied;
		table[4, 6] = TAttackTarget_TargetOutOfRange;
		table[4, 13] = TVictory;
		transitions = table;
	}
	
	public override string GetDescription() { return "Elementalist"; }

    #region Static Transitions
    private static void TSeeTarget(AIBehavior b, EventArgs args)						{ (b as AIBehaviorElementalist).SeeTarget(args); }
    private static void TApproachTarget_ReachDestination(AIBehavior b,EventArgs args)	{ (b as AIBehaviorElementalist).ApproachTarget_ReachDestination(args); }
    /// <summary>
    /// This wrapper forwards to TargetDied, not to AttackTarget_TargetDied, so death events in rows
    /// 1 through 4 end in an empty method.
    /// </summary>
    private static void TAttackTarget_TargetDied(AIBehavior b, EventArgs args)			{ (b as AIBehaviorElementalist).TargetDied(args); }
    private static void TAttackTarget_TargetOutOfRange(AIBehavior b, EventArgs args)	{ (b as AIBehaviorElementalist).AttackTarget_TargetOutOfRange(args); }
    private static void TVictory(AIBehavior b, EventArgs args)							{ (b as AIBehaviorElementalist).Victory(args); }
    #endregion

    #region Event Handling
    protected override void RegisterEventListeners() { }
    protected override void DeregisterEventListeners() { }
	#endregion
	
	#region Behavior
	protected override void OnBeginBehavior()
	{
		owner.unitCommandState = EUnitCommandState.UCS_NONE;
		
		// The float overload receives the raw distance; later transitions pass the stored vector.
		DoTransition(new AIBehaviorAttackMove(owner, distance)); 
	}
	
	protected override void OnEndBehavior()
	{
	}

    public override void SeeTarget(EventArgs args)
    {
    }

	public override void ApproachTarget_ReachDestination(EventArgs args)
    {
		DoTransition(new AIBehaviorAttackTarget(owner, owner.targetUnit, owner.attackRange_SCALED));
	}
	
    public void AttackTarget_TargetDied(EventArgs args)
    {
		DeathEventArgs argument = args as DeathEventArgs;
		// Only the death of the current target resumes the move.
		if(argument.deadUnit == owner.targetUnit)
		{
			DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
		}
    }

	public override void AttackTarget_TargetOutOfRange(EventArgs args)
	{		
		// The transition happens only while the owner is in US_BASE_ATTACK.
		if (owner.unitState == EUnitState.US_BASE_ATTACK)
		{
			DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
		}
	}

	/// <summary>
	/// This override is the target of the table's death entries, and its body does nothing.
	/// </summary>
	public override void TargetDied(EventArgs args) {}
	#endregion
	
}
