/*
 * A popup that shows a localized title and message. Set localizes both keys and blanks a label
 * when its key is empty; when fAmount is positive, it is formatted into the message's {0}
 * placeholder. Label references that are not assigned are found through the scene objects named
 * Title and Message. Closing, directly or by going back, deactivates the whole object.
 */
using UnityEngine;

public class Tooltip : MonoBehaviour ,IpanelDepthManager
{
	public UILabel _title;
	public UILabel _message;

	public void Set(string title,string message,float fAmount = 0f)
	{
		if(_title == null)
		{
			_title = GameObject.Find("Title").GetComponent<UILabel>();
		}
		if(!string.IsNullOrEmpty(title))
		{
			_title.text = Localization.instance.Get(title);
		}
		else
		{
			_title.text = string.Empty;
		}
		
		if(_message == null)
		{
			_message = GameObject.Find("Message").GetComponent<UILabel>();
		}
		if(!string.IsNullOrEmpty(message))
		{
			_message.text = Localization.instance.Get(message);
			string _msg = string.Empty;
			if(fAmount > 0f)
			{
				_msg = string.Format(Localization.instance.Get(message),fAmount);	
			}
			else
			{
				_msg = Localization.instance.Get(message);
			}
			
			_message.text = _msg;
		}
		else
		{
			_message.text = string.Empty;
		}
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
