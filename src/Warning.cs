/*
 * Warning popup that fills localized title and message labels, can play a warning sound, and
 * deactivates itself on close or back.
 */
using UnityEngine;

public class Warning : MonoBehaviour, IpanelDepthManager {
        
    public UILabel _title;
    public UILabel _message;
    
    public AudioClip WarningSound;

    public void Set(string title, string message, bool isPlaySound = true)
    {
        // An unassigned label is looked up with GameObject.Find by the name "Title" or "Message",
        // which returns whichever active object of that name it finds.
        if (_title == null)
        {
            _title = GameObject.Find("Title").GetComponent<UILabel>();
        }        
        if (string.IsNullOrEmpty(title) == false)
        {
            _title.text = Localization.instance.Get(title);
        }
        else
        {
            _title.text = string.Empty;
        }
        
        if (_message == null)
        {
            _message = GameObject.Find("Message").GetComponent<UILabel>();
        }
        if (string.IsNullOrEmpty(message) == false)
        {
            _message.text = Localization.instance.Get(message);
        }
        else
        {
            _message.text = string.Empty;
        }       
        
        // The sound plays by default, and only when a SoundManager instance exists.
        if (isPlaySound == true)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(WarningSound, false);
            }
        }
    }

    public void OnClose()
    {
        this.gameObject.SetActiveRecursively(false);
    }

    public void CloseOrBack_SendMessage()
    {
        OnClose();
    }

    public GameObject GetGameobject()
    {
        return this.gameObject;
    }
}
