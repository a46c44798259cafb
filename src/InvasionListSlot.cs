/*
 * Displays one invasion list entry. OnSet only stores the entry, so the slot changes on screen
 * only after OnRebuild, which shows or hides the icons and labels. A null entry hides every
 * widget.
 */
using UnityEngine;

public class InvasionListSlot : MonoBehaviour
{
	public InvasionListData invasionListData;
	
	public UISprite background_icon;
	public UISprite unit_icon;
	public UILabel unitlev_label;
	public UILabel name_label;
	public UILabel talk_label;
	
	public void OnSet(InvasionListData _invasionListData)
	{
		invasionListData = _invasionListData;
	}
	
	public void OnRebuild()
	{
		// Widgets are toggled on every rebuild because a reused slot may have held an entry on the
		// previous page.
		if(invasionListData == null){
			background_icon.gameObject.SetActiveRecursively(false);
			unit_icon.gameObject.SetActiveRecursively(false);
			unitlev_label.gameObject.SetActiveRecursively(false);
			name_label.gameObject.SetActiveRecursively(false);
			talk_label.gameObject.SetActiveRecursively(false);
		}else{
			background_icon.gameObject.SetActiveRecursively(true);
			unit_icon.gameObject.SetActiveRecursively(true);
			unitlev_label.gameObject.SetActiveRecursively(true);
			name_label.gameObject.SetActiveRecursively(true);
			talk_label.gameObject.SetActiveRecursively(true);
			
			unit_icon.spriteName = CharactorUI.ConvertUI(invasionListData.oppHighestUnit);
			// An oppLev of 7 shows as Lv7.
			unitlev_label.text = "Lv" + invasionListData.oppLev.ToString();
			name_label.text = invasionListData.oppName.ToString();
			talk_label.text = invasionListData.oppTalk.ToString();
		}
	}
}
