/*
 * Shows the player's key count as "count/max" with a refill countdown, and animates the count when
 * it changes. Other code sets bRebuild, plus bRebuildAnim for the animated path, on the shared
 * instance. The next Update consumes those flags once and calls Rebuild or Rebuild_noAni. Rebuild
 * starts a one-second countdown, during which Update steps the label from the old count toward the
 * new one until RebuildDone writes the final text. Check_Max derives the cap from the current act
 * and stores it in PlayerData, where Set_Desc reads it to decide whether the timer shows.
 */
using UnityEngine;

public class KeyManager : MonoBehaviour
{
	public static KeyManager instance
	{
		get
		{
			return _instance;
		}
	}

	public void Awake()
	{
		// Only the first KeyManager to wake becomes the shared instance; later ones leave it
		// unchanged.
		if (_instance == null)
		{
			_instance = this;
		}
	}

	public void Update()
	{
		// The timer label is refreshed every frame from the game's key time manager, before any
		// animation step.
		day_seconds = GameMain.instance._keytimeMan.Seconds;
		Rebuild_Timer();
		// A positive value means a Rebuild animation is running; it counts down from
		// slipping_tick, which is one second.
		if (delta_slipping_tick > 0f)
		{
			delta_slipping_tick -= Time.deltaTime;
			// The step is the change scaled by elapsed time and truncated toward zero. Example:
			// delta_key 3, key 8 and 0.5 s elapsed give (int)(5 * 0.5) = 2, so the label shows 5.
			// Going from 8 down to 3 gives (int)(-2.5) = -2, so it shows 6.
			var step = (int)((float)(key - delta_key) * (slipping_tick - delta_slipping_tick));
			var shownKey = 0;
			// These branches clamp the shown value so it never passes key in either direction.
			if (step > 0)
			{
				if (delta_key + step <= key)
				{
					shownKey = delta_key + step;
				}
				else
				{
					shownKey = key;
				}
			}
			else if (delta_key + step >= key)
			{
				shownKey = delta_key + step;
			}
			else
			{
				shownKey = key;
			}
			key_val.text = "x" + shownKey + "/" + max_key;
			// When the countdown ends, RebuildDone replaces the interim text with the final count.
			if (delta_slipping_tick <= 0f)
			{
				delta_slipping_tick = 0f;
				RebuildDone();
			}
		}
		if (PlayerData.instance.StoreTutorialDone)
		{
		}
		// The flags are consumed once per frame, so several requests set within one frame produce
		// a single rebuild.
		if (bRebuild)
		{
			bRebuild = false;
			if (bRebuildAnim)
			{
				bRebuildAnim = false;
				Rebuild();
			}
			else
			{
				Rebuild_noAni();
			}
		}
	}

	public void Rebuild_Timer()
	{
		var i = (int)day_seconds;
		// The countdown cycle is 180 seconds; for example, 55 seconds into the cycle leaves 125.
		Set_Desc(180 - i);
	}

	public void Rebuild()
	{
		if (PlayerData.instance.showGoldCashMode)
		{
			key_val.alpha = 1f;
		}
		else
		{
			key_val.alpha = 0f;
		}

		// The old count is kept as the animation's starting point before the new count is read.
		delta_key = key;
		key = PlayerData.instance.key;
		max_key = Check_Max();
		// The effect and sound play only on a gain; a drop still animates, but without them.
		if (key - delta_key > 0)
		{
			EffectObj = NGUITools.AddChild(gameObject, Gain_Effect);
			EffectObj.transform.localPosition = new Vector3(0f, 0f, -1f);
			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(KeyGain_Sound, false);
			}
		}
		delta_slipping_tick = slipping_tick;
	}

	public void Rebuild_noAni()
	{
		if (PlayerData.instance.showGoldCashMode)
		{
			key_val.alpha = 1f;
		}
		else
		{
			key_val.alpha = 0f;
		}

		if (SoundManager.instance != null)
		{
		}
		// Writes the final text at once, with no countdown, effect or sound.
		key = PlayerData.instance.key;
		max_key = Check_Max();
		RebuildDone();
	}

	private int eachidx(int num)
	{
		var result = 0;
		var text = string.Empty;
		text = string.Format("{0}", num);
		result = text.Length;
		return result;
	}

	public void RebuildDone()
	{
		key_val.text = "x " + key + "/" + max_key;
	}

	public void Addkey_Button()
	{
		// In buyTestmode a key is added locally, unless network player data is in use, and the
		// animated rebuild runs on the next Update. Otherwise the purchase goes through the store
		// on the in-game menu.
		if (PlayerData.instance.buyTestmode)
		{
			if (GameMain.instance.bNetworkPlayerData)
			{
				return;
			}
			PlayerData.instance.key++;
			instance.bRebuild = true;
			instance.bRebuildAnim = true;
		}
		else
		{
			var scene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
			var component = scene.GetUIMenu().GetComponent<Main>();
			if (component == null)
			{
				Debug.LogError("Not Found Node : InGame Root/Menu");
				return;
			}
			component.StoreBuyKey();
		}
	}

	public void Set_Desc(int lefttime)
	{
		// The timer shows only while time remains and the player is below the cap; otherwise it is
		// blank.
		if (lefttime > 0 && PlayerData.instance.key < PlayerData.instance.max_key)
		{
			if (lefttime >= 60)
			{
				// Exactly 180 seconds left shows nothing. Otherwise 125 gives "02:05" and 45 gives
				// "00:45".
				if (lefttime == 180)
				{
					timer.text = string.Empty;
				}
				else
				{
					timer.text = string.Format("{0:00}:{1:00}", lefttime / 60, lefttime % 60);
				}
			}
			else
			{
				timer.text = string.Format("00:{0:00}", lefttime);
			}
		}
		else
		{
			timer.text = string.Empty;
		}
	}

	public int Check_Max()
	{
		// The cap follows the first stage of the current act; for example, any stage whose act
		// starts at Act3_1 gets 50.
		var stageID = StageManager.Get_MinStageID_byAct((StageID)PlayerData.instance.currentStageidx);
		var result = 0;
		if (stageID == StageID.Act1_1)
		{
			result = 30;
		}
		else if (stageID == StageID.Act2_1)
		{
			result = 40;
		}
		else if (stageID == StageID.Act3_1)
		{
			result = 50;
		}
		else if (stageID == StageID.Act4_1)
		{
			result = 60;
		}
		else if (stageID == StageID.Act5_1)
		{
			result = 70;
		}
		else if (stageID == StageID.Act6_1)
		{
			result = 80;
		}
		else if (PlayerData.instance.currentStageidx == 84)
		{
			result = 90;
		}
		else if (stageID == StageID.Act7_1)
		{
			result = 100;
		}
		else
		{
			// Stages in none of these acts get 15.
			result = 15;
		}
		// The cap is written back so Set_Desc compares against the same value.
		PlayerData.instance.max_key = result;
		return result;
	}

	public UILabel key_val;

	public UISprite key_addbackground;

	public UISprite key_background;

	public int key;

	public int max_key;

	public float day_seconds;

	public UILabel timer;

	public bool bRebuild;

	public bool bRebuildAnim;

	public GameObject EffectObj;

	public GameObject Gain_Effect;

	public AudioClip KeyGain_Sound;

	public float delta_slipping_tick;

	/// <summary>
	/// The count that the animation starts from, set by Rebuild.
	/// </summary>
	private int delta_key;

	private float slipping_tick = 1f;

	private static KeyManager _instance = null;
}
