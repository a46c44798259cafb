/*
 * Spearman subclass whose constructor replaces unitID with C_LONGSPEARMAN.
 */
using UnityEngine;

public class LongSpearman : Spearman
{

	public LongSpearman() : base()
	{
		unitID = EUnitID.C_LONGSPEARMAN;
	}

}
