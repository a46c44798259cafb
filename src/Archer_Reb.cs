/*
 * Archer variant that changes only unitID, overwriting C_ARCHER after the base constructor has
 * run.
 */
using UnityEngine;

public class Archer_Reb : Archer {

	public Archer_Reb()
	{
		unitID 			= EUnitID.C_Rebel_ARCHER;
	}
}
