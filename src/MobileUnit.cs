using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection; //리플렉션!

/**
* @file    MobileUnit.cs
* @brief   BaseUnit(기본 유닛 클래스)를 상속받는 기동 가능 유닛 관련 처리 클래스 정의.
* @note
* ======================================================
* !!! 아래 설명의 상/하/좌/우는 화면에서 보이는 방향과 일치 !!!
* ------------------------------------------------------
* - 맵 좌표계에서 타일 인덱스는 x-인덱스부터 출발한다.
*   ( 좌에서 우로 증가 )
* - 맵 좌표계에서 타일 인덱스는 y-인덱스는 화면기준
*   하단(0)에서 상단으로 증가한다.
* ------------------------------------------------------
* - 월드 좌표계에서 x-축과 움직임자체는 원래 동일하지만
*   카메라 때문에 실제 화면에 보여지는 것은 다른 값을 보이는 것처럼 보일 수가 있다.
*   ( 가독성을 위해 MT_LEFT(좌), MT_RIGHT(우) )
* - 월드 좌표계에서 y-축은 위로 올라가면 값이 증가하고 화면에 보여진다.
*   ( z축 움직임은 카메라로 인해 MT_DOWN 과 MT_UP이 뒤바뀌어 보인다. )
* - 월드 좌표계에서 z-축은 아래로 내려가면 값이 증가한다.
* - 실제 사용되는 이동방향은
*   MT_LEFT, MT_RIGHT, MT_UP, MT_DOWN은 카메라 암 방향을 고려한 것이고,
*   MT_XP, MT_XM, MT_ZP, MT_ZM은 월드좌표축 기준으로 모델러에서 준 값을 이용.
*
*/

/**
* @class  MobileUnit
* @brief  이동 가능 유닛 관련 처리 클래스
* - 이동 유닛 초기화 설정
* - 이동 유닛 업데이트 처리
*
*/
public class MobileUnit : BaseUnit // 기동 가능 유닛
{
	//============================================================
	//타일이동 패스파인딩 알고리즘 A* 계산 목표 지점까지 밀리터리 유닛 움직임 계산 과정 전역 변수.
	//============================================================
	[System.NonSerialized] public ClNode[,]    nodeTable;
	[System.NonSerialized] public Vector3      moveEnd; //목표 지점
	[System.NonSerialized] public ClNode       bestNode;

	//타일 목표지점 X,Z 좌표.
	[System.NonSerialized] public int          moveEndX;
	[System.NonSerialized] public int          moveEndZ;

	[System.NonSerialized] public bool         bCheckGoalBlock;

	[System.NonSerialized] public LinkedList<ClNode> queueOpen = new LinkedList<ClNode>();
	[System.NonSerialized] public List<ClNode> listClose = new List<ClNode>();

	//직선 경로 사용 여부(블록 검사 생략).
	[System.NonSerialized] public bool bUseStraightPathing;
	//비행유닛 여부.
	[System.NonSerialized] public bool bUseFlightPathing;

	/**
	  @fn InitData();
	  @brief PathFinder 경로 찾기 알고리즘용 데이터 초기화. 오버라이딩.
	  @param None
	  @return None
	*/
	public override void InitData()
	{
		base.InitData();
		InitPathFinderData();
	}

	/**
	  @fn InitPathFinderData();
	  @brief PathFinder 경로 찾기 알고리즘용 데이터 초기화.
	  @param None
	  @return None
	*/
	//A* 알고리즘 - 경로 찾기를 위한 데이터 초기화
	public void InitPathFinderData() // 초기화.
	{
		// Rows are indexed by Z tile and columns by X tile, so every lookup is nodeTable[z, x];
		// ClNode takes (x, z), hence (j, i).
		nodeTable = new ClNode[battleMain.smallTileHeightNum, battleMain.smallTileWidthNum];

		for(int i = 0; i < battleMain.smallTileHeightNum; ++i)
		{
			for(int j = 0; j < battleMain.smallTileWidthNum; ++j)
			{
				nodeTable[i, j] = new ClNode(j, i);
			}
		}
	}

