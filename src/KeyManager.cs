using UnityEngine;

// Token: 0x02000183 RID: 387
public class KeyManager : MonoBehaviour
{
	// Token: 0x1700033D RID: 829
	// (get) Token: 0x0600103F RID: 4159 RVA: 0x00086767 File Offset: 0x00084B67
	public static KeyManager instance
	{
		get
		{
			return _instance;
		}
	}

	// Token: 0x06001040 RID: 4160 RVA: 0x0008676E File Offset: 0x00084B6E
	public void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	// Token: 0x06001041 RID: 4161 RVA: 0x00086784 File Offset: 0x00084B84
	public void Update()
	{
		// The refill countdown is redrawn every frame from the shared key timer, whether or not a
		// count animation is running.
		day_seconds = GameMain.instance._keytimeMan.Seconds;
		Rebuild_Timer();
		if (delta_slipping_tick > 0f)
		{
			delta_slipping_tick -= Time.deltaTime;
			// Interpolates from the old count toward the new one over slipping_tick seconds; e.g.
			// 10 to 20 with 0.4s elapsed of 1s gives 10 + 4 = 14.
			var step = (int)((float)(key - delta_key) * (slipping_tick - delta_slipping_tick));
			var shownKey = 0;
			// Clamps the shown value so it never passes the target count, whether the count is
			// rising or falling.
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
			// When the countdown ends, the final "x N/M" text replaces the interpolated value, so
			// the label settles even if a frame overshoots.
			if (delta_slipping_tick <= 0f)
			{
				delta_slipping_tick = 0f;
				RebuildDone();
			}
		}
		if (PlayerData.instance.StoreTutorialDone)
		{
		}
		// Rebuild requests are flags so other code can set them from anywhere and the label is
		// refreshed once, on this object's next Update.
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

	// Token: 0x06001042 RID: 4162 RVA: 0x000868F0 File Offset: 0x00084CF0
	public void Rebuild_Timer()
	{
		// The refill period is 180 seconds; the timer shows what remains, e.g. 45 elapsed shows
		// 02:15.
		var i = (int)day_seconds;
		Set_Desc(180 - i);
	}

	// Token: 0x06001043 RID: 4163 RVA: 0x00086918 File Offset: 0x00084D18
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

		// The previous count must be saved before reading the new one, since the gain effect and
		// the animation both work from the difference.
		delta_key = key;
		key = PlayerData.instance.key;
		max_key = Check_Max();
		// The gain effect and sound play only on an increase; a decrease still animates but
		// without effect or sound.
		if (key - delta_key > 0)
		{
			EffectObj = NGUITools.AddChild(gameObject, Gain_Effect);
			EffectObj.transform.localPosition = new Vector3(0f, 0f, -1f);
			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(KeyGain_Sound, false);
			}
		}
		// Starting the countdown here is what makes Update animate the label.
		delta_slipping_tick = slipping_tick;
	}

	// Token: 0x06001044 RID: 4164 RVA: 0x000869D8 File Offset: 0x00084DD8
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
		// Sets the count directly with no effect or sound, and shows the final text at once.
		key = PlayerData.instance.key;
		max_key = Check_Max();
		RebuildDone();
	}

	// Token: 0x06001045 RID: 4165 RVA: 0x00086A44 File Offset: 0x00084E44
	private int eachidx(int num)
	{
		// Returns the number of decimal digits in num, counting a leading minus sign; e.g. 120
		// gives 3.
		var result = 0;
		var text = string.Empty;
		text = string.Format("{0}", num);
		result = text.Length;
		return result;
	}

	// Token: 0x06001046 RID: 4166 RVA: 0x00086A74 File Offset: 0x00084E74
	public void RebuildDone()
	{
		key_val.text = "x " + key + "/" + max_key;
	}

	// Token: 0x06001047 RID: 4167 RVA: 0x00086AA0 File Offset: 0x00084EA0
	public void Addkey_Button()
	{
		// In test mode a key is added locally unless player data comes from the network; otherwise
		// the store purchase flow opens.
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

	// Token: 0x06001048 RID: 4168 RVA: 0x00086B20 File Offset: 0x00084F20
	public void Set_Desc(int lefttime)
	{
		// The timer shows only while below the cap and time remains; a full 180 counts as not yet
		// started and shows nothing.
		if (lefttime > 0 && PlayerData.instance.key < PlayerData.instance.max_key)
		{
			if (lefttime >= 60)
			{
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

	// Token: 0x06001049 RID: 4169 RVA: 0x00086BC4 File Offset: 0x00084FC4
	public int Check_Max()
	{
		// The cap depends on the act of the current stage and is also written back to PlayerData,
		// so calling this updates the stored maximum.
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
			result = 15;
		}
		PlayerData.instance.max_key = result;
		return result;
	}

	// Token: 0x04000A71 RID: 2673
	public UILabel key_val;

	// Token: 0x04000A72 RID: 2674
	public UISprite key_addbackground;

	// Token: 0x04000A73 RID: 2675
	public UISprite key_background;

	// Token: 0x04000A74 RID: 2676
	public int key;

	// Token: 0x04000A75 RID: 2677
	public int max_key;

	// Token: 0x04000A76 RID: 2678
	public float day_seconds;

	// Token: 0x04000A77 RID: 2679
	public UILabel timer;

	// Token: 0x04000A78 RID: 2680
	public bool bRebuild;

	// Token: 0x04000A79 RID: 2681
	public bool bRebuildAnim;

	// Token: 0x04000A7A RID: 2682
	public GameObject EffectObj;

	// Token: 0x04000A7B RID: 2683
	public GameObject Gain_Effect;

	// Token: 0x04000A7C RID: 2684
	public AudioClip KeyGain_Sound;

	// Token: 0x04000A7D RID: 2685
	public float delta_slipping_tick;

	// Token: 0x04000A7E RID: 2686
	private int delta_key;

	// Token: 0x04000A7F RID: 2687
	private float slipping_tick = 1f;

	// Token: 0x0400DBFA RID: 56314
	private static KeyManager _instance = null;
}
