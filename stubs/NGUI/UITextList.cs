// Replacement for NGUI: UITextList, a list of text lines shown on a label (newest last).
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public float maxWidth;
	public float maxHeight;
	public bool supportScrollWheel = true;

	const int maxEntries = 50;
	List<string> mLines = new List<string>();

	public void Clear()
	{
		mLines.Clear();
		UpdateVisibleText();
	}

	public void Add(string text)
	{
		mLines.Add(text);
		if (mLines.Count > maxEntries) mLines.RemoveAt(0);
		UpdateVisibleText();
	}

	/// <summary>Shows the newest lines on the label: all of them, or its maxLineCount when that is set.</summary>
	public void UpdateVisibleText()
	{
		if (textLabel == null) textLabel = GetComponent<UILabel>();
		if (textLabel == null) return;
		int first = 0;
		if (textLabel.maxLineCount > 0 && mLines.Count > textLabel.maxLineCount) first = mLines.Count - textLabel.maxLineCount;
		textLabel.text = string.Join("\n", mLines.GetRange(first, mLines.Count - first).ToArray());
	}
}
