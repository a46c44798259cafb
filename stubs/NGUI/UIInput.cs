// Replacement for NGUI: UIInput, a text field; its text is shown on its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;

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
}
