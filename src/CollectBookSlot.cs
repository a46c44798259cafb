/*
 * Holds one unit ID with its collected flag and redraws the icon from them. The sprite comes from
 * CharactorUI.ConvertUI either way, with alpha 1 when collected and 0.2 when not. A click
 * activates the shared detail page, resets it, then sets it to this unit, cast from UnitID to
 * EUnitID by numeric value.
 */
using UnityEngine;

public class CollectBookSlot : MonoBehaviour
{
    public CareersDetailUIManager detailPage=null;

    public UnitID unitID;

    public bool isCollected;

    public UISprite unit_icon=null;

    public void OnSet(UnitID _unitID, bool _isCollected)
    {
        this.unitID = _unitID;
        this.isCollected = _isCollected;
        Rebuild();
    }

    public void OnClick()
    {
        this.detailPage.gameObject.SetActiveRecursively(true);
        this.detailPage.ReSet();
        this.detailPage.Set((EUnitID)unitID);
    }

    public void Rebuild()
    {
        if (this.isCollected)
        {
            this.unit_icon.alpha = 1f;
            this.unit_icon.spriteName = CharactorUI.ConvertUI((EUnitID)this.unitID);
        }
        else
        {
            this.unit_icon.alpha = 0.2f;
            this.unit_icon.spriteName = CharactorUI.ConvertUI((EUnitID)this.unitID);
        }
    }


}
