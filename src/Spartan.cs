/*
 * LongSpearman subclass whose constructor sets the C_SPARTAN unit ID.
 */
using UnityEngine;

public class Spartan : LongSpearman
{
	public Spartan() : base()
	{
		unitID = EUnitID.C_SPARTAN;
	}
}
