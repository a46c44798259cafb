/*
 * Runs the guardian elementalist behavior and overwrites its type with BT_EARTHELEMENTALIST
 * afterwards.
 */
using UnityEngine;

/*
 * 얼스 엘리멘탈리스트
 */
public class AIBehaviorEarthElementalist : AIBehaviorGuardianElementalist
{
	public AIBehaviorEarthElementalist(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_EARTHELEMENTALIST;
	}
}
