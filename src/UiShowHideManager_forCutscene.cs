/*
 * Plays a cutscene panel's entrance or exit when it starts, by snapping moveObject to the opposite
 * end and then tweening it to showTransform or hideTransform. Each move waits WaitTime seconds
 * first. A WaitTime of zero or less is replaced by the VoiceClip's length, or by zero without a
 * clip, and the replacement is kept for later calls.
 */
using UnityEngine;
using System.Collections;

public class UiShowHideManager_forCutscene : MonoBehaviour {
	
	public GameObject moveObject;
	public Transform showTransform;
	public Transform hideTransform;
	public AudioClip VoiceClip = null;
	public float WaitTime = 0;

	
	public bool Showup = true;
	public float time = 0.5f;
	

	
	// Use this for initialization
	void Start () {
		if(Showup == true)
		{
			HideImmediate();
			ShowWindow();
		}
		else
		{
			ShowImmediate();
			HideWindow();
		}
	}
	
	IEnumerator MoveEvent( Transform TargetTransform, float waittime) 
	{
		// Tweens are stopped before the wait, so during the delay the object rests where it was
		// snapped.
		iTween.Stop(moveObject);
		
		yield return new WaitForSeconds(waittime);
		
		Hashtable tweenHash = new Hashtable();
		tweenHash.Add("position", TargetTransform);
		tweenHash.Add("time", time);
		tweenHash.Add("easetype", iTween.EaseType.easeOutExpo);
		tweenHash.Add("loop", iTween.LoopType.none);
		iTween.MoveTo(moveObject,tweenHash);
	}
	
	public void ShowWindow() 
	{
		if(WaitTime <= 0)
		{
			WaitTime = 0.0f;
			if(VoiceClip != null)
				WaitTime = VoiceClip.length;
		}
		StartCoroutine(MoveEvent(showTransform,WaitTime));
	}
	
	public void HideWindow() 
	{
		if(WaitTime <= 0)
		{
			WaitTime = 0.0f;
			if(VoiceClip != null)
				WaitTime = VoiceClip.length;
		}
		StartCoroutine(MoveEvent(hideTransform,WaitTime));
	}
	
	public void HideImmediate() 
	{
		iTween.Stop(moveObject);
		moveObject.transform.position = hideTransform.position;
		
	}
	public void ShowImmediate() 
	{
		iTween.Stop(moveObject);
		moveObject.transform.position = showTransform.position;
		
	}
}
