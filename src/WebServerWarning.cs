/*
 * Fills a warning popup's title and message from localization keys and sets what its close button
 * does. Each Set variant finds the Title and Message labels by object name if they are unassigned,
 * and shows null or empty keys as blank text. The variants set flags that OnClose checks in order:
 * link mode opens the store page and quits, close-app mode quits, and otherwise the popup is just
 * hidden.
 */
using UnityEngine;

public class WebServerWarning : MonoBehaviour
{
	
	public UILabel _title;
	public UILabel _message;

    public BoxCollider BackBlockCloseobj;
	public GameObject Closeobj;
    private bool CloseApp;
    private bool LinkApp;
    private bool isOnlyShow;
	
	public void Set(string title,string message,bool _isOnlyShow)
	{
		if( _title == null )
		{
			// The fallback takes the first active object named Title in the scene, so any other
			// object with that name could be picked instead.
			_title = GameObject.Find("Title").GetComponent<UILabel>();
		}
		
		if(!string.IsNullOrEmpty( title ))
		{
			_title.text = Localization.instance.Get(title);
		}
		else
		{
			_title.text = string.Empty;
		}
	
		if( _message == null )
		{
			_message = GameObject.Find("Message").GetComponent<UILabel>();
		}
		
		if(!string.IsNullOrEmpty( message ))
		{
			_message.text = Localization.instance.Get(message);
		}
		else
		{
			_message.text = string.Empty;
		}

        isOnlyShow = _isOnlyShow;
	}

    /// <summary>
    /// Fills the labels the same way as the first overload but records whether closing quits the
    /// application; isOnlyShow keeps its earlier value.
    /// </summary>
    public void Set(string title, string message, bool can_close,bool _CloseApp)
    {
        if (_title == null)
        {
            _title = GameObject.Find("Title").GetComponent<UILabel>();
        }

        if (!string.IsNullOrEmpty(title))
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

        if (!string.IsNullOrEmpty(message))
        {
            _message.text = Localization.instance.Get(message);
        }
        else
        {
            _message.text = string.Empty;
        }

        CloseApp = _CloseApp;
    }

    public void Set_LinkAPK(string title, string message)
    {
        if (_title == null)
        {
            _title = GameObject.Find("Title").GetComponent<UILabel>();
        }

        if (!string.IsNullOrEmpty(title))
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

        if (!string.IsNullOrEmpty(message))
        {
            _message.text = Localization.instance.Get(message);
        }
        else
        {
            _message.text = string.Empty;
        }

        // Enables the back-block collider and the close object; CloseApp is cleared, and LinkApp
        // is checked before it in OnClose anyway.
        BackBlockCloseobj.enabled = true;
        Closeobj.SetActiveRecursively(true);
        CloseApp = false;
        LinkApp = true;
    }

    public void Update()
    { 

    }

	public void OnClose()
	{
        // LinkApp is checked first; with any billing setting other than Google it returns without
        // hiding the popup.
        if (LinkApp)
        {
            if (StoreManager.instance.billingSetting == BillingSetting.Google)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
                Application.Quit();
            }

            return;
        }

        if (CloseApp)
        {
            Application.Quit();
            gameObject.SetActive(false);
            return;
        }

        if (isOnlyShow)
        {
            gameObject.SetActive(false);
            return;
        }

		gameObject.SetActive(false);
	}
	
}
