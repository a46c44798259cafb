/*
 * Berserker variant that differs only by its C_Rebel_BERSERKER unit ID.
 */
using UnityEngine;

public class Berserker_Reb : Berserker
{
	public Berserker_Reb() : base()
	{
		unitID = EUnitID.C_Rebel_BERSERKER;
	}
}
