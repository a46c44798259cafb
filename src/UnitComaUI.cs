/*
 * A clickable slot for one search place. A click opens the tooltip with a message built from the
 * localized place and rarity names.
 */
using UnityEngine;

public class UnitComaUI : MonoBehaviour 
{
    public Tooltip tooltip;
    public SearchPlaceID searchPlaceID;
    public Rarity rarity;

    public void SetRarity(Rarity _rarity)
    {
        rarity = _rarity;
    }

    public void OnClick()
    {
        tooltip.gameObject.SetActiveRecursively(true);
        tooltip.Set("title_UnitComaUI", string.Format(Localization.instance.Get("message_UnitComaUI"), Localization.instance.Get(searchPlaceID.ToString()), Localization.instance.Get(rarity.ToString())), 0f);
    }
}
