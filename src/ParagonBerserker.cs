/*
 * Berserker variant with the P_BERSERKER ID and its own hpThreshold field, which hides the
 * inherited one.
 */
using UnityEngine;

public class ParagonBerserker : Berserker
{
	public float		hpThreshold = 0.3f;
	
	public ParagonBerserker() : base()
	{
		unitID = EUnitID.P_BERSERKER;
	}
}
