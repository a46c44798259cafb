/*
 * Shows a confirmation for one career and passes on the answer. Set fills title, icon and message,
 * finding scene objects by name when a field is unassigned; YES and NO send Confirm_Yes or
 * Confirm_No with the stored ID to _target.
 */
using UnityEngine;

public class CareersConfirm : MonoBehaviour
{
	public UILabel _title;
	public UILabel _message;
	public UnitInfo_ObjManager _icon;

	public Transform _target;

	public UnitID selectunitID;

	public void Set(UnitID unitID)
	{
		selectunitID = unitID;

		if (_title == null)
		{
			_title = GameObject.Find("label title").GetComponent<UILabel>();
		}

		// set name
      	if((int)unitID != 0)
		{
			// Only a nonzero ID is used as a localization key; 0 blanks the title.
			_title.text = Localization.instance.Get(unitID.ToString());
		}
		else
        {
			_title.text = string.Empty;
		}


		if (_icon == null)
		{
			_icon = GameObject.Find("icon").GetComponent<UnitInfo_ObjManager>();
		}
		CharactorUI kUnit = new CharactorUI(-1, (EUnitID)unitID, Rarity.Common, 1);
		_icon.SetUnitData(kUnit);
		
		if (_message == null)
		{
			_message = GameObject.Find("label message").GetComponent<UILabel>();
		}
		_message.text = Localization.instance.Get("message_CareersChoice_confirm");

    }

	public void YES()
	{
		_target.SendMessage ("Confirm_Yes", selectunitID);
	}
	
	public void NO()
	{
    
		_target.SendMessage ("Confirm_No", selectunitID);
	}
}
