/*
 * Archer variant whose constructor sets the C_tutorial_ARCHER unit ID.
 */
using UnityEngine;

public class Archer_Mon : Archer
{
	public Archer_Mon() : base()
	{
		unitID = EUnitID.C_tutorial_ARCHER;
	}
}
