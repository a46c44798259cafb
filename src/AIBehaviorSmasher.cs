using UnityEngine;

/*
 * 스매셔
 */
public class AIBehaviorSmasher : AIBehaviorPaladin
{
	/// <summary>
	/// Runs the paladin behavior; its type is set by each constructor in the chain, and BT_SMASHER
	/// is set last.
	/// </summary>
	public AIBehaviorSmasher(BaseUnit owner, float dis) : base(owner, dis)
	{
        type = EBehaviorType.BT_SMASHER;
    }
}
