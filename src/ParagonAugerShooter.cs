/*
 * AugerShooter variant that changes only unitID, overwriting C_AUGERSHOOTER.
 */
using UnityEngine;

public class ParagonAugerShooter : AugerShooter {

	public ParagonAugerShooter()
	{
		unitID 			= EUnitID.P_AUGERSHOOTER;
	}

}
