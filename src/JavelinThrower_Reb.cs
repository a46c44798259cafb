/*
 * JavelinThrower variant that differs only by its C_Rebel_JAVELINTHROWER unit ID.
 */
using UnityEngine;

public class JavelinThrower_Reb : JavelinThrower
{
	public JavelinThrower_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_JAVELINTHROWER;
	}
}
