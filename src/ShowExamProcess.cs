/*
 * Shows a popup with a name, an icon and a ratio. Set stores the values and calls Rebuild, which
 * formats them. Closing the popup, also through the back action, clears exammode.
 */
using UnityEngine;

public class ShowExamProcess : MonoBehaviour, IpanelDepthManager
{
	public UILabel _message;
	public UILabel _name;
	public UILabel _ratio;
	
	public UISprite _icon;
	
	public string _Name = string.Empty;
	public string iconname = string.Empty;
	public float ratio;
	
	
	public void Set(string name, string iconname, float ratio)
	{
		_Name = name;
		this.iconname = iconname;
		this.ratio = ratio;
		
		Rebuild();
	}
	
	public void Rebuild()
	{
		_message.text = Localization.instance.Get("message_ExamProcess");
		_icon.spriteName = iconname;
		_name.text = _Name.ToString();
		// ratio is a fraction scaled by 100 for the format string, so 0.25 is passed as 25.
		_ratio.text = string.Format(Localization.instance.Get("ratio_message_ExamProcess"), ratio * 100);
	}
	
	public void OnClose()
	{
		PlayerData.instance.exammode = false;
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
