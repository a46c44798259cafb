/*
 * Stinger variant that changes only unitID, overwriting C_STINGER.
 */
using UnityEngine;


public class ParagonStinger : Stinger {

	public ParagonStinger()
	{
		unitID 			= EUnitID.P_STINGER;
	}
}
