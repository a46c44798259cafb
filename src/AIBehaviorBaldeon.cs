using UnityEngine;

/*
 * 발데온
 */
public class AIBehaviorBaldeon : AIBehaviorFireMage
{
	/// <summary>
	/// Runs the fire mage behavior and overwrites its type with BT_BALDEON afterwards.
	/// </summary>
	public AIBehaviorBaldeon(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_BALDEON;
	}
}
