/*
 * Shows the league tier definition page. Opening it sets a PlayerData mode flag and, on the first
 * open only, gives each tier icon under MiddleGroup/GridGroup/GridIcon its honor point value.
 * Select_Tier and Close_Select_Tier switch a detail panel between a chosen tier and the default
 * text. OnClose clears the flag and hides the page.
 */
using UnityEngine;

public class LeagueDefinePage : MonoBehaviour,IpanelDepthManager {

    public GameObject selectObj;
    public UISprite selectTier_icon;
    public UILabel selectTier_desc;
    public LeagueTier selectTier = LeagueTier.tier_1;

    private Transform m_trRootMiddleGroup;

    #region IpanelDepthManager
   	public GameObject GetGameobject()
    {
        return this.gameObject;
    }
    #endregion

    public void OnOpen()
    {
        PlayerData.instance.LeagueDefineInfomode = true;
        SetLeagueInfo();
    }

    private void SetLeagueInfo()
    {
        // The cached transform also acts as a run-once guard, so the icons are set up only on the
        // first open.
        if (m_trRootMiddleGroup == null)
        {
            m_trRootMiddleGroup = this.transform.FindChild("MiddleGroup");

            Transform tr = m_trRootMiddleGroup.FindChild("GridGroup").FindChild("GridIcon");
            for (int child = 0; child < tr.childCount; child++)
            {
                string temp = tr.GetChild(child).name;
                // The first two characters of each icon's name are its table indices: a child
                // named "23..." reads HONOR_POINT[2, 3], and int.Parse throws if either character
                // is not a digit.
                string tierTemp = temp.Substring(0, 1);
                string titleTemp = temp.Substring(1, 1);
                ItemLeagueAccounts leaguetierIcon = tr.GetChild(child).GetComponent<ItemLeagueAccounts>();
                int point = CONSTANT.HONOR_POINT[int.Parse(tierTemp), int.Parse(titleTemp)];
                leaguetierIcon.Init(point, false, true);
            }
        }
    }

    public void Select_Tier(LeagueTier _selectTier)
    {
        selectTier = _selectTier;
        selectObj.SetActiveRecursively(true);
        selectTier_icon.spriteName = selectTier.ToString();
        selectTier_desc.text = Localization.instance.Get(selectTier.ToString() + "_desc_league");
    }
    public void Close_Select_Tier()
    {
        selectTier = LeagueTier.tier_1;
        selectObj.SetActiveRecursively(false);
        selectTier_desc.text = Localization.instance.Get("tier_leaguedefine");
    }

    public void OnClose()
    {
        PlayerData.instance.LeagueDefineInfomode = false;
        this.gameObject.SetActiveRecursively(false);
    }
    public void CloseOrBack_SendMessage()
    {
        OnClose();
    }
}
