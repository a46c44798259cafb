/*
 * Shows the two career options of one unit. SetUnitData stores the unit, and Rebuild looks up its
 * career data in PlayerData.instance.careersDB and fills the level and option labels. A unit with
 * fewer than two careers hides the panel.
 */
using UnityEngine;

public class UnitCareersManager : MonoBehaviour 
{
    public Warning warningPage;
    public Confirm confirmPage;
    public CharactorUI _SetUnit_Data;
	public CareersData _Set_careersData;
    public UILabel level;
    public UILabel choose1;
    public UILabel choose2;

    public void Start()
    {
        
    }

    public void SetUnitData(CharactorUI _data)
    {
        _SetUnit_Data = _data;
        Rebuild();
    }

    public void Rebuild()
    {
        // Needs SetUnitData to have run first. availableLevels also needs at least two entries.
        _Set_careersData = PlayerData.instance.careersDB.GetCareersData((UnitID)_SetUnit_Data.unitID);
        if (_Set_careersData.availableCareers.Count < 2)
        {
            gameObject.SetActiveRecursively(false);
            return;
        }
        // For example, levels 30 and 30 give "Lv30", while 30 and 40 give "Not Same".
        if (_Set_careersData.availableLevels[0] == _Set_careersData.availableLevels[1])
            level.text = "Lv" + _Set_careersData.availableLevels[0].ToString();
        else
            level.text = "Not Same";
        choose1.text = _Set_careersData.availableCareers[0].ToString();
        choose2.text = _Set_careersData.availableCareers[1].ToString();
    }

    /// <summary>
    /// Both answers have the same effect: the confirm page is hidden and its target cleared.
    /// </summary>
    public void Confirm_Yes()
    {
        confirmPage._target = null;
        confirmPage.gameObject.SetActiveRecursively(false);
        confirmPage._target = null;
    }

    public void Confirm_No()
    {
        confirmPage._target = null;
        confirmPage.gameObject.SetActiveRecursively(false);
        confirmPage._target = null;
    }
}
