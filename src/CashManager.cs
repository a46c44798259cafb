/*
 * Shows the player's cash in a label. When the stored amount changes, the displayed number counts
 * from the old value to the new one over one second. Rebuild reads PlayerData, plays a gain effect
 * and sound when the amount rises, and restarts the timer. Update advances the count until
 * RebuildDone writes the final value.
 */
using UnityEngine;

public class CashManager : MonoBehaviour {
	public UILabel cash_val;
	public UISprite cash_addbackground;
	public UISprite cash_background;
	public int cash;
	
	
	public float delta_slipping_tick;
	private int delta_cash;
	private float slipping_tick = 1.0f;
	
	/// <summary>
	/// Only the first instance to run Awake is kept.
	/// </summary>
	private static CashManager _instance = null;
	public static CashManager instance{
		get { return _instance; }
	}
	
	public void Awake(){
		if(_instance == null){
			_instance = this;
		}
	}
	
	public void Rebuild(){
		// Gold / Cash 전환
		if( PlayerData.instance.showGoldCashMode == true )
			cash_val.alpha = 1.0f;
		else
			cash_val.alpha = 0.0f;
		
		// The previous total becomes the starting point of the count animation.
		delta_cash = cash;
		cash = PlayerData.instance.cash;

		if( cash - delta_cash > 0 ){
			EffectObj = NGUITools.AddChild(gameObject, Gain_Effect);
			EffectObj.transform.localPosition = new Vector3(0.0f,0.0f, -1.0f);
			if( SoundManager.instance != null)
				SoundManager.instance.PlaySEAudioProcess(RubyGain_Sound,false);
		}
		
		
		delta_slipping_tick = slipping_tick;
	}
	
	void Update(){
		if( delta_slipping_tick > 0.0f){
			delta_slipping_tick -= Time.deltaTime;
			// For example, going from 100 to 300 with 0.25 s elapsed gives total_k = 200 * 0.25 =
			// 50, so 150 is shown.
			int total_k = (int)((cash - delta_cash) * (slipping_tick - delta_slipping_tick));
			int num = 0;
			if( total_k > 0 ){
				// Once elapsed time passes one second, the clamp stops the shown value from going
				// past the target.
				if( delta_cash + total_k <= cash )
					num = delta_cash + total_k;
				else
					num = cash;
			}else {
				if( delta_cash + total_k >= cash )
					num = delta_cash + total_k;
				else
					num = cash;
			}

			cash_val.text = num.ToString();
			
			
			if( delta_slipping_tick <= 0.0f)
			{
				delta_slipping_tick = 0;
				RebuildDone();
			}
		}
	}
	
	/// <summary>
	/// Returns the length of num's decimal text, counting a minus sign if there is one.
	/// </summary>
	int eachidx( int num)
	{
		int idx = 0;
		string temp = string.Empty;
		temp = string.Format("{0}", num);
		idx = temp.Length;
		
		return idx;
	}	
	
	public void RebuildDone(){
		cash_val.text = cash.ToString();
	}
	
	public AudioClip RubyGain_Sound;
	public GameObject Gain_Effect;
	public GameObject EffectObj;
	
	public void AddCash_Button(){
		
		// Opens the store through the in-game menu's Main component, or logs an error if the menu
		// has none.
		SceneInGame scene_in_game = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
		Main mainScript = scene_in_game.GetUIMenu().GetComponent<Main>();
		
		if (mainScript == null) {
			Debug.LogError("Not Found Node : InGame Root/Menu");
			return;
		}
		mainScript.StoreBuyCash();
	}
}
