/*
 * Plays a curtain transition and calls back a target at its midpoint. Close_Curtain shows both
 * halves, and the PlayerData flag and backBlock collider stay on until Open_Curtain runs.
 */
using UnityEngine;
using System.Collections;

public class MagicCurtain : MonoBehaviour {
	
	private static	MagicCurtain	Instance = null;
	public	static  MagicCurtain	instance{
		get{
			return Instance;
		}
	}
	
	public BoxCollider		backBlock;
	public Transform		Center;
	public UiShowHideManager		Left;
	public UiShowHideManager		Right;
	
	public Transform target;
	
	bool show_center = true;
	
	// Sound
	public	AudioClip CurtainClose_Sound = null;
	public	AudioClip SmashStomp_Sound = null;
	
	public void Awake(){
		gameObject.SetActiveRecursively(true);
		// Whichever instance runs Awake last is the one the static instance property returns.
		Instance					= this;
		Center.transform.localScale = new Vector3(320,280,316);
		backBlock.enabled           = false;
	}
	
	
	
	public void Close_Curtain( bool showcenter ){
		
		PlayerData.instance.Cutain_Close = true;
		
		backBlock.enabled= true;
		Left.ShowWindow();
		Right.ShowWindow();
		
		show_center = showcenter;
		// The coroutine is started by its string name. It runs for about 0.7 seconds, or about 1.4
		// seconds when the center is shown, and then reopens the curtain.
		StartCoroutine("CenterShow");
	}
	
	private IEnumerator CenterShow() {
		yield return new WaitForSeconds(0.2f);
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess( CurtainClose_Sound, false );
		}
		
		yield return new WaitForSeconds(0.5f);
		
		
		if (target != null) {
			// The target gets MagicCurtain_CloseDone while the curtain is fully closed, before the
			// optional center animation plays.
			target.SendMessage("MagicCurtain_CloseDone");
		}
		
		if (show_center) {
			// The center shrinks from its Awake scale to this small size over 0.2 seconds, and the
			// stomp sound plays once it has finished.
			iTween.ScaleTo(Center.gameObject, new Vector3(7.87f,5.12f,5.25f), 0.2f);
			yield return new WaitForSeconds(0.2f);
			
			if (SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess( SmashStomp_Sound, false );
			}
			
			yield return new WaitForSeconds(0.5f);
		}
	
		Open_Curtain();
	}
	
	/// <summary>
	/// Restores everything that Close_Curtain changed: the center returns to its Awake scale within
	/// 0.1 seconds, both halves hide, and input is no longer blocked.
	/// </summary>
	public void Open_Curtain(){
		
		backBlock.enabled = false;
		iTween.ScaleTo(Center.gameObject, new Vector3(320,280,316), 0.1f);
		Left.HideWindow();
		Right.HideWindow();
		
		PlayerData.instance.Cutain_Close = false;
	}
	
}
