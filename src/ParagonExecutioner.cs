/*
 * Executioner variant that keeps its skill switching but uses the P_EXECUTIONER ID.
 */
using UnityEngine;

public class ParagonExecutioner : Executioner
{
	public ParagonExecutioner() : base()
	{
		unitID = EUnitID.P_EXECUTIONER;
	}
}