	/**
	  @fn ReleasePathCalcLists();
	  @brief 경로계산을 위한 전역 List들에 데이터의 동적 해제.
	  - queueOpen, listClose 데이터들에 대한 리셋. 
	  @param None
	  @return None
	*/
	//moveEnd로 움직이는 유닛의 길찾기 리스트 리셋.
	private void ReleasePathCalcLists()
	{
		// Only nodes on the open or closed lists carry search state, so resetting these two lists
		// returns the whole table to a clean state without walking every tile.
		foreach(ClNode curNode in queueOpen)
		{
			curNode.onOpen   = false;
			curNode.total    = 0.0f;
			curNode.cost     = 0.0f;
			curNode.parent   = null;
		}

		foreach(ClNode curNode in listClose)
		{
			curNode.onClosed = false;
			curNode.total    = 0.0f;
			curNode.cost     = 0.0f;
			curNode.parent   = null;
		}

		queueOpen.Clear();
		listClose.Clear();
	}

	/**
	  @fn RequestPathToPosition(Vector3 dest);
	  @brief 목표지점 이동 요청에 대한 전체적인 경로탐색 시작.
	  - 목표지점에 도달했는지 혹은 목지점에 도달 하지 못했는지에 대한 확인 및 타일 요청 대 결과를 리턴.
	  @param Vector3 dest
	  @return REQUEST_PATH_RESULT 열거형
	*/
	public REQUEST_PATH_RESULT RequestPathToPosition(Vector3 dest)
	{
		if(transform == null)
		{
			return REQUEST_PATH_RESULT.RPR_FAILED;
		}

		// Must run before the new goal is stored, otherwise nodes left over from the previous
		// search keep stale parents and costs.
		ReleasePathCalcLists();

		moveEnd = dest;

		moveEndX = battleMain.GetSmallTileXIndex(dest.x);
		moveEndZ = battleMain.GetSmallTileZIndex(dest.z);

		// When bCheckGoalBlock is false a blocked goal tile is still accepted, and the
		// straight-line checks also skip blocking on the goal tile.
		if(bCheckGoalBlock)
		{
			if(battleMain.IsTileBlocked(moveEndX, moveEndZ))
			{
				return REQUEST_PATH_RESULT.RPR_FAILED;
			}
		}

		if((smallTileIndexX == moveEndX) && (smallTileIndexZ == moveEndZ))
		{
			return REQUEST_PATH_RESULT.RPR_AT_DESTINATION;
		}

		// Uses the unit's current tile, so smallTileIndexX and smallTileIndexZ must already be
		// inside the grid.
		ClNode start   = nodeTable[smallTileIndexZ, smallTileIndexX];
		start.onOpen   = true;
		start.onClosed = false;
		start.parent   = null;
		start.cost     = 0;
		// The start node gets cost 0 and total equal to the heuristic alone, so it sorts first in
		// the empty open list.
		start.total    = battleMain.GoalDistanceEstimate(smallTileIndexX, smallTileIndexZ, moveEndX, moveEndZ);

		PushOpenQueue(start);

		// The search only begins here; battleMain then drives SearchPathCycleOnce one step per
		// call.
		battleMain.RegisterPathSearch(this);
		return REQUEST_PATH_RESULT.RPR_REGISTERED;
	}

	/**
	  @fn PushOpenQueue(ClNode node);
	  @brief - 이동 경로 계산 A* 알고리즘 사용을 위해 경로계산에 포함되는 대상 node 값을 queueOpen 리스트에 추가.
			 - 노드에 대한 오름차순 로직 구현부. ex)16 < 32	
	  @param ClNode node
	  @return None
	*/
	public void PushOpenQueue(ClNode node)
	{
		// Keeps queueOpen sorted by ascending total. The scan stops at the first strictly larger
		// total, so ties go after existing equal nodes. Example: with totals 16, 32 and a new 32,
		// the order becomes 16, 32, 32(new).
		LinkedListNode<ClNode> curNode = queueOpen.First;

		while(curNode != null)
		{
			if(curNode.Value.total > node.total)
			{
				break;
			}

			curNode = curNode.Next;
		}

		if(curNode == null)
		{
			queueOpen.AddLast(node);
		}
		else
		{
			queueOpen.AddBefore(curNode, node);
		}
	}

	/**
	  @fn PopOpenQueue();
	  @brief - queueOpen 리스트에 담긴 ClNode 데이터의 앞쪽 것을 뽑아냄(Open되는 path node).
	  @param None
	  @return ClNode
	*/
	public ClNode PopOpenQueue() // queueOpen.First.Value : 시작점과 목표지점에서 계산된 지정된 노드의 비용.
	{
		// The caller must make sure queueOpen is not empty; First is null on an empty list.
		ClNode openNode = queueOpen.First.Value;
		queueOpen.RemoveFirst();
		return openNode;
	}

