/*
 * Sweeper variant that differs only by its P_SWEEPER unit ID.
 */
using UnityEngine;

public class ParagonSweeper : Sweeper
{
	public ParagonSweeper() : base()
	{
		unitID = EUnitID.P_SWEEPER;
	}
}
