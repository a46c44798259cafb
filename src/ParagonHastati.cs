/*
 * Hastati variant that keeps the throw-and-pull logic but uses the P_HASTATI ID.
 */
using UnityEngine;

public class ParagonHastati : Hastati
{
	public ParagonHastati() : base()
	{
		unitID = EUnitID.P_HASTATI;
	}
}
