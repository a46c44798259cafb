/*
 * Shows, hides and flags the friend icon through the alpha of its sprite, notice sprite and label.
 * bnotice keeps the notice state across a hide, and OnNotice changes nothing visible while hidden.
 */
using UnityEngine;

public class MainIconFriend : MonoBehaviour {
	public UISprite	icon;
	public UISprite	notice_icon;
	public UILabel	label;

	bool	bnotice = false;
	bool	bshow = true;

	public void OnHide()
	{
		bshow = false;
		icon.alpha = 0f;
		notice_icon.alpha = 0f;
		label.alpha = 0f;
	}

	public void OnShow()
	{
		bshow = true;
		icon.alpha = 1f;
		label.alpha = 1f;
		if( bnotice ) {
			notice_icon.alpha = 1f;
		}
		else {
			notice_icon.alpha = 0f;
		}
	}

	public void OnNotice( bool _bnotice )
	{
		bnotice = _bnotice;
		if( bshow ) {
			icon.alpha = 1f;
			label.alpha = 1f;
			if( bnotice ) {
				notice_icon.alpha = 1f;
			}
			else {
				notice_icon.alpha = 0f;
			}
		}
	}
}
