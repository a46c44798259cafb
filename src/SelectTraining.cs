/*
 * Drives the training-selection popup in the same way as the study one. Set stores averaged party
 * stats, and Find_WorkLevel picks a level from AVG_Level bands. It then computes a physical gain
 * with the building-upgrade bonus and opens UseConfirm, with the text prefix chosen by truncated
 * physical. Confirm_Yes has a tutorial path for Event_8 step 2 that charges gold directly. When
 * tutorial_doneIdx[8] is 3, both a failed purchase and a cancel clear the current tutorial data.
 */
using UnityEngine;

public class SelectTraining : MonoBehaviour {
	
	public UISprite	    _illust;
	
	public UseConfirm	useconfirmPage;
	public Warning		warningPage;
	
	public PartyAct		PartyActPage;

	public int			AVG_Level;
	public float			AVG_Diligence;
	public float			AVG_Intelligence;
	public float			AVG_Physical;
	public float			AVG_Courage;
	public GuardianID 	currentGuardianID;

	/// <summary>
	/// -1 means no level is selected; Find_WorkLevel writes 1 to 5, and OnOpen and Confirm_No put
	/// it back to -1.
	/// </summary>
	public int				selectWorkLevel = -1; //레벨3이라 3단계가 선택됨
	
	public AudioClip		TryMission_Sound;
	
	public void OnOpen(){
		// Hiding everything and then re-enabling only the root and the illustration keeps leftover
		// child panels hidden; the fields are zeroed until Set fills them.
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		_illust.gameObject.active = true;

		AVG_Level 			= 0;
		AVG_Diligence 		= 0;
		AVG_Intelligence 	= 0;
		AVG_Physical 		= 0;
		AVG_Courage 		= 0;
		currentGuardianID 	= GuardianID.misswhite;

		selectWorkLevel		= -1;
	}

	public void Set(int _level, float _diligence, float _intelligence, 
		float _physical, float _courage, GuardianID _currentGuardianID){
		AVG_Level 			= _level;
		AVG_Diligence 		= _diligence;
		AVG_Intelligence 	= _intelligence;
		AVG_Physical 		= _physical;
		AVG_Courage 		= _courage;
		currentGuardianID 	= _currentGuardianID;

		Find_WorkLevel();
	}
	
