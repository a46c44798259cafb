/*
 * Rogue variant that differs only by its C_Rebel_ROGUE unit ID.
 */
using UnityEngine;

public class Rogue_Reb : Rogue
{
		
	public Rogue_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_ROGUE;
	}
}
