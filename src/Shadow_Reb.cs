/*
 * Shadow variant that keeps the stealth logic, since its ID is in Shadow's check.
 */
using UnityEngine;

public class Shadow_Reb : Shadow
{
	public Shadow_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_SHADOW;
	}
}
