/*
 * Runs a spearman unit through a shared table of event handlers. The constructor records a forward
 * destination on the owner. Beginning the behavior starts an attack-move, and table entries switch
 * between attacking the owner's target and resuming the move. Static wrappers cast the behavior
 * back to this class before calling its instance methods. Unlike the sibling behaviors, the
 * out-of-range handler resumes the move whatever state the owner is in.
 */
using System;

public class AIBehaviorSpearman : AIBehavior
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

	public AIBehaviorSpearman(BaseUnit owner, float dis) : base(owner)
	{
	    type = EBehaviorType.BT_SPEARMAN;
	    distance = dis;
	    // The destination is stored on the owner for later transitions. For example, an owner at
	    // (0,0,0) facing +z with dis 12 gets (0,0,12).
	    owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * distance;
	}

	static AIBehaviorSpearman()
	{
		// Twelve cells are filled, and rows 3 and 4 both route column 6 to the out-of-range
		// handler.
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

    public override string GetDescription() { return "Spearman"; }

	#region Static Transitions
	private static void TSeeTarget(AIBehavior b, EventArgs args)					{ (b as AIBehaviorSpearman).SeeTarget(args); }
	private static void TApproachTarget_ReachDestination(AIBehavior b,EventArgs args){ (b as AIBehaviorSpearman).ApproachTarget_ReachDestination(args); }
	private static void TAttackTarget_TargetDied(AIBehavior b, EventArgs args)		{ (b as AIBehaviorSpearman).AttackTarget_TargetDied(args); }
	private static void TAttackTarget_TargetOutOfRange(AIBehavior b, EventArgs args){ (b as AIBehaviorSpearman).AttackTarget_TargetOutOfRange(args); }
	private static void TVictory(AIBehavior b, EventArgs args)						{ (b as AIBehaviorSpearman).Victory(args); }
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
		// Deaths of units other than the current target leave the behavior unchanged.
		if(argument.deadUnit == owner.targetUnit)
		{
			DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
		}
    }

	public override void AttackTarget_TargetOutOfRange(EventArgs args)
	{		
		// There is no unit-state check here, so any out-of-range event that reaches this handler
		// returns the owner to its destination.
		DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
	}
	#endregion
}
