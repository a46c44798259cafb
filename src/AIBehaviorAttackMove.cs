using UnityEngine;
using System;

public class AIBehaviorAttackMove : AIBehavior
{
	private static Action<AIBehavior, EventArgs>[,] transitions;
	
	protected Vector3 destination;
	protected float distance;
	protected BaseUnit target;
	
	public AIBehaviorAttackMove(BaseUnit owner, Vector3 destination) : base(owner)
	{
		this.type = EBehaviorType.BT_ATTACKMOVE;
		this.destination = destination;
		this.distance	= 0;
		this.target		= null;
	}
	
	// AttackMove - 먼저 공격하기 (처음부터 해당 지역까지 직선으로 이동하며 공격한다), AttackTarget -> 타켓 용 AttackMove지만.. Transition에 상관 없음
	public AIBehaviorAttackMove(BaseUnit owner, float distance) : base(owner)
	{
		this.type = EBehaviorType.BT_ATTACKMOVE;
		this.destination = Vector3.zero;
		this.distance	= distance;
		this.target		= null;
	}

	// 행동별 처리 로직 정의   void TReachDestination(AIBehavior b, EventArgs args)
	static AIBehaviorAttackMove()
	{
		Action<AIBehavior, EventArgs>[ , ] b = new Action<AIBehavior, EventArgs>[ 78, 14] ;
		
		// Define transition code for various events encountered while executing this behavior.
		b[ 0 , (int)EEventType.EVT_REACHED_DESTINATION] = TReachDestination; // Action... MOVING
		b[ 0,  (int)EEventType.EVT_SEE_TARGET ] = TAttack; // Action... ATTACKING
		// Idle -> Skill Cast시 DetectEnemy 작용에 대처
		b[(int)EBehaviorType.BT_MOVE, (int)EEventType.EVT_SEE_TARGET ] = TAttack; // Action... ATTACKING

	

		transitions = b;
	}
	
	// 상태 갱신 처리 함수
	// 행동별 처리 로직 정의  Transitions - void TReachDestination(AIBehavior b, EventArgs args)
	protected override Action<AIBehavior, EventArgs>[ , ] Transitions 
	{
		get { return transitions; }
	}

	public override string GetDescription()
	{
		return "AttackMove";
	}
	
	// 브릿지 함수
	static void TAttack(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorAttackMove).Attack(args);
	}

	// 브릿지 함수 (ClAIController.cs 와 연결)
	static void TReachDestination(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorAttackMove).ReachDestination(args);
	}

	static void TMove(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorAttackMove).Move(args);
	}
	
	// 전투가 존재하여 공격을 받은 경우.. DetectEnemy(Test:FIx 공격 시인 거리 고려) 리스트 작용에 대처
	static void TAttacked(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorAttackMove).Attacked(args);
	}

	/////////////////////////////
	// Member Function
	/////////////////////////////

	// Behavior 시작 위치에서 실행할 지 종료 위치에서 실행할 지 여부
	protected override void RegisterEventListeners()
	{
		// Turns on sight checks so detection events can reach the table above.
		owner.checkSight = true;
	}
	
	protected override void DeregisterEventListeners()
	{
	}
	
	protected override void OnBeginBehavior()
	{
		owner.unitCommandState = EUnitCommandState.UCS_ATTACK_TARGET;
		Move(EventArgs.none);
	}
	
	// Ar, Detect, Move 중 하나 선택
	private void ReachDestination(EventArgs args)
	{
		owner.controller.currentBehavior.DoTransition(new AIBehaviorNone(owner, true)); 
	}

	// The last function executed before switching the unit to a different behavior.
	virtual protected void Move(EventArgs args)
	{
		// Clears the target before moving so a stale target is not kept while walking.
		SwitchTarget(null);

		// Moves toward owner.finalDestLocation rather than the destination field set in the
		// constructors.
		DoTransition(new AIBehaviorMove(owner, owner.finalDestLocation, 0f));
	}
	
	virtual protected void AttackTarget()
	{
		owner.controller.currentBehavior.DoTransition(new AIBehaviorAttackTarget(owner, target, owner.attackRange_SCALED));
	}
	
	virtual protected void Attack(EventArgs args)
	{
		// Determine who is attacking me at the moment.
		BaseUnit attacker = (args as AttackEventArgs).attacker;
		// Only enemies of another team trigger a switch; same-team or null attackers are ignored.
		if (attacker != null && attacker.teamType != owner.teamType)
		{
			// Switch to the attacker and do an AttackTarget_AttackMove.
			SwitchTarget(attacker);
			AttackTarget();
		}
	}

	virtual protected void Attacked(EventArgs args)
	{
	}

	// Function called from AT_SIGHT (AT_SIGHT attack range 내에 몬스터가 들어오면
	protected void SwitchTarget(BaseUnit newTarget)
	{
		target = newTarget;
		// Target ID 0 is written when there is no target.
		owner.targetID = target ? target.ID : 0;
		owner.SetTarget(newTarget);
	}

	// force to move if the character is not active
	public virtual void ForceOutOfIdle(){
		Move(EventArgs.none);
	}

}
