/*
 * Mage variant whose constructor sets the C_tutorial_MAGE unit ID.
 */
using UnityEngine;

public class Mage_Mon : Mage
{
	public Mage_Mon() : base()
	{
		unitID = EUnitID.C_tutorial_MAGE;
	}
}
