/*
 * Runs a goliath unit through a shared table of event handlers. The constructor records a forward
 * destination on the owner. Beginning the behavior starts an attack-move, and table entries then
 * switch between attacking the owner's target and moving on. Each static wrapper casts the
 * behavior back to this class and calls the matching instance method. The target is read from and
 * written to the owner, which other behaviors also use.
 */
using System;

public class AIBehaviorGoliath : AIBehavior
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
	public AIBehaviorGoliath(BaseUnit owner, float dis) : base(owner)
	{
		type = EBehaviorType.BT_GOLIATH;
		distance = dis;

		// The stored destination is reused by every later move transition. For example, an owner
		// at (1,0,1) facing +z with dis 4 gets (1,0,5).
		owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * distance;
	}

	static AIBehaviorGoliath()
	{
		// Twelve cells are filled. Rows 3 and 4 both handle column 6, and column 13 maps to
		// TVictory in rows 0 through 4.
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

    public override string GetDescription() { return "Goliath"; }

    #region Static Transitions
    private static void TSeeTarget(AIBehavior b, EventArgs args)						{ (b as AIBehaviorGoliath).SeeTarget(args); }
    private static void TApproachTarget_ReachDestination(AIBehavior b,EventArgs args)	{ (b as AIBehaviorGoliath).ApproachTarget_ReachDestination(args); }
    private static void TAttackTarget_TargetDied(AIBehavior b, EventArgs args)			{ (b as AIBehaviorGoliath).AttackTarget_TargetDied(args); }
    private static void TAttackTarget_TargetOutOfRange(AIBehavior b, EventArgs args)	{ (b as AIBehaviorGoliath).AttackTarget_TargetOutOfRange(args); }
    private static void TVictory(AIBehavior b, EventArgs args)							{ (b as AIBehaviorGoliath).Victory(args); }
    #endregion

    #region Event Handling
    protected override void RegisterEventListeners() { }
    protected override void DeregisterEventListeners() { }
	#endregion
	
	#region Behavior
	protected override void OnBeginBehavior()
	{
		owner.unitCommandState = EUnitCommandState.UCS_NONE;
		
		// The float overload receives the raw distance, while later transitions pass
		// finalDestLocation.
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
        // Deaths of units other than the current target are ignored.
        if (argument.deadUnit == owner.targetUnit)
        {
			DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
		}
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
