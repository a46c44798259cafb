/*
 * Runs the archer behavior and overwrites its type with BT_ARCSHOOTER afterwards.
 */
using UnityEngine;

/*
 * 아크슈터
 */
public class AIBehaviorArcShooter : AIBehaviorArcher
{
	public AIBehaviorArcShooter(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_ARCSHOOTER;
	}
}
