/*
 * Fills a confirm dialog with a localized title and message, a price icon and amount, and optional
 * callback names. On YES or NO it sends the chosen method name to _target through SendMessage, so
 * the caller must set _target before either button is pressed.
 */
using UnityEngine;

public class UseConfirm : MonoBehaviour, IpanelDepthManager {

    public UILabel _title;
    public UISprite _priceicon;
    public UILabel _pricelabel; 
    public UILabel _message;
       
    public Transform _target;

    string callBackBtn_OkBtn;
    string callBackBtn_NoBtn;

    /// <summary>
    /// Title and message are localization keys, and null or empty gives blank text; the loading bar
    /// is turned off first.
    /// </summary>
    public void Set(string title, string message, Buytype buytype, int buyprice, string _okBtn = null, string _noBtn = null)
    {
		PlayerData.instance.LoadingBar (false);

        if (string.IsNullOrEmpty(title) == false)
        {
            _title.text = Localization.instance.Get(title);
        }
        else
        {
            _title.text = string.Empty;
        }

        // The icon stays hidden unless the buy type is gold, cash item or party slot; the last two
        // both show "gem".
        _priceicon.alpha = 0;
        if (buytype == Buytype.gameGold)
        {
            _priceicon.alpha = 1;             _priceicon.spriteName = "gold";
        }
        else if (buytype == Buytype.CashItem)
        {
            _priceicon.alpha = 1;             _priceicon.spriteName = "gem";
        }
        else if (buytype == Buytype.BuyPartySlot)
        {
            _priceicon.alpha = 1;             _priceicon.spriteName = "gem";
        }

        // A price of zero or less hides the price label.
        if (buyprice > 0)
        {
            _pricelabel.alpha = 1;
            _pricelabel.text = buyprice.ToString();
        }
        else
        {
            _pricelabel.alpha = 0;
        }
        
        if (string.IsNullOrEmpty(message) == false)
        {
            _message.text = Localization.instance.Get(message);
        }
        else
        {
            _message.text = string.Empty;
        }

        // A null name makes the buttons fall back to "Confirm_Yes" and "Confirm_No".
        if (_okBtn != null)
            callBackBtn_OkBtn = _okBtn;
        else
            callBackBtn_OkBtn = null;

        if (_noBtn != null)
            callBackBtn_NoBtn = _noBtn;
        else
            callBackBtn_NoBtn = null;
    }

    public void YES()
    {
        if (callBackBtn_OkBtn != null)
            _target.SendMessage(callBackBtn_OkBtn);
        else
            _target.SendMessage("Confirm_Yes");
    }

    public void NO()
    {
        // NO is ignored in tutorial mode, which also blocks back and close through
        // CloseOrBack_SendMessage.
        if (PlayerData.instance.tutorialmode)
            return;

        if (callBackBtn_NoBtn != null)
            _target.SendMessage(callBackBtn_NoBtn);
        else
            _target.SendMessage("Confirm_No");
    }

    public void CloseOrBack_SendMessage()
    {
        NO();
    }

    public GameObject GetGameobject()
    {
        return this.gameObject;
    }
}