	/**
	  @fn IsStraightLineToTileBlocked(float sx, float sz, int ex, int ez, bool checkGoal);
	  @brief - 맵 타일에 배치된 오브젝트의 블럭화가 가능한 것인지 확인 후 타일 블록 충돌에 대한 정보 리턴.
	  @param None
	  @return bool
	*/
	//시작 지점 x, z / 목표 지점(타일 x,z), 목표 지점 블록 
	public bool IsStraightLineToTileBlocked(float sx, float sz, int ex, int ez, bool checkGoal)
	{
		// With straight pathing every line counts as clear, including the goal tile.
		if(bUseStraightPathing) // bUseStraightPathing = true; (공간분할 블록킹 처리를 하지 않음).
		{
			return false;
		}

		//목표지점 SmallTileMapInfo이 블록킹이 허용 되지 않는다면. 
		if(checkGoal || ex != moveEndX || ez != moveEndZ)
		{
			if(battleMain.IsTileBlocked(ex, ez) == true) // 목표지점 타일이 블록일 때.
			{
				return true; // 블록킹 허용.
			}
		}

		// ------------------------ 0. 소형 타일 좌표 setting.

		float sTileX        = sx / battleMain.smallTileSize; // 시작. 0 ~ M
		float sTileZ        = sz / battleMain.smallTileSize;

		int sTileIX         = (int)sTileX;
		int sTileIZ         = (int)sTileZ;

		// ------------------------ 1. 예외 처리.

		//시작지점과 목표지점 타일인덱스가 동일.
		if(sTileIX == ex && sTileIZ == ez)
		{
			return false;
		}

		// ------------------------ 2. 직선 이동 처리.

		//시작과 목표지점 x 타일인덱스 동일.
		if(sTileIX == ex)
		{
			int dir = (ez < sTileIZ) ? -1 : 1;

			// Walks only the tiles strictly between start and goal. Multiplying by dir lets one
			// condition work in both directions. Example: from z 5 to z 2, wz takes 4 and 3.
			for(int wz = sTileIZ + dir; (wz * dir) < (ez * dir); wz+=dir)
			{
				if(battleMain.IsTileBlocked(sTileIX, wz))
				{
					return true;
				}
			}

			return false;
		}

		//시작과 목표지점 z 타일인덱스 동일.
		if(sTileIZ == ez)
		{
			int dir = (ex < sTileIX) ? -1 : 1;

			for(int wx = sTileIX + dir; (wx * dir) < (ex * dir); wx += dir)
			{
				// Unlike the vertical case, this overload also passes this unit.
				if(battleMain.IsTileBlocked(wx, sTileIZ, this))
				{
					return true;
				}
			}

			return false;
		}

		// ------------------------ 3. 이동 값 계산.

		//목표 지점 x,z 좌표계에서의 타일 중간.
		float ex2 = (float)ex + 0.5f;
		float ez2 = (float)ez + 0.5f;

		float distX = ex2 - sTileX;
		float distZ = ez2 - sTileZ;

		// If distX or distZ were 0 these would be infinite. The equal-index cases return earlier,
		// so both are non-zero here.
		float distRatioX = 1.0f / distX;
		float distRatioZ = 1.0f / distZ;

		int dirX = (distX > 0.0f) ? 1 : -1;
		int dirZ = (distZ > 0.0f) ? 1 : -1;

		int curIX = sTileIX;
		int curIZ = sTileIZ;

		float curX = sTileX;
		float curZ = sTileZ;


		while((curIX != ex) || (curIZ != ez))
		{
			int nextIX = curIX + dirX; // 현재 타일 인덱스 값.
			int nextIZ = curIZ + dirZ;

			// This is the grid line to cross next: the far edge of the current tile. Moving +1
			// from tile 3 gives edge 4; moving -1 from tile 3 gives edge 3.
			int nex    = nextIX + (1 - dirX) / 2; // 다음 타일 타일 기준 범위 값.
			int nez    = nextIZ + (1 - dirZ) / 2;

			// These are the fractions of the whole line needed to reach the next x and z edges.
			// The smaller one is crossed first.
			float dx   = ((float)nex - curX) * distRatioX;
			float dz   = ((float)nez - curZ) * distRatioZ;

			// Crossing a corner exactly moves diagonally in one step, so both neighbouring side
			// tiles are not tested.
			if(dx == dz)
			{
				curIX = nextIX;
				curIZ = nextIZ;
				curX  = (float)nex;
				curZ  = (float)nez;
			}
			else if(dx < dz) //x축에 가까운 이전 지점.
			{
				curIX = nextIX;
				curX  = (float)nex;
				curZ += dx * distZ;
			}
			else
			{
				curIZ = nextIZ;
				curZ  = (float)nez;
				curX += dz * distX;
			}

			// Tiles checked along the way use the same goal exemption as the first check above.
			if(checkGoal || curIX != moveEndX || curIZ != moveEndZ)
			{
				if(battleMain.IsTileBlocked(curIX, curIZ))
				{
					return true;
				}
			}
		}

		return false;
	}

