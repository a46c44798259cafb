/*
 * Shows a confirmation panel for a search at a chosen place and passes the player's answer on to
 * another object. A caller runs Set with the place and the search kind. Set fills the title and
 * message from localized text, builds two parallel lists of unit IDs and icon scales, and lays
 * them onto the icon sprites assigned beforehand. YES and NO use Unity's SendMessage to send
 * Confirm_Yes or Confirm_No to _target. The panel-depth close or back action goes through NO, so
 * in tutorial mode neither NO nor back does anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class Confirm_Place : MonoBehaviour, IpanelDepthManager {

    public UILabel _title;
    public UILabel _message;

    /// <summary>
    /// Object that receives the answer: YES and NO call methods named Confirm_Yes and Confirm_No on
    /// its components through SendMessage.
    /// </summary>
    public Transform _target;
    
    /// <summary>
    /// Unit IDs to preview, filled by Set. Entry i pairs with ListSizes[i], so both lists must
    /// always gain items together.
    /// </summary>
    public List<EUnitID> ListEUnitIDs = new List<EUnitID>();
    /// <summary>
    /// Uniform scale for the icon at the same index in ListEUnitIDs: 0.8 for Kingdom, 1.0 to 1.3
    /// for the other places.
    /// </summary>
    public List<float> ListSizes = new List<float>();
    
	/// <summary>
	/// Icon sprites assigned beforehand. Set shows one per unit, in order. Slots past the unit
	/// count stay hidden, and units past the slot count are not shown.
	/// </summary>
	public List<UISprite> ListIcons = new List<UISprite>();


    /// <summary>
    /// Called by the panel-depth handling when the panel is closed or backed out of. It acts
    /// exactly like pressing NO, including the tutorial-mode block.
    /// </summary>
    void IpanelDepthManager.CloseOrBack_SendMessage()
    {
        NO();
    }

    GameObject IpanelDepthManager.GetGameobject()
    {
        return this.gameObject;
    }

    /// <summary>
    /// Rebuilds the whole panel for one place and search kind. It can be called again for a new
    /// choice because it clears both lists and hides every icon before refilling them.
    /// </summary>
    public void Set(SearchPlaceID _placeID, SearchID _searchID)
    {

        ListEUnitIDs.Clear();
        ListSizes.Clear();

        // Hides every slot first, so icons from an earlier call don't stay visible when the new
        // list is shorter.
        foreach (UISprite _icon in ListIcons)
        {
            _icon.alpha = 0;
        }

        _title.text = Localization.instance.Get("searchplace_confirm");
        // The place enum's name is the localization key for the heading, and the same name plus
        // _desc is the key for the description, with a blank line between them.
        _message.text = Localization.instance.Get(_placeID.ToString()) + "\n\n" +
                        Localization.instance.Get(_placeID.ToString() + "_desc");


        // Every place follows the same rule on the search kind. NormalSearch lists only the M_
        // units, NormalMoreSearch and HonorNormalSearch list the M_ units followed by the C_
        // units, and any other search kind lists only the C_ units. A place not named here leaves
        // both lists empty, so every icon stays hidden.
        if (_placeID == SearchPlaceID.Kingdom)
        {
            if (_searchID == SearchID.NormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_SWORDSMAN);   ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.M_ARCHER);      ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.M_MAGE);        ListSizes.Add(0.8f);
            }
            else if (_searchID == SearchID.NormalMoreSearch || _searchID == SearchID.HonorNormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_SWORDSMAN);   ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.M_ARCHER);      ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.M_MAGE);        ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.C_SWORDSMAN);   ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.C_ARCHER);      ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.C_MAGE);        ListSizes.Add(0.8f);
            }
            else
            {
                ListEUnitIDs.Add(EUnitID.C_SWORDSMAN);
                ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.C_ARCHER);
                ListSizes.Add(0.8f);
                ListEUnitIDs.Add(EUnitID.C_MAGE);
                ListSizes.Add(0.8f);
            }

        }
        else if (_placeID == SearchPlaceID.Forest)
        {
            if (_searchID == SearchID.NormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_MAGE);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_ELEMENTALIST);   ListSizes.Add(1.0f);
            }
            else if (_searchID == SearchID.NormalMoreSearch || _searchID == SearchID.HonorNormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_MAGE);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_ELEMENTALIST);   ListSizes.Add(1.0f);
                ListEUnitIDs.Add(EUnitID.C_MAGE);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_ELEMENTALIST);   ListSizes.Add(1.0f);
            }
            else
            {
                ListEUnitIDs.Add(EUnitID.C_MAGE);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_ELEMENTALIST);   ListSizes.Add(1.0f);
            }
        }
        else if (_placeID == SearchPlaceID.Desert)
        {
            if (_searchID == SearchID.NormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_SPEARMAN);       ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_KNIGHT);   ListSizes.Add(1.2f);
            }
            else if (_searchID == SearchID.NormalMoreSearch || _searchID == SearchID.HonorNormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_SPEARMAN);       ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_KNIGHT);   ListSizes.Add(1.2f);
                ListEUnitIDs.Add(EUnitID.C_SPEARMAN);       ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_KNIGHT);   ListSizes.Add(1.2f);
            }
            else
            {
                ListEUnitIDs.Add(EUnitID.C_SPEARMAN); ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_KNIGHT); ListSizes.Add(1.2f);
            }

        }
        else if (_placeID == SearchPlaceID.Seaside)
        {
            if (_searchID == SearchID.NormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_ROGUE);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_SWORDSMAN);   ListSizes.Add(1.2f);
            }
            else if (_searchID == SearchID.NormalMoreSearch || _searchID == SearchID.HonorNormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_ROGUE);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_SWORDSMAN);   ListSizes.Add(1.2f);
                ListEUnitIDs.Add(EUnitID.C_ROGUE);  ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_SWORDSMAN);   ListSizes.Add(1.2f);
            }
            else
            {
                ListEUnitIDs.Add(EUnitID.C_ROGUE); ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_SWORDSMAN); ListSizes.Add(1.2f);
            }
        }
        else if (_placeID == SearchPlaceID.Volcano)
        {
            if (_searchID == SearchID.NormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_DEFENDER);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_SPEARMAN);      ListSizes.Add(1.2f);
            }
            else if (_searchID == SearchID.NormalMoreSearch || _searchID == SearchID.HonorNormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_DEFENDER);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_SPEARMAN);      ListSizes.Add(1.2f);
                ListEUnitIDs.Add(EUnitID.C_DEFENDER);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_SPEARMAN);      ListSizes.Add(1.2f);
            }
            else
            {
                ListEUnitIDs.Add(EUnitID.C_DEFENDER); ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_SPEARMAN); ListSizes.Add(1.2f);
            }

        }
        else if (_placeID == SearchPlaceID.Plateau)
        {
            if (_searchID == SearchID.NormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_GOLIATH);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_ARCHER);      ListSizes.Add(1.2f);
            }
            else if (_searchID == SearchID.NormalMoreSearch || _searchID == SearchID.HonorNormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_GOLIATH);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_ARCHER);      ListSizes.Add(1.2f);
                ListEUnitIDs.Add(EUnitID.C_GOLIATH);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_ARCHER);      ListSizes.Add(1.2f);
            }
            else
            {
                ListEUnitIDs.Add(EUnitID.C_GOLIATH); ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_ARCHER); ListSizes.Add(1.2f);
            }

        }
        else if (_placeID == SearchPlaceID.Valley)
        {
            if (_searchID == SearchID.NormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_ELEMENTALIST);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_ROGUE);      ListSizes.Add(1.2f);
            }
            else if (_searchID == SearchID.NormalMoreSearch || _searchID == SearchID.HonorNormalSearch)
            {
                ListEUnitIDs.Add(EUnitID.M_ELEMENTALIST);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.M_ROGUE);      ListSizes.Add(1.2f);
                ListEUnitIDs.Add(EUnitID.C_ELEMENTALIST);   ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_ROGUE);      ListSizes.Add(1.2f);
            }
            else
            {
                ListEUnitIDs.Add(EUnitID.C_ELEMENTALIST); ListSizes.Add(1.3f);
                ListEUnitIDs.Add(EUnitID.C_ROGUE); ListSizes.Add(1.2f);
            }

        }
			

		// Example: Forest with NormalMoreSearch gives M_MAGE 1.3, M_ELEMENTALIST 1.0, C_MAGE 1.3
		// and C_ELEMENTALIST 1.0. Icon 0 becomes visible with the sprite name
		// CharactorUI.ConvertUI returns for M_MAGE and a scale of (1.3, 1.3, 1). If only three
		// icons were assigned, C_ELEMENTALIST would not appear.
		for (int i = 0; i < ListEUnitIDs.Count; i++) {
			if(i < ListIcons.Count){
				ListIcons[i].alpha = 1;
				ListIcons[i].spriteName = CharactorUI.ConvertUI(ListEUnitIDs[i]);
				ListIcons[i].transform.localScale = new Vector3(ListSizes[i],ListSizes[i],1);
				
			}
		}

    }

    /// <summary>
    /// Sends the accept reply. This method does not hide or destroy the panel.
    /// </summary>
    public void YES()
    {
        _target.SendMessage("Confirm_Yes");
    }
    public void NO()
    {
        // While the tutorial runs, the player cannot decline: no message is sent. Because close
        // and back are routed here as well, they are blocked too.
        if(PlayerData.instance.tutorialmode == true)
        {
            return;
        }

        _target.SendMessage("Confirm_No");
    }

}
