using UnityEngine;

/*
 * 프로텍터
 */
public class AIBehaviorProtector : AIBehaviorDefender
{
	/// <summary>
	/// Runs the defender behavior and overwrites its type with BT_PROTECTOR afterwards.
	/// </summary>
	public AIBehaviorProtector(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_PROTECTOR;
	}
}
