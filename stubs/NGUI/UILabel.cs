// Replacement for NGUI: UILabel, a widget that shows text (kept as set; nothing is drawn or printed).
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
	public int lineWidth;
	public int maxLineCount;
}
