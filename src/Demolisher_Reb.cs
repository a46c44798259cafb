/*
 * Demolisher variant that differs only by its C_Rebel_DEMOLISHER unit ID.
 */
using UnityEngine;

public class Demolisher_Reb : Demolisher
{
	public Demolisher_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_DEMOLISHER;
	}
}
