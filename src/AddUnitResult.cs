/*
 * Fills and closes a popup that reports a unit being added, in two forms: Set_ready shows the
 * party icon, the party name and a message built from a place string, while Set_have hides the
 * party icon and shows a fixed message. Both forms look up the stored CharactorUI by WholeIdx
 * first, and both raise PlayerData's stackunit_showing flag. OnClose clears that flag, may advance
 * a tutorial step, and then deactivates the popup.
 */
using UnityEngine;

public class AddUnitResult : MonoBehaviour , IpanelDepthManager
{
	public UISprite		_partyicon;
	public UILabel		_partylabel;
	public UILabel		_name;
	public UISprite		_id;
	public UISprite		_uniticon;
	public UILabel		_message;
	
	public UISprite rarity;
	
	public void Set_ready( CharactorUI _UnitUI, int partyidx, string place  )
	{
		// This flag is cleared only in OnClose, so every path that shows this popup has to end
		// through OnClose or CloseOrBack_SendMessage.
		PlayerData.instance.stackunit_showing = true;
		
		CharactorUI kCharactor = null;
		// GetCharactorUI fills kCharactor by reference. When nothing matches WholeIdx, kCharactor
		// stays null and the passed-in unit is shown instead, so the fields below never read from
		// a null unit.
		PlayerData.instance.GetCharactorUI(_UnitUI.WholeIdx, ref kCharactor);
		if ( kCharactor == null )
		{
			kCharactor = _UnitUI;
		}
		
		_partyicon.alpha = 1;
		// Indices 0 to 4 select team_icon_1 to team_icon_5 and the matching party_name entry; for
		// example, partyidx 2 shows team_icon_3 with party_name[2]. Any other value keeps the icon
		// and label from an earlier show, but the icon is still made visible above.
		switch ( partyidx )
		{
		case 0:
			_partyicon.spriteName = "team_icon_1";
			_partylabel.text = PlayerData.instance.party_name[0];
			break;
		case 1:
			_partyicon.spriteName = "team_icon_2";
			_partylabel.text = PlayerData.instance.party_name[1];
			break;
		case 2:
			_partyicon.spriteName = "team_icon_3";
			_partylabel.text = PlayerData.instance.party_name[2];
			break;
		case 3:
			_partyicon.spriteName = "team_icon_4";
			_partylabel.text = PlayerData.instance.party_name[3];
			break;
		case 4:
			_partyicon.spriteName = "team_icon_5";
			_partylabel.text = PlayerData.instance.party_name[4];
			break;
		}
		
		_name.text = kCharactor.Name;
		_id.spriteName = "title_"+kCharactor.unitID.ToString();
		_uniticon.spriteName = kCharactor.spriteName;
		// The localized text is a format string, and its {0} receives place.
		_message.text = string.Format( Localization.instance.Get("addready_addunitresult"), place);
		
		// Common to Legendary map to star1 to star6. Any other rarity hides the star by setting
		// its alpha to zero.
		if( kCharactor.rarity == Rarity.Common )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star1";
		}
		else if( kCharactor.rarity == Rarity.Veteran )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star2";
		}
		else if( kCharactor.rarity == Rarity.Elite )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star3";
		}
		else if( kCharactor.rarity == Rarity.Ace )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star4";
		}
		else if( kCharactor.rarity == Rarity.Hero )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star5";
		}
		else if( kCharactor.rarity == Rarity.Legendary )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star6";
		}
		else
		{
			rarity.alpha = 0;
		}
	}
	
	public void Set_have( CharactorUI _UnitUI  )
	{
		PlayerData.instance.stackunit_showing = true;
		
		CharactorUI kCharactor = null;
		PlayerData.instance.GetCharactorUI(_UnitUI.WholeIdx, ref kCharactor);
		if ( kCharactor == null )
		{
			kCharactor = _UnitUI;
		}
		
		// This form has no party, so the icon is hidden and the label is emptied to stop an
		// earlier party name from showing.
		_partyicon.alpha = 0;
		_partylabel.text = string.Empty;
		
		_name.text = kCharactor.Name;
		_id.spriteName = "title_"+kCharactor.unitID.ToString();
		_uniticon.spriteName = kCharactor.spriteName;
		_message.text = Localization.instance.Get("addhave_addunitresult");
		
		if( kCharactor.rarity == Rarity.Common )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star1";
		}
		else if( kCharactor.rarity == Rarity.Veteran )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star2";
		}
		else if( kCharactor.rarity == Rarity.Elite )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star3";
		}
		else if( kCharactor.rarity == Rarity.Ace )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star4";
		}
		else if( kCharactor.rarity == Rarity.Hero )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star5";
		}
		else if( kCharactor.rarity == Rarity.Legendary )
		{
			rarity.alpha = 1;
			rarity.spriteName = "star6";
		}
		else
		{
			rarity.alpha = 0;
		}
	}
	
	public void OnClose()
	{
		PlayerData.instance.stackunit_showing = false;
		
		// The tutorial moves on only when tutorials are enabled and tutorial_doneIdx[4] equals 8.
		// It then loads Event_2 step 8 and confirms that step through OnOk.
		if( PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[4] == 8 )
		{
			// The TutorialDB component is found by object name on first use and cached in
			// PlayerData after that.
			if(PlayerData.instance.tutorialDB == null)
			{
				GameObject go = GameObject.Find("TutorialDB");
				PlayerData.instance.tutorialDB = go.GetComponent<TutorialDB> () ;
			}
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData (TutorialType.Event_2 , 8);
			TutorialManager.instance.OnOk ();
		}
		
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Back and close messages go through OnClose, so the flag reset and the tutorial check still
	/// run.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}

	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
