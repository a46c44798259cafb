/*
 * JavelinThrower subclass whose constructor sets the C_SWEEPER unit ID.
 */
using UnityEngine;

public class Sweeper : JavelinThrower
{
	public Sweeper() : base()
	{
		unitID = EUnitID.C_SWEEPER;
	}
}
