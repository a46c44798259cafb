/*
 * A card tooltip panel. Both Set overloads use title as the key for the icon sprite card_icon_
 * plus title and for the localized title, and show desc unchanged. They differ only in whether the
 * remaining-time label is shown or hidden.
 */
using UnityEngine;

public class CardTooltip : MonoBehaviour, IpanelDepthManager
{
	public UILabel 		_title;
	public UISprite 		_icon;
	public UILabel 		_message;	
	public UILabel _lefttime;
	
	public void Set( string title, string desc , string lefttime )
	{
		_icon.spriteName = "card_icon_"+title;
		_title.text = Localization.instance.Get(title);
		_message.text = desc;
		_lefttime.alpha = 1;
		_lefttime.text = lefttime;
	}
	public void Set( string title, string desc)
	{
		_icon.spriteName = "card_icon_"+title;
		_title.text = Localization.instance.Get(title);
		_message.text = desc;
		// Hiding by alpha leaves any earlier lefttime text in place but makes it invisible.
		_lefttime.alpha = 0;
	}
	public void OnClose()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}

	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
