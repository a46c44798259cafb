/*
 * Spartan variant that differs only by its P_SPARTAN unit ID.
 */
using UnityEngine;

public class ParagonSpartan : Spartan
{
	public ParagonSpartan() : base()
	{
		unitID = EUnitID.P_SPARTAN;
	}
}
