/*
 * Spartan variant that differs only by its C_Rebel_SPARTAN unit ID.
 */
using UnityEngine;

public class Spartan_Reb : Spartan
{
	public Spartan_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_SPARTAN;
	}
}
