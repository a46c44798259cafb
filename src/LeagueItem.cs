/*
 * Holds the player's league items and answers queries over them. LeagueItem pairs an item ID with
 * a level, and level 0 counts as not owned. LeagueItemInventory filters its list into owned items,
 * next-level previews, the three order items and single item levels. AddLeagueItem_JustLocal
 * raises a level in memory only.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LeagueItem
{
    public LeagueItemID leagueitemID;
    public int lev;
    public LeagueItem(LeagueItemID _leagueitemID)
    {
        leagueitemID = _leagueitemID;
    }
}

public class LeagueItemInventory
{
    public List<LeagueItem> LeagueItems = new List<LeagueItem>();//Cash Items

    public List<LeagueItem> GetHaveLeagueItems()
    {
        // Each query builds a new list, so a caller can clear or replace its copy without changing
        // LeagueItems.
        List<LeagueItem> tempList = new List<LeagueItem>();
        foreach (LeagueItem item in LeagueItems)
        {
            if (item.lev >0)
                tempList.Add(item);
        }
        return tempList;
    }
    public List<LeagueItem> GetCanADDLeagueItems()
    {
        List<LeagueItem> tempList = new List<LeagueItem>();
        foreach (LeagueItem item in LeagueItems)
        {
            // Each item below level 5 yields a new LeagueItem one level higher as an upgrade
            // preview, and the stored item is not changed: level 4 appears as 5, level 0 as 1, and
            // level 5 is left out.
            if (item.lev < 5)
            {
                LeagueItem temp = new LeagueItem(item.leagueitemID);
                temp.lev = item.lev + 1;
                tempList.Add(temp);
            }
        }
        return tempList;
    }

    public List<LeagueItem> GetHaveLeagueItems_inUnit()
    {
        // Three passes fix the output order to cloaks, then swords, then necklaces, whatever the
        // order of LeagueItems; GetHaveLeagueItems_inBattle returns the same set in list order.
        List<LeagueItem> tempList = new List<LeagueItem>();
        foreach (LeagueItem item in LeagueItems)
        {
            if (item.lev > 0 && item.leagueitemID == LeagueItemID.OrderCloak)
                tempList.Add(item);
        }
        foreach (LeagueItem item in LeagueItems)
        {
            if (item.lev > 0 && item.leagueitemID == LeagueItemID.OrderSwords)
                tempList.Add(item);
        }
        foreach (LeagueItem item in LeagueItems)
        {
            if (item.lev > 0 && item.leagueitemID == LeagueItemID.OrderNecklace)
                tempList.Add(item);
        }
        return tempList;
    }
    public List<LeagueItem> GetHaveLeagueItems_inBattle()
    {
        List<LeagueItem> tempList = new List<LeagueItem>();
        foreach (LeagueItem item in LeagueItems)
        {
            if (item.lev > 0)
            {
                if (item.leagueitemID == LeagueItemID.OrderCloak || item.leagueitemID == LeagueItemID.OrderSwords || item.leagueitemID == LeagueItemID.OrderNecklace)
                    tempList.Add(item);
            }
        }
        return tempList;
    }

    public int GetLevel_MORETAX()
    {
        // Returns the level of the first MoreTax entry, or 0 when there is none; GetLevel_MOREKEY
        // does the same for MoreKey.
        int tempLev =0;
        foreach (LeagueItem item in LeagueItems)
        {
            if (item.leagueitemID == LeagueItemID.MoreTax)
            {
                tempLev = item.lev;
                break;
            }
        }
        return tempLev;
    }
    public int GetLevel_MOREKEY()
    {
        int tempLev =0;
        foreach (LeagueItem item in LeagueItems)
        {
            if (item.leagueitemID == LeagueItemID.MoreKey)
            {
                tempLev = item.lev;
                break;
            }
        }
        return tempLev;
    }

    public void AddLeagueItem_JustLocal(LeagueItemID _leagueitemID)
    {
        foreach (LeagueItem item in LeagueItems)
        {
            // Only the first entry with a matching ID is raised, and an ID missing from the list
            // adds no entry. Callers send the server request themselves, as
            // LeagueTierUpItemConfirm does.
            if (item.leagueitemID == _leagueitemID)
            {
                item.lev++;
                break;
            }
        }
    }
}
