// Replacement for NGUI: UIFont, the font asset labels share; only its dynamic font is kept.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public Font dynamicFont;
}
