/*
 * Archer subtype that changes only unitID; the base constructor runs first and this body
 * overwrites C_ARCHER.
 */
using UnityEngine;

public class DrillShooter : Archer {

	public DrillShooter()
	{
		unitID 			= EUnitID.C_DRILLSHOOTER;
	}


}
