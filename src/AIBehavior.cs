using UnityEngine;
using System;

public class AIBehavior
{
	public EBehaviorType type;
	public BaseUnit owner;
	
	// 현재 진행 중인 행동을 표시해준다.
	public AIBehavior currentSubBehavior;

	public AIBehavior(BaseUnit owner)
	{
		this.type = EBehaviorType.BT_NONE;
		this.owner = owner;
		currentSubBehavior = null;
	}

	// The transition table is a 2D array that hold the transition functions.
	protected virtual Action<AIBehavior, EventArgs>[,] Transitions{
		get { return null; }  // 파생 클래스에서 실제 특정 행동 로직을 오버라이드
	}

	public void BeginBehavior()
	{
		RegisterEventListeners();
		currentSubBehavior = new AIBehaviorNone(owner, false);
		OnBeginBehavior();
	}
	
	public void EndBehavior()
	{
		DeregisterEventListeners();
		OnEndBehavior();
	}

	protected virtual void OnBeginBehavior(){}
	protected virtual void OnEndBehavior(){}
	
	protected virtual void RegisterEventListeners(){}
	protected virtual void DeregisterEventListeners(){}

	// 이벤트 in
	// Update 함수에서 ClAIController와 ClAIBehavior간 신호 전달용 통로 (다른 용도 상관 없음)
	public virtual bool OnEvent(EEventType eventType, EventArgs args)
	{
		// DIED 의 경우
		if(eventType == EEventType.EVT_DIED){
			// Death bypasses the transition table and the isAbleNextAction check, so it always
			// replaces the whole behavior.
			owner.controller.SetBehavior( new AIBehaviorNone(owner, true) );
			return true;
		}
		

		// 행동 충돌 체크
		if (!owner.isAbleNextAction)
			return false;
			

		// 이벤트 체크
		Action<AIBehavior, EventArgs> transition = Transitions[(int)(currentSubBehavior != null ? currentSubBehavior.type : EBehaviorType.BT_NONE), (int)eventType];
	

		// Has this event been enabled for this behavior/state combination
		if (transition != null){
			// A matching entry in this behavior's table wins; only when there is none is the event
			// passed down to the sub-behavior.
			transition(this, args);
			return true;
		}else if (currentSubBehavior != null){ // Propagate the event to the current sub-behavior
			return currentSubBehavior.OnEvent(eventType, args);
		}
	
		return false;
	}

	// Transition은 원래는 한 형태이지만 실제 트리 구조 형태이므로.. 이리 구분해줌..
	// Sub Behavior 를 전환하는 Transition
	public void DoTransition(AIBehavior newBehavior)
	{
		// The old sub-behavior is ended before the new one begins so its listeners are released
		// first.
		if (currentSubBehavior != null)
			currentSubBehavior.EndBehavior();
		
		// Change to the new behavior.
		currentSubBehavior = newBehavior;
		currentSubBehavior.BeginBehavior();
	}
	
	// Controller에서 하위 객체들에 대해 실제 통제를 가하는 함수
	// Detect Behavior 로직 정의 (ex.SkillDetect 이후 -> ClAIStateJumpTo )
	public void DoTransition(AIState newState)
	{
		if (currentSubBehavior != null)
			currentSubBehavior.EndBehavior();
		// Change to the new state.
		owner.controller.DoTransition(newState);
	}

	// Behavior 가 종료되면 None 상태로 전환
	protected static void TDone(AIBehavior b, EventArgs args)
	{
		b.DoTransition(new AIBehaviorNone(b.owner, true));
	}

	public virtual void OnDone(){
	}

	// 현재 행동 상태 반환
	public EBehaviorType CurrentBehaviorType()
	{
		return type;
	}
	
	// Event Function For Behavior, 이벤트 발생 시 행동 로직 재정의
	public virtual void Victory(EventArgs args)
	{
		DoTransition(new AIBehaviorNone(owner, true));
		owner.ChangeUnitState(EUnitState.US_VICTORY, true);
	}
	
	// redo the action in range 코드 있음. AIBehaviour 있음
	public virtual void AttackTarget_TargetOutOfRange(EventArgs args){
	}

	public virtual void ApproachTarget_ReachDestination(EventArgs args){}
	public virtual void SeeTarget(EventArgs args){}
	public virtual void TargetDied(EventArgs args){}

	/// <summary>
	/// GUI
	/// </summary>
	/// <param name="line"></param>
	public virtual void Render(int line)
	{
		Camera camera = ClCamera.Instance().camera;
		
		// Position of the current behavior
		Vector3 pos = camera.WorldToScreenPoint(owner.transform.position + new Vector3(0f, 3.3f, 0f));
		
		// Current string size
		float width = 200;
		float height = 20;
		
		// Upper left corner of the window
		float top = pos.x - 50f;
		// Despite the names, top holds the x coordinate and left the y; each line index moves the
		// label up by one height.
		float left = Screen.height - pos.y - height - (float)(line * height) - 30;
		
		Rect rect = new Rect(top, left, width, height);
		
		string	text = GetDescription();
		
		Color oldColor = GUI.color;
		GUI.color = Color.yellow;
		GUI.Label(rect, text);
		GUI.color = oldColor;
	}
	
	public virtual string GetDescription()
	{
		return "Empty behavior";
	}


}
