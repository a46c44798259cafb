/*
 * Shows the player's gold and animates changes. Rebuild compares the shown value with
 * PlayerData.gold, plays a gain effect or loss sound and starts a one-second count, which Update
 * advances each frame until RebuildDone writes the final value. Rebuild_Background updates the
 * value at once with no effect or sound.
 */
using UnityEngine;

public class GoldManager : MonoBehaviour 
{
	private static GoldManager _instance = null;
	
	public static GoldManager instance 
	{
        get 
		{
            return _instance; 
        }
    }
	
	public UILabel gold_val;
	public UISprite gold_background;
	
	public int gold;
	private int delta_gold;
	
	private float slipping_tick = 1f;
	public float delta_slipping_tick;
	
	public GameObject EffectObj;
	public GameObject Gain_Effect;
	
	public AudioClip GoldGain_Sound;
	public AudioClip GoldSub_Sound;
	
	public void Awake () 
	{
		// The first instance to wake becomes the singleton; later ones do not replace it.
		if(_instance == null)
		{
			_instance = this;
		}
	}

	public void Rebuild()
	{
		if(PlayerData.instance.showGoldCashMode == true)
		{
			gold_val.alpha = 1;
		}
		else
		{
			gold_val.alpha = 0;
		}
		
		// delta_gold keeps the previously shown total as the start of the count.
		delta_gold = gold;
		gold = PlayerData.instance.gold;
		
		if(gold - delta_gold > 0)
		{
			EffectObj = NGUITools.AddChild(gameObject, Gain_Effect);
			EffectObj.transform.localPosition = new Vector3(0, 0, -1);
		}
		else if(gold - delta_gold < 0)
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(GoldSub_Sound, false);
			}
		}
		
		delta_slipping_tick = slipping_tick;
	}
	
	public void Rebuild_Background()
	{
		if(PlayerData.instance.showGoldCashMode == true)
		{
			gold_val.alpha = 1;
		}
		else
		{
			gold_val.alpha = 0;
		}
		
		delta_gold = gold;
		gold = PlayerData.instance.gold;
		
		RebuildDone();
	}

    private void Update() 
	{
        if (delta_slipping_tick > 0) 
		{
            delta_slipping_tick -= Time.deltaTime;
			
			// The gain sound is requested on every frame of a rising count.
			if(gold - delta_gold > 0)
			{
				if(SoundManager.instance != null)
				{
					SoundManager.instance.PlaySEAudioProcess(GoldGain_Sound, false);
				}
			}
				
        	// The elapsed fraction equals elapsed seconds because slipping_tick is 1. Example:
        	// going from 100 to 600, after 0.25 s the offset is 125, so 225 is shown. The clamps
        	// stop the last frame, where elapsed time can pass 1, from overshooting gold.
        	int _tick_slipping = (int) ((gold - delta_gold) * (slipping_tick - delta_slipping_tick));
        	
			int _val = 0;
			
			if(_tick_slipping > 0)
			{
				if(delta_gold + _tick_slipping <= gold)
				{
					_val = delta_gold + _tick_slipping;	
				}
				else
				{
					_val = gold;	
				}
			}
			else
			{
				if(delta_gold + _tick_slipping >= gold)
				{
					_val = delta_gold + _tick_slipping;	
				}
				else
				{
					_val = gold;
				}
			}
			
			gold_val.text = _val.ToString();
			
			if(delta_slipping_tick <= 0) 
			{
				delta_slipping_tick = 0;
				RebuildDone();
			}
        }
    }
	
	/// <summary>
	/// Number of characters in num's decimal form, e.g. 12345 gives 5 and -7 gives 2.
	/// </summary>
	int eachidx(int num)
	{
		int size = 0;

		string tCount = string.Empty;
		tCount = string.Format("{0}", num);
	
		size = tCount.Length;
	
		return size;
	}
	
	public void RebuildDone()
	{
		gold_val.text = gold.ToString();
	}
	
	/// <summary>
	/// In test mode, adds 10000 gold and runs the animation; otherwise opens the gold store through
	/// the in-game menu's Main component, logging an error if it is missing.
	/// </summary>
	public void AddGold_Button()
	{
		if(PlayerData.instance.buyTestmode)
		{
			PlayerData.instance.gold += 10000;	
			this.Rebuild();
		}
		else
		{
			SceneInGame uiScene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
			Main main = uiScene.GetUIMenu().GetComponent<Main>();
			if (main == null)
			{
				Debug.LogError("Not Found Node : InGame Root/Menu");
				return;
			}
			main.StoreBuyGold(); 
		}
	}
}
