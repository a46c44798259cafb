/*
 * SwordDancer variant that differs only by its C_Rebel_SWORDDANCER unit ID.
 */
using UnityEngine;

public class SwordDancer_Reb : SwordDancer
{	
	public SwordDancer_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_SWORDDANCER;
	}
}
