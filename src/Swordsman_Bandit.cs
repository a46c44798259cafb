/*
 * Swordsman variant that differs only by its C_Bandit_SWORDSMAN unit ID.
 */
using UnityEngine;

public class Swordsman_Bandit : Swordsman
{
	public Swordsman_Bandit() : base()
	{
		unitID = EUnitID.C_Bandit_SWORDSMAN;
	}	
}
