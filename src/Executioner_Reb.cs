/*
 * Executioner variant that differs only by its C_Rebel_EXECUTIONER unit ID.
 */
using UnityEngine;

public class Executioner_Reb : Executioner
{		
	public Executioner_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_EXECUTIONER;
	}
}
