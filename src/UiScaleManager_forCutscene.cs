/*
 * Tweens moveObject's local scale to ScaleSize with an ease-out-expo curve as soon as it starts,
 * after first recording its starting scale in Origin_ScaleSize. Both the tweened and the immediate
 * path stop any iTween already running on the object before applying the new scale.
 */
using UnityEngine;
using System.Collections;

public class UiScaleManager_forCutscene : MonoBehaviour {
	
	public GameObject moveObject;
	public Vector3 Origin_ScaleSize = Vector3.zero;
	public Vector3 ScaleSize = Vector3.zero;
	public float time = 1.0f;
	
	// Use this for initialization
	void Start () {
		Origin_ScaleSize = moveObject.transform.localScale;
		ScaletoWindow();
	}
	
	void MoveEvent( Vector3 TargetScale ) {
		iTween.Stop(moveObject);
		Hashtable tweenHash = new Hashtable();
		tweenHash.Add("scale", TargetScale);
		tweenHash.Add("islocal", true);
		tweenHash.Add("time", time);
		tweenHash.Add("easetype", iTween.EaseType.easeOutExpo);
		tweenHash.Add("loop", iTween.LoopType.none);
		iTween.ScaleTo(moveObject,tweenHash);
	}
	
	public void ScaletoWindow() {
		MoveEvent(ScaleSize);
	}
	
	public void ScaletoImmediate() {
		iTween.Stop(moveObject);
		moveObject.transform.localScale = ScaleSize;
		
	}
}
