/*
 * Spearman variant whose constructor sets the C_tutorial_SPEARMAN unit ID.
 */
using UnityEngine;

public class Spearman_Mon : Spearman
{
	public Spearman_Mon() : base()
	{
		unitID = EUnitID.C_tutorial_SPEARMAN;
	}
}
