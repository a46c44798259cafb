/*
 * SwordMaster variant with the P_SWORDMASTER ID, which falls outside Warrior's crit-switch ID
 * list.
 */
using UnityEngine;

public class ParagonSwordMaster : SwordMaster
{
	public ParagonSwordMaster() : base()
	{
		unitID = EUnitID.P_SWORDMASTER;
	}
}
