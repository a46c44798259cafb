/*
 * Keeps store item records in an inspector-edited list and returns the first one whose itemID
 * matches, or null when none does.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class StoreItemData
{
	
	public StoreItemID itemID = new StoreItemID();
	public int charge;
	public Buytype buytype;
	public int price = 0;
	public StoreItemData(StoreItemID _itemID)
	{
		itemID = _itemID;
	}
}

[System.Serializable]
public class StoreItemDB : MonoBehaviour
{
	public List<StoreItemData> listItemDB = new List<StoreItemData>();
	
	public StoreItemData GetStoreItemData(StoreItemID _itemID)
	{
		//³­ÀÌµµ¿¡ µû¸¥ ¾ÆÀÌÅÛÄ³½¬ °¡°ÝÀ» ¸®ÅÏ.
		foreach(StoreItemData itemData in listItemDB)
		{
			// Null slots in the list are skipped rather than dereferenced.
			if(itemData != null)
			{
				if(itemData.itemID == _itemID)
					return itemData;
			}
		}
		
		return null;
	}
	
}
