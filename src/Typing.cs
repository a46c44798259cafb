/*
 * Sets a panel's title and message, then on confirm hands the message to _target as the
 * "Res_Typing" message and hides itself. Back navigation confirms the same way.
 */
using UnityEngine;

public class Typing : MonoBehaviour, IpanelDepthManager
{
	public UILabel _title, _message;
    public Transform _target;

	public void Set(string title, string message)
	{
        if (_title == null)
        {
            _title = GameObject.Find("Title").GetComponent<UILabel>(); ;
        }
		// Only the title goes through Localization. The message is shown as given, and null or
		// empty input clears the label.
		if(!string.IsNullOrEmpty(title))
			_title.text = Localization.instance.Get(title);
		else
			_title.text = string.Empty;

        if (_message == null)
        {
            _message = GameObject.Find("Message").GetComponent<UILabel>(); ;
        }

		if(!string.IsNullOrEmpty(message))
			_message.text = message;
		else
			_message.text = string.Empty;
	}
	
	public void OnConfirm()
	{
		// While the message is empty nothing happens and the panel stays open.
		if(!string.IsNullOrEmpty(_message.text))
		{
            _target.SendMessage("Res_Typing", _message.text);

			PlayerData.instance.PartyNameChange = false;
			gameObject.SetActiveRecursively(false);
		}
	}

	public void CloseOrBack_SendMessage()
	{
		OnConfirm();
	}

    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
