/*
 * Swordsman variant whose constructor sets the C_tutorial_SWORDSMAN unit ID.
 */
using UnityEngine;

public class Sword_Mon : Swordsman
{
	public Sword_Mon() : base()
	{
		unitID = EUnitID.C_tutorial_SWORDSMAN;
	}
}
