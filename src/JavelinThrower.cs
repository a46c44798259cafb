/*
 * Ranged unit that sets the javelin-thrower ID and uses spearman as both its unit class and spawn
 * class.
 */
using UnityEngine;

public class JavelinThrower : RangedBaseUnit
{
	public JavelinThrower() : base()
	{
		unitID = EUnitID.C_JAVELINTHROWER;
		unitClass = EUnitClass.UC_SPEARMAN;
		spawnClass = unitClass;
	}
}
