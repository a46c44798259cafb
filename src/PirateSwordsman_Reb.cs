/*
 * PirateSwordsman variant that differs only by its C_Rebel_PIRATESWORDSMAN unit ID.
 */
using UnityEngine;

public class PirateSwordsman_Reb : PirateSwordsman
{
		
	public PirateSwordsman_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_PIRATESWORDSMAN;
	}
}
