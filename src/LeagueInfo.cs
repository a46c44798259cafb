/*
 * Drives the player's league info panel. OnOpen raises LeagueInfomode, copies the levelled items
 * from the inventory into the tooltip slots, sends a store request and calls Rebuild. Rebuild
 * writes the record, rating, tier, title and rank labels from PlayerData and refreshes every slot.
 * OnDefineInfo opens the tier definition page, and OnClose clears the flag and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueInfo : MonoBehaviour,IpanelDepthManager
{
    public LeagueDefinePage DefinePage;

    public UILabel winlose_label;
    public UILabel highest_label;
    public UILabel name_label;
    public UISprite tier_icon;
    public UILabel tier_label;
    public UILabel title_label;
    public UILabel score_label;
    public UILabel rank_label;
	
    public List<LeagueItem> OwnedLeagueItems = new List<LeagueItem>();//Cash Items
    public List<LeagueItemSlot_ShowTooltip> LeagueItemSlots = new List<LeagueItemSlot_ShowTooltip>();//Cash Items

    #region IpanelDepthManager
   	public GameObject GetGameobject()
    {
        return this.gameObject;
    }
    public void CloseOrBack_SendMessage() {
        OnClose();
    }
    #endregion

    public void OnOpen()
    {
        PlayerData.instance.LeagueInfomode = true;
        OwnedLeagueItems.Clear();
        OwnedLeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems();
        Singleton<MDNetwork>.Instance.WebRequestStoreLeagueCashItem();

        // Every slot is emptied first, so any slot past the owned item count shows blank after
        // Rebuild; items past the slot count are not shown.
        for (int i = 0; i < LeagueItemSlots.Count; i++)
        {
            LeagueItemSlots[i].Set(null);
        }
        for (int i = 0; i < OwnedLeagueItems.Count; i++)
        {
            if (i < LeagueItemSlots.Count)
            {
                LeagueItemSlots[i].Set(OwnedLeagueItems[i]);
            }
        }

        Rebuild();
    }

    public void Rebuild()
    {
        winlose_label.text = string.Format(Localization.instance.Get("winlose_LeagueInfo"), PlayerData.instance.PVPwin, PlayerData.instance.PVPlose);
        highest_label.text = string.Format(Localization.instance.Get("highest_LeagueInfo"), (int)PlayerData.instance.highestelo);
        name_label.text = PlayerData.instance.Playername;
        // A PVPtier of 0 is shown as tier_1, using that sprite and the "tier_1_league" key.
        if (PlayerData.instance.PVPtier == 0)
        {
            tier_icon.spriteName = LeagueTier.tier_1.ToString();
            tier_label.text = Localization.instance.Get(LeagueTier.tier_1.ToString() + "_league");
        }
        else
        {
            tier_icon.spriteName = ((LeagueTier)PlayerData.instance.PVPtier).ToString();
            tier_label.text = Localization.instance.Get(((LeagueTier)PlayerData.instance.PVPtier).ToString() + "_league");
        }
        title_label.text = Localization.instance.Get(PlayerData.instance.PVPtitle.ToString());
        // The int cast truncates elo and highestelo, so 1523.9 shows as 1523.
        score_label.text = ((int)PlayerData.instance.elo).ToString();
        rank_label.text = string.Format(Localization.instance.Get("Rank_val_LeagueInfo"), PlayerData.instance.ranking);

        for (int i = 0; i < LeagueItemSlots.Count; i++)
        {
            LeagueItemSlots[i].Rebuild();
        }

    }

    public void OnDefineInfo()
    {
        // The page is activated before OnOpen, so it is visible when its mode flag is set and its
        // icons are filled.
        DefinePage.gameObject.SetActiveRecursively(true);
        DefinePage.OnOpen();   

    }

    public void OnClose()
    {
        PlayerData.instance.LeagueInfomode = false;
        this.gameObject.SetActiveRecursively(false);
    }
}
