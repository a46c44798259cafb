/*
 * Lets the player pick a treasure-map level for an exploration. Set receives the party's average
 * level, stats and guardian. It then shows a count row for each map level held, or a warning and a
 * voice line when no maps are held. Each TryLevel method checks that level's requirements before
 * opening the confirm page. Confirm_Yes asks PartyActPage to start the exploration, then spends
 * one map of the chosen level and saves the counts. selectWorkLevel carries the choice from
 * TryLevel to Confirm_Yes.
 */
using UnityEngine;
using System;

public class SelectExplorer : MonoBehaviour, IpanelDepthManager
{
	public Confirm confirmPage;
	public Warning warningPage;

	void IpanelDepthManager.CloseOrBack_SendMessage(){ OnClose(); }

	public PartyAct PartyActPage;

	/// <summary>
	/// Party averages supplied by Set. The level checks read only AVG_Level and AVG_Courage.
	/// </summary>
	public int AVG_Level = 0;
	public float AVG_Diligence = 0f;
	public float AVG_Intelligence = 0f;
	public float AVG_Physical = 0f;
	public float AVG_Courage = 0f;

	/// <summary>
	/// -1 means no level is chosen. The TryLevel methods set 1 to 5, and Confirm_No and OnOpen
	/// reset it to -1.
	/// </summary>
	public int selectWorkLevel = -1;

	/// <summary>
	/// Defaults to misswhite and OnOpen resets it to that value; Set replaces it with the party's
	/// guardian.
	/// </summary>
	public GuardianID currentGuardianID = GuardianID.misswhite;

	/// <summary>
	/// Message shows when at least one map is held and WarningMessage when none is held; Set keeps
	/// exactly one of them visible.
	/// </summary>
	public UILabel Message;
	public UILabel WarningMessage;
	public GameObject Lev1;
	public GameObject Lev2;
	public GameObject Lev3;
	public GameObject Lev4;
	public GameObject Lev5;
	public UILabel Lev1_Count;
	public UILabel Lev2_Count;
	public UILabel Lev3_Count;
	public UILabel Lev4_Count;
	public UILabel Lev5_Count;
	
	public AudioClip TryMission_Sound;

	/// <summary>
	/// Clears the previous party's figures so nothing carries over before Set runs.
	/// </summary>
	public void OnOpen()
	{
		AVG_Level = 0;
		AVG_Diligence = 0f;
		AVG_Intelligence = 0f;
		AVG_Physical = 0f;
		AVG_Courage = 0f;
		currentGuardianID = GuardianID.misswhite;

		selectWorkLevel = -1;
	}

