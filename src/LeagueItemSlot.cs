/*
 * Slot widgets for league items: Set stores an item or null, and Rebuild either shows its icon and
 * level or hides them through alpha. The two subclasses differ only in OnClick. One opens a
 * tooltip for the item, and the other passes its ID and level to LeagueTierUpPage for
 * confirmation.
 */
using UnityEngine;

public class LeagueItemSlot : MonoBehaviour
{
    public LeagueItem itemData;
    public UISprite item_icon;
    public UILabel item_lev;
    public UISprite item_frame;
    public void Set(LeagueItem _itemData)
    {
        // Set changes no widget, so callers must call Rebuild to show the new data.
        itemData = _itemData;
    }
    public void Rebuild()
    {
        if (itemData != null)
        {
            item_icon.alpha = 1f;
            item_lev.alpha = 1f;

            item_icon.spriteName = "leagueitem_icon_" + itemData.leagueitemID.ToString();
            item_lev.text = "Lv" + itemData.lev.ToString();

            if (item_frame != null)
                item_frame.alpha = 1f;
        }
        else
        {
            item_icon.alpha = 0f;
            item_lev.alpha = 0f;

            if (item_frame != null)
                item_frame.alpha = 0f;
        }
    }
    public virtual void OnClick()
    {

    }
}

public class LeagueItemSlot_ShowTooltip : LeagueItemSlot
{
    public Tooltip tooltipPage;
    public override void OnClick()
    {
        if (itemData != null)
        {
            tooltipPage.gameObject.SetActiveRecursively(true);
            // The description key joins ID and level, so OrderCloak at level 3 reads
            // "OrderCloak_LeagueItem_Desc_3".
            tooltipPage.Set(itemData.leagueitemID.ToString() + "_LeagueItem", Localization.instance.Get(itemData.leagueitemID.ToString() + "_LeagueItem_Desc_" + itemData.lev),0f);
        }
    }
}

public class LeagueItemSlot_TryAdd : LeagueItemSlot
{
    public LeagueTierUpPage leagueTierUpPage;
    public override void OnClick()
    {
        if (itemData != null)
        {
            leagueTierUpPage.TrySelect(itemData.leagueitemID,itemData.lev);
        }
    }
}
