/*
 * Destroyer variant that differs only by its C_Rebel_DESTROYER unit ID.
 */
using UnityEngine;

public class Destroyer_Reb : Destroyer
{		
	public Destroyer_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_DESTROYER;
	}
}
