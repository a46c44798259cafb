/*
 * Orders challenge items by total character power, highest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChallengeModeSort : Comparer<Item_ChallengeParent>
{
	public override int Compare(Item_ChallengeParent x, Item_ChallengeParent y)
	{
		if(x.TotalCharactorPower() > y.TotalCharactorPower())
		{
			// A higher power sorts earlier.
			return -1;
		}
		else if(x.TotalCharactorPower() < y.TotalCharactorPower())
		{
			return 1;
		}
		else
			return 0;
	}
	
}
