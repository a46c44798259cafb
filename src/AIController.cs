using UnityEngine;

public class AIController
{
	BaseUnit _owner;
	
	// Behavior는 전체적인 행동 양식의 AI.. 
	// State는 Behavior 안의 개별 작업들에 대한 AI..
	// 상위 - 하위의 개념으로 생각하면 될듯
	// 3 types State(AIState), Behavior(AIBehavior), And AIController

	public AIState currentState;
	
	// 유닛 현재 혹은 다음 행동 체크
	// 캐릭터가 강제 이동하거나, 공격 받거나의 상황에 
	// 유닛의 행동을 체크해주는 컨트롤러
	public AIBehavior currentBehavior;
	public AIBehavior prevBehavior;

	// 캐릭터가 수집한 정보를 가지고 OnEvent를 세팅해줌...
	public AIController( BaseUnit owner)
	{
		_owner = owner;
		currentState = new AIState (owner);
		currentBehavior = new AIBehaviorNone(owner, true);
		
		

	}
	
	// 유닛 행동을 활동시켜 줌 
	public void SendEvent(EEventType eventType)
	{
		// This branch has an empty body and has no effect.
		if(_owner.unitID == ClGlobal.debugType){
		}

		currentBehavior.OnEvent(eventType, EventArgs.none);	
	}
	
	// 유닛 행동을 활동시켜 줌 - 매개변수2 포함
	public void SendEvent(EEventType eventType, EventArgs args)
	{
		if(eventType == EEventType.EVT_ATTACKED){
			Debug.Log("EEventType.EVT_ATTACKED =");
		}
		
		
		currentBehavior.OnEvent(eventType, args);
	}
	
	// 유닛 현재 행동의 루틴을 움직여 줌 (Idle, Move Run 의 행동 루틴)
	public void Update(float deltaTime)
	{
		// Only the state is updated per frame; behaviors act solely through events.
		currentState.Update(deltaTime);
	}
	
	// 유닛 현재 행동에 대한 부분.
	// 이동 - 공격등.. 모션 플레이의 부분.
	public void SetBehavior(AIBehavior newBehavior)
	{
		// Records the outgoing behavior before ending it, so prevBehavior refers to an already
		// ended behavior.
		prevBehavior = currentBehavior;
		currentBehavior.EndBehavior();
			
		currentBehavior = newBehavior;
		// Begin registers listeners and creates a fresh sub-behavior, so a behavior object should
		// not be begun twice without ending it.
		currentBehavior.BeginBehavior();
	}
	
	// 유닛 현재 행동중 Detail 루틴 (skillID -> skill animation name -> play animation 의 루틴)
	public void DoTransition(AIState newState)
	{
		// Exit runs before the swap so the old state can clean up before the new one enters.
		currentState.OnExitState();

		// Change to the new state.
		currentState = newState;
		currentState.OnEnterState();
	}



}
