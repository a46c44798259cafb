/*
 * Runs the archer behavior and overwrites its type with BT_DRILLSHOOTER afterwards.
 */
using UnityEngine;

/*
 * 드릴샷
 */
public class AIBehaviorDrillShooter : AIBehaviorArcher
{
	public AIBehaviorDrillShooter(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_DRILLSHOOTER;
	}
}
