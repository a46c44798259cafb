/*
 * Drives a row of on-screen notice slots from a shared NoticeLists data object. Awake registers
 * one manager and attaches it to the NoticeLists singleton. Rebuild maps each notice to the slot
 * at the same index and wires that slot's button, and Update refreshes exam countdowns and hides
 * circle-editing markers every frame. Slot buttons send messages back to the handler methods here;
 * they find their notice by parsing the slot's name as a list index and then open a popup under
 * the SubUI object. Rebuild must run before Update sees new notices, because Update loops over
 * NoticeCount and only Rebuild refreshes it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class NoticeListManager : MonoBehaviour 
{
	public UnitComaUIManager UnitComaUIMan;
	/// <summary>
	/// Shared notice data. The manager reads NoticeList and NoticeCount from it and writes resolved
	/// button targets, timer values and thisObj back onto the notices, so those values stay on the
	/// notices across rebuilds.
	/// </summary>
	public NoticeLists noticLists;
	public AudioClip QuestNotice_Sound;

	//	고유한 알림창들
	public List<GameObject> ObjList = new List<GameObject>();


	//	======= Get Instance =======
	private static NoticeListManager Instance = null;
	/// <summary>
	/// Returns the first NoticeListManager whose Awake ran. Rebuild, and the target lookups for the
	/// name NoticeListManager, point buttons at this object rather than at whichever manager is
	/// running the code.
	/// </summary>
	public static NoticeListManager instance
	{
	    get { return Instance; }
	}
	//	======= Get Instance =======

	private void Awake()
    {
	    // Only the first manager to wake registers itself and binds the notice data. A later
	    // manager skips this block, so Instance and its own noticLists are left as they were.
	    if ( Instance == null )
	    {
			Instance = this;

			//	SingleTon
			if ( NoticeLists.instance == null )
			{
				// No NoticeLists exists yet, so one is created, given this manager as ListManager,
				// and then initialised; the back-reference is assigned before Init is called.
				noticLists = new NoticeLists();
				noticLists.ListManager = this;
				noticLists.Init();
			}
			else
			{
				// An existing NoticeLists is reused, which keeps its current notices; only its
				// back-reference is moved to this manager.
				noticLists = NoticeLists.instance;
				noticLists.ListManager = this;
			}
	    }
    }

    public void Start ()
	{
		// Builds the slots once on start. Callers must call Rebuild again after the notice list or
		// the placement modes change, since nothing in Update re-runs it.
		Rebuild();	
	}

	/// <summary>
	/// Runs two passes each frame. The first refreshes exam-timer notices by index; the second
	/// walks the slots and counts down each slot's circle-editing timer.
	/// </summary>
	public void Update ()
	{
		//	업데이트 시간
		for ( int i = 0; i < noticLists.NoticeCount; ++i )
		{
			// Notices with a slot get their label and button updated. Notices past the last slot
			// still have their seconds refreshed in the else branch, so their value stays current
			// even though no slot shows it.
			if ( i < ObjList.Count )
			{
				//	시험 타이머
				if ( noticLists.NoticeList[i].Type == NoticeType.ExamTimer && noticLists.NoticeList[i].ExamNotice_WholeIdx > -1 )
				{
					// Reads the remaining seconds from the exam manager using the notice's
					// WholeIdx. An index of -1 or less means no exam is attached, and the notice
					// is skipped entirely.
					noticLists.NoticeList[i].ExamNotice_seconds = GameMain.instance._examManager.GetExamTimer_Seconds(noticLists.NoticeList[i].ExamNotice_WholeIdx);
					UILabel tLbl = Utilities.FindComponent<UILabel>(ObjList[i].transform,"exam_timerlabel");
					// Formats with no decimal places, so a fractional value such as 12.6 would
					// show as 13.
					tLbl.text = string.Format ("{0:0}", noticLists.NoticeList[i].ExamNotice_seconds );
					//	시간이 다 되었으면 기능을 바꾼다
					if (noticLists.NoticeList[i].ExamNotice_seconds == 0)
					{
						// Once the countdown reads exactly zero, the label switches to the
						// localized done text and the exam icon's button is rewired from
						// ShowExamProccess to the notice's own function. This repeats every frame
						// for as long as the value stays at zero.
						tLbl.text = Localization.instance.Get("ExamNotic_Done");
						UIButtonMessage tBtMsg = Utilities.FindComponent<UIButtonMessage>(ObjList[i].transform,"exam_icon");

						//	(기능이 지정되어있으면, 지정되어있는대로)
						//	새롭게 타겟을 지정한다.
						if (noticLists.NoticeList[i].FunctionTarget != null)
						{
							// A cached target is reused. The name lookups below only run while
							// FunctionTarget is still null.
							tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
						}
						else
						{
							// The target name is matched literally: Menu resolves to the scene
							// object named 01 - Menu, and NoticeListManager to the singleton's
							// object. Any other name leaves the button's current target in place,
							// while its function name is still replaced below.
							if (noticLists.NoticeList[i].FunctionTargetName == "Menu")
							{
								// GameObject.Find returns null when no active object has that
								// name. In that case FunctionTarget stays null and the lookup is
								// tried again on the next frame.
								noticLists.NoticeList[i].FunctionTarget = GameObject.Find("01 - Menu");
								tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
							}
							else if(noticLists.NoticeList[i].FunctionTargetName == "NoticeListManager")
							{
								noticLists.NoticeList[i].FunctionTarget = NoticeListManager.instance.gameObject;
								tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
							}
						}

						// The function name is set even when no target was resolved, so the button
						// then sends it to whatever target it already had.
						tBtMsg.functionName = noticLists.NoticeList[i].FunctionName;

						// For exam notices thisObj becomes the exam icon object, whereas Rebuild
						// stores the base_icon object for the other notice types.
						noticLists.NoticeList[i].thisObj = tBtMsg.gameObject;
					}
				}
			}
			else  //	시험 타이머, 다른 유저들 것
			{
				if ( noticLists.NoticeList[i].Type == NoticeType.ExamTimer && noticLists.NoticeList[i].ExamNotice_WholeIdx > -1 )
				{
					// For notices without a slot only the seconds value moves; the done-state
					// rewiring happens only once the notice has a slot and reaches the branch
					// above.
					noticLists.NoticeList[i].ExamNotice_seconds = GameMain.instance._examManager.GetExamTimer_Seconds(noticLists.NoticeList[i].ExamNotice_WholeIdx);
				}
			}
		}

		//	서클 편집중 오브젝트
		for ( int i = 0; i < ObjList.Count; ++i )
		{
			//	알림창리스트	<-----------	오브젝트리스트
			if ( noticLists.NoticeList.Count > i )
			{
				// The slot's own name, not its position, chooses the notice, so names must parse
				// as integers that are valid NoticeList indices. The guard above checks the loop
				// counter only, and a non-numeric name makes int.Parse throw.
				Notice tNotice = noticLists.NoticeList[ int.Parse( ObjList[i].name ) ];
				
				//	서클 편집중
				if ( tNotice.circletime > 0)
				{
					// Counts down in frame time and clamps at zero. With 0.05 left and a 0.1
					// second frame, the value becomes -0.05, is set to 0, and the block below
					// hides the circle in that same frame.
					tNotice.circletime -= Time.deltaTime;
					if ( tNotice.circletime <= 0)
						tNotice.circletime = 0;
				}
				
				//	서클 편집중, 끄기
				if ( tNotice.circletime == 0)
				{
					// Runs for every slot whose notice sits at zero, including notices that never
					// had a timer. A negative value matches neither check, so that notice's circle
					// is left as it is.
					GameObject tEditing_Circle = Utilities.Find(ObjList[i].transform,"item circle").gameObject;

					if ( tEditing_Circle.active == true)
					{
						// The active check keeps the whole circle hierarchy from being deactivated
						// again on every frame.
						tEditing_Circle.SetActiveRecursively(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides every slot, then re-shows one per notice in order, so after this runs slot i shows
	/// NoticeList[i]. Notices beyond the slot count get no slot, and surplus slots stay hidden.
	/// </summary>
	public void Rebuild()
	{
		//	리빌드를 다 껐다가 Notices 목록갯수로 부르기 때문
		foreach(GameObject obj in ObjList)
		{
			obj.SetActiveRecursively(false);
		}

		//	선택, 배치도중 아니면, (Pos_Home, Pos_Machine)
		if ( PlayerData.instance.machinemode == false && 
			PlayerData.instance.unitsearchmode == false &&
			PlayerData.instance.unitsearchplacemode == false )
		{
			// NoticeCount is refreshed only here, and only outside machine, unit-search and
			// unit-search-place modes. In those modes every slot stays hidden and Update keeps
			// using the previous count.
			noticLists.NoticeCount = noticLists.NoticeList.Count;
			for ( int i = 0; i < noticLists.NoticeCount; ++i )
			{
				if ( i < ObjList.Count )
				{
					//	껐던거 다시 킴
					ObjList[i].SetActiveRecursively(true);

					//	타입 구분
					if ( noticLists.NoticeList[i].Type == NoticeType.ExamTimer )
					{
						//	기본 아이콘 끄기
						Utilities.FindComponent<UISprite>(ObjList[i].transform, "base_icon").gameObject.SetActiveRecursively(false);
						//	찬스카드 라벨 끄기
						Utilities.FindComponent<UILabel>(ObjList[i].transform, "chancecard_label").gameObject.SetActiveRecursively(false);

						// Exam notices take the exam_icon sprite name from the notice. Their
						// button always targets the singleton's object, whatever function the
						// notice itself names.
						UISprite tIcon = Utilities.FindComponent<UISprite>(ObjList[i].transform,"exam_icon");
						tIcon.spriteName = noticLists.NoticeList[i].SpriteName;

						UIButtonMessage tBtMsg = Utilities.FindComponent<UIButtonMessage>(ObjList[i].transform,"exam_icon");
						tBtMsg.target = instance.gameObject;	//	이걸 설정함으로써, Notice 배열에 대해 반응한다.
						// The button sends its own object to ShowExamProccess(GameObject), which
						// walks two parents up to find the slot and the manager. So exam_icon must
						// sit directly under the slot, and the slot directly under a
						// NoticeListManager.
						tBtMsg.functionName = "ShowExamProccess";
					}
					//	찬스카드 알림
					else if ( noticLists.NoticeList[i].Type == NoticeType.ChanceCard )
					{
						//	메달 아이콘
						Utilities.FindComponent<UISprite>(ObjList[i].transform,"exam_icon").gameObject.SetActiveRecursively(false);
						//	메달 작은(느낌표)
						Utilities.FindComponent<UISprite>(ObjList[i].transform,"exam_smallicon").gameObject.SetActiveRecursively(false);
						//	시간
						Utilities.FindComponent<UILabel>(ObjList[i].transform,"exam_timerlabel").gameObject.SetActiveRecursively(false);

						//	리스트에서 아이콘 가져오기
						UISprite tIcon = Utilities.FindComponent<UISprite>(ObjList[i].transform,"base_icon");
						// Chance-card notices hide every exam part and show only base_icon, whose
						// button is wired to the notice's own target and function.
						tIcon.spriteName = noticLists.NoticeList[i].SpriteName;

						//	라벨은 활성화인데 안에 글을 지움
						UILabel cclabel = Utilities.FindComponent<UILabel>(ObjList[i].transform,"chancecard_label");
						cclabel.text = string.Empty;

						//	버튼 기능 켜주기
						UIButtonMessage tBtMsg = Utilities.FindComponent<UIButtonMessage>(ObjList[i].transform,"base_icon");
						//	(기능이 지정되어있으면, 지정되어있는대로)
						if (noticLists.NoticeList[i].FunctionTarget != null)
						{
							// Uses the same name-to-target rule as Update: a cached target first,
							// otherwise Menu or NoticeListManager is looked up and cached on the
							// notice.
							tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
						}
						else
						{
							if (noticLists.NoticeList[i].FunctionTargetName == "Menu")
							{
								noticLists.NoticeList[i].FunctionTarget = GameObject.Find("01 - Menu");
								tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
							}
							else if(noticLists.NoticeList[i].FunctionTargetName == "NoticeListManager")
							{
								noticLists.NoticeList[i].FunctionTarget = NoticeListManager.instance.gameObject;
								tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
							}
						}

						tBtMsg.functionName = noticLists.NoticeList[i].FunctionName;
						
						// For chance-card notices thisObj ends up as the base_icon object.
						noticLists.NoticeList[i].thisObj = tBtMsg.gameObject;
					}
					else
					{
						//	메달 아이콘
						Utilities.FindComponent<UISprite>(ObjList[i].transform,"exam_icon").gameObject.SetActiveRecursively(false);
						//	메달 작은(느낌표)
						Utilities.FindComponent<UISprite>(ObjList[i].transform,"exam_smallicon").gameObject.SetActiveRecursively(false);
						//	시간
						Utilities.FindComponent<UILabel>(ObjList[i].transform,"exam_timerlabel").gameObject.SetActiveRecursively(false);

						//	리스트에서 아이콘 가져오기
						UISprite tIcon = Utilities.FindComponent<UISprite>(ObjList[i].transform,"base_icon");
						// Every other notice type is configured the same way as a chance card:
						// base icon from the notice, label emptied, and the button wired to the
						// notice's own target and function.
						tIcon.spriteName = noticLists.NoticeList[i].SpriteName;

						//	라벨은 활성화인데 안에 글을 지움
						UILabel cclabel = Utilities.FindComponent<UILabel>(ObjList[i].transform,"chancecard_label");
						cclabel.text = string.Empty;
						
						//	버튼 기능 켜주기
						UIButtonMessage tBtMsg = Utilities.FindComponent<UIButtonMessage>(ObjList[i].transform,"base_icon");
						//	(기능이 지정되어있으면, 지정되어있는대로)
						if (noticLists.NoticeList[i].FunctionTarget != null)
						{
							tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
						}
						else
						{
							if (noticLists.NoticeList[i].FunctionTargetName == "Menu")
							{
								noticLists.NoticeList[i].FunctionTarget = GameObject.Find("01 - Menu");
								tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
							}
							else if(noticLists.NoticeList[i].FunctionTargetName == "NoticeListManager")
							{
								noticLists.NoticeList[i].FunctionTarget = NoticeListManager.instance.gameObject;
								tBtMsg.target = noticLists.NoticeList[i].FunctionTarget;
							}
						}

						tBtMsg.functionName = noticLists.NoticeList[i].FunctionName;
						
						// The same slot can show a different notice after the list changes, so
						// each rebuild rewrites the sprite, label and button from the notice now
						// at that index.
						noticLists.NoticeList[i].thisObj = tBtMsg.gameObject;
					}
				}
			}
		}
	}


	//	버튼 연결
	//	NoticeListManager (NGUI 버튼의 타겟으로 지정되야 함)
	public void ShowExamProccess(GameObject Obj)
	{
		// Called by a slot button with the button's object. The slot is its parent, and the
		// manager whose list is read is the slot's parent, which can be a different component from
		// this one.
		CharactorUI tUnit = null;

		//	resultID
		NoticeListManager Man = Obj.transform.parent.parent.GetComponent<NoticeListManager>();
		// The slot name is parsed as the notice index, and that notice's WholeIdx is passed to
		// GetCharactorUI to fetch the character.
		int tresID = Man.noticLists.NoticeList[ int.Parse(Obj.transform.parent.name) ].ExamNotice_WholeIdx;

		//	가진 캐릭중 하나로 배치되어 있지 않으면, 가만히 둔다.
		if (tresID > -1 && PlayerData.instance.GetCharactorUI(tresID, ref tUnit))
		{
			// The popup opens only when the index is non-negative and GetCharactorUI returns true
			// after filling tUnit; otherwise the click does nothing. SubUI is found by name once
			// and cached on PlayerData.
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업, 정보
			ShowExamProcess _ShowExam_ = Utilities.FindComponent<ShowExamProcess>(PlayerData.instance.SubUI.transform, "33 - UnitExamProcess");
			// The popup is activated, exammode is set, and then Set fills it. The shown ratio is
			// exam_ratio plus Exam_ratio_ADD, so 0.4 and 0.1 would show 0.5.
			_ShowExam_.gameObject.SetActiveRecursively(true);

			//	메달획득 줌상태이면	(시험장 리본 끄려고)
			PlayerData.instance.exammode = true;

			//	캐릭터 ID = 유닛ID에 따라서 이름과 이미지가 달라짐
			_ShowExam_.Set( tUnit.Name, tUnit.spriteName, tUnit.exam_ratio + tUnit.Exam_ratio_ADD );

			//	메인씬
			if (GameObject.Find("01 - Menu") != null && SceneChangeManager.instance != null && (int)SceneChangeManager.instance.CurrentSceneID == 0 )
			{
				// The inventory edit is hidden only when the 01 - Menu object exists and the
				// current scene ID is 0. In other scenes the popup just opens over what is already
				// shown.
				GameObject.Find("01 - Menu").GetComponent<Main>().HideInvenEdit();
			}
		}
		else
		{
		}
	}

	//	시험 진행도 확인
	//	NoticeListManager (알림창 타이머 보고 있는 중임, 메달획득 중에 확인하는 것과 다름)
	public void ShowExamProccess(Notice tempNotice)
	{
		// Same popup as the button overload, but the notice is passed in directly. tUnit starts as
		// a placeholder and is set to null before the lookup, so Set only ever sees a character
		// that GetCharactorUI returned.
		CharactorUI tUnit = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common, 0, 0f, false, -1);

		// A WholeIdx of -1 or less opens nothing.
		if (tempNotice.ExamNotice_WholeIdx > -1)
		{
		    tUnit = null;
		    if (PlayerData.instance.GetCharactorUI(tempNotice.ExamNotice_WholeIdx, ref tUnit))
		    {
		        if (PlayerData.instance.SubUI == null)
				{
					PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
				}

		        //	팝업, 정보
				ShowExamProcess _ShowExam_ = Utilities.FindComponent<ShowExamProcess>(PlayerData.instance.SubUI.transform, "33 - UnitExamProcess");
		        _ShowExam_.gameObject.SetActiveRecursively(true);

				//	메달획득 줌상태이면	(시험장 리본 끄려고)
				PlayerData.instance.exammode = true;

		        //	캐릭터 ID = 유닛ID에 따라서 이름과 이미지가 달라짐
		        _ShowExam_.Set( tUnit.Name, tUnit.spriteName, tUnit.exam_ratio + tUnit.Exam_ratio_ADD );

				//	메인씬
				if (GameObject.Find("01 - Menu") != null && SceneChangeManager.instance != null && (int)SceneChangeManager.instance.CurrentSceneID == 0 )
				{
					GameObject.Find("01 - Menu").GetComponent<Main>().HideInvenEdit();
				}
		    }
		    else
		    {
		    }
		}
	}
	
	//	버튼 연결
	//	NoticeListManager (NGUI 버튼의 타겟으로 지정되야 함)
	public void ShowExamResult(GameObject Obj)
	{
		// Opens the exam popup and hands the clicked button object itself, not a notice, to
		// ActExam.
		if (PlayerData.instance.SubUI == null)
		{
			PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
		}

		//	팝업
        UnitExam _ShowExam_ = Utilities.FindComponent<UnitExam>(PlayerData.instance.SubUI.transform, "16 - UnitExam");
		_ShowExam_.gameObject.SetActiveRecursively(true);
		// The order is activate, then OnOpen(true), then ActExam; the Notice overload below keeps
		// the same order.
		_ShowExam_.OnOpen(true);

		//	시험실행
		_ShowExam_.ActExam(Obj);

		
		//	메인씬
		if (GameObject.Find("01 - Menu") != null && SceneChangeManager.instance != null && (int)SceneChangeManager.instance.CurrentSceneID == 0 )
		{
			GameObject.Find("01 - Menu").GetComponent<Main>().HideInvenEdit();
		}
	}
	/// <summary>
	/// Same steps as the button overload, for callers that already hold the notice; here ActExam
	/// receives the Notice.
	/// </summary>
	public void ShowExamResult(Notice tempNotice)
	{
		if (PlayerData.instance.SubUI == null)
		{
			PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
		}

		//	팝업
        UnitExam _ShowExam_ = Utilities.FindComponent<UnitExam>(PlayerData.instance.SubUI.transform, "16 - UnitExam");
		_ShowExam_.gameObject.SetActiveRecursively(true);
		_ShowExam_.OnOpen(true);

		//	시험실행
		_ShowExam_.ActExam(tempNotice);

		
		//	메인씬
		if (GameObject.Find("01 - Menu") != null && SceneChangeManager.instance != null && (int)SceneChangeManager.instance.CurrentSceneID == 0 )
		{
			GameObject.Find("01 - Menu").GetComponent<Main>().HideInvenEdit();
		}
	}

	
	//	버튼 연결
	//	NoticeListManager (NGUI 버튼의 타겟으로 지정되야 함)
	public void ShowWorkResult(GameObject Obj)
	{
		//	알림창 내용 정보
		Notice tempNotice = noticLists.NoticeList[ int.Parse(Obj.transform.parent.name) ];

		// Unlike ShowExamProccess, the notice is read from this component's own noticLists, using
		// the parent slot's name as the index.
		if (PlayerData.instance.SubUI == null)
		{
			PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
		}

		//	팝업
		WorkDoneManager _WorkDoneUI_ = Utilities.FindComponent<WorkDoneManager>(PlayerData.instance.SubUI.transform, "22 - WorkDoneManager");
		_WorkDoneUI_.gameObject.SetActiveRecursively(true);
		_WorkDoneUI_.OnOpen();

		// After OnOpen has run, the notice's work level, party index, state, cool ratio and list
		// of whole indices are passed to the work-done popup.
		_WorkDoneUI_.Set(tempNotice.worklev, tempNotice.partyindex, tempNotice.State, tempNotice._cool_ratio, tempNotice.WholindexList);

		
		//	메인씬
		if (GameObject.Find("01 - Menu") != null && SceneChangeManager.instance != null && (int)SceneChangeManager.instance.CurrentSceneID == 0 )
		{
			GameObject.Find("01 - Menu").GetComponent<Main>().HideInvenEdit();
		}
	}
	
	//	버튼 연결
	//	NoticeListManager (NGUI 버튼의 타겟으로 지정되야 함)
	public void ShowWorkResult(Notice tempNotice)
	{
		// Same as the button overload, but it takes the notice directly; the notice does not have
		// to be in NoticeList.
		if (PlayerData.instance.SubUI == null)
		{
			PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
		}

		//	팝업
		WorkDoneManager _WorkDoneUI_ = Utilities.FindComponent<WorkDoneManager>(PlayerData.instance.SubUI.transform, "22 - WorkDoneManager");
		_WorkDoneUI_.gameObject.SetActiveRecursively(true);
		_WorkDoneUI_.OnOpen();

		_WorkDoneUI_.Set(tempNotice.worklev, tempNotice.partyindex, tempNotice.State, tempNotice._cool_ratio, tempNotice.WholindexList);

		
		//	메인씬
		if (GameObject.Find("01 - Menu") != null && SceneChangeManager.instance != null && (int)SceneChangeManager.instance.CurrentSceneID == 0 )
		{
			GameObject.Find("01 - Menu").GetComponent<Main>().HideInvenEdit();
		}
	}


	//	버튼 연결
	//	NoticeListManager (NGUI 버튼의 타겟으로 지정되야 함)
	public void ShowChanceCardToolTip(GameObject Obj)
	{
		//	알림창 내용 정보
		Notice tempNotice = noticLists.NoticeList[ int.Parse(Obj.transform.parent.name) ];

		// The remaining time comes from PlayerData's current chance-card timer, not from the
		// notice, so every timed card shows that one shared timer.
		if (PlayerData.instance.SubUI == null)
		{
			PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
		}

		//	팝업
		CardTooltip _CardTooltipUI_ = Utilities.FindComponent<CardTooltip>(PlayerData.instance.SubUI.transform, "00 - CardTooltip");
		
		// tTime stays empty for DayApply and for any apply type not listed below. For the
		// three-hour type the text uses two-digit hours and minutes: 2 h 5 min left gives 02, the
		// Hour word, a space, 05 and the Minute word.
		string tTime = string.Empty;
		// For the hourly type, a time of exactly one hour shows as 60 minutes instead of 00.
		// Otherwise only the Minutes part is shown, so 0:45 gives 45.
		if (tempNotice.ChanceCardAplly == ChanceCardType.DayApply)
		{
		}
		else if (tempNotice.ChanceCardAplly == ChanceCardType._3HourApply)
		{
			//	"3 시간(Hour) 00 분(Minute)"
			tTime = string.Format("{0:00}{1} {2:00}{3}", PlayerData.instance.currentChanceCard_lefttime.Hours, Localization.instance.Get("Hour"),
										PlayerData.instance.currentChanceCard_lefttime.Minutes, Localization.instance.Get("Minute") );
		}
		else if (tempNotice.ChanceCardAplly == ChanceCardType.HourApply)
		{
			//	60분이면
			if (PlayerData.instance.currentChanceCard_lefttime.Minutes == 0 && PlayerData.instance.currentChanceCard_lefttime.Hours > 0 )
			{
				//	"60 분(Minute)"
				tTime = string.Format("{0:00}{1}", 60, Localization.instance.Get("Minute") );
			}
			else
			{
				//	"59 분(Minute)"
				tTime = string.Format("{0:00}{1}", PlayerData.instance.currentChanceCard_lefttime.Minutes, Localization.instance.Get("Minute") );
			}
		}

		// The tooltip is activated before Set fills it. Both Set calls look up the description
		// under the card ID string with _desc appended. Non-DayApply types also get the
		// DayChanceLeft_tooltip text with tTime in its {0} slot, and tTime is empty for unlisted
		// types.
		_CardTooltipUI_.gameObject.SetActiveRecursively(true);

		//	일정은 기간구분없음
		if (tempNotice.ChanceCardAplly == ChanceCardType.DayApply)
		{
			//	찬스카드ID, 설명
		   _CardTooltipUI_.Set(tempNotice.ChanceCardID.ToString(), Localization.instance.Get(tempNotice.ChanceCardID.ToString() + "_desc") );
		}
		else
		{
			//	찬스카드ID, 설명, 기간
		   _CardTooltipUI_.Set(tempNotice.ChanceCardID.ToString(), Localization.instance.Get(tempNotice.ChanceCardID.ToString() + "_desc"), 
								string.Format( Localization.instance.Get("DayChanceLeft_tooltip"), tTime ) );
		}
		

		//	메인씬
		if (GameObject.Find("01 - Menu") != null && SceneChangeManager.instance != null && (int)SceneChangeManager.instance.CurrentSceneID == 0 )
		{
			// Same main-scene check as the other handlers, run after the tooltip has been filled.
			GameObject.Find("01 - Menu").GetComponent<Main>().HideInvenEdit();
		}
	}




//	퀘스트들 (보상받기)
#region 퀘스트들 (보상받기)
	//	버튼 연결
	//	NoticeListManager (NGUI 버튼의 타겟으로 지정되야 함)
	public void OnQuest(GameObject Obj)
	{
		//	알림창 내용 정보(퀘스트 정보 가져옴)
		Notice tempNotice = noticLists.NoticeList[ int.Parse(Obj.transform.parent.name) ];

		//	튜토리얼 퀘스트	모험단 랭크 달성하기
		if ( tempNotice.ID == BaseNoticeID.Quest_1_1 )
		{
			// The notice is resolved from the parent slot's name, and its ID is checked against
			// each reward case in turn. Every case opens the same TutorialReward popup and differs
			// only in the reward method it calls, and an ID with no case opens nothing.
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tTutoReward.gameObject.SetActiveRecursively(true);

			// Each case activates the popup before calling its reward method.
			tTutoReward.OnQuest_1_1_Reward();
		}
		//	튜토리얼 퀘스트	캐릭터 4회 강화하기
		if ( tempNotice.ID == BaseNoticeID.Quest_1_2 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tTutoReward.gameObject.SetActiveRecursively(true);

			tTutoReward.OnQuest_1_2_Reward();
		}
		//	튜토리얼 퀘스트	시험 5회 통과하기
		if ( tempNotice.ID == BaseNoticeID.Quest_1_3 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tTutoReward.gameObject.SetActiveRecursively(true);

			tTutoReward.OnQuest_1_3_Reward();
		}
		//	이벤트 보상받기	1
		if ( tempNotice.ID == BaseNoticeID.Event_1 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			// Event cases 1 to 13 repeat the same pattern, with one reward method per ID.
			tReward.OnEvent_1_Reward();
		}
		
		//	이벤트 보상받기	2
		if ( tempNotice.ID == BaseNoticeID.Event_2 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_2_Reward();
		}

		
		//	이벤트 보상받기	3
		if ( tempNotice.ID == BaseNoticeID.Event_3 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_3_Reward();
		}


		//	이벤트 보상받기	4
		if ( tempNotice.ID == BaseNoticeID.Event_4 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_4_Reward();
		}


		//	이벤트 보상받기	5
		if ( tempNotice.ID == BaseNoticeID.Event_5 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_5_Reward();
		}


		//	이벤트 보상받기	6
		if ( tempNotice.ID == BaseNoticeID.Event_6 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_6_Reward();
		}
		
		//	이벤트 보상받기	7
		if ( tempNotice.ID == BaseNoticeID.Event_7 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_7_Reward();
		}
		
		//	이벤트 보상받기	8
		if ( tempNotice.ID == BaseNoticeID.Event_8 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_8_Reward();
		}
		
		//	이벤트 보상받기	9
		if ( tempNotice.ID == BaseNoticeID.Event_9 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_9_Reward();
		}

		
		//	이벤트 보상받기	10
		if ( tempNotice.ID == BaseNoticeID.Event_10 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_10_Reward();
		}

		
		//	이벤트 보상받기	11
		if ( tempNotice.ID == BaseNoticeID.Event_11 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_11_Reward();
		}


		//	이벤트 보상받기	12
		if ( tempNotice.ID == BaseNoticeID.Event_12 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_12_Reward();
		}

		//	이벤트 보상받기	13	보스 몬스터로부터 수익획득
		if ( tempNotice.ID == BaseNoticeID.Event_13 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			// Event_13 is the last case this overload handles. Quest_2_1, Event_19 and Quest_3_1
			// to Quest_7_1 are handled only by the Notice overload below, so a button wired to
			// OnQuest for those IDs does nothing.
			tReward.OnEvent_13_Reward();
		}
	}
	//	알림창 내용으로 직접 보상받기
	public void OnQuest(Notice tempNotice)
	{
		//	튜토리얼 퀘스트	모험단 랭크 달성하기
		if ( tempNotice.ID == BaseNoticeID.Quest_1_1 )
		{
			// Direct version for callers holding the notice. It handles every ID the button
			// overload does, plus the later quests and Event_19.
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tTutoReward.gameObject.SetActiveRecursively(true);

			tTutoReward.OnQuest_1_1_Reward();
		}
		//	튜토리얼 퀘스트	캐릭터 4회 강화하기
		if ( tempNotice.ID == BaseNoticeID.Quest_1_2 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tTutoReward.gameObject.SetActiveRecursively(true);

			tTutoReward.OnQuest_1_2_Reward();
		}
		//	튜토리얼 퀘스트	시험 5회 통과하기
		if ( tempNotice.ID == BaseNoticeID.Quest_1_3 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tTutoReward.gameObject.SetActiveRecursively(true);

			tTutoReward.OnQuest_1_3_Reward();
		}
		//	이벤트 보상받기	1
		if ( tempNotice.ID == BaseNoticeID.Event_1 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_1_Reward();
		}
		
		//	이벤트 보상받기	2
		if ( tempNotice.ID == BaseNoticeID.Event_2 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_2_Reward();
		}

		
		//	이벤트 보상받기	3
		if ( tempNotice.ID == BaseNoticeID.Event_3 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_3_Reward();
		}


		//	이벤트 보상받기	4
		if ( tempNotice.ID == BaseNoticeID.Event_4 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_4_Reward();
		}


		//	이벤트 보상받기	5
		if ( tempNotice.ID == BaseNoticeID.Event_5 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_5_Reward();
		}


		//	이벤트 보상받기	6
		if ( tempNotice.ID == BaseNoticeID.Event_6 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_6_Reward();
		}
		
		//	이벤트 보상받기	7
		if ( tempNotice.ID == BaseNoticeID.Event_7 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_7_Reward();
		}
		
		//	이벤트 보상받기	8
		if ( tempNotice.ID == BaseNoticeID.Event_8 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_8_Reward();
		}
		
		//	이벤트 보상받기	9
		if ( tempNotice.ID == BaseNoticeID.Event_9 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_9_Reward();
		}

		
		//	이벤트 보상받기	10
		if ( tempNotice.ID == BaseNoticeID.Event_10 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_10_Reward();
		}

		
		//	이벤트 보상받기	11
		if ( tempNotice.ID == BaseNoticeID.Event_11 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_11_Reward();
		}


		//	이벤트 보상받기	12
		if ( tempNotice.ID == BaseNoticeID.Event_12 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_12_Reward();
		}

		//	이벤트 보상받기	13	보스 몬스터로부터 수익획득
		if ( tempNotice.ID == BaseNoticeID.Event_13 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnEvent_13_Reward();
		}
		
		//	퀘스트 보상받기	2_1
		if ( tempNotice.ID == BaseNoticeID.Quest_2_1 )
		{
			// The cases from here on exist only in this overload.
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnQuest_2_1_Reward();
		}
		
		//	이벤트 보상받기	19
		if ( tempNotice.ID == BaseNoticeID.Event_19 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			// The ID checks are separate ifs rather than an else chain, so their order does not
			// matter as long as each ID appears in only one case; a repeated ID would run both
			// rewards.
			tReward.OnEvent_19_Reward();
		}
		
		//	퀘스트 보상받기	3_1
		if ( tempNotice.ID == BaseNoticeID.Quest_3_1 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnQuest_3_1_Reward();
		}
		//	퀘스트 보상받기	4_1
		if ( tempNotice.ID == BaseNoticeID.Quest_4_1 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnQuest_4_1_Reward();
		}
		//	퀘스트 보상받기	5_1
		if ( tempNotice.ID == BaseNoticeID.Quest_5_1 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnQuest_5_1_Reward();
		}
		//	퀘스트 보상받기	6_1
		if ( tempNotice.ID == BaseNoticeID.Quest_6_1 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			tReward.OnQuest_6_1_Reward();
		}

		//	퀘스트 보상받기	7_1
		if ( tempNotice.ID == BaseNoticeID.Quest_7_1 )
		{
			if (PlayerData.instance.SubUI == null)
			{
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			//	팝업
			TutorialReward tReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			tReward.gameObject.SetActiveRecursively(true);

			// Quest_7_1 is the last case; any other ID leaves the popup closed.
			tReward.OnQuest_7_1_Reward();
		}
	}
#endregion
}
