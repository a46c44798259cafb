/*
 * An email entry popup that lives across scenes as a single persistent instance and listens for
 * the server's set-email response. Update shows the submit button once the typed text matches an
 * email pattern. OnConfirm sends the address when network player data is on, and otherwise just
 * closes. The response handler stores the email, shows a "Notice" placement if allowed, and closes
 * the popup.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using FiveRocksUnity;


public class EmailTyping : MonoBehaviour
{
    private static EmailTyping Instance = null;
    public static EmailTyping instance
    {
        get { return Instance; }
    }

    public UILabel email_label;
    public GameObject SubmitObj;

    void Awake()
    {
        if (Instance == null)
        {
            // DontDestroyOnLoad keeps the first instance alive across scene loads.
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }

        // Duplicates are destroyed before the response handler below is subscribed.
        if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        // Only the surviving instance subscribes, so SetEmail_Return is registered once.
        Singleton<MDNetwork>.Instance.AccountSetEmail_Response += new MDNetwork.Callback_AccountSetEmailResponse(SetEmail_Return);
    }

    public void OnOpen()
    {
        email_label.text = string.Empty;
        // The submit button starts hidden each time the popup opens.
        SubmitObj.SetActiveRecursively(false);
    }

    public void Update()
    {
        // Update only ever turns the submit button on; editing valid text into invalid text does
        // not hide it again.
        if (string.IsNullOrEmpty(email_label.text) == false)
        {
            if (IsEmail(email_label.text) == true)
            {
                SubmitObj.gameObject.SetActiveRecursively(true);
            }
        }

    }

    public Boolean IsEmail(string str)
    {
        // The local part must be either quoted or dot-separated atoms that start and end with an
        // alphanumeric character. The domain must be either an IPv4-style literal in brackets or
        // labels ending in a 2 to 17 character alphanumeric top-level name.
        return Regex.IsMatch(str, @"^(?(\"")(\""[^\""]+?\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-z0-9A-Z]{2,17}))$");
    }

    public void SetEmail_Return(string _email)
    {
        // The Notice content is always requested, but it is shown only when CanShowOnPlacement is
        // true.
        FiveRocks.RequestPlacementContent("Notice");
        if (PlayerData.instance.CanShowOnPlacement == true)
        {
            FiveRocks.ShowPlacementContent("Notice");
        }
        PlayerData.instance.Email = _email;
        OnClose();
    }

    public void OnClose()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void OnConfirm()
    {
        if (string.IsNullOrEmpty(email_label.text) == false)
        {
            if (IsEmail(email_label.text) == true)
            {
                // Without network player data the popup closes and PlayerData.Email is not
                // changed.
                if (GameMain.instance.bNetworkPlayerData)
                    Singleton<MDNetwork>.Instance.WebRequestSetEmail(PlayerData.instance.Playername, email_label.text);
                else
                    OnClose();
            }
        }
    }
}