	public void Set(int _level, float _diligence, float _intelligence, float _physical, float _courage, GuardianID _currentGuardianID)
	{
		AVG_Level = _level;
		AVG_Diligence = _diligence;
		AVG_Intelligence = _intelligence;
		AVG_Physical = _physical;
		AVG_Courage = _courage;
		currentGuardianID = _currentGuardianID;

		// Map rows appear only when the five counts add up to more than zero. Each row is then
		// shown only for a level with at least one map, with its count written as, for example, "x
		// 3".
		if ((PlayerData.instance.lev1_treasuremap
			+ PlayerData.instance.lev2_treasuremap
			+ PlayerData.instance.lev3_treasuremap
			+ PlayerData.instance.lev4_treasuremap
			+ PlayerData.instance.lev5_treasuremap) > 0) {
			// Set Message
			Message.gameObject.SetActiveRecursively(true);
			WarningMessage.gameObject.SetActiveRecursively(false);

			if(PlayerData.instance.lev1_treasuremap > 0) {
				Lev1.SetActiveRecursively(true);
				Lev1_Count.text = "x " + PlayerData.instance.lev1_treasuremap.ToString();
			} else {
				Lev1.SetActiveRecursively(false);
			}

			if(PlayerData.instance.lev2_treasuremap > 0) {
				Lev2.SetActiveRecursively(true);
				Lev2_Count.text = "x " + PlayerData.instance.lev2_treasuremap.ToString();
			} else {
				Lev2.SetActiveRecursively(false);
			}

			if(PlayerData.instance.lev3_treasuremap > 0) {
				Lev3.SetActiveRecursively(true);
				Lev3_Count.text = "x " + PlayerData.instance.lev3_treasuremap.ToString();
			} else {
				Lev3.SetActiveRecursively(false);
			}

			if(PlayerData.instance.lev4_treasuremap > 0) {
				Lev4.SetActiveRecursively(true);
				Lev4_Count.text = "x " + PlayerData.instance.lev4_treasuremap.ToString();
			} else {
				Lev4.SetActiveRecursively(false);
			}

			if(PlayerData.instance.lev5_treasuremap > 0) {
				Lev5.SetActiveRecursively(true);
				Lev5_Count.text = "x " + PlayerData.instance.lev5_treasuremap.ToString();
			} else {
				Lev5.SetActiveRecursively(false);
			}
		} else {
			Message.gameObject.SetActiveRecursively(false);
			WarningMessage.gameObject.SetActiveRecursively(true);
			
			if(SoundManager.instance != null) {
				// With int bounds, Random.Range excludes the upper bound, so the voice variant is
				// 0 or 1.
				int i = UnityEngine.Random.Range(0, 2);
				SoundManager.instance.PlayVoiceProcess(VoiceEventType.Cant_Adventure, i);
			}

			Lev1.SetActiveRecursively(false);
			Lev2.SetActiveRecursively(false);
			Lev3.SetActiveRecursively(false);
			Lev4.SetActiveRecursively(false);
			Lev5.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Level 1 has no party requirement and goes straight to the confirm page.
	/// </summary>
	public void TryLevel1()
	{
		selectWorkLevel = 1;

		confirmPage.gameObject.SetActiveRecursively(true);
		confirmPage._target = this.transform;

		confirmPage.Set("confirm_title_SelectExplorer_map1"
		                , Localization.instance.Get("confirm_desc_SelectExplorer_1") + Localization.instance.Get("confirm_desc_SelectExplorer_map1")
		                , null, null);
	}

	/// <summary>
	/// Levels 2 to 5 need a party level of 15, 20, 25 or 30 and a truncated average courage of at
	/// least the map level. For example, courage 2.9 becomes 2, which passes level 2 but fails
	/// level 3. A failure shows a warning with the required level in its title and leaves
	/// selectWorkLevel unchanged.
	/// </summary>
	public void TryLevel2()
	{
		int _level = 15;
		int Need_Level = _level;
		float repa_Need = (float)AVG_Courage;
		
		if (AVG_Level < Need_Level || (int)repa_Need < 2) {
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set(string.Format(Localization.instance.Get("warninglevel_title_SelectExplorer"), _level), "warninglevel_desc_SelectExplorer", true);
		} else {
			selectWorkLevel = 2;

			confirmPage.gameObject.SetActiveRecursively(true);
			confirmPage._target = this.transform;

			if(currentGuardianID == GuardianID.hanuman) {
				float per = PlayerData.instance.Guardian_exp[5];
				int hanumanLev = GuardianUI.CalcLevel((int)per);
				float val = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, hanumanLev);
				
				repa_Need += val;
				
				if(repa_Need > 5f) { repa_Need = 5f; }
			}
			confirmPage.Set("confirm_title_SelectExplorer_map2"
			                , Localization.instance.Get("confirm_desc_SelectExplorer_2") + Localization.instance.Get("confirm_desc_SelectExplorer_map2")
			                , null, null);
		}
	}

	public void TryLevel3()
	{
		int _level = 20;
		int Need_Level = _level;
		float repa_Need = (float)AVG_Courage;

		if (AVG_Level < Need_Level || (int)repa_Need < 3) {
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set(string.Format(Localization.instance.Get("warninglevel_title_SelectExplorer"), _level), "warninglevel_desc_SelectExplorer", true);
		} else {
			selectWorkLevel = 3;

			confirmPage.gameObject.SetActiveRecursively(true);
			confirmPage._target = this.transform;

			if(currentGuardianID == GuardianID.hanuman) {
				float per = PlayerData.instance.Guardian_exp[5];
				int hanumanLev = GuardianUI.CalcLevel((int)per);
				float val = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, hanumanLev);
				
				repa_Need += val;
				
				if(repa_Need > 5f) { repa_Need = 5f; }
			}
			confirmPage.Set("confirm_title_SelectExplorer_map3"
			                , Localization.instance.Get("confirm_desc_SelectExplorer_3") + Localization.instance.Get("confirm_desc_SelectExplorer_map3")
			                , null, null);
		}
	}