	public void Find_WorkLevel(){
		int _selectWorkLevel = 0;

		// Bands of five levels: below 10 gives 1, 10 to 14 gives 2, 15 to 19 gives 3, 20 to 24
		// gives 4, and 25 or more gives 5; for example, 17 gives 3.
		if(AVG_Level < 10){ _selectWorkLevel = 1; }
		else if(AVG_Level >= 10 && AVG_Level < 15){ _selectWorkLevel = 2; }
		else if(AVG_Level >= 15 && AVG_Level < 20){ _selectWorkLevel = 3; }
		else if(AVG_Level >= 20 && AVG_Level < 25){ _selectWorkLevel = 4; }
		else{ _selectWorkLevel = 5; }
		
		selectWorkLevel		= _selectWorkLevel;

		// The page is activated and targeted here, but its text is only filled after the gain is
		// computed below.
		useconfirmPage.gameObject.SetActiveRecursively(true);
		useconfirmPage._target = this.transform;

		#region 값 계산	

		// Gain is a base times physical times 0.15, and the base doubles per level from 40 up to
		// 640: level 3 with physical 2.5 gives 160 × 2.5 × 0.15 = 60.
		float avg = AVG_Physical;
		float percent = 0.15f;
		float current = 0f;

		// Every level from 1 to 5 has a case, so current is always computed.
		switch(_selectWorkLevel)
		{
		case 1:
			current = (40f * avg) * percent;
			//건물 업그레이드 효과
			int target_percent0 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
			// The gain is truncated to int and passed with the player's building-upgrade percent
			// to CommonUtil.PlusPercentCalcurate, whose result replaces current.
			current = CommonUtil.PlusPercentCalcurate(target_percent0 , (int)current);
			break;
		case 2:
			current = (80f * avg) * percent;
			//건물 업그레이드 효과
			int target_percent1 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
			current = CommonUtil.PlusPercentCalcurate(target_percent1 , (int)current);
			break;
		case 3:
			current = (160f * avg) * percent;
			//건물 업그레이드 효과
			int target_percent2 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
			current = CommonUtil.PlusPercentCalcurate(target_percent2 , (int)current);
			break;
		case 4:
			current = (320f * avg) * percent;
			//건물 업그레이드 효과
			int target_percent3 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
			current = CommonUtil.PlusPercentCalcurate(target_percent3 , (int)current);
			break;
		case 5:
			current = (640f * avg) * percent;
			//건물 업그레이드 효과
			int target_percent4 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
			current = CommonUtil.PlusPercentCalcurate(target_percent4 , (int)current);
			break;
		}		
		#endregion
		
		// The stat-specific prefix is chosen by truncated physical; values below 1 use the first
		// prefix and values above 5 use the last.
		if((int)AVG_Physical <= 1){
			// The description is the prefix text followed by the level description, with the
			// truncated gain (for example 60) in its placeholder; the title and price depend only
			// on the level.
			useconfirmPage.Set(Localization.instance.Get("confirm_title_SelectTraining_" + _selectWorkLevel.ToString()), 
			                   Localization.instance.Get("confirm_desc_SelectTraining_AVG1") + string.Format(Localization.instance.Get("confirm_desc_SelectTraining_"+_selectWorkLevel.ToString()),(int)current), 
			                    Buytype.gameGold, (int)WorkData.Get_Price(PartyState.Training, selectWorkLevel));
		}else if((int)AVG_Physical == 2){
			useconfirmPage.Set(Localization.instance.Get("confirm_title_SelectTraining_" + _selectWorkLevel.ToString()), 
			                   Localization.instance.Get("confirm_desc_SelectTraining_AVG2") + string.Format(Localization.instance.Get("confirm_desc_SelectTraining_"+_selectWorkLevel.ToString()),(int)current), 
			                    Buytype.gameGold, (int)WorkData.Get_Price(PartyState.Training, selectWorkLevel));
		}else if((int)AVG_Physical == 3){
			useconfirmPage.Set(Localization.instance.Get("confirm_title_SelectTraining_" + _selectWorkLevel.ToString()), 
			                   Localization.instance.Get("confirm_desc_SelectTraining_AVG3") + string.Format(Localization.instance.Get("confirm_desc_SelectTraining_"+_selectWorkLevel.ToString()),(int)current), 
			                    Buytype.gameGold, (int)WorkData.Get_Price(PartyState.Training, selectWorkLevel));			
		}else if((int)AVG_Physical == 4){
			useconfirmPage.Set(Localization.instance.Get("confirm_title_SelectTraining_" + _selectWorkLevel.ToString()), 
			                   Localization.instance.Get("confirm_desc_SelectTraining_AVG4") + string.Format(Localization.instance.Get("confirm_desc_SelectTraining_"+_selectWorkLevel.ToString()),(int)current), 
			                    Buytype.gameGold, (int)WorkData.Get_Price(PartyState.Training, selectWorkLevel));	
		}else if((int)AVG_Physical >= 5){
			useconfirmPage.Set(Localization.instance.Get("confirm_title_SelectTraining_" + _selectWorkLevel.ToString()), 
			                   Localization.instance.Get("confirm_desc_SelectTraining_AVG5") + string.Format(Localization.instance.Get("confirm_desc_SelectTraining_"+_selectWorkLevel.ToString()),(int)current), 
			                    Buytype.gameGold, (int)WorkData.Get_Price(PartyState.Training, selectWorkLevel));	
		}
	}
	
