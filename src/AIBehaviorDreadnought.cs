/*
 * Runs the protector behavior and overwrites its type with BT_DREADNOUGHT afterwards.
 */
using UnityEngine;

/*
 * 드레드노트
 */
public class AIBehaviorDreadnought : AIBehaviorProtector
{
	public AIBehaviorDreadnought(BaseUnit owner, float dis) : base(owner, dis)
	{
		type = EBehaviorType.BT_DREADNOUGHT;
	}
}
