/*
 * Pirate variant that differs only by its C_Rebel_PIRATE unit ID.
 */
using UnityEngine;

public class Pirate_Reb : Pirate
{
	public Pirate_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_PIRATE;
	}
}
