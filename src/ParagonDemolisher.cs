/*
 * Demolisher variant that differs only by its P_DEMOLISHER unit ID.
 */
using UnityEngine;

public class ParagonDemolisher : Demolisher
{
	public ParagonDemolisher() : base()
	{
		unitID = EUnitID.P_DEMOLISHER;
	}
}
