/*
 * Stinger variant that changes only unitID, overwriting C_STINGER.
 */
using UnityEngine;


public class Stinger_Reb : Stinger {

	public Stinger_Reb()
	{
		unitID 			= EUnitID.C_Rebel_STINGER;
	}
}