	public void Confirm_Yes(){
		
		// Tutorial path, only for party slot 0 while Event_8 progress is 2: it charges gold itself
		// instead of calling Ready_Training, and the return keeps the normal path from running
		// too.
		if(PartyActPage.currentidx == 0 && PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_8] == 2){
			
			if(SoundManager.instance != null){
				SoundManager.instance.PlaySEAudioProcess(TryMission_Sound, false);
			}
			
			int price = 0;		
			price = (int)WorkData.Get_Price(PartyState.Training, selectWorkLevel);
			
			PlayerData.instance.gold -= price;
			// Gold is clamped at zero while the daily spend grows by the full price: with gold 30
			// and price 50, gold ends at 0 and today_etc_subgold rises by 50.
			if(PlayerData.instance.gold < 0){ PlayerData.instance.gold = 0; }
			PlayerData.instance.today_etc_subgold += price;
			// In network mode the deduction is sent with the tutorial-minus source and the price;
			// otherwise gold is saved locally, and the gold display is rebuilt in both cases.
			if(GameMain.instance.bNetworkPlayerData){ 
				PlayerData.instance.Save_Gold_NET(EGoldSource.GS_TUTORIAL_MINUS, price); 
			}else{
				PlayerData.instance.Gold_Save(); 
			}
			GoldManager.instance.Rebuild();
			
			GameMain.instance._partyMan[PartyActPage.currentidx].Worklevel = selectWorkLevel;			
			// The work level and a new copy of WholeIndex go onto the party member before
			// Set_Work, so later edits to WholeIndex leave this member's list unchanged.
			GameMain.instance._partyMan[PartyActPage.currentidx]._workdata.WholindexList = new System.Collections.Generic.List<int>(PartyActPage.WholeIndex);
			
			useconfirmPage._target = null;
			useconfirmPage.gameObject.SetActiveRecursively(false);		
			
			//파티에서 바로 확인창으로 갔다가 네 누를 시
			PartyActPage.Set_Work();
			
			// The tutorial database is looked up by object name only when it has not been cached
			// yet.
			if(PlayerData.instance.tutorialDB == null){
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			// Pointing the current tutorial data at Event_8 step 2 before OnOk makes OnOk act on
			// that step.
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_8, 2);
			//튜토리얼 다음으로 넘김 
			TutorialManager.instance.OnOk();
			
			//파견갔으면 현재 모든 페이지 닫음
			gameObject.SetActiveRecursively(false);
			
			return;
		}
		
		// Normal path: Ready_Training decides, and a false result leads to the low-gold warning
		// below.
		if(PartyActPage.Ready_Training(selectWorkLevel) == true){
			
			if(SoundManager.instance != null){
				SoundManager.instance.PlaySEAudioProcess(TryMission_Sound, false);
			}
			useconfirmPage._target = null;
			useconfirmPage.gameObject.SetActiveRecursively(false);		
			
			PartyActPage.Set_Work();
			
			//파견갔으면 현재 모든 페이지 닫음
			gameObject.SetActiveRecursively(false);
		}else{
			useconfirmPage._target = null;
			useconfirmPage.gameObject.SetActiveRecursively(false);
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set("waring_lessgold", "waring_lessgold_desc", true);
			
			//보유골드 모자르다고 하면 튜토리얼 종료
			if(PartyActPage.currentidx == 0 && PlayerData.instance.tutorial_doneIdx[8] == 3){
				// This runs only for party slot 0 when tutorial_doneIdx[8] is 3; it nulls the
				// current tutorial data and then calls Rebuild.
				TutorialManager.instance.currentTutorialData = null;
				TutorialManager.instance.Rebuild();
			}
			
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void Confirm_No(){
		// The same tutorial check as on a failed purchase runs before the selection is reset, so
		// cancelling at that step also clears the tutorial data.
		if(PartyActPage.currentidx == 0 && PlayerData.instance.tutorial_doneIdx[8] == 3)
		{
			TutorialManager.instance.currentTutorialData = null;
			TutorialManager.instance.Rebuild();
		}
		
		
		// Cancelling clears the selection and hides both pages without charging anything.
		selectWorkLevel = -1;
		useconfirmPage._target = null;
		useconfirmPage.gameObject.SetActiveRecursively(false);
		gameObject.SetActiveRecursively(false);
	}
}
