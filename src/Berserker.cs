/*
 * Destroyer subclass with its own unit ID and a public hpThreshold field defaulting to 0.3.
 */
using UnityEngine;

public class Berserker : Destroyer
{
	public float		hpThreshold = 0.3f;
	public Berserker() : base()
	{
		unitID = EUnitID.C_BERSERKER;
	}
}
