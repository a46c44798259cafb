using UnityEngine;

//Delegates for the base skills that a caster can use
public class SkillDelegates
{
	/// <summary>
	/// Float return values are the amount dealt or healed by the skill.
	/// </summary>
	public delegate float MultiTarget_Delegate(BaseUnit[] targetUnit);			//Hits Multiple units in the list
	public delegate float SingleTarget_Delegate(BaseUnit targetUnit);			//Hits 1 unit	
	/// <summary>
	/// Called when the owner is hit, with the attacker, the incoming amount and its type.
	/// </summary>
	public delegate float Attacked_Delegate(BaseUnit attackingUnit, float damageAmmount, EDamageType damageType);
	/// <summary>
	/// Returns true when the hit is avoided.
	/// </summary>
	public delegate bool  Dodge_Delegate(EDamageType damageType);
	public delegate bool  Block_Delegate(EDamageType damageType);
	public delegate void  Secondary_Delegate(float dTime);
	public delegate void SkillUpdate_Delegate(float dTime);
}
