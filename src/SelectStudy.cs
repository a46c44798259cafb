/*
 * Drives the study-selection popup. OnOpen clears the stored party averages and the selection. Set
 * stores averaged party stats and calls Find_WorkLevel, which derives a level from 1 to 5, then
 * fills and opens the shared UseConfirm page with localized text and a gold price. Confirm_Yes and
 * Confirm_No are the two responses. Set must run before Confirm_Yes, so selectWorkLevel holds a
 * real level rather than -1.
 */
using UnityEngine;

public class SelectStudy : MonoBehaviour {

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
	public float		Exam_ratio_Add;

	/// <summary>
	/// -1 means no level is selected; Find_WorkLevel writes 1 to 5, and OnOpen and Confirm_No put
	/// it back to -1.
	/// </summary>
	public int				selectWorkLevel = -1; //레벨3이라 3단계가 선택됨
	
	public AudioClip		TryMission_Sound;
	
	public void OnOpen(){
		// Deactivating the whole hierarchy and then re-enabling only the root and the illustration
		// keeps child panels from an earlier open hidden.
		gameObject.SetActiveRecursively(false);
		gameObject.active = true;
		_illust.gameObject.active = true;

		AVG_Level 			= 0;
		AVG_Diligence 		= 0;
		AVG_Intelligence 	= 0;
		AVG_Physical 		= 0;
		AVG_Courage 		= 0;
		Exam_ratio_Add      = 0;
		currentGuardianID 	= GuardianID.misswhite;

		selectWorkLevel		= -1;
	}

	public void Set(int _level, float _diligence, float _intelligence, 
					float _physical, float _courage, float _ExamAdd, 
					GuardianID _currentGuardianID){
		AVG_Level 			= _level;
		AVG_Diligence 		= _diligence;
		AVG_Intelligence 	= _intelligence;
		AVG_Physical 		= _physical;
		AVG_Courage 		= _courage;
		Exam_ratio_Add      = _ExamAdd;
		currentGuardianID 	= _currentGuardianID;

		Find_WorkLevel();
	}

	public void Find_WorkLevel(){
		int _selectWorkLevel = 0;

		// The level comes from truncated intelligence: 2.7 gives 2, so level 2; anything that
		// truncates to 0 or below, or to 5 or more, falls through to level 5.
		float avg = AVG_Intelligence;
		if((int)avg == 1){
			_selectWorkLevel = 1;
		}else if((int)avg == 2){
			_selectWorkLevel = 2;
		}else if((int)avg == 3){
			_selectWorkLevel = 3;
		}else if((int)avg == 4){
			_selectWorkLevel = 4;
		}else{
			_selectWorkLevel = 5;
		}								
		selectWorkLevel		= _selectWorkLevel;

		// The description placeholder gets the untruncated intelligence average, so 2.7 shows as
		// 2.7.
		float exam = 1 * avg;

		useconfirmPage.gameObject.SetActiveRecursively(true);
		useconfirmPage._target = this.transform;
		// Keys are built by appending the level, so level 3 reads "confirm_title_SelectStudy_3";
		// the price is the WorkData study price for that level, cast to int.
		useconfirmPage.Set(Localization.instance.Get("confirm_title_SelectStudy_" + _selectWorkLevel.ToString()), 
		                   string.Format(Localization.instance.Get("confirm_desc_SelectStudy_"+_selectWorkLevel.ToString()), exam), 
		                   Buytype.gameGold, (int)WorkData.Get_Price(PartyState.Study,selectWorkLevel));
	}
	
	public void Confirm_Yes(){
		
		// Tutorial path, only for party slot 0 while Event_15 progress is 4: it charges gold
		// itself instead of calling Ready_Study, and the return keeps the normal path from running
		// as well.
		if(PartyActPage.currentidx == 0 && PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_15] == 4){
			
			if(SoundManager.instance != null){
				SoundManager.instance.PlaySEAudioProcess(TryMission_Sound, false);
			}

			int price = 0;		
			price = (int)WorkData.Get_Price(PartyState.Study, selectWorkLevel);

			PlayerData.instance.gold -= price;
			// Gold is clamped at zero but the daily spend still grows by the full price: with gold
			// 30 and price 50, gold ends at 0 and today_etc_subgold rises by 50.
			if(PlayerData.instance.gold < 0){ PlayerData.instance.gold = 0; }
			PlayerData.instance.today_etc_subgold += price;
			if(GameMain.instance.bNetworkPlayerData){ 
				PlayerData.instance.Save_Gold_NET(EGoldSource.GS_TUTORIAL_MINUS, price);
			}else{
				PlayerData.instance.Gold_Save(); 
			}
			GoldManager.instance.Rebuild();

			GameMain.instance._partyMan[PartyActPage.currentidx].Worklevel = selectWorkLevel;			
			// The work level and a new copy of WholeIndex go onto the party member before
			// Set_Work, so later edits to WholeIndex do not reach this member's list.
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
			// The current tutorial data is pointed at Event_15 step 4 before OnOk, so OnOk acts on
			// that step.
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_15, 4);
			//튜토리얼 다음으로 넘김 
			TutorialManager.instance.OnOk();
			
			//파견갔으면 현재 모든 페이지 닫음
			gameObject.SetActiveRecursively(false);

			return;
		}
		
		// Normal path: a false result from Ready_Study closes the confirm, shows the low-gold
		// warning and hides this page.
		if(PartyActPage.Ready_Study(selectWorkLevel) == true){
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
			gameObject.SetActiveRecursively(false);
		}
	}
	
	public void Confirm_No(){
		// Cancelling clears the selection and hides both pages without charging anything.
		selectWorkLevel = -1;
		useconfirmPage._target = null;
		useconfirmPage.gameObject.SetActiveRecursively(false);
		gameObject.SetActiveRecursively(false);
	}
}
