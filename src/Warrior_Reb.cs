/*
 * Warrior variant whose C_Rebel_WARRIOR ID keeps Warrior's crit switching.
 */
using UnityEngine;

public class Warrior_Reb : Warrior
{
	public Warrior_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_WARRIOR;
	}
}
