/*
 * Opens a tooltip for an item ID and level set on the component, building the same keys as
 * LeagueItemSlot_ShowTooltip.
 */
using UnityEngine;

public class LeagueItemTooltipIcon : MonoBehaviour
{
    public Tooltip tooltipPage;
    public LeagueItemID LeagueItemID;
    public int lev;
    public void OnClick()
    {
        tooltipPage.gameObject.SetActiveRecursively(true);
        tooltipPage.Set(LeagueItemID.ToString() + "_LeagueItem", Localization.instance.Get(LeagueItemID.ToString() + "_LeagueItem_Desc_" + lev),0f);
    }
}
