/*
 * Confirm dialog for one tier-up reward. Set fills the icon, name, level and description, and adds
 * an extra line for the three order items. Yes_Confirm grants the item locally and on the server.
 * It then either refreshes the choice page for the next reward or, when none remain, requests the
 * item list and closes that page.
 */
using UnityEngine;

public class LeagueTierUpItemConfirm : MonoBehaviour
{
    public LeagueTierUpPage leagueTierUpPage;

    public LeagueItemID itemID;
    public int lev;

    public UISprite item_icon;
    public UILabel item_name;
    public UILabel item_lev;
    public UILabel item_desc;
    public void Set(LeagueItemID _itemID, int _lev)
    {
        itemID = _itemID;
        lev = _lev;
        Rebuild();
    }
    public void Rebuild()
    {
        item_icon.spriteName = "leagueitem_icon_" + itemID.ToString();
        item_name.text = Localization.instance.Get(itemID.ToString() + "_LeagueItem");
        item_lev.text = "Lv" + lev.ToString();

        if (itemID == LeagueItemID.OrderCloak || itemID == LeagueItemID.OrderSwords || itemID == LeagueItemID.OrderNecklace)
        {
            item_desc.text = Localization.instance.Get(itemID.ToString() + "_LeagueItem_Desc_" + lev.ToString()) + "\n" + Localization.instance.Get("orderitem_leagueitem");
        }
        else
        {
            item_desc.text = Localization.instance.Get(itemID.ToString() + "_LeagueItem_Desc_" + lev.ToString());
        }
    }

    public void Yes_Confirm()
    {
        PlayerData.instance.PVPlastLoginTier = PlayerData.instance.PVPlastLoginTier + 1;
        // The local level is raised before leagueTierUpPage.Set runs, so the refreshed lists
        // already show the new level.
        PlayerData.instance.LeagueInventory.AddLeagueItem_JustLocal(itemID);
        Singleton<MDNetwork>.Instance.WebRequestAddLeagueItem(itemID);

        leagueTierUpPage.UP_Count--;
        // With UP_Count 2, the first confirm leaves 1 and refreshes the page; the second leaves 0
        // and closes it.
        if (leagueTierUpPage.UP_Count > 0)
        {
            leagueTierUpPage.Set();
            this.gameObject.SetActiveRecursively(false);
        }
        else
        {
            Singleton<MDNetwork>.Instance.WebRequestGetLeagueItems();

            leagueTierUpPage.OnClose();
            this.gameObject.SetActiveRecursively(false);
        }
    }
    public void No_Confirm()
    {
        this.gameObject.SetActiveRecursively(false);
    }
}
