/*
 * Runs an archer unit through a per-class table of event handlers. The constructor fixes a
 * destination straight ahead. Beginning the behavior hands control to an attack-move, and the
 * table entries switch between attacking a target and resuming the move. Each handler is reached
 * through a static wrapper that casts the behavior back to this class before calling the instance
 * method. State shared with other behaviors lives on the owner unit, chiefly finalDestLocation and
 * targetUnit.
 */
using System;

public class AIBehaviorArcher : AIBehavior
{
	/// <summary>
	/// One table is shared by every instance of this class and is filled once by the static
	/// constructor.
	/// </summary>
	private static Action<AIBehavior, EventArgs>[,] transitions;

	protected override Action<AIBehavior, EventArgs>[,] Transitions
	{
		get
		{
			return transitions;
		}
	}

	protected float distance;

	public AIBehaviorArcher(BaseUnit owner, float dis) : base(owner)
	{
	    type = EBehaviorType.BT_ARCHER;
	    distance = dis;
	    // The destination is stored on the owner rather than on this behavior, so later
	    // transitions read it back. For example, an owner at (0,0,0) facing +z with dis 10 gets
	    // (0,0,10).
	    owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * distance;
	}

	static AIBehaviorArcher()
	{
		// Unset cells stay null. Only 11 of the 78 by 14 cells are filled, and column 13 maps to
		// TVictory in rows 0 through 4.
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

    public override string GetDescription() { return "Archer"; }

	#region Static Transitions
	private static void TSeeTarget(AIBehavior b, EventArgs args)					{ (b as AIBehaviorArcher).SeeTarget(args); }
	private static void TApproachTarget_ReachDestination(AIBehavior b,EventArgs args){ (b as AIBehaviorArcher).ApproachTarget_ReachDestination(args); }
	private static void TAttackTarget_TargetDied(AIBehavior b, EventArgs args)		{ (b as AIBehaviorArcher).AttackTarget_TargetDied(args); }
	private static void TAttackTarget_TargetOutOfRange(AIBehavior b, EventArgs args){ (b as AIBehaviorArcher).AttackTarget_TargetOutOfRange(args); }
	private static void TVictory(AIBehavior b, EventArgs args)						{ (b as AIBehaviorArcher).Victory(args); }
	#endregion

	#region Event Handling
	protected override void RegisterEventListeners() 
	{ 
	}
	
	protected override void DeregisterEventListeners() 
	{
	}
	#endregion
	
	#region Behavior
	protected override void OnBeginBehavior()
	{	
		owner.unitCommandState = EUnitCommandState.UCS_NONE;

		// This passes the raw float distance, while later transitions pass the stored destination
		// vector to the other constructor overload.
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
		// Attacks the owner's current targetUnit at its scaled attack range.
		DoTransition(new AIBehaviorAttackTarget(owner, owner.targetUnit, owner.attackRange_SCALED));
	}
	
    public void AttackTarget_TargetDied(EventArgs args)
    {
		DeathEventArgs argument = args as DeathEventArgs;
		// The death of any unit other than the current target leaves the behavior unchanged.
		if(argument.deadUnit == owner.targetUnit)
		{
			DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
		}
    }

	public override void AttackTarget_TargetOutOfRange(EventArgs args)
	{		
		// The move resumes only while the owner is in US_BASE_ATTACK; in any other state the event
		// is ignored.
		if (owner.unitState == EUnitState.US_BASE_ATTACK)
		{
			DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
		}
	}
	#endregion
}
