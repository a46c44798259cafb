/*
 * Archer subtype whose only change is unitID; Archer's constructor runs first and sets C_ARCHER,
 * then this body overwrites it.
 */
using UnityEngine;

public class ArcShooter : Archer {

	public ArcShooter()
	{
		unitID 			= EUnitID.C_ARCSHOOTER;
	}
}
