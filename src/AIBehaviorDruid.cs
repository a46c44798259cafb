/*
 * Runs a druid unit through a shared table of event handlers. The constructor stores a destination
 * ahead of the owner. Beginning the behavior starts an attack-move, and table entries then switch
 * between attacking the owner's target and moving on toward the stored destination. Static
 * wrappers cast the behavior back to this class and call the matching instance method. Unlike
 * several sibling behaviors, the death handler here does not compare the dead unit with the
 * current target.
 */
using System;

public class AIBehaviorDruid : AIBehavior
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
	public AIBehaviorDruid(BaseUnit owner, float dis) : base(owner)
	{
		type = EBehaviorType.BT_DRUID;
		distance = dis;

		// The destination is written to the owner so that later transitions can read it. For
		// example, an owner at (2,0,0) facing +x with dis 5 gets (7,0,0).
		owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * distance;
	}

	static AIBehaviorDruid()
	{
		// Eleven cells are filled, and row 3 has no column-6 entry, so out-of-range events in that
		// row find a null cell.
		Action<AIBehavior, EventArgs>[,] table = new Action<AIBehavior, EventArgs>[78, 14];
		table[0, 13] = TVictory;
		table[1, 4] = TAttackTarget_TargetDied;
		table[1, 13] = TVictory;
		table[2, 4] = TAttackTarget_TargetDied;
		table[2, 13] = TVictory;
		table[3, 3] = TApproachTarget_ReachDestination;
		table[3, 4] = TAttackTarget_TargetDied;
		table[3, 13] = TVictory;
		table[4, 4] = TAttackTarget_TargetDied;
		table[4, 6] = TAttackTarget_TargetOutOfRange;
		table[4, 13] = TVictory;
		transitions = table;
	}

    public override string GetDescription() { return "Swordsman"; }

    #region Static Transitions
    private static void TSeeTarget(AIBehavior b, EventArgs args)						{ (b as AIBehaviorDruid).SeeTarget(args); }
    private static void TApproachTarget_ReachDestination(AIBehavior b,EventArgs args)	{ (b as AIBehaviorDruid).ApproachTarget_ReachDestination(args); }
    private static void TAttackTarget_TargetDied(AIBehavior b, EventArgs args)			{ (b as AIBehaviorDruid).AttackTarget_TargetDied(args); }
    private static void TAttackTarget_TargetOutOfRange(AIBehavior b, EventArgs args)	{ (b as AIBehaviorDruid).AttackTarget_TargetOutOfRange(args); }
    private static void TVictory(AIBehavior b, EventArgs args)							{ (b as AIBehaviorDruid).Victory(args); }
    #endregion

    #region Event Handling
    protected override void RegisterEventListeners() { }
    protected override void DeregisterEventListeners() { }
	#endregion
	
	#region Behavior
	protected override void OnBeginBehavior()
	{
		owner.unitCommandState = EUnitCommandState.UCS_NONE;
		
		// The float overload receives the raw distance; later transitions pass the stored vector
		// instead.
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
		// This runs for every death event routed here, whichever unit died, and sends the owner
		// back toward finalDestLocation.
		DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
    }

	public override void AttackTarget_TargetOutOfRange(EventArgs args)
	{
		// Out-of-range events act only while the owner is in US_BASE_ATTACK.
		if (owner.unitState == EUnitState.US_BASE_ATTACK)
		{
			DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
		}
	}
	#endregion
}
