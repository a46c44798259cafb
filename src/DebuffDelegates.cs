using UnityEngine;

//Delegates are for each debuff that a caster can add to their target unit
public class DebuffDelegates
{
	/// <summary>
	/// Called each update with the frame's elapsed time.
	/// </summary>
	public delegate void DebuffUpdate_Delegate(float dTime);
	public delegate void BuffUpdate_Delegate(float dTime);
}
