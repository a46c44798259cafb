using UnityEngine;


/*
 * 팔라딘
 */
public class AIBehaviorPaladin : AIBehaviorDefender
{
	/// <summary>
	/// Runs the defender behavior and overwrites its type with BT_PALADIN afterwards.
	/// </summary>
	public AIBehaviorPaladin(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_PALADIN;
	}
}
