/*
 * Drives the confirmation panel shown before a league match. OnOpen fills the tier and reward
 * labels from PlayerData. No_Confirm hides the panel and reloads the PvP manager's countdown.
 * Yes_Confirm closes a curtain on this panel instead; once MagicCurtain_CloseDone runs, a
 * coroutine waits half a second and OnStart marks the player as in a league match, saves the
 * unfinished-match marker and changes scene. Both exits clear GameMain.bPvPStartCalled and hide
 * the panel.
 */
using UnityEngine;
using System.Collections;

public class PvPStart : MonoBehaviour , IpanelDepthManager 
{
	public GameObject ConfirmObj;
	public UISprite	tier_icon;
	public UILabel tier;
	public UILabel win_reward;
	public UILabel lose_reward;
	public UILabel win_reward_val;
	public UILabel lose_reward_val;
	public GameObject str_reward_Obj;
	public UILabel str_reward;
	public UILabel str_reward_val;
	public GameObject special_reward_Obj;
	public UILabel special_reward;
	public UILabel special_reward_val;
	
	/// <summary>
	/// Set false on each OnOpen and true only by Yes_Confirm, so it tells whether the panel is
	/// closing to start the match rather than being declined.
	/// </summary>
	public bool closeforStart = false;
	public AudioClip PVP_Fanfare;
	
	public void OnOpen()
	{
		closeforStart = false;
		// The stored integer tier is cast to LeagueTier, and its enum name is used as the sprite
		// name and, with a "_league" suffix, as the localization key.
		tier_icon.spriteName = ((LeagueTier)PlayerData.instance.PVPtier).ToString();
		tier.text = Localization.instance.Get(((LeagueTier)PlayerData.instance.PVPtier).ToString() + "_league");
		win_reward.text = Localization.instance.Get("win_reward_pvpstart");
		win_reward_val.text = "+" + 4000.ToString();
		lose_reward.text = Localization.instance.Get("lose_reward_pvpstart");
		lose_reward_val.text = "+" + 1000.ToString();
		
		if(PlayerData.instance.straight_win_Count > 0)
		{
			str_reward_Obj.SetActiveRecursively(true);
			str_reward.text = string.Format(Localization.instance.Get("straight_win_reward_pvpstart"), PlayerData.instance.straight_win_Count);
			// The reward is 500 times the streak plus one, capped at 5000. A streak of 3 shows
			// +2000, while a streak of 10 gives 5500, which is clamped to +5000.
			int rewordval = 500 * (PlayerData.instance.straight_win_Count +1);
			if(rewordval > 5000)
			{
				rewordval = 5000;
			}
			
			str_reward_val.text = "+" + rewordval;
		}
		else
		{
			str_reward_Obj.SetActiveRecursively(false);
		}
		
		// The special row is shown only when the daily reward has not been received and
		// day_win_Count is exactly 9; any other count hides it.
		if(!PlayerData.instance.day_win_reward_receive && PlayerData.instance.day_win_Count == 9)
		{
			int Specialreward = 10;
			
			special_reward_Obj.SetActiveRecursively(true);
			special_reward.text = Localization.instance.Get("special_reward_pvpstart");
			special_reward_val.text = "+" + Specialreward.ToString();
		}		
		else
		{
			special_reward_Obj.SetActiveRecursively(false);
		}
	}
	
	public void Yes_Confirm()
	{
		closeforStart = true;
		ConfirmObj.SetActiveRecursively(false);
		Close_Curtain();
	}	
	
	public void No_Confirm()
	{
		if(LeagueNoticeBar.instance != null)
		{
			LeagueNoticeBar.instance.ReSet();
		}
		
		// Declining reloads the countdown to 1 when bShortLeagueTimer is set and to 300 otherwise.
		// Both event flags are cleared so they can fire again during the new countdown.
		if(GameMain.instance.bShortLeagueTimer)
		{
			GameMain.instance.GetPVPManager().Seconds = 1.00f;
		}
		else
		{
			GameMain.instance.GetPVPManager().Seconds = 300;
		}
		GameMain.instance.GetPVPManager().bevent_2min = false;
		GameMain.instance.GetPVPManager().bevent_1min = false;
		
		PlayerData.instance.redaytoleague = false;
		
		GameMain.instance.bPvPStartCalled = false;
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void Close_Curtain()
	{
	    MagicCurtain.instance.target = this.transform;
        MagicCurtain.instance.Close_Curtain(true);
	}
	
    public void MagicCurtain_CloseDone()
	{
		// Clears the curtain flag before the delay; the actual launch happens in OnStart after
		// WaitStart_Process waits 0.5 seconds.
		PlayerData.instance.Cutain_Close = false;
		StartCoroutine("WaitStart_Process");
    }
	
	IEnumerator WaitStart_Process()
    {
		yield return new WaitForSeconds(0.5f );
        OnStart();
    }
	
    private void OnStart()
	{
		GameMain.instance.GetPVPManager().bevent_2min = false;
		GameMain.instance.GetPVPManager().bevent_1min = false;
		
		PlayerData.instance.redaytoleague = false;

		GameMain.instance.bPvPStartCalled = false;
		// Flags this as a league match and not a dungeon before the scene changes.
		PlayerData.instance.bLeague = true;
		PlayerData.instance.bDungeon = false;
		// Marked until the battle ends; a match left without an end counts as lost at the next load (Load_NotNormalQuit_PVP).
		PlayerData.instance.PrevNotNormalQuit_PvP = true;
		PlayerData.instance.PrevNotNormalQuit_PvP_OppName = GameMain.instance.oppName;
		PlayerData.instance.Save_NotNormalQuit_PVP();
		

		// Pending notice states are saved before this scene is left.
		PlayerData.instance.LeftTutorialNotice_Save();
        PlayerData.instance.Left_WorkDoneNotice_Save();
        PlayerData.instance.LeftExamNotice_Save();
		
		// TargetScene is set to BattleScene, while the scene loaded now is LoadingforPvPBattle.
		PlayerData.instance.TargetScene = SceneID.BattleScene;
		SceneChangeManager.instance.SceneChange(SceneID.LoadingforPvPBattle);
		GameMain.instance.levelNameForQuit = "LoadingforBattle";
		this.gameObject.SetActiveRecursively(false);
	}

	#region[[IpanelDepthManager Implementations]]
	/// <summary>
	/// Back or close input is handled the same way as declining the match.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		No_Confirm();
	}
	
	public GameObject GetGameobject()
	{
	  return this.gameObject;
	}
	#endregion
}
