/*
 * DrillShooter variant that changes only unitID, overwriting C_DRILLSHOOTER.
 */
using UnityEngine;

public class DrillShooter_Reb : DrillShooter {

	public DrillShooter_Reb()
	{
		unitID 			= EUnitID.C_Rebel_DRILLSHOOTER;
	}
}