	//============================================================
	// 경로계산과정을 나누어 한 번 호출에 한 단계씩 진행.
	//============================================================

	/**
	  @fn SearchPathCycleOnce();
	  @brief 경로 계산 반복 주행(A* 알고리즘 적용).
	  @param None
	  @return SEARCH_PATH_RESULT
	*/
	public SEARCH_PATH_RESULT SearchPathCycleOnce()
	{
		// An empty open list means every reachable node has been expanded without meeting the goal
		// condition.
		if(queueOpen.Count == 0) // 시작점과 목표지점에서 계산된 해당 노드의 queueOpen 비용.
		{
			return SEARCH_PATH_RESULT.SPR_TARGET_NOT_FOUND;
		}

		//------------------------ 0. 설정 값 초기화.  
		//현재위치에서(중심) 인근 16방향을 설정한 것 입니다. (0, -1)->정북 방향.
		int[,] _Dir8 =
		{
			{  0, -1 }, //정북
			{  1, -2 }, //북북동
			{  1, -1 }, //북동
			{  2, -1 }, //동동북
			{  1,  0 }, //동
			{  2,  1 }, //동동남
			{  1,  1 }, //남동
			{  1,  2 }, //남남동
			{  0,  1 }, //남
			{ -1,  2 }, //남남서
			{ -1,  1 }, //남서
			{ -2,  1 }, //서서남
			{ -1,  0 }, //서
			{ -2, -1 }, //서서북
			{ -1, -1 }, //북서
			{ -1, -2 }, //북북서
		};

		//_Dir8배열의 인덱스 방향 계산값. 방향비율.
		float[] _Weight =
		{
			1.0f,   2.236f, 1.4f,   2.236f,
			1.0f,   2.236f, 1.4f,   2.236f,
			1.0f,   2.236f, 1.4f,   2.236f,
			1.0f,   2.236f, 1.4f,   2.236f,
		};

		//타겟과의 거리 계산 시 사용됨.
		float attackRange = 0.0f;
		bool isTargetSet  = false;

		// target is always null here, so isTargetSet stays false and only the moveEnd tile
		// comparison decides success.
		BaseUnit target = null;

		if((target != null) && (target.unitState != EUnitState.US_DEAD))
		{
			isTargetSet = true;
			attackRange = attackRange_SCALED;
		}

		//------------------------ 1. Open된 queueOpen 리스트가 비어있지 않다면.

		//최적의 path노드.
		bestNode = PopOpenQueue();
		bestNode.onOpen = false;

		int curX = bestNode.x; // 현재 X 타일 인덱스
		int curZ = bestNode.z; // 현재 Z 타일 인덱스

		//의도된 path가 요청할 path와 일치하다면. path는 현재 bestNode 타일인덱스(bestNode.x, bestNode.z)
		bool doTraverse = false;

		if(isTargetSet) // 타겟이 설정 되었다면.
		{
			attackRange = 1;                                                                        // 1 스케일 블록 크기 1(중심 포함, 8방향).

			Vector2 temp  = new Vector2(battleMain.GetWorldNodeX(bestNode) + battleMain.halfSmallTileSize,
										battleMain.GetWorldNodeZ(bestNode) + battleMain.halfSmallTileSize);           // 타일 위치    
			Vector2 temp2 = temp - new Vector2(target.transform.position.x, target.transform.position.z); // 타겟 위치.

			// The distance between tile centre and target, minus both radii, plus one tile size.
			// It is compared against attackRange, which is reassigned to 1 above.
			float dist = temp2.magnitude                             // 타일 크기(temp2) -(타겟 유닛 반지름 + 아군 유닛 반지름) + 소블록 타일 - 1 스케일.
				           - unitRadius - target.unitRadius + battleMain.smallTileSize; 

			if(dist <= attackRange) // 계산된 거리가 유닛 1스케일(블록) 범위보다 작다면.
			{
				doTraverse = true; // 타일이동 경로 계산 활성화.
			}
		}
		else
		{
			if((bestNode.x == moveEndX) && (bestNode.z == moveEndZ)) // 이동 경로계산 대상 타일이 목표 타일과 동일하다면.
			{
				doTraverse = true;
			}
		}

		if(doTraverse) //경로노드와 계산된 타일이 같다면.
		{
			return SEARCH_PATH_RESULT.SPR_TARGET_FOUND;
		}

		//------------------------ 2. 유닛 기준으로 16방향으로 이동.
		// 경로찾기 "목적지점 혹은 목표 몹 획득" 앞 단계.
		bool isSmTileBlocked = true;

		for(int i = 0; i < 16; ++i)
		{
			bool tempIsSmTileBlocked = false;

			// When expanding the unit's own tile, the line starts from its actual world position.
			// Other tiles start from their centre.
			if(curX == smallTileIndexX && curZ == smallTileIndexZ) // 현재유닛 인덱스와 bestNode 타일인덱스가 같다면.
			{
				//유닛 위치에서 1스케일 방향 Small타일 기준 이동. 현재의 유닛 타일 인덱스와 목적지 타일 인덱스.
				//bCheckGoalBlock : 목표지점 SmallTileMapInfo이 블록킹이 허용 되지 않는다면 .
				tempIsSmTileBlocked = IsStraightLineToTileBlocked(transform.position.x, transform.position.z, curX + _Dir8[i, 0], curZ + _Dir8[i, 1], bCheckGoalBlock);
			}
			else
			{
				//Small타일 중심 기준의 방향 이동.
				tempIsSmTileBlocked = IsStraightLineToTileBlocked(curX * battleMain.smallTileSize + battleMain.halfSmallTileSize,
																  curZ * battleMain.smallTileSize + battleMain.halfSmallTileSize,
																  curX + _Dir8[i, 0],
																  curZ + _Dir8[i, 1],
																  bCheckGoalBlock);
			}
						
			if(tempIsSmTileBlocked == true)
			{
				if(bUseFlightPathing == false)
				{
					continue;
				}
				else if(curX + _Dir8[i, 0] < 0 || curX + _Dir8[i, 0] >= battleMain.smallTileWidthNum || curZ + _Dir8[i, 1] < 0 || curZ + _Dir8[i, 1] >= battleMain.smallTileHeightNum)
				{
					continue;
				}
				else if(battleMain.smallTileInfo[curZ + _Dir8[i, 1], curX + _Dir8[i, 0]].standingUnit == null)
				{
					continue;
				}
				else if(battleMain.smallTileInfo[curZ + _Dir8[i, 1], curX + _Dir8[i, 0]].standingUnit.bCanBlockFlying == true)
				{
					continue;
				}
			}

			// Set once any direction passes the block test, even when the neighbour lands outside
			// the map or is skipped later.
			isSmTileBlocked = false;

			//이동 방향 터레인 블록 타일 값.
			int newX = curX + _Dir8[i, 0]; // curX 현재 bestNode로 접근한 경로노드 타일 인덱스 X.
			int newZ = curZ + _Dir8[i, 1];

			// 타일 이동 경로 찾기 진행 중.
			//경로 계산 이동 인덱스가 맵 범위 안이라면.
			if((newX >= 0 && newX < battleMain.smallTileWidthNum) && (newZ >= 0 && newZ < battleMain.smallTileHeightNum))
			{
				//이동할 노드가 bestNode의 부모노드가 아니라면.
				if((bestNode.parent == null) || (bestNode.parent.x != newX || bestNode.parent.z != newZ))
				{
					//_Weight 방향 비율 적용 이동값.
					float length = bestNode.cost + _Weight[i];

					//터레인에 있는 블록 타일.
					ClNode bestNode_ = nodeTable[newZ, newX];

					//이미 더 낮은 비용으로 열려 있다면 건너뜀.
					if(bestNode_.onOpen == true && bestNode_.cost <= length)
					{
						continue;
					}

					//닫힌 노드. onClosed, listClose.
					if(bestNode_.onClosed == true)
					{
						// A closed node is reopened only when a strictly cheaper cost is found; it
						// is then removed from listClose so it can be pushed again.
						if(bestNode_.cost <= length)
						{
							continue;
						}

						listClose.Remove(bestNode_);
						bestNode_.onClosed = false;
					}

					//------------------------ 3. 이동 시, 해당 타일 노드 cost(이동값) 및 total(이동값 반환), parent(자신을 호출한 노드) 계산.

					ClNode parentNode = bestNode;                                                       // 현재 bestNode로 접근한 경로노드

					float newTotal    = length + battleMain.GoalDistanceEstimate(newX, 
						                                                         newZ, 
																				 moveEndX, 
																				 moveEndZ);            // 면적값 재계산

					bestNode_.parent    = parentNode;                                                   // 현재 bestNode로 접근한 경로노드
					bestNode_.cost      = length;                                                       // 타일 이동 사각 면적에 따른 간격값. ex)1x1타일 면적 : 1f, ex)1.4x1타일 면적 : 1.4(대각선)
					bestNode_.total     = newTotal;                                                     // 타일 이동을 위한 면적값(비율값) 계산
					bestNode_.move_dir  = (TILE_MOVE_DIR)i;                                             // 탐색 방향 인덱스(0 ~ 15)를 이동 방향으로 설정.

					//------------------------ 4. 길찾기 경로 이동

					//아직 open 되지 않은 노드라면.
					if(bestNode_.onOpen == false)
					{
						PushOpenQueue(bestNode_);
						bestNode_.onOpen = true; // 현재 bestNode로 접근한 경로노드를 open true로 한다.
					}
					else
					{
						queueOpen.Remove(bestNode_);
						PushOpenQueue(bestNode_);
					}
				}
			}

		}

		//최종 반복 뒤 queueOpen 리스트에 계산 노드가 추가되지 않았다면.
		if(queueOpen.Count == 0 && isSmTileBlocked == true)
		{
			//------------------------ 5. 마지막 시도: 목표 방향으로 한 칸 강제 진행.

			//진행 방향.
			int moveDirX = 0;
			int moveDirZ = 0;

			//목표지점으로 이동 가능한 노드가 없다. 따라서 방향 설정.
			// Math.Abs 절대값.
			int rax = moveEndX > curX ? 1 : -1;
			int raz = moveEndZ > curZ ? 1 : -1;

			if(Math.Abs(moveEndX - curX) > Math.Abs(moveEndZ - curZ))
			{
				moveDirX = rax;
			}
			else
			{
				moveDirZ = raz;
			}

			int newX = curX + moveDirX;
			int newZ = curZ + moveDirZ;

			// There is no bounds check. newX and newZ must stay inside the grid, which holds only
			// while curX and curZ differ from the goal on the chosen axis.
			ClNode lastNode = nodeTable[newZ, newX];

			//닫힌 노드라면 다시 연다.
			if(lastNode.onClosed == true)
			{
				listClose.Remove(lastNode);
				lastNode.onClosed = false;
			}

			float newLastCost   = bestNode.cost + 1.0f;           // 타일 이동을 위한 면적값(비율값) 계산
			ClNode newLastParent  = bestNode;                             // 현재 bestNode로 접근한 경로노드

			float newLastTotal    = newLastCost + battleMain.GoalDistanceEstimate(newX, newZ, moveEndX, moveEndZ);


			lastNode.parent   = newLastParent;              // 현재 bestNode로 접근한 경로노드
			lastNode.cost     = newLastCost;                // 타일 이동 사각 면적에 따른 간격값. ex)1x1타일 면적 : 1f, ex)1.4x1타일 면적 : 1.4(대각선)
			lastNode.total    = newLastTotal;               // 타일 이동을 위한 면적값(비율값) 계산

			// Maps the forced step onto the four cardinal directions, which are the same values
			// the 16-direction loop gives for indices 4, 8, 12 and 0.
			if(moveDirX == 1)
			{
				lastNode.move_dir = TILE_MOVE_DIR.TILE_MOVE_90;
			}
			else if(moveDirZ == 1)
			{
				lastNode.move_dir = TILE_MOVE_DIR.TILE_MOVE_180;
			}
			else if(moveDirX == -1)
			{
				lastNode.move_dir = TILE_MOVE_DIR.TILE_MOVE_270;
			}
			else
			{
				lastNode.move_dir = TILE_MOVE_DIR.TILE_MOVE_0;
			}

			// ------------------------------

			PushOpenQueue(lastNode);
			lastNode.onOpen = true;
		}

		// ------------------------------

		bestNode.onClosed = true;
		listClose.Add(bestNode);

		return SEARCH_PATH_RESULT.SPR_INCOMPLETE; // 최종적으로 진행중으로 완료 처리.
	}

