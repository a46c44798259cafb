// Replacement for NGUI: UIWidget, the base of labels and sprites; keeps their colour and alpha.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	/// <summary>The alpha is the colour's alpha.</summary>
	public float alpha
	{
		get { return color.a; }
		set
		{
			Color c = color;
			c.a = value;
			color = c;
		}
	}
}
