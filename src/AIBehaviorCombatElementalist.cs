/*
 * Runs the elementalist behavior and overwrites its type with BT_COMBATELEMENTALIST afterwards.
 */
using UnityEngine;


/*
 * 컴배트 엘리멘탈리스트
 */
public class AIBehaviorCombatElementalist : AIBehaviorElementalist
{
	public AIBehaviorCombatElementalist(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_COMBATELEMENTALIST;
	}
}
