/*
 * Healer AI behavior that hands off to an idle behavior as soon as it begins, then reacts to sight
 * events by switching its unit into the skill state against the unit it sees. Static dispatch
 * methods route rows of a shared transition table to the instance handlers. Registering and
 * deregistering listeners only toggle the owner's sight checking.
 */
using System;
using UnityEngine;

public class AIBehaviorHealer: AIBehavior
{
	/// <summary>
	/// Stores the distance and sets the owner's final destination that far ahead along its facing,
	/// e.g. forward (0,0,1) and distance 5 gives a point 5 units ahead.
	/// </summary>
	public AIBehaviorHealer(BaseUnit owner, float dis): base(owner)
	{
		type = EBehaviorType.BT_HEALER;
		this.distance = dis;
		owner.finalDestLocation = owner.transform.position + owner.transform.forward.normalized * this.distance;
	}

	
	protected float distance;
	
	/// <summary>
	/// Clears the command state, then immediately transitions to a none behavior that resets the
	/// owner's target.
	/// </summary>
	protected override void OnBeginBehavior()
	{
		this.owner.unitCommandState = EUnitCommandState.UCS_NONE;
		this.DoTransition(new AIBehaviorNone(this.owner, true));
	}
	
	protected override void OnEndBehavior()
	{
	}
	
	/// <summary>
	/// Ignored while the unit is using a skill, celebrating victory or fleeing. args must be
	/// AttackEventArgs: any other type makes the cast null, and reading attacker then throws.
	/// </summary>
	public override void SeeTarget(EventArgs args)
	{
		if (this.owner.unitState != EUnitState.US_SKILL && this.owner.unitState != EUnitState.US_VICTORY && this.owner.unitState != EUnitState.US_FLEE)
		{
			this.owner.targetUnit = (args as AttackEventArgs).attacker;
			this.owner.ChangeUnitState(EUnitState.US_SKILL, true);
		}
	}
	
	public override void TargetDied(EventArgs args)
	{
	}
	
	/// <summary>
	/// Builds the table shared by all healer instances once. Only row 0, columns 4, 8 and 13, get
	/// handlers; every other cell stays null.
	/// </summary>
	static AIBehaviorHealer()
	{
		Action<AIBehavior, EventArgs>[,] a = new Action<AIBehavior, EventArgs>[78, 14];
		a[0, 4] = new Action<AIBehavior, EventArgs>(TTargetDied);
		a[0, 8] = new Action<AIBehavior, EventArgs>(TSeeTarget);
		a[0, 13] = new Action<AIBehavior, EventArgs>(TVictory);
		transitions = a;
	}
	static Action<AIBehavior, EventArgs>[,] transitions;
	
	protected override Action<AIBehavior, EventArgs>[,] Transitions
	{
		get
		{
			return transitions;
		}
	}
	
	public override string GetDescription()
	{
		return "Healer";
	}
	
	/// <summary>
	/// Each static wrapper casts the generic behavior back to a healer so the table can hold
	/// instance handlers.
	/// </summary>
	private static void TSeeTarget(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorHealer).SeeTarget(args);
	}
	
	private static void TApproachTarget_ReachDestination(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorHealer).ApproachTarget_ReachDestination(args);
	}
	
	private static void TTargetDied(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorHealer).TargetDied(args);
	}
	
	private static void TAttackTarget_TargetOutOfRange(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorHealer).AttackTarget_TargetOutOfRange(args);
	}
	
	private static void TVictory(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorHealer).Victory(args);
	}
	
	/// <summary>
	/// Listening here means only turning on the owner's sight checks; deregistering turns them off
	/// again.
	/// </summary>
	protected override void RegisterEventListeners()
	{
		this.owner.checkSight = true;
	}
	
	protected override void DeregisterEventListeners()
	{
		this.owner.checkSight = false;
	}
}
