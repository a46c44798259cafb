/*
 * Loads, saves and drives the player's game state in a Unity scene, and seeds a new account. Start
 * wires handlers onto the MDNetwork load callbacks and the FiveRocks placement events, then Update
 * runs each frame. On the Main_Overview scene, Update checks achievements, moves queued exam,
 * work-done and tutorial notices into the notice list, and starts coroutines that show one queued
 * result at a time. Each of those coroutines waits until no UI mode flag is set. Throughout,
 * GameMain.instance.bNetworkPlayerData picks between local saves and network saves. Save, Save_ALL
 * and Load call the per-part persistence methods in a fixed order, and CheckInitHaveSlot builds
 * the starting account when initHaveSlot is false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PlayerData : MonoBehaviour
{
	void Start ()
	{
		// Keeps the device screen from dimming or locking while the game is running.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Requests placement content named "Event1" through "Event10"; temp_i is i + 1 so the
		// names start at 1, not 0.
		int cnt_event = 10;
		for(int i=0; i < cnt_event; i++)
		{
			int temp_i = i + 1;
			FiveRocksUnity.FiveRocks.RequestPlacementContent("Event" + temp_i);
		}

		// A missing "isbgm" key reads as 0 and leaves audio playing; only a stored 1 pauses the
		// global AudioListener.
		bgmCnt = PlayerPrefs.GetInt("isbgm");
		if( bgmCnt == 1 )
		{
			AudioListener.pause = true;
		}
		FiveRocksUnity.FiveRocks.SetGcmSender("YOUR_GCM_SENDER_ID"); // sender id
		// Every subscription below happens only when the MDNetwork singleton exists; without it no
		// network load result reaches this object.
		if(Singleton<MDNetwork>.Instance != null)
		{
			Singleton<MDNetwork>.Instance.LoginPass += new MDNetwork.Callback_LoginResponse(LoginResponse_Pass);
			Singleton<MDNetwork>.Instance.LoginFail += new MDNetwork.Callback_LoginResponse(LoginResponse_Fail);
			Singleton<MDNetwork>.Instance.Server_Message_Load_Pass += new MDNetwork.Callback_Server_Message_Load(Server_Message_Load_Pass);
			Singleton<MDNetwork>.Instance.CampaignData_LoadPass += new MDNetwork.Callback_CampaignData_Load(CampaignData_LoadPass);
			Singleton<MDNetwork>.Instance.WholeIdx_LoadPass += new MDNetwork.Callback_WholeIdx_Load(WholeIdx_LoadPass);
			Singleton<MDNetwork>.Instance.InitHaveSlotData_LoadPass += new MDNetwork.Callback_InitHaveSlot_LoadData(InitHaveSlot_LoadPass);
			Singleton<MDNetwork>.Instance.ReadySlot_LoadPass += new MDNetwork.Callback_ReadySlot_LoadData(ReadySlot_LoadPass);
			Singleton<MDNetwork>.Instance.HaveSlot_LoadPass += new MDNetwork.Callback_HaveSlot_LoadData(HaveSlot_LoadPass);
			Singleton<MDNetwork>.Instance.InventoryHave_LoadPass += new MDNetwork.Callback_InventoryHave_Load(InventoryHave_LoadPass);
			Singleton<MDNetwork>.Instance.Inventory_LoadPass += new MDNetwork.Callback_Inventory_Load(StackRewardItem_LoadPass);
			Singleton<MDNetwork>.Instance.Partyslot_LoadPass += new MDNetwork.Callback_Partyslot_Load(Partyslot_LoadPass);
			Singleton<MDNetwork>.Instance.Essence_LoadPass += new MDNetwork.Callback_Essence_Load(Essence_LoadPass);
			// HonorPointLoad, CallbackGetServerTime and CallbackGetRecoverTimer are assigned with
			// '=' rather than '+=', so each replaces whatever delegate was held before instead of
			// adding to it.
			Singleton<MDNetwork>.Instance.HonorPointLoad = HonorPointLoad;
			Singleton<MDNetwork>.Instance.Tutorial_LoadPass += new MDNetwork.Callback_Tutorial_Load(Tutorial_LoadPass);
			Singleton<MDNetwork>.Instance.TutorialNotice_LoadPass += new MDNetwork.Callback_TutorialNotice_Load(TutorialNotice_LoadPass);
			Singleton<MDNetwork>.Instance.StackExamNotice_LoadPass += new MDNetwork.Callback_StackExamNotice_Load(Stack_ExamNotice_LoadPass);
			Singleton<MDNetwork>.Instance.LastRealDate_LoadPass += new MDNetwork.Callback_LastRealDate_Load(LastRealDate_LoadPass);
			Singleton<MDNetwork>.Instance.Gold_LoadPass += new MDNetwork.Callback_Gold_Load(Gold_LoadPass);
			Singleton<MDNetwork>.Instance.Key_LoadPass += new MDNetwork.Callback_Key_Load(Key_LoadPass);
			Singleton<MDNetwork>.Instance.CallbackGetServerTime = PartyWorkGetServerTime; // this line is not event handelr
			Singleton<MDNetwork>.Instance.PartyWork_LoadPass += new MDNetwork.Callback_PartyWork_Load(PartyWork_LoadPass);
			Singleton<MDNetwork>.Instance.DayTime_LoadPass += new MDNetwork.Callback_DayTime_Load(DayTime_LoadPass);
			Singleton<MDNetwork>.Instance.UnitComaDatas_LoadPass += new MDNetwork.Callback_UnitComaDatas_Load(UnitComaDatas_LoadPass);
			Singleton<MDNetwork>.Instance.CallbackGetRecoverTimer = RecoverTime; // this line is not event handelr
			Singleton<MDNetwork>.Instance.StageState_LoadPass += new MDNetwork.Callback_StageState_Load(StageState_LoadPass);
			Singleton<MDNetwork>.Instance.StackWorkDoneNotice_LoadPass += new MDNetwork.Callback_StackWorkDoneNotice_Load(StackWorkDoneNotice_LoadPass);
			Singleton<MDNetwork>.Instance.TreasureMap_LoadPass += new MDNetwork.Callback_TreasureMap_Load(TreasureMap_LoadPass);
			Singleton<MDNetwork>.Instance.Achievement_LoadPass += new MDNetwork.Callback_Achievement_Load(Achievements_LoadPass);
			Singleton<MDNetwork>.Instance.GuardianEXP_LoadPass += new MDNetwork.Callback_GuardianEXP_Load(GuardianEXP_LoadPass);
			Singleton<MDNetwork>.Instance.KeyTime_LoadPass += new MDNetwork.Callback_KeyTime_Load(KeyTime_LoadPass);
			Singleton<MDNetwork>.Instance.MyPVPData_LoadPass += new MDNetwork.Callback_MyPVPData_Load(MyPVPData_LoadPass);
			Singleton<MDNetwork>.Instance.MyPVPWINData_LoadPass += new MDNetwork.Callback_MyPVPWINData_Load(MyPVPWINData_LoadPass);
			Singleton<MDNetwork>.Instance.Bandit_Load += new MDNetwork.Callback_Bandit_Load(BanditTime_LoadPass);
			Singleton<MDNetwork>.Instance.MyFriendCount_LoadPass += new MDNetwork.Callback_MyFriendCount_Load(MyFriendCount_LoadPass);
			Singleton<MDNetwork>.Instance.TaxCollection_Load += new MDNetwork.Callback_TaxCollection_Load(TaxCollection_Load);
			Singleton<MDNetwork>.Instance.MyLeagueItem_LoadPass += new MDNetwork.Callback_MyLeagueItem_Load(MyLeagueItem_LoadPass);
			Singleton<MDNetwork>.Instance.Coupon_LoadPass += new MDNetwork.Callback_Coupon_Load(Coupon_LoadPass);
			Singleton<MDNetwork>.Instance.Salary_Load_Pass += new MDNetwork.Callback_Salary_Load(Salary_Load_Pass);
			Singleton<MDNetwork>.Instance.WorkPrice_Load_Pass += new MDNetwork.Callback_WorkPrice_Load(WorkPrice_Load_Pass);

			// The FiveRocks placement handlers sit inside the same MDNetwork null check, so they
			// are also skipped when that singleton is missing.
			FiveRocksUnity.FiveRocks.OnPlacementContentReady += OnPlacementContentReady;
			FiveRocksUnity.FiveRocks.OnPlacementContentShow += OnPlacementContentShow;
		}

		// Needs nameDB_Male and nameDB_Female to be assigned TextAssets; the casts in Set_NameCSV
		// throw otherwise.
		Set_NameCSV();
		couponVoucherMan.Set_Coupon();
	}

	/// <summary>
	/// Waits one second, caches the SceneKnight from the given object, then starts the day/night
	/// cycle with a random starting phase.
	/// </summary>
	public IEnumerator PartyEditDayNightChange(GameObject _sk)
	{
		yield return new WaitForSeconds(1.0f);
		m_kSceneKnight = _sk.GetComponent<SceneKnight>();

		int rand = NGUITools.RandomRange(0,2);

		StartCoroutine(PartyEditDayNightChangeStart(rand));
	}

	/// <summary>
	/// Phase 1 waits 180 s, then turns the light to day and starts phase 0; any other value waits
	/// 900 s, turns it to night and starts phase 1. Day therefore lasts 900 s and night 180 s. Each
	/// phase launches the next coroutine, so the cycle runs until this component's coroutines stop,
	/// and a second call starts a parallel cycle on the same m_kSceneKnight.
	/// </summary>
	private IEnumerator PartyEditDayNightChangeStart(int _i)
	{
		float timer = 0.0f;
		timer = _i==1?180.0f:900.0f;
		yield return new WaitForSeconds(timer);

		bool isDay;
		if(_i==1)
		{
			isDay = true;
			m_kSceneKnight.ActiveLight(isDay);
			StartCoroutine(PartyEditDayNightChangeStart(0));
		}	
		else
		{
			isDay = false;
			m_kSceneKnight.ActiveLight(isDay);
			StartCoroutine(PartyEditDayNightChangeStart(1));
		}
	}

	/// <summary>
	/// Does nothing until Update has found the loading bar object.
	/// </summary>
	public void LoadingBar(bool _b)
	{
		if( m_LoadingBar != null )
		{
			m_LoadingBar.SetActive(_b);
		}
	}

	public void Set_NameCSV()
	{
		textAsset_nameDB_Male = (TextAsset)nameDB_Male;
		text_namePath_Male = textAsset_nameDB_Male.text;
		textAsset_nameDB_Female = (TextAsset)nameDB_Female;
		text_namePath_Female = textAsset_nameDB_Female.text;
	}

	/// <summary>
	/// Returns its own argument. True stamps the start time and raises m_isLoadingPopup; Update
	/// lowers the flag again after three seconds.
	/// </summary>
	public bool m_popupLoadingTimerStart(bool _b)
	{
		if(_b)
		{
			m_isLoadingTime = Time.time;
			m_isLoadingPopup = true;
			return true;
		}
		else
		{
			m_isLoadingPopup = false;
			return false;
		}
	}
	
	private void Update()
	{
		// Looks the loading bar up lazily each frame until it is found.
		if(m_LoadingBar == null)
		{
			try
			{
				// If either lookup returns null, the following member access throws; the exception
				// is swallowed and the search is retried on the next frame.
				m_LoadingBar = GameObject.Find("04 - SubUI").transform.FindChild("58 - LoadingBar").gameObject;
			}
			catch(System.NullReferenceException) {}
	   	}

		if(m_isLoadingPopup)
		{
			// The elapsed time is truncated to an int, so 2.9 s counts as 2 and the popup flag
			// clears only once three whole seconds have passed.
			if((int)(Time.time - m_isLoadingTime) >= 3.0f)
			{
				m_popupLoadingTimerStart(false);
			}
		}

		// Refreshed every frame, whatever scene is loaded.
		invasionSeconds = GameMain.instance.GetInvasionTimerManager().Seconds;
		// Every step below runs only while the Main_Overview scene is current.
		if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview )
		{
			// 업적 체크하는 코드. 최초 1회는 보상에 대한 세부 검증을 할 수 있도록 함. 나머지는 업적 달성 시점에 실행됨
			if(!bfirsttimeCheckAchivement)
			{
				// The first pass also sets bCheckAchivement, so the full check does not run in the
				// same frame; it runs later only when other code clears that flag.
				bfirsttimeCheckAchivement = true;
				bCheckAchivement = true;
				AchivementMan.Check_All_Achivement_NotShowReward();
			}
			else if(!bCheckAchivement)
			{
				bCheckAchivement = true;
				AchivementMan.Check_All_Achivement();
			}

			// The flag is set only once NoticeListManagerMain exists, so the bandit notice update
			// is retried every frame until the manager appears, then done once.
			if(!BanditNoticeCheck)
			{
				if( NoticeListManagerMain.instance != null)
				{
					BanditNoticeCheck = true;

					if(BanditOutbreak)
						NoticeListManagerMain.instance.noticLists.AddBaseNotice(BaseNoticeID.Bandit);
					else
						NoticeListManagerMain.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Bandit);
				}
			}

			if(!InvasionNoticeCheck)
			{
				if( NoticeListManagerMain.instance != null)
				{
					InvasionNoticeCheck = true;

					// Invasion notices are removed through RemoveBaseNotice_Invasion rather than
					// RemoveBaseNotice.
					if( InvasionStage_List.Count > 0 )
						NoticeListManagerMain.instance.noticLists.AddBaseNotice(BaseNoticeID.Invasion);
					else
						NoticeListManagerMain.instance.noticLists.RemoveBaseNotice_Invasion(BaseNoticeID.Invasion);
				}
			}


			// bShow_stackrewardItem lets only one Show_stackrewardItem coroutine wait at a time.
			// The coroutine sets the flag back once it shows an item, so the queue is shown one
			// item per round.
			if(Stack_rewardItem.item.Count > 0 && bShow_stackrewardItem)
			{
				bShow_stackrewardItem = false;
				StartCoroutine(Show_stackrewardItem());
			}
			
			// Copies every queued exam notice into the notice list, empties the queue, then saves
			// the now-empty queue locally or over the network.
			if(Stack_ExamNotice.Count > 0 && NoticeListManager.instance != null && NoticeListManager.instance.noticLists != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
			{
				for(int i=0; i< Stack_ExamNotice.Count; i++)
				{
					NoticeListManager.instance.noticLists.Add_Load_ExamNotice(Stack_ExamNotice[i]);
				}
				Stack_ExamNotice.Clear();

				if (GameMain.instance.bNetworkPlayerData == false)
				{
					Stack_ExamNotice_Save();
				}
				else
				{
					Save_StackExamNotice_NET();
				}

				if (NoticeListManagerMain.instance != null)
				{
					NoticeListManagerMain.instance.Check_AbleExamUnit();
				}
			}
			
			// Same flush as for exam notices, passing each queued work-done entry's fields to the
			// notice list.
			if(Stack_WorkDoneNotice.Count > 0 && NoticeListManager.instance != null && NoticeListManager.instance.noticLists != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
			{
				for(int i=0; i< Stack_WorkDoneNotice.Count; i++)
				{
					NoticeListManager.instance.noticLists.Load_AddPartyWorkDoneNotice(Stack_WorkDoneNotice[i].worklev, Stack_WorkDoneNotice[i].partyindex, Stack_WorkDoneNotice[i].State, Stack_WorkDoneNotice[i]._cool_ratio, Stack_WorkDoneNotice[i].WholindexList);
				}
				Stack_WorkDoneNotice.Clear();
				
				if(GameMain.instance.bNetworkPlayerData == false)
				{	
					Stack_WorkDoneNotice_Save();
				}
				else
				{
					Save_StackWorkDoneNotice_NET();
				}
			}
			
			if(Stack_TutorialNotice.Count > 0 && NoticeListManager.instance != null && NoticeListManager.instance.noticLists != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
			{
				// Some tutorial notices are dropped while the queue is still cleared. For example,
				// with currentStageidx 12, Quest_1_1 is skipped. The Event_6, Event_7 and Event_11
				// notices are skipped only when their done index equals exactly 6, 4 or 8.
				for(int i=0; i< Stack_TutorialNotice.Count; i++)
				{
					if(Stack_TutorialNotice[i].ID == BaseNoticeID.Quest_1_1 && currentStageidx >= 12)
						continue;
						
					if(Stack_TutorialNotice[i].ID == BaseNoticeID.Event_6 && tutorial_doneIdx[(int)TutorialType.Event_6] == 6)
						continue;
						
					if(Stack_TutorialNotice[i].ID == BaseNoticeID.Event_7 && tutorial_doneIdx[(int)TutorialType.Event_7] == 4)
						continue;

					if(Stack_TutorialNotice[i].ID == BaseNoticeID.Event_11 && tutorial_doneIdx[(int)TutorialType.Event_11] == 8)
						continue;
					
					NoticeListManager.instance.noticLists.AddBaseNotice(Stack_TutorialNotice[i].ID);
				}
				Stack_TutorialNotice.Clear();

				if(GameMain.instance.bNetworkPlayerData == false)
				{	
					Stack_TutorialNotice_Save();
				}
				else
				{
					Save_TutorialNotice_NET();
				}
			}
			
			// 업무 보고서 진행 처리.
			List<Notice> tempNoticeList = new List<Notice>();
			tempNoticeList.Clear();
			// Only the first remaining work-done notice is shown; the rest wait for later frames
			// after the coroutine restores bShow_NoticeList_WorkDone.
			tempNoticeList = NoticeLists.instance.Get_LeftWorkDoneNotice();
			if(tempNoticeList.Count > 0 && bShow_NoticeList_WorkDone)
			{
				bShow_NoticeList_WorkDone = false;
				StartCoroutine(Show_NoticeList_WorkDone(tempNoticeList[0]));	
			}

			tempNoticeList.Clear();
			// 시험 결과보고 진행 처리.
			tempNoticeList = NoticeLists.instance.Get_LeftExamNotice();
			// Shows the first remaining exam notice whose ExamNotice_seconds is exactly 0.
			// bShow_NoticeList_Exam stays false until Show_NoticeList_Exam reaches it, which
			// blocks further starts.
			if(tempNoticeList.Count > 0 && bShow_NoticeList_Exam && bShow_NoticeList_Exam_Clac)
			{
				bShow_NoticeList_Exam_Clac = false;

				for(int u=0; u< tempNoticeList.Count; u++)
				{
					Notice tempNotice = tempNoticeList[u];
					if(tempNotice.ExamNotice_seconds == 0.0f)
					{
						bShow_NoticeList_Exam = false;				
						StartCoroutine(Show_NoticeList_Exam(tempNotice));
						break;
					}
				}

				bShow_NoticeList_Exam_Clac = true;
			}
			
			// 횡령팝업
			if(gold < 1000 && StoreTutorialDone && tutorial_doneIdx[7] < 2 && !stackitem_showing && !stackunit_showing && !partyActMode && !partyEditorMode && !partyDismissMode && !stageinfoMode && !itemEditMode && !machinemode && !unitsearchmode && !workdonemode && !tutorialmode && !exammode && !DayChancemode && !itemRemoveMode && !CareerChoicemode && !levelupUnitmode && !TutorialRewordmode && !unitsearchplacemode && !RandomSlotmode && !FinancialTroublemode && !Personainfomode && !Reportmode && !PartyNameChange && !Storemode && !Achivementmode && !GuardianManagermode && !LeagueInfomode && !Cutain_Close && !FriendManagermode && !RankManagermode && !LeagueDefineInfomode && !LeagueTierUpConfirmmode && !ServerGiftmode  && !DailyRewardmode && !Setupmode && !InvasionListmode && !PVPListmode)
			{
				if(SubUI == null)
				{
					SubUI = GameObject.Find("04 - SubUI");
				}
				FinancialTrouble tempFinancialTrouble = Utilities.Find(SubUI.transform,"30 - FinancialTrouble").GetComponent<FinancialTrouble>();
				tempFinancialTrouble.gameObject.SetActiveRecursively(true);
				tempFinancialTrouble.OnOpen();
				tutorial_doneIdx[7]++;
				
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					Tutorial_Save();
				}
				else
				{
					Save_Tutorial_NET();
				}
				
				if(tutorialDB == null)
				{
					tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
				}
				// The message is looked up with the already-incremented index, so from 0 the first
				// popup uses Event_5 step 1.
				string tempStr = Localization.instance.Get(tutorialDB.GetTutorialData(TutorialType.Event_5,tutorial_doneIdx[7]).message_key);
				
				tempFinancialTrouble.Set(tempStr,10000,tutorial_doneIdx[7]);
				
				// Achivement_value[10] counts these popups; it is saved before the SpendThrift
				// check reads it.
				Achivement_value[10]++;
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					Save_One_Achivement(AchivementID.SpendThrift);
				}
				else
				{
					Save_Achvmnt_SpendThrift_NET();
				}
				AchivementMan.Check_One_Achivement(AchivementID.SpendThrift);
			}
		}
	}

	/// <summary>
	/// Polls every 0.05 s, with no limit, until no UI mode flag is set and Main_Overview is
	/// current.
	/// </summary>
	public IEnumerator Show_NoticeList_Exam(Notice _notice)
	{		
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			
			if(!stackitem_showing && !stackunit_showing && !partyActMode && !partyEditorMode && !partyDismissMode && !stageinfoMode && !itemEditMode && !machinemode && !unitsearchmode && !workdonemode && !tutorialmode && !exammode && !DayChancemode && !itemRemoveMode && !CareerChoicemode && !levelupUnitmode && !TutorialRewordmode && !unitsearchplacemode && !RandomSlotmode && !FinancialTroublemode && !Personainfomode && !Reportmode && !PartyNameChange && !Storemode && !Achivementmode && !GuardianManagermode && !LeagueInfomode && !Cutain_Close && !FriendManagermode && !RankManagermode && !LeagueDefineInfomode && !LeagueTierUpConfirmmode && !ServerGiftmode && !DailyRewardmode && !Setupmode && !InvasionListmode && !PVPListmode && NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
			{
				// Re-enabling bShow_NoticeList_Exam lets Update pick the next exam notice, while
				// exammode now blocks the next one until this result is closed.
				bShow_NoticeList_Exam = true;
				instance.exammode = true;
				
				// The notice leaves the list and the stored queue is saved before the result is
				// shown.
				NoticeLists.instance.RemoveExamNotice(_notice.ExamNotice_WholeIdx);
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					Stack_ExamNotice_Save();
				}
				else
				{
					Save_StackExamNotice_NET();
				}
				NoticeLists.instance.ListManager.ShowExamResult(_notice);
				
				break;
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Unlike the exam version, this wait does not test partyActMode and removes nothing from the
	/// notice list here.
	/// </summary>
	public IEnumerator Show_NoticeList_WorkDone(Notice _notice)
	{
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			
			if(!stackitem_showing && !stackunit_showing && !partyEditorMode && !partyDismissMode && !stageinfoMode && !itemEditMode && !machinemode && !unitsearchmode && !workdonemode && !tutorialmode && !exammode && !DayChancemode && !itemRemoveMode && !CareerChoicemode && !levelupUnitmode && !TutorialRewordmode && !unitsearchplacemode && !RandomSlotmode && !FinancialTroublemode && !Personainfomode && !Reportmode && !PartyNameChange && !Storemode && !Achivementmode && !GuardianManagermode && !LeagueInfomode && !Cutain_Close && !FriendManagermode && !RankManagermode && !LeagueDefineInfomode && !LeagueTierUpConfirmmode && !ServerGiftmode && !DailyRewardmode && !Setupmode && !InvasionListmode && !PVPListmode && NoticeListManager.instance != null && SceneChangeManager.instance && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
			{
				bShow_NoticeList_WorkDone = true;
				instance.workdonemode = true;

				NoticeLists.instance.ListManager.ShowWorkResult(_notice);
				
				break;
			}
		}
		yield return null;
	}
	
	public IEnumerator Show_stackrewardItem()
	{		
		while(true)
		{
			yield return new WaitForSeconds(0.05f);
			
			// This wait tests HonorStore where the other two coroutines test Storemode.
			if(!stackitem_showing && !stackunit_showing && !partyActMode && !partyEditorMode && !partyDismissMode && !stageinfoMode && !itemEditMode && !machinemode && !unitsearchmode && !workdonemode && !tutorialmode && !exammode && !DayChancemode && !itemRemoveMode && !CareerChoicemode && !levelupUnitmode && !TutorialRewordmode && !unitsearchplacemode && !RandomSlotmode && !FinancialTroublemode && !Personainfomode && !Reportmode && !PartyNameChange && !this.HonorStore && !Achivementmode && !GuardianManagermode && !LeagueInfomode && !Cutain_Close && !FriendManagermode && !RankManagermode && !LeagueDefineInfomode && !LeagueTierUpConfirmmode && !ServerGiftmode && !DailyRewardmode  && !Setupmode && !InvasionListmode && !PVPListmode && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
			{
				bShow_stackrewardItem = true;
				instance.stackitem_showing = true;
				
				if(SubUI == null)
				{
					SubUI = GameObject.Find("04 - SubUI");
				}
				AddItemResult add_itemResult = Utilities.Find(SubUI.transform,"10 - AddItemResult").GetComponent<AddItemResult>();
				// Rebuilds the first queued item as a new ItemUI with slot index -1, copying its
				// star and level.
				ItemUI tempItemUI = new ItemUI(Stack_rewardItem.item[0].itemID,-1);
				tempItemUI.star = Stack_rewardItem.item[0].star;
				tempItemUI.m_iLevel = Stack_rewardItem.item[0].m_iLevel; 
				// The item is removed from the queue and the queue is saved before the result
				// window opens.
				Stack_rewardItem.item.RemoveAt(0);
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					Stack_rewardItem.Save();
				}
				else
				{
					Save_StackRewardItem_NET();
				}
				Debug.Log("Stack_rewardItem[0] - " + tempItemUI.ToString());
				add_itemResult.gameObject.SetActiveRecursively(true);
				add_itemResult.Check_Item(tempItemUI);
				
				break;
			}
		}
		yield return null;
	}

	/// <summary>
	/// Always writes each part locally, then also sends it over the network when network player
	/// data is on. Update, by contrast, picks only one of the two.
	/// </summary>
	public void Save()
	{
		SaveAuthData();		
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_AuthData_NET();
		}
		
		SaveCampaignData();
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_CampaignData_NET();
		}
		
		Save_InitHaveSlot();
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_InitHaveSlot_NET();
		}
		
		Save_ReadySlot();
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_ReadySlot_NET();
		}
		
		Save_HaveSlot();
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_HaveSlot_NET();
		}
		
		Have_inventory.Save();
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_HaveInventory_NET();
		}
		
		Stack_rewardItem.Save();
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_StackRewardItem_NET();
		}
		
		Save_PartySlot();
		if(GameMain.instance.bNetworkPlayerData == true)
		{
			Save_PartySlot_NET();
		}
	} 
	
	/// <summary>
	/// Writes a wider set of parts than Save, all locally only, with no network calls.
	/// </summary>
	public void Save_ALL()
	{
		SaveAuthData();		
		SaveCampaignData();
		
		Save_InitHaveSlot();
		Save_ReadySlot();
		Save_HaveSlot();
		Have_inventory.Save();
		Stack_rewardItem.Save();

		Save_PartySlot();
		Save_Essence();
		Gold_Save();
		Cash_Save();
		Key_Save();
		Tutorial_Save();

		PartyWork_Save();
		DayTime_Save();
		KeyTime_Save();
		
		lastRealDate_Save();
		Stack_ExamNotice_Save();
		Stack_WorkDoneNotice_Save();
		unitComaDatas_Save();
		StageState_Save();
		BanditTime_Save();
	}

	/// <summary>
	/// Loads auth data, shows the terms prompt only when the current language string is "Korean",
	/// then moves to the nickname step.
	/// </summary>
	public void LoginForMobile()
	{
		LoadAuthDataForMobile();
		Localization localization = GameObject.Find("00 - Localization").GetComponent<Localization>();
		if (localization.currentLanguage == "Korean")
		{
			CheckAccpetTerm();
		}
		CheckPlayerNickForMobile();
	}

	public void Login()
	{
		LoadAuthData();
		Localization localization = GameObject.Find("00 - Localization").GetComponent<Localization>();
		if (localization.currentLanguage == "Korean")
		{
			CheckAccpetTerm();
		}
		CheckPlayerNick();
	}

	/// <summary>
	/// Slot UIs are rebuilt only on Main_Overview: party editor mode rebuilds ready and have slots,
	/// party act mode only ready slots. Party slots are loaded only on that scene.
	/// </summary>
	public void Load()
	{
		LoadAuthData();
		Load_Option();
		Load_Collection();
		lastRealDate_Load();
		LoadCampaignData();
		Key_Load();
		Load_InitHaveSlot();
		Load_ReadySlot();
		Load_HaveSlot();
		
		if(SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
		{	
			if(partyEditorMode == true)
			{
				Rebuild_ReadySlot();
				Rebuild_HaveSlot();
			}
			else if ( partyActMode == true )
			{
				Rebuild_ReadySlot();
			}
			
			Load_PartySlot();
		}
		
		DayTime_Load();
		KeyTime_Load();
		
		Stack_ExamNotice_Load();
		Stack_WorkDoneNotice_Load();
		Stack_TutorialNotice_Load();
		unitComaDatas_Load();
		
		Load_Have_inventory();
		Load_Stack_rewardItem();

		Load_Essence();
		Load_TreasureMap();
		Tutorial_Load();
		Load_Achivement();
		Load_GuardianEXP();

		BanditTime_Load();
	}

	public void CheckAccpetTerm()
	{
		// A missing "AcceptTerm" key reads as 0, so the terms window opens until a 1 has been
		// stored.
		bool IsCheckedAgreed = PlayerPrefs.GetInt("AcceptTerm", 0) == 1;
		if (!IsCheckedAgreed)
		{
			if (term != null)
			{
				term.gameObject.SetActiveRecursively(true);
				term.OnOpen();
			}
		}
	}

	public void CheckPlayerNickForMobile()
	{
		// Initialises mobile nickname input only while the loaded level is named "Title".
		if (Application.loadedLevelName == "Title")
		{
			typingForMobile.Init();
		}
	}

	/// <summary>
	/// Both branches open the same input; they differ only in the SetMainTitle flag, which is true
	/// when no player name is stored yet.
	/// </summary>
	public void CheckPlayerNick()
	{
		if(string.IsNullOrEmpty(Playername))
		{
			typing.gameObject.SetActiveRecursively(true);
			typing.SetMainTitle(true);
			typing._target = this.transform;
			typing.Set("nickname_input_title", Playername, "nickname_input_title2", Playerpassword);
		}
		else
		{
			typing.gameObject.SetActiveRecursively(true);
			typing.SetMainTitle(false);
			typing._target = this.transform;
			typing.Set("nickname_input_title", Playername, "nickname_input_title2", Playerpassword);
		}
	}
	
	public void OpenEmailTyping()
	{
		emailPage.gameObject.SetActiveRecursively(true);
		emailPage.OnOpen();
	}
	
	/// <summary>
	/// Stores the entered nickname and password and saves auth data locally only.
	/// </summary>
	public void Res_Typing(string result_nick, string result_password)
	{
		Playername = result_nick;
		Playerpassword = result_password;
		
		SaveAuthData();
	}
	
	public void CheckInitHaveSlot()
	{
		// 튜토리얼에 어떠한 동작도 없을 시, 저장된 튜토리얼 정보가 없기 때문에 저장된 파티슬롯 수가 0이 된다.
		// 이때 튜토리얼 정보를 로드하여 정상 플레이가 되도록 조치.
		if(PartyslotbMain.Count == 0)
		{
			Load();			
		}

		// 하드 코딩으로 할 수 밖에 없다.
		if(tutorial_doneIdx.Count < 112)
		{
			// Pads the list with -1 up to 112 entries; for example, a list of 100 entries gets 12
			// added. Existing entries are left unchanged.
			int missingCount = 112 - tutorial_doneIdx.Count;
			for( int i = 0; i < missingCount; ++i )
			{
				tutorial_doneIdx.Add(-1);
			}
		}

		// Runs once per account; setting initHaveSlot first marks the seed as done before the
		// values are saved.
		if(initHaveSlot == false)
		{
			initHaveSlot = true;	

			// Without network player data the key count is saved locally; with it the key is not
			// saved here.
			key = 30;
			gold = 10000;
			
			// On Main_Overview the key and gold displays are also rebuilt after saving.
			if(SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main_Overview)
			{
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					Key_Save();
				}
				KeyManager.instance.Rebuild();
				if(GameMain.instance.bNetworkPlayerData == true)
				{
					Save_Gold_NET(EGoldSource.GS_NOTSET,0);
				}
				else
				{
					Gold_Save();
				}
				GoldManager.instance.Rebuild();
			}
			else
			{
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					Key_Save();
				}
				if(GameMain.instance.bNetworkPlayerData == true)
				{
					Save_Gold_NET(EGoldSource.GS_NOTSET,0);
				}
				else
				{
					Gold_Save();
				}
			}
			
			// case1. 초기슬롯 additional
			readyslotCount = 1;
			
			// case2. 초기 슬롯에 캐릭터 넣기
			string tempName = CharactorUI.Convert_Name(Random.Range(1,176),CharactorUI.Set_Gender(EUnitID.C_SWORDSMAN));
			// Every draw of 0 to 2 spends one point, so exactly 10 bonus points end up split over
			// the three stats, for example 4, 3 and 3.
			int bonusCnt = 10;
			float bonusDil = 0;
			float bonusInt = 0;
			float bonusPhy = 0;
			while(bonusCnt > 0)
			{
				int tempR = Random.Range(0,3);
				switch(tempR)
				{
				case 0:
					bonusDil += 1;
					bonusCnt--;
					break;
				case 1:
					bonusInt += 1;
					bonusCnt--;
					break;
				case 2:
					bonusPhy += 1;
					bonusCnt--;
					break;
				}
			}
			// Each base trait is drawn from 1 to 5 and cast to its enum.
			Diligence defaultDiligence = (Diligence)UnityEngine.Random.Range(1, 6);
			Intelligence defaultIntelligence = (Intelligence)UnityEngine.Random.Range(1, 6);
			Physical defaultPhysical =(Physical)UnityEngine.Random.Range(1, 6);
			Courage defaultCourage = (Courage)UnityEngine.Random.Range(1, 6);
			CharactorUI tempChar = new CharactorUI(0,EUnitID.C_SWORDSMAN,Rarity.Elite,1,0.0f,true,0);
			tempChar.nameidx = tempName;
			tempChar.Name = CharactorUI.Find_Name(tempChar.nameidx,UnitGender.Male);
			tempChar.Set_Stat(0,0,0,defaultDiligence,defaultIntelligence,defaultPhysical,defaultCourage);
			tempChar.addPoint = 0;
			tempChar.Set_ADDStat(bonusDil,bonusInt,bonusPhy,0);
			tempChar.Set_Skill();
			// The starter unit begins with a sword and boots, placed in the slots ItemDB gives for
			// them, and the inventory is applied afterwards.
			tempChar.heroinven.item.Add(new ItemUI(ItemID.sword,ItemDB.Get_ItemSlotIdx(ItemID.sword)));	
			tempChar.heroinven.item.Add(new ItemUI(ItemID.boots,ItemDB.Get_ItemSlotIdx(ItemID.boots)));	
			tempChar.Apply_Inventory();
			AddCharactorUI(tempChar.WholeIdx,tempChar);
			// WholeUnitIdx is advanced only after the starter unit has been added.
			WholeUnitIdx++;

			// Only party slot 0 is made main and usable; names and talk lines for parties 0 to 4
			// come from localization keys.
			PartyslotbMain[0] = true;
			PartyslotCanUse[0] = true;
			party_name[0] = Localization.instance.Get("init_party_name_0");
			party_talk[0] = Localization.instance.Get("init_party_talk_0");
			party_name[1] = Localization.instance.Get("init_party_name_1");
			party_talk[1] = Localization.instance.Get("init_party_talk_1");
			party_name[2] = Localization.instance.Get("init_party_name_2");
			party_talk[2] = Localization.instance.Get("init_party_talk_2");
			party_name[3] = Localization.instance.Get("init_party_name_3");
			party_talk[3] = Localization.instance.Get("init_party_talk_3");
			party_name[4] = Localization.instance.Get("init_party_name_4");
			party_talk[4] = Localization.instance.Get("init_party_talk_4");
			current_Essence = 0;
			
			if(EssenceManager.instance != null)
			{
				EssenceManager.instance.Rebuild();
			}
			
			SalaryCheck = false;
			
			// Saves and then reloads, so the in-memory slots are rebuilt from the data that was
			// just written. Load reads local storage, so as everywhere else it runs only without
			// network player data (it would put back the key and other parts never stored locally).
			Save();
			if(!GameMain.instance.bNetworkPlayerData)
				Load();

		}
	}
}
