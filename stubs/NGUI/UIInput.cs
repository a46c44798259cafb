// Replacement for NGUI: UIInput, a text field; its text is shown on its label, and a submit hands it to its receiver.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";

	string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value;
			if (label == null) label = GetComponentInChildren<UILabel>();
			if (label != null) label.text = value;
		}
	}

	void Awake()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
	}

	/// <summary>A submit (Enter; the start's "type") sends the text to the receiver's function.</summary>
	void OnSubmit()
	{
		if (eventReceiver != null && eventReceiver != gameObject) eventReceiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
	}
}