	/**
	  @fn GetCalcedPath();
	  @brief 이동경로 체크 완료 리스트를 List<ClPathNode> 타입으로 반환.
	  @param None
	  @return List<ClPathNode>
	*/
	public List<ClPathNode> GetCalcedPath()
	{
		List<ClPathNode> path = new List<ClPathNode>();
		// Walks from the goal back to the start through parent links. A new path node is created
		// only when move_dir changes, so a straight run becomes one segment.
		ClNode temp   = bestNode;
		ClPathNode pathNode = null;

		float posX = 0.0f;
		float posZ = 0.0f;
		float posY = 0.0f;

		while(temp != null)
		{
			posX = battleMain.GetWorldNodeX(temp) + battleMain.halfSmallTileSize;
			posZ = battleMain.GetWorldNodeZ(temp) + battleMain.halfSmallTileSize;

			if(pathNode == null)
			{
				posY     = battleMain.GetTerrainHeight(posX, posZ);
				pathNode = new ClPathNode();

				pathNode.moveTarget = new Vector3(posX, posY, posZ);
				pathNode.moveDir    = temp.move_dir;

				path.Add(pathNode);
			}
			else if(temp.move_dir != pathNode.moveDir)
			{
				posY = battleMain.GetTerrainHeight(posX, posZ);
				pathNode.moveStart = new Vector3(posX, posY, posZ);
				pathNode = new ClPathNode();

				pathNode.moveTarget = new Vector3(posX, posY, posZ);
				pathNode.moveDir    = temp.move_dir;

				// Inserting at 0 puts segments in order from start to goal, because the walk runs
				// in reverse.
				path.Insert(0, pathNode);
			}
		    temp = temp.parent;
		}

		// After the loop, posX and posZ hold the start tile centre. This closes the earliest
		// segment.
		posY = battleMain.GetTerrainHeight(posX, posZ);
		pathNode.moveStart = new Vector3(posX, posY, posZ);

		if(transform == null) // 유닛이 배치되지 않았다면.
		{
			path.Clear();
			return path;
		}

		// Line-of-sight smoothing: if the unit can see segment i's target directly, all earlier
		// segments are dropped and the scan starts again from 1.
		int i = 1;

		while(i < path.Count)
		{
			pathNode = path[i];

			int x = battleMain.GetSmallTileXIndex(pathNode.moveTarget.x);
			int z = battleMain.GetSmallTileZIndex(pathNode.moveTarget.z);

			//유닛 위치에서 해당 Small타일 지정 좌표로 이동에 장애가 없다면 앞쪽 경로 노드를 생략.
			if(IsStraightLineToTileBlocked(transform.position.x, transform.position.z, x, z, bCheckGoalBlock) == false)
			{
				path.RemoveRange(0, i); // i개 제거.
				i = 1;
			}
			else
			{
				++i;
			}
		}    

		return path;
	}

	/**
	  @fn OnUpdate(float deltaTime);
	  @brief 
	  @param float deltaTime
	  @return None
	*/
	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
	}

	/**
	  @fn OnDeath();
	  @brief - 유닛의 사망 처리.
			 - 경로 탐색 등록 해제 및 경로 계산 리스트 리셋.
	  @param BaseUnit attacker
	  @return None
	*/
	public override void OnDeath(BaseUnit attacker)
	{
		// Unregistering must happen before the lists are cleared, so battleMain does not step a
		// search whose open list has been emptied.
		battleMain.UnRegisterPathSearch(this);
		ReleasePathCalcLists();

		base.OnDeath(attacker);
	}
}
