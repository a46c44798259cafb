/*
 * Defender variant whose constructor sets the C_tutorial_DEFENDER unit ID.
 */
using UnityEngine;

public class Defender_Mon : Defender
{
	public Defender_Mon() : base()
	{
		unitID = EUnitID.C_tutorial_DEFENDER;
	}
}
