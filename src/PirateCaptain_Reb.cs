/*
 * PirateCaptain variant that differs only by its C_Rebel_PIRATECAPTAIN unit ID.
 */
using UnityEngine;

public class PirateCaptain_Reb : PirateCaptain
{
	public PirateCaptain_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_PIRATECAPTAIN;
	}
}
