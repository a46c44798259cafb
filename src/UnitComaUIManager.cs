/*
 * Shows one slot for each entry in PlayerData.instance.unitComaDatas. Rebuild hides every slot,
 * then activates each slot whose search place matches an entry and gives it that entry's rarity.
 * The collider toggles turn input on or off for every slot and its children together.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitComaUIManager : MonoBehaviour 
{
    public List<UnitComaUI> unitComaUI_List = new List<UnitComaUI>(0);


    public void OffBoxCollider()
    {
        foreach (var unitComaUI in unitComaUI_List)
        {
            foreach (var boxCollider in unitComaUI.gameObject.GetComponentsInChildren<Collider>())
            {
                boxCollider.enabled = false;
            }
        }
    }

    public void OnBoxCollider()
    {
        foreach (var unitComaUI in unitComaUI_List)
        {
            foreach (var boxCollider in unitComaUI.gameObject.GetComponentsInChildren<Collider>())
            {
                boxCollider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Unless the current chance card is uniqueUnit_chancecard, the day-chance data is dropped
    /// before the first rebuild.
    /// </summary>
    public void Start()
    {
        if (PlayerData.instance.currentChanceCard != ChanceCard.uniqueUnit_chancecard)
        {
            PlayerData.instance.DayChance_unitComaDatas = null;
        }
        Rebuild();
    }

    public void Rebuild()
    {
        foreach (var unitComaUI in unitComaUI_List)
        {
            unitComaUI.gameObject.SetActiveRecursively(false);
        }

        foreach (var unitComaData in PlayerData.instance.unitComaDatas)
        {
            foreach (var unitComaUI in unitComaUI_List)
            {
                if (unitComaUI.searchPlaceID == unitComaData.searchPlaceID)
                {
                    // Only a slot that is still inactive gets taken. So when two entries share a
                    // place, the earlier entry's rarity stays on the slot.
                    if (!unitComaUI.gameObject.active)
                    {
                        unitComaUI.gameObject.SetActiveRecursively(true);
                        unitComaUI.SetRarity(unitComaData.rarity);
                        continue;
                    }
                }
            }
        }
    }
}
