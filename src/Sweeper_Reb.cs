/*
 * Sweeper variant that differs only by its C_Rebel_SWEEPER unit ID.
 */
using UnityEngine;

public class Sweeper_Reb : Sweeper
{
	public Sweeper_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_SWEEPER;
	}
}
