/*
 * Hastati variant that differs only by its C_Rebel_HASTATI unit ID.
 */
using UnityEngine;

public class Hastati_Reb : Hastati
{
	public Hastati_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_HASTATI;
	}
	
}
