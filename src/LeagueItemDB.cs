/*
 * Stores serialized league item rows, each naming the statistic an item changes and a value for
 * each star level from 1 to 6.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LeagueItemData
{
	public LeagueItemID itemID;

	//ItemInfo	  
	public EUnitStatistic StatEffected;
	public float Stat1Star;
	public float Stat2Star;
	public float Stat3Star;
	public float Stat4Star;
	public float Stat5Star;
	public float Stat6Star;
	public float RangeAdd;

	public LeagueItemData (LeagueItemID _itemID)
	{
		itemID = _itemID;
	}
}

[Serializable]
public class LeagueItemDB : MonoBehaviour
{			
	public List<LeagueItemData> listItemDB = new List<LeagueItemData>();
	
	/// <summary>
	/// Skips null rows and returns the first row with the ID, or null.
	/// </summary>
	public LeagueItemData GetLeagueItemData(LeagueItemID _itemID)
	{
		foreach(var item in listItemDB)
		{		
			if(item != null)
			{
				if(item.itemID == _itemID)
				    return item;
			}
		}
		return null;
	}
}
