using UnityEngine;

/*
 * 서프레서
 */
public class AIBehaviorSupressor : AIBehaviorPaladin
{
	/// <summary>
	/// Runs the paladin behavior and overwrites its type with BT_SUPPRESSOR afterwards.
	/// </summary>
	public AIBehaviorSupressor(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_SUPPRESSOR;
	}
}
