/*
 * AugerShooter variant that changes only unitID, overwriting C_AUGERSHOOTER.
 */
using UnityEngine;

public class AugerShooter_Reb : AugerShooter {

	public AugerShooter_Reb()
	{
		unitID 			= EUnitID.C_Rebel_AUGERSHOOTER;
	}

}
