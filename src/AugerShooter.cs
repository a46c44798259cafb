/*
 * DrillShooter variant that changes only unitID; the base constructors run first, so this value
 * wins.
 */
using UnityEngine;

public class AugerShooter : DrillShooter {

	public AugerShooter()
	{
		unitID 			= EUnitID.C_AUGERSHOOTER;
	}

}
