/*
 * Hides or shows the inventory icon sprite and label by setting their alpha to 0 or 1.
 */
using UnityEngine;

public class MainIconInventory : MonoBehaviour {
	public UISprite	icon;
	public UILabel	label;

	bool	bshow = true;

	public void OnHide()
	{
		bshow = false;
		icon.alpha = 0f;
		label.alpha = 0f;
	}

	public void OnShow()
	{
		bshow = true;
		icon.alpha = 1f;
		label.alpha = 1f;
	}
}
