/*
 * ArcShooter variant that changes only unitID, overwriting C_ARCSHOOTER after the base
 * constructors have run.
 */
using UnityEngine;

public class ArcShooter_Reb : ArcShooter {

	public ArcShooter_Reb()
	{
		unitID 			= EUnitID.C_Rebel_ARCSHOOTER;
	}

}
