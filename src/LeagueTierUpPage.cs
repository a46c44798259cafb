/*
 * Page for choosing league item upgrades, UP_Count of them in a row. OnOpen stores the count and
 * calls Set, which refills the owned-item slots and the next-level upgrade slots from the
 * inventory and then calls Rebuild. Clicking an upgrade slot calls TrySelect, whose confirm dialog
 * decrements UP_Count and then calls Set again or OnClose.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueTierUpPage : MonoBehaviour
{
    #region CSCS
    public int UP_Count;
    public LeagueTierUpItemConfirm leagueItemConfirmPage;
    public UISprite LegueTierIcon;
    public List<LeagueItem> HaveLeagueItems = new List<LeagueItem>();
    public List<LeagueItem> NotHaveLeagueItems = new List<LeagueItem>();
    public List<LeagueItemSlot_ShowTooltip> HaveLeagueItemSlots = new List<LeagueItemSlot_ShowTooltip>();
    public List<LeagueItemSlot_TryAdd> NotHaveLeagueItemSlots = new List<LeagueItemSlot_TryAdd>();

    public void TrySelect(LeagueItemID _itemID, int _lev)
    {
        leagueItemConfirmPage.gameObject.SetActiveRecursively(true);
        leagueItemConfirmPage.Set(_itemID, _lev);
    }
    public void OnOpen(int _UP_Count)
    {
        PlayerData.instance.LeagueTierUpConfirmmode = true;
        UP_Count = _UP_Count;
        Set();
    }

    public void Set()//set 만 따로 호출하려고 파싸.
    {
        HaveLeagueItems.Clear();
        NotHaveLeagueItems.Clear();

        // Every slot is cleared first, so slots past the new list length show empty after Rebuild;
        // items past the slot count are dropped.
        for (int i = 0; i < HaveLeagueItemSlots.Count; i++)
        {
            HaveLeagueItemSlots[i].Set(null);
        }
        for (int i = 0; i < NotHaveLeagueItemSlots.Count; i++)
        {
            NotHaveLeagueItemSlots[i].Set(null);
        }

        HaveLeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems();
        // These previews come from GetCanADDLeagueItems at one level above the owned level, so the
        // level a slot passes to TrySelect is the level to be granted.
        NotHaveLeagueItems = PlayerData.instance.LeagueInventory.GetCanADDLeagueItems();

        for (int i = 0; i < HaveLeagueItems.Count; i++)
        {
            if (i < HaveLeagueItemSlots.Count)
            {
                HaveLeagueItemSlots[i].Set(HaveLeagueItems[i]);
            }
        }
        for (int i = 0; i < NotHaveLeagueItems.Count; i++)
        {
            if (i < NotHaveLeagueItemSlots.Count)
            {
                NotHaveLeagueItemSlots[i].Set(NotHaveLeagueItems[i]);
            }
        }

        Rebuild();
    }

    public void Rebuild()
    {
        LegueTierIcon.spriteName = ((LeagueTier)PlayerData.instance.PVPtier).ToString();

        for (int i = 0; i < HaveLeagueItemSlots.Count; i++)
        {
            HaveLeagueItemSlots[i].Rebuild();
        }
        for (int i = 0; i < NotHaveLeagueItemSlots.Count; i++)
        {
            NotHaveLeagueItemSlots[i].Rebuild();
        }
    }

    public void OnClose()
    {
        PlayerData.instance.LeagueTierUpConfirmmode = false;
        this.gameObject.SetActiveRecursively(false);
    }
    #endregion
}