	public void TryLevel4()
	{
		int _level = 25;
		int Need_Level = _level;
		float repa_Need = (float)AVG_Courage;

		if (AVG_Level < Need_Level || (int)repa_Need < 4) {
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set(string.Format(Localization.instance.Get("warninglevel_title_SelectExplorer"), _level), "warninglevel_desc_SelectExplorer", true);
		} else {
			selectWorkLevel = 4;
			
			confirmPage.gameObject.SetActiveRecursively(true);
			confirmPage._target = this.transform;

			if(currentGuardianID == GuardianID.hanuman) {
				float per = PlayerData.instance.Guardian_exp[5];
				int hanumanLev = GuardianUI.CalcLevel((int)per);
				float val = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, hanumanLev);
				
				repa_Need += val;
				
				if(repa_Need > 5f) { repa_Need = 5f; }
			}
			confirmPage.Set("confirm_title_SelectExplorer_map4"
			                , Localization.instance.Get("confirm_desc_SelectExplorer_4") + Localization.instance.Get("confirm_desc_SelectExplorer_map4")
			                , null, null);
		}
	}

	public void TryLevel5()
	{
		int _level = 30;
		int Need_Level = _level;
		float repa_Need = (float)AVG_Courage;
		
		if (AVG_Level < Need_Level || (int)repa_Need < 5) {
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set(string.Format(Localization.instance.Get("warninglevel_title_SelectExplorer"), _level), "warninglevel_desc_SelectExplorer", true);
		} else {
			selectWorkLevel = 5;
			
			confirmPage.gameObject.SetActiveRecursively(true);
			confirmPage._target = this.transform;

			if(currentGuardianID == GuardianID.hanuman) {
				float per = PlayerData.instance.Guardian_exp[5];
				int hanumanLev = GuardianUI.CalcLevel((int)per);
				float val = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, hanumanLev);
				
				repa_Need += val;
				
				if(repa_Need > 5f) { repa_Need = 5f; }
			}
			confirmPage.Set("confirm_title_SelectExplorer_map5"
			                , Localization.instance.Get("confirm_desc_SelectExplorer_5") + Localization.instance.Get("confirm_desc_SelectExplorer_map5")
			                , null, null);
		}
	}

	/// <summary>
	/// Nothing is spent unless PartyActPage.Ready_Explorer accepts the level. Then the confirm page
	/// closes and the work starts. One map of that level is removed and saved locally or over the
	/// network according to bNetworkPlayerData, and the panel hides.
	/// </summary>
	public void Confirm_Yes()
	{
		if(PartyActPage.Ready_Explorer(selectWorkLevel)) {

			if(SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess(TryMission_Sound);
			}
			confirmPage._target = null;
			confirmPage.gameObject.SetActiveRecursively(false);
			PartyActPage.Set_Work();
			
			if(selectWorkLevel == 1) {
				PlayerData.instance.lev1_treasuremap -= 1;
				
				if(GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_TreasureMap_NET();
				} else {
					PlayerData.instance.Save_TreasureMap();
				}
			} else if(selectWorkLevel == 2) {
				PlayerData.instance.lev2_treasuremap -= 1;
				
				if(GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_TreasureMap_NET();
				} else {
					PlayerData.instance.Save_TreasureMap();
				}
			} else if(selectWorkLevel == 3) {
				PlayerData.instance.lev3_treasuremap -= 1;
				
				if(GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_TreasureMap_NET();
				} else {
					PlayerData.instance.Save_TreasureMap();
				}
			} else if(selectWorkLevel == 4) {
				PlayerData.instance.lev4_treasuremap -= 1;
				
				if(GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_TreasureMap_NET();
				} else {
					PlayerData.instance.Save_TreasureMap();
				}
			} else if(selectWorkLevel == 5) {
				PlayerData.instance.lev5_treasuremap -= 1;
				
				if(GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_TreasureMap_NET();
				} else {
					PlayerData.instance.Save_TreasureMap();
				}
			}
			gameObject.SetActiveRecursively(false);
		}

		// This runs whether or not Ready_Explorer accepted the level. It always uses the network
		// save and the current selectWorkLevel.
		PlayerData.instance.Save_Achvmnt_Adventurer_NET(selectWorkLevel);
	}

	/// <summary>
	/// Cancelling resets the choice to -1 and closes only the confirm page, so the map panel stays
	/// open.
	/// </summary>
	public void Confirm_No()
	{
		selectWorkLevel = -1;

		confirmPage._target = null;
		confirmPage.gameObject.SetActiveRecursively(false);
	}

	public void OnClose()
	{
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Public twin of the explicit interface method. Calls made through IpanelDepthManager reach
	/// the explicit one, and direct calls on the class reach this one. Both only hide the panel.
	/// </summary>
	public void CloseOrBack_SendMessage() { OnClose(); }

	public GameObject GetGameobject() { return gameObject; }
}
