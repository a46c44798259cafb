/*
 * Slides moveObject between a shown and a hidden transform with iTween and swaps which of two
 * buttons is active. An active show button marks the window as hidden: ShowWindow proceeds only
 * while it is active and HideWindow only while it is inactive, so a repeated call in the same
 * state does nothing. Without a show button, both calls always move the window.
 */
using UnityEngine;
using System.Collections;

public class UiShowHideManager : MonoBehaviour {
	
	public GameObject moveObject;
	public Transform showTransform;
	public Transform hideTransform;
	public UISprite showButton;
	public UISprite hideButton;
	public bool firstShow = true;
	
	
	public float time = 0.5f;
	
	// Use this for initialization
	void Awake () {
		// Starting shown leaves the window where it was placed and only hides the show button.
		// Starting hidden snaps it to hideTransform.
		if(firstShow == true)
		{
			if(showButton != null)
				showButton.gameObject.active = false;
		}
		else
		{
			HideImmediate();
		}
	}
	
	void MoveEvent( Transform moveTarget ) {
		iTween.Stop(moveObject);
		Hashtable tweenHash = new Hashtable();
		tweenHash.Add("position", moveTarget);
		tweenHash.Add("time", time);
		tweenHash.Add("easetype", iTween.EaseType.easeOutExpo);
		tweenHash.Add("loop", iTween.LoopType.none);
		iTween.MoveTo(moveObject,tweenHash);
		
	}
	
	public void ShowWindow() {
		if(showButton != null)
			if(showButton.gameObject.active == false)
				return;
		
		MoveEvent(showTransform);
		if(showButton != null)
			showButton.gameObject.active = false;
		if(hideButton != null)
			hideButton.gameObject.active = true;
		
	}
	
	public void HideWindow() {
		if(showButton != null)
			if(showButton.gameObject.active == true)
				return;
		
		MoveEvent(hideTransform);
		if(showButton != null)
			showButton.gameObject.active = true;
		if(hideButton != null)
			hideButton.gameObject.active = false;
		
	}
	
	public void HideImmediate() {
		iTween.Stop(moveObject);
		moveObject.transform.position = hideTransform.position;
		
		if(showButton != null)
			showButton.gameObject.active = true;
		if(hideButton != null)
			hideButton.gameObject.active = false;
		
	}
}
