/*
 * One class-combo icon slot. Set stores an ID, Rebuild shows the matching classcombo_tag_ sprite
 * or hides the icon for None, and a click opens the tooltip using the combo's localization keys.
 */
using UnityEngine;

public class CanClassComboUI : MonoBehaviour
{
	public Tooltip tooltip;
		
	public ClassComboID ComboID;
	
	public UISprite Combo_icon;
	
	public void Set( ClassComboID _ComboID )
	{
		ComboID = _ComboID;
	}
	
	public void Rebuild()
	{
		if(ComboID != ClassComboID.None)
		{
			Combo_icon.alpha = 1;
			Combo_icon.spriteName = "classcombo_tag_"+ComboID.ToString();
		}
		else
		{
			Combo_icon.alpha = 0;
		}
	}
	
	public void OnClick()
	{
		if(ComboID != ClassComboID.None)
		{
			tooltip.gameObject.SetActiveRecursively(true);
			// The keys come from the enum name; for example, Phalanx gives Phalanx_Name and
			// Phalanx_Desc.
			tooltip.Set( ComboID.ToString()+"_Name" , ComboID.ToString()+"_Desc"  , 0 );
		}
	}
}
