/*
 * Swordsman subclass whose constructor sets the C_Rebel_SWORDMASTER unit ID.
 */
using UnityEngine;

public class SwordMaster_Reb : Swordsman
{		
	public SwordMaster_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_SWORDMASTER;
	}
}
