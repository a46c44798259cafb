/*
 * Spearman variant that differs only by its C_Rebel_SPEARMAN unit ID.
 */
using UnityEngine;

public class Spearman_Reb : Spearman
{
	public Spearman_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_SPEARMAN;
	}
}
