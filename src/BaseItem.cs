/*
 * Holds an item's identifier and rank as a plain data pair.
 */
using UnityEngine;

public class BaseItem
{
	public EItemID itemID;
	public EItemRank itemRank = EItemRank.IR_NOTSET;

	public BaseItem(EItemID id, EItemRank rank)
	{
		itemID = id;
		itemRank = rank;
	}
}
