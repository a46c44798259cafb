/*
 * Swordsman subclass; its constructor runs after Swordsman's and replaces unitID with C_DESTROYER.
 */
using UnityEngine;

public class Destroyer : Swordsman
{
	
	public Destroyer() : base()
	{
		unitID = EUnitID.C_DESTROYER;
	}
}
