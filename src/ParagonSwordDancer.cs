/*
 * SwordDancer variant that keeps its skill switching but uses the P_SWORDDANCER ID.
 */
using UnityEngine;

public class ParagonSwordDancer : SwordDancer
{
	public ParagonSwordDancer() : base()
	{
		unitID = EUnitID.P_SWORDDANCER;
	}
}
