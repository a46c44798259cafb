/*
 * Swordsman variant that differs only by its C_Rebel_SWORDSMAN unit ID.
 */
using UnityEngine;

public class Swordsman_Reb : Swordsman
{		
	public Swordsman_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_SWORDSMAN;
	}
}
