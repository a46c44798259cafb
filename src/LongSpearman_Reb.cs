/*
 * LongSpearman variant that differs only by its C_Rebel_LONGSPEARMAN unit ID.
 */
using UnityEngine;

public class LongSpearman_Reb : LongSpearman
{
	public LongSpearman_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_LONGSPEARMAN;
	}
}
