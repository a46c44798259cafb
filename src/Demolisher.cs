/*
 * Destroyer subclass whose constructor overwrites the inherited unit ID with C_DEMOLISHER.
 */
using UnityEngine;

public class Demolisher : Destroyer
{
	public Demolisher() : base()
	{
		unitID = EUnitID.C_DEMOLISHER;
	}
}
