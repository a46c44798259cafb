/*
 * Archer unit type that sets its ID and class and makes the attack animation play once.
 */
using UnityEngine;

public class Archer : RangedBaseUnit {

	public Archer()
	{
		unitID 			= EUnitID.C_ARCHER;
		unitClass		= EUnitClass.UC_ARCHER;
		// spawnClass copies unitClass here, so a subclass that changes unitClass later has to set
		// spawnClass again.
		spawnClass		= unitClass;
	}
	public override void Awake()
	{
		base.Awake ();
		// With WrapMode.Once the legacy "attack" clip stops after a single play.
		animation["attack"].wrapMode = WrapMode.Once;
	}
}
