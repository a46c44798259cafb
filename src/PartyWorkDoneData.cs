/*
 * Plain holder shaped like the PartyWorkTimerEvent arguments; partyindex starts at -1 and the
 * member list empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyWorkDoneData 
{
	public int partyindex = -1;
	
	public List<int> WholindexList = new List<int>();
	
	public int worklev;
	
	public PartyState State;
	
	public float _cool_ratio;
}
