using UnityEngine;

/*
 * 가디언
 */
public class AIBehaviorGuardian : AIBehaviorProtector
{
	/// <summary>
	/// Runs the protector behavior and overwrites its type with BT_GUARDIAN afterwards.
	/// </summary>
	public AIBehaviorGuardian(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_GUARDIAN;
	}
}
