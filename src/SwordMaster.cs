/*
 * Warrior subclass whose C_SWORDMASTER ID enables Warrior's crit switching.
 */
using UnityEngine;

public class SwordMaster : Warrior
{
	public SwordMaster() : base()
	{
		unitID = EUnitID.C_SWORDMASTER;
	}	
}
