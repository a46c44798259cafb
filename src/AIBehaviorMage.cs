/*
 * Runs a mage unit through a shared table of event handlers. The constructor records a forward
 * destination on the owner, and beginning the behavior starts an attack-move. Table entries then
 * switch between attacking a target and resuming the move. When the current target dies, the mage
 * first looks for the closest attackable enemy and keeps fighting if that enemy is within range.
 * Only otherwise does it return to the destination. Static wrappers cast the behavior back to this
 * class before dispatching.
 */
using System;

public class AIBehaviorMage : AIBehavior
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
	public AIBehaviorMage(BaseUnit owner, float dis) : base(owner)
	{
		type = EBehaviorType.BT_MAGE;
		distance = dis;

		// The destination lives on the owner so that later transitions can read it. For example,
		// an owner at (0,0,0) facing -x with dis 6 gets (-6,0,0).
		owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * distance;
	}

	static AIBehaviorMage()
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

    public override string GetDescription() { return "Mage"; }

    #region Static Transitions
    private static void TSeeTarget(AIBehavior b, EventArgs args)						{ (b as AIBehaviorMage).SeeTarget(args); }
    private static void TApproachTarget_ReachDestination(AIBehavior b,EventArgs args)	{ (b as AIBehaviorMage).ApproachTarget_ReachDestination(args); }
    private static void TAttackTarget_TargetDied(AIBehavior b, EventArgs args)			{ (b as AIBehaviorMage).AttackTarget_TargetDied(args); }
    private static void TAttackTarget_TargetOutOfRange(AIBehavior b, EventArgs args)	{ (b as AIBehaviorMage).AttackTarget_TargetOutOfRange(args); }
    private static void TVictory(AIBehavior b, EventArgs args)							{ (b as AIBehaviorMage).Victory(args); }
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
        // Deaths of units other than the current target leave the behavior unchanged.
        if (argument.deadUnit == owner.targetUnit)
        {
			BaseUnit t = owner.FindAttackableEnemyUnit(EUnitFindType.EUFT_CLOSEST);
			// The comparison is strict. With a scaled range of 5, an enemy at 3 becomes the new
			// target, while an enemy at 5 or 7 sends the owner back to its destination.
			if (owner.GetDistanceToUnit(t) < owner.attackRange_SCALED)
			{
				// Only the owner's target changes; the current behavior stays in place.
				owner.targetUnit = t;
			}
			else
			{
				DoTransition(new AIBehaviorAttackMove(owner, owner.finalDestLocation));
			}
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
