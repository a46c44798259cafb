// Replacement for NGUI: UICheckbox, a box that keeps its state and tells its receiver when it changes.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;

	bool mChecked;

	/// <summary>Setting a new state calls functionName(bool state) on eventReceiver.</summary>
	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			if (mChecked == value) return;
			mChecked = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}
}
