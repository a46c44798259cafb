/*
 * Holds one serialized reward record per box type, with ratio fields for each item tier from 1 to
 * 5 and, for tiers 1 to 3, for each star level from 1 to 5.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RewordBoxDB : MonoBehaviour 
{
	[Serializable]
	public class RewordItemData
	{		
		public BoxType box;
		public float reward_tier1_item_ratio;
		public float reward_tier2_item_ratio;
		public float reward_tier3_item_ratio;
		public float reward_tier4_item_ratio;
		public float reward_tier5_item_ratio;
		public float reward_tier1_star1_item_ratio;
		public float reward_tier1_star2_item_ratio;
		public float reward_tier1_star3_item_ratio;
		public float reward_tier1_star4_item_ratio;
		public float reward_tier1_star5_item_ratio;
		public float reward_tier2_star1_item_ratio;
		public float reward_tier2_star2_item_ratio;
		public float reward_tier2_star3_item_ratio;
		public float reward_tier2_star4_item_ratio;
		public float reward_tier2_star5_item_ratio;
		public float reward_tier3_star1_item_ratio;
		public float reward_tier3_star2_item_ratio;
		public float reward_tier3_star3_item_ratio;
		public float reward_tier3_star4_item_ratio;
		public float reward_tier3_star5_item_ratio;

		public RewordItemData(BoxType _box)
		{
			box = _box;
		}
	}


    /// <summary>
    /// No initializer; its contents come from serialization.
    /// </summary>
    public List<RewordItemData> list_Box_ReworditemDB;

      
    /// <summary>
    /// Returns the first record whose box matches, or null; with duplicate box types, later records
    /// are never reached.
    /// </summary>
    public RewordItemData Get_RewordItemDatas(BoxType boxtype)
    {       

		foreach(var item in list_Box_ReworditemDB)
			{
				if(item.box == boxtype)
				{
				return item;
			}
			}

        return null;
    }
}
