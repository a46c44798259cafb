/*
 * Hides or shows the store icon and label by alpha, and turns its collider off while hidden so it
 * cannot be hit.
 */
using UnityEngine;

public class MainIconStore : MonoBehaviour {
	public Collider	_Collider;
	public UISprite	icon;
	public UILabel	label;

	bool	bshow = true;

	public void OnHide()
	{
		bshow = false;
		_Collider.enabled = false;
		icon.alpha = 0f;
		label.alpha = 0f;
	}

	public void OnShow()
	{
		bshow = true;
		_Collider.enabled = true;
		icon.alpha = 1f;
		label.alpha = 1f;
	}
}
