using UnityEngine;
using System;

// MOVE - 타겟 위치와 군집 경로 참가자들만의 추가 정보로 구성
public class AIBehaviorMove : AIBehavior
{
	private static Action<AIBehavior, EventArgs>[,] transitions;

	// 목적지 매개 변수와 이동 방식 (롱/쇼트) 매개 변수
	// 각인된 값은 max 거리로 계산
	private Vector3 destination;
	private float range;

	// bool 값으로 직접 등록된 경로 찾기 프로세스인지 체크
	private bool isDPath = false;
	
	// 생성자
	public AIBehaviorMove(BaseUnit owner, Vector3 destination, float range) : base(owner)
	{
		this.type = EBehaviorType.BT_MOVE;
		this.destination = destination;
		this.range = range;
	}

	public AIBehaviorMove(BaseUnit owner, float distance) : base(owner)
	{
		this.type = EBehaviorType.BT_MOVE;
		// Range is left at 0 in this constructor. Example: forward distance 5 from the origin
		// facing +z gives (0,0,5).
		this.destination = owner.transform.position + owner.transform.forward.normalized * distance;
	}

	public AIBehaviorMove(BaseUnit owner, Vector3 dest, float distance, bool bSomething) : base(owner)
	{
		this.type = EBehaviorType.BT_MOVE;
		// Moves directly away from dest, not toward it: distance units on the far side of the
		// owner.
		this.destination = owner.transform.position + (owner.transform.position - dest).normalized * distance;
	}


	// 행동별 처리 로직 정의
	static AIBehaviorMove()
	{
		// Table size 78 by 14 must cover every EBehaviorType and EEventType value used as an
		// index.
		Action<AIBehavior, EventArgs>[ , ] b = new Action<AIBehavior, EventArgs>[ 78, 14] ;
		
		// If the path request result is pending, it will eventually resolve to one of the
		// following
		b[0, 0 ] = TPathReady; // ID is to 0 because of BT_NONE beginning id is 0
		b[ 0 , (int)EEventType.EVT_PATH_BLOCKED] = TRepath;
		
		transitions = b;
	}
	
	// 함수 실표현 Delegate
	protected override Action<AIBehavior, EventArgs>[ , ] Transitions
	{
		get { return transitions; }
	}

	// 현재 상태에 대한 설명
	public override string GetDescription()
	{
		return "Move";
	}
	
	/* 성공 상태 전환 함수 처리 */
	static void TReachDestination(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorMove).ReachDestination(args);
	}

	static void TPathReady(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorMove).PathReady(args);
	}
	
	static void TRepath(AIBehavior b, EventArgs args)
	{
		(b as AIBehaviorMove).Repath(args);
	}
	
	// 초기화 리스터
	protected override void RegisterEventListeners()
	{
	}
	
	protected override void DeregisterEventListeners()
	{
	}




	protected override void OnBeginBehavior()
	{

		// 행동시켜 보고 결과 후 TPathReady(AIBehavior b, EventArgs args) 나 TRepath로 진입함
		// 두 래퍼 함수 내용 중 하나 member 함수 (PathReady, Repath) 호출
		// 도달 불가한 경우 null 반환하고 외곽 if문에 의해 종료함


		switch ((owner as MobileUnit).RequestPathToPosition(destination))
		{
		case REQUEST_PATH_RESULT.RPR_REGISTERED:
			owner.isPathBlocked = false;
			break;
		case REQUEST_PATH_RESULT.RPR_STRAIGHT_PATH_IS_CLEAR:
			{
				// Jump to the move state because there is no path and no obstacles in the way.
				DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetPosition( destination ), range)); 
			}
			owner.isPathBlocked = false;
			break;
		case REQUEST_PATH_RESULT.RPR_AT_DESTINATION:
			owner.isPathBlocked = false;
			// These events are sent while this behavior may not yet be the controller's current
			// one, so they reach whatever behavior is current.
			owner.controller.SendEvent(EEventType.EVT_REACHED_DESTINATION);
			break;
		default:
			owner.controller.SendEvent(EEventType.EVT_NO_PATH_AVAILABLE);
			break;
		}
	}

	private void ReachDestination(EventArgs args)
	{
		owner.controller.currentBehavior.DoTransition(new AIBehaviorNone(owner, true)); 
	}

	private void PathReady(EventArgs args)
	{
		// 목적지 경로 리스트 정보가 있는 경우.
		PathEventArgs pargs = args as PathEventArgs;
		// Assumes a PathEventArgs arrives; an empty path falls back to a straight move toward
		// destination.
		if(pargs.path.Count > 0)
		{
			// 넘겨받은 데이터로 이동 명령만 만들어줌.
			DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetPath(pargs.path, pargs.finalPosition), range));
		}
		else
		{
			DoTransition(new ClAIStateMoveTo(owner, new ClMoveTargetPosition(destination) , range));
		}
	}
		
	private void Repath(EventArgs args)
	{
		// Only retries when the unit is no longer queued for a path search, so a pending request
		// is not issued twice.
		if(!owner.battleMain.listSearchRequestUnits.Contains( owner as MobileUnit ))
		{
			// 경로 요청이 실패했는지 확인.
			OnBeginBehavior();
		}
	}

}
