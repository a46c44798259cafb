/*
 * Drives the party-activity screen for one of five party slots. SetParty selects a slot and calls
 * Rebuild, which reads the slot's members, averages and work state from PlayerData and GameMain's
 * party list, then refreshes the labels, the item stat bonuses and the work buttons, and may start
 * a tutorial suggestion. Update counts down the active work timer every frame; when it reaches
 * zero it marks the slot as waiting and rebuilds. Work is dispatched in three calls: a Try_ method
 * checks the party and opens a selection page with guardian-boosted averages, a Ready_ method
 * charges and records the work level, and Set_Work commits the state, the start time and the
 * member list and saves. OnClose tears the screen down and saves the slot data, locally or over
 * the network depending on GameMain's flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PartyAct : MonoBehaviour
{
	/// <summary>
	/// Keys for GetStateButton, which maps each value to one of the four sprites cached in Awake;
	/// Main is 0 and the others follow as 1, 2 and 3.
	/// </summary>
	public enum ButtonID
	{
		Main = 0,
		Explorer,
		Training,
		Study,
	};
	
	/// <summary>
	/// The player's held league items. SetParty replaces this list each time, and Rebuild turns
	/// each item's star level into an HP, ATK or DEF bonus on partystat.
	/// </summary>
	public List<LeagueItem> myLeagueItems = new List<LeagueItem>(); 

    public Renderer BackinRenderer;

    /// <summary>
    /// Parent of the per-slot entries. Confirm_Yes treats child i as slot i and toggles each
    /// child's "00 - main" marker by that index.
    /// </summary>
    public Transform m_trPartySlot;

    /// <summary>
    /// WholeIdx of each member of the shown party, in member order. Rebuild refills it, and
    /// Set_Work hands a new list built from it to the work data, so later refills don't change a
    /// dispatched party's list.
    /// </summary>
    public List<int> WholeIndex = new List<int>();
    /// <summary>
    /// Instance spawned by Set_Work under "GaurdianEffect_Parent" when the guardian matches the
    /// work type; OnClose destroys it if it is set.
    /// </summary>
    public GameObject currentGuardianEffect;
    public GuardianManagement GuardianManPage;
    public Confirm confirmPage_mini;
    public Warning waningPage;
    public SelectExplorer selectExplorerPage;
    public SelectTraining selectTrainingPage;
    public SelectStudy selectStudyPage;
    public PartyWorkimage workimage;

    public GameObject Reorganize_Button;

    public PartyUnitObjManager partyUnitObjMan;

    public Main mainUI;

    /// <summary>
    /// Selected slot, 0 to 4 once SetParty has run; -1 before that, which makes Update do nothing.
    /// </summary>
    public int currentidx = -1;

    public UISprite guardianicon;
    public UILabel guardianname;
    public List<UISprite> GuardianStarIconList;

    public UIAtlas Wait;
    public UIAtlas Explorer;
    public UIAtlas Training;
    public UIAtlas Study;
    public UISprite party_Num;

    /// <summary>
    /// Top-left button sprites found by name in Awake. Rebuild resets their colour and colliders,
    /// and SetStateButton and GetStateButton expose them.
    /// </summary>
    private UISprite m_kMainSprite;
    private UISprite m_kExplorerSprite;
    private UISprite m_kTrainingSprite;
    private UISprite m_kStudySprite;

    public UILabel party_name;
    public UILabel party_talk;

    public ReadySlotManager RedaySlotMan;
    public UiShowHideManager RedaySlotShowHideMan;

    public PartyStat partystat;
    public PartyEdit partyedit;

    /// <summary>
    /// Work type chosen by the latest Try_ or Ready_ call; Set_Work reads it to decide the new
    /// state, the start time and the guardian effect.
    /// </summary>
    public PartyState selectPartyState;

    /// <summary>
    /// Party averages filled by Ready_PartyAVG. AVG_Level is an int, so its division truncates; the
    /// others are floats. AVG_Level of 0 means no ready unit was found, and Set_Main and the Try_
    /// methods use that to refuse work.
    /// </summary>
    private int AVG_Level;
    private float AVG_Diligence;
    private float AVG_Intelligence;
    private float AVG_Physical;
    private float AVG_Courage;
    private float AVG_ExamAdd;

    /// <summary>
    /// Remaining work seconds, copied from the party manager each frame while its work data exists.
    /// </summary>
    public float seconds;
    /// <summary>
    /// Latch that makes the zero-time handling in Update run once. A positive timer or a new
    /// SetParty clears it again.
    /// </summary>
    private bool secondsCheck = false;

    public UILabel ExplorerTimer;
    public UILabel TrainingTimer;
    public UILabel StudyTimer;
    /// <summary>
    /// Label that Update writes the countdown into. Rebuild points it at the explorer, training or
    /// study label for a working slot; for a waiting slot it stays null, so Update writes no text.
    /// </summary>
    public UILabel currentTimer;

    public UILabel gold_val;
    public UILabel cash_val;

    public GuardianID currentGuardianID;

    //파티 좌우 넘어가는 버튼.
    public UISprite Leftbotton;
    public UISprite Rightbotton;

    /// <summary>
    /// Caches the four button sprites from fixed child names under "TopLeft"; those children must
    /// exist, or the GetComponent calls run on a null transform.
    /// </summary>
    void Awake()
    {
        Transform temp = this.gameObject.transform.FindChild("TopLeft");
        this.m_kMainSprite = temp.FindChild("Button - Main").GetComponent<UISprite>();
        this.m_kExplorerSprite = temp.FindChild("Button - Explorer").GetComponent<UISprite>();
        this.m_kTrainingSprite = temp.FindChild("Button - Training").GetComponent<UISprite>();
        this.m_kStudySprite = temp.FindChild("Button - Study").GetComponent<UISprite>();
    }

    /// <summary>
    /// Moves to the previous slot. From slot 0 it wraps to the slot before the first false entry of
    /// PartySlotLock, or to the last index if no entry is false. Example: entries
    /// true,true,true,false,false give first false at 3, so it goes to slot 2.
    /// </summary>
    public void OnLeftParty()
    {
        int Left = -1;
        Left = currentidx - 1;
        if (Left >= 0)
        {
            SetParty(Left);
        }
        else
        {
            Left = PlayerData.instance.PartySlotLock.Count - 1;
            for (int i = 0; i < PlayerData.instance.PartySlotLock.Count; i++)
            {
                if (PlayerData.instance.PartySlotLock[i] == false)
                {
                    Left = i - 1;
                    break;
                }
            }
            SetParty(Left);
        }
    }
    /// <summary>
    /// Moves to the next slot only if it exists and its PartySlotLock entry is true; otherwise it
    /// wraps to slot 0. Example: slot 2 with entries true,true,true,false,false finds index 3 false
    /// and shows slot 0.
    /// </summary>
    public void OnRightParty()
    {
        int Right = -1;
        Right = currentidx + 1;
        if (Right < PlayerData.instance.PartySlotLock.Count && PlayerData.instance.PartySlotLock[Right] == true)
        {
            SetParty(Right);
        }
        else
        {
            SetParty(0);
        }
    }
    /// <summary>
    /// Rebuild uses this for the forced exploration tutorial. It returns false when the notice list
    /// is not available, so the tutorial is not offered then.
    /// </summary>
    public bool Can_Work(int partyidx) //가디언 등급에 따른 파견조건 판정.
    {
        if (NoticeListManager.instance.noticLists != null)
        {
            return NoticeListManager.instance.noticLists.Can_PartyWork(partyidx);
        }
        return false;
    }

    /// <summary>
    /// Entry point for showing a slot. It sets the screen's mode flags, resets the timers and
    /// guardian, and ends in Rebuild, which needs currentidx to be a valid slot index.
    /// </summary>
    public void SetParty(int index)
	{
		myLeagueItems.Clear ();
		// Rereads the inventory on every slot change, so the bonuses that Rebuild adds reflect
		// what is held now.
		myLeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems ();
       
        // Clearing the latch lets Update handle an already-expired timer on the newly shown slot.
        secondsCheck = false;

        // These mode flags are among those checked in Rebuild's Wait branch. Clearing them here,
        // and setting partyActMode, lets a waiting slot get a suggestion right away.
        PlayerData.instance.itemEditMode = false;
        PlayerData.instance.stageinfoMode = false;

        PlayerData.instance.partyActMode = true;

        currentidx = index;

        partyedit.gameObject.SetActiveRecursively(true);
        RedaySlotShowHideMan.HideImmediate();

        OnMembers();

        Reorganize_Button.gameObject.SetActiveRecursively(true);

        // Drops the previous slot's timer label and blanks all three, so an old countdown doesn't
        // stay visible; Rebuild picks the label again if this slot is working.
        currentTimer = null;
        ExplorerTimer.text = string.Empty;
        TrainingTimer.text = string.Empty;
        StudyTimer.text = string.Empty; 

        // Must be read before Rebuild, which uses it for the guardian icon, the name and the star
        // count.
        currentGuardianID = PlayerData.instance.PartyslotGuardian[index];
        
        Rebuild();
    }

    /// <summary>
    /// Runs every frame while currentidx is set. It mirrors the party manager's remaining time into
    /// the active label as MM:SS, and when the time runs out it switches the slot back to waiting
    /// once.
    /// </summary>
    public void Update()
    {
        if (currentidx >= 0)
        {
            // The bound check keeps the index inside GameMain's party list. When work data is
            // missing, seconds keeps its last value.
            if (currentidx < GameMain.instance._partyMan.Count && GameMain.instance._partyMan[currentidx]._workdata != null)
            {
               seconds = GameMain.instance._partyMan[currentidx].Seconds;
            }
            if (seconds > 0)
            {
                secondsCheck = false;

                // Truncates to whole seconds. Example: 125.7 becomes 125 and shows "02:05"; 42
                // shows "00:42". Minutes are not capped, so 3725 shows "62:05".
                int temp = (int)seconds;

                if (temp >= 60)
                {
                    if (currentTimer != null)
                    {
                        currentTimer.text = System.String.Format("{0:00}:{1:00}", temp / 60, temp % 60);
                    }
                }
                else
                {
                    if (currentTimer != null)
                    {
                        currentTimer.text = System.String.Format("00:{0:00}", temp);
                    }
                }
            }
            else
            {
                // Reached when the time is zero or below. The latch stops this Rebuild from
                // repeating every frame while the timer stays at zero.
                if (!secondsCheck)
                {
                    secondsCheck = true;
                    seconds = 0;

                    if (currentTimer != null)
                    {
                        currentTimer.text = string.Empty;

                        // The state goes back to Wait only when a timer label was active, that is,
                        // when Rebuild had found this slot working.
                        PlayerData.instance.PartyslotStat[currentidx] = (int)PartyState.Wait;
                    }

                    // Rebuild switches off the timer label and re-enables the work buttons for the
                    // new state.
                    Rebuild();
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the whole screen for currentidx. It reads the members, refreshes the unit and
    /// ready-slot managers, the names, averages and stats, the icons and the button states, runs
    /// the waiting-slot suggestion logic, and ends with the gold, cash and guardian stars.
    /// </summary>
    public void Rebuild()
    {
        List<CharactorUI> myGroup = new List<CharactorUI>();

        // myGroup is only assigned for slots 0 to 4; any other index leaves it null, and the
        // foreach below would throw.
        myGroup = null;

        if (currentidx == 0)
        {
            myGroup = PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA;
        }
        else if (currentidx == 1)
        {
            myGroup = PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA;
        }
        else if (currentidx == 2)
        {
            myGroup = PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA;
        }
        else if (currentidx == 3)
        {
            myGroup = PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA;
        }
        else if (currentidx == 4)
        {
            myGroup = PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA;
        }

        // Rebuilt from the member order so that Set_Work can copy the current members' indices.
        WholeIndex.Clear();

        foreach (CharactorUI charU in myGroup)
        {
            WholeIndex.Add(charU.WholeIdx);
        }

        // Both managers get the same slot index so the unit display and the ready slots agree.
        partyUnitObjMan.Set(myGroup, currentidx);

        RedaySlotMan.OnStart(currentidx);

        {
            party_name.text = PlayerData.instance.party_name[currentidx];
            party_talk.text = PlayerData.instance.party_talk[currentidx];
        }

        // The averages must be ready before partystat.SetParty and before the Wait branch, which
        // reads AVG_Level and AVG_ExamAdd.
        Ready_PartyAVG();
        // The item loop below adds to SUM_HP, SUM_ATK and SUM_DEF after this call and before
        // partystat.Rebuild, so the bonuses show up in that rebuild.
        partystat.SetParty(this.currentidx);


        // Each held item adds its value for its star level (1 to 5) to one sum, chosen by the stat
        // it affects. Other levels, and stats other than vitality, damage and defense, add
        // nothing. Example: a level 3 item on USTAT_DAMAGE with Stat3Star 12 adds 12 to SUM_ATK.
        foreach (LeagueItem d_item in myLeagueItems)
        {
            // The database must return data for every held item id, since tmp is used without a
            // null check.
            LeagueItemData tmp = PlayerData.instance.leagueItemDB.GetLeagueItemData(d_item.leagueitemID);
            
            if (tmp.StatEffected == EUnitStatistic.USTAT_VITATLITY)
            {
                if (d_item.lev == 1)
                {
                    partystat.SUM_HP += tmp.Stat1Star;
                }
                if (d_item.lev == 2)
                {
                    partystat.SUM_HP += tmp.Stat2Star;
                }
                if (d_item.lev == 3)
                {
                    partystat.SUM_HP += tmp.Stat3Star;
                }
                if (d_item.lev == 4)
                {
                    partystat.SUM_HP += tmp.Stat4Star;
                }
                if (d_item.lev == 5)
                {
                    partystat.SUM_HP += tmp.Stat5Star;
                }
            }
            else if (tmp.StatEffected == EUnitStatistic.USTAT_DAMAGE)
            {
                if (d_item.lev == 1)
                {
                    partystat.SUM_ATK += tmp.Stat1Star;
                }
                if (d_item.lev == 2)
                {
                    partystat.SUM_ATK += tmp.Stat2Star;
                }
                if (d_item.lev == 3)
                {
                    partystat.SUM_ATK += tmp.Stat3Star;
                }
                if (d_item.lev == 4)
                {
                    partystat.SUM_ATK += tmp.Stat4Star;
                }
                if (d_item.lev == 5)
                {
                    partystat.SUM_ATK += tmp.Stat5Star;
                }
            }
            else if (tmp.StatEffected == EUnitStatistic.USTAT_DEFENSE)
            {
                if (d_item.lev == 1)
                {
                    partystat.SUM_DEF += tmp.Stat1Star;
                }
                if (d_item.lev == 2)
                {
                    partystat.SUM_DEF += tmp.Stat2Star;
                }
                if (d_item.lev == 3)
                {
                    partystat.SUM_DEF  += tmp.Stat3Star;
                }
                if (d_item.lev == 4)
                {
                    partystat.SUM_DEF += tmp.Stat4Star;
                }
                if (d_item.lev == 5)
                {
                    partystat.SUM_DEF += tmp.Stat5Star;
                }
            }
        }
        partystat.Rebuild();

        // Picks the team number icon by slot; an index matching no case keeps the previous sprite.
        switch (currentidx)
        {
            case (int)EPartyID.PID_PARTY1:
                party_Num.spriteName = "team_icon_1";
                break;
            case (int)EPartyID.PID_PARTY2:
                party_Num.spriteName = "team_icon_2";
                break;
            case (int)EPartyID.PID_PARTY3:
                party_Num.spriteName = "team_icon_3";
                break;
            case (int)EPartyID.PID_PARTY4:
                party_Num.spriteName = "team_icon_4";
                break;
            case (int)EPartyID.PID_PARTY5:
                party_Num.spriteName = "team_icon_5";
                break;
        }
        
        // The sprite and localization keys are built from the enum name, so a guardian thoth needs
        // "guardian_illust_thoth" and "thoth_Guardian" to exist.
        guardianicon.spriteName = "guardian_illust_" + this.currentGuardianID.ToString(); 
        guardianname.text = Localization.instance.Get(this.currentGuardianID.ToString() + "_Guardian");

        // All four buttons are reset to white and clickable first; the state switch below greys
        // out and disables the work buttons for a working slot.
        m_kMainSprite.color = Color.white;
        m_kMainSprite.GetComponent<BoxCollider>().enabled = true;

        m_kExplorerSprite.color = Color.white;
        m_kExplorerSprite.GetComponent<BoxCollider>().enabled = true;

        m_kTrainingSprite.color = Color.white;
        m_kTrainingSprite.GetComponent<BoxCollider>().enabled = true;

        m_kStudySprite.color = Color.white;
        m_kStudySprite.GetComponent<BoxCollider>().enabled = true;

        // The stored slot state decides whether a suggestion may run (Wait) or which timer label
        // is active (the three work states).
        switch (PlayerData.instance.PartyslotStat[currentidx])
        {
            case (int)PartyState.Wait:
                {
                    #region 튜토리얼 관련
                    // Suggestions only run when no other window or mode flag is set, so a tutorial
                    // never opens over another popup.
                    if (!PlayerData.instance.stackitem_showing &&
                        !PlayerData.instance.stackunit_showing &&
                        !PlayerData.instance.partyEditorMode &&              //파티 구성원 dimissed하는중
                        !PlayerData.instance.partyDismissMode &&             //파티 구성원 dimissed하는중
                        !PlayerData.instance.stageinfoMode &&                //스테이지 정보 조회하는중
                        !PlayerData.instance.itemEditMode &&                 //아이템쪽 장비 상태 교체창 모드
                        !PlayerData.instance.machinemode &&                  //머니아담의 뽑기 모드
                        !PlayerData.instance.unitsearchmode &&                //유닛 교체창
                        !PlayerData.instance.workdonemode &&                 //파티작업 완료 ,모드
                        !PlayerData.instance.tutorialmode &&                 //튜토리얼 모드
                        !PlayerData.instance.exammode &&                     //특성시험 모드
                        !PlayerData.instance.DayChancemode &&                 //하루뽑기찬스
                        !PlayerData.instance.itemRemoveMode &&                 //장비품 장착 교체 확인.
                        !PlayerData.instance.CareerChoicemode &&                //클래스 직업 변경 확인.
                        !PlayerData.instance.levelupUnitmode &&                //전직할수있는 클래스 체크 모드.
                        !PlayerData.instance.TutorialRewordmode &&                    //튜토리얼 보상 창.
                        !PlayerData.instance.unitsearchplacemode &&              //유닛 검색해서 교체창
                        !PlayerData.instance.RandomSlotmode &&              //랜덤슬롯뽑기창
                        !PlayerData.instance.FinancialTroublemode &&        //재정난
                        !PlayerData.instance.Personainfomode &&                //파티원정보(알반화 관련이벤트)
                        !PlayerData.instance.Reportmode &&                    //각종 리포트들(일일,일주일,
                        !PlayerData.instance.PartyNameChange &&             //파티이름 변경창
                        !PlayerData.instance.Storemode &&                    //스토어 
                        !PlayerData.instance.Achivementmode &&                 //업적창.
                        !PlayerData.instance.GuardianManagermode &&             //가디언창
                        !PlayerData.instance.LeagueInfomode &&                 //리그 정보창
                        !PlayerData.instance.Cutain_Close &&                 //커튼창.
                        !PlayerData.instance.FriendManagermode &&                //친구추가 장 
                        !PlayerData.instance.RankManagermode &&                    //랭킹창 
                        !PlayerData.instance.LeagueDefineInfomode &&        //리그 정보창
                            !PlayerData.instance.LeagueTierUpConfirmmode &&        //리그 확인창
                        !PlayerData.instance.ServerGiftmode &&                    //서버선물창
                        !PlayerData.instance.DailyRewardmode && //일일 우편 대리석 선물창.
                        !PlayerData.instance.Setupmode &&                     //세팅창.
                        !PlayerData.instance.InvasionListmode &&                       //인베이젼 리스트창
                         !PlayerData.instance.PVPListmode
                        )
                    {
                        // Forced exploration tutorial: tutorials on, exploration tutorial done,
                        // event 86 progress 0 or 1, at least one treasure map of any level, five
                        // members, and Can_Work true. Setting progress to 1 is what Try_Explorer
                        // later checks to advance it.
                        if (PlayerData.instance.tutorial_Enable == true &&
                        PlayerData.instance.ExplorTutorialDone == true &&
                        PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_86] <= 1 &&
                        (PlayerData.instance.lev1_treasuremap + PlayerData.instance.lev2_treasuremap + PlayerData.instance.lev3_treasuremap + PlayerData.instance.lev4_treasuremap + PlayerData.instance.lev5_treasuremap) > 0 &&
                        myGroup.Count == 5 &&
                        this.Can_Work(currentidx))
                        {
                            PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_86] = 1;
                            TutorialManager.instance.gameObject.SetActiveRecursively(true);
                            TutorialManager.instance.Set(TutorialType.Event_86, 1);
                        }
                        else
                        {
                            // Otherwise a suggestion needs at least 300 seconds of waiting. Each
                            // Suggest_ method sets Wait_Seconds back to 0, which starts the
                            // 300-second wait over.
                            float wait_sec = GameMain.instance._partyMan[currentidx].Wait_Seconds;
                            if (wait_sec >= 300f)
                            {
                                bool suggestadventure = false;
                                bool suggesttraining = false;
                                bool suggeststudy = false;

                                #region 찬스 1)탐험 
                                // Exploration needs a full party of five and any treasure map.
                                if (PlayerData.instance.ExplorTutorialDone == true && myGroup.Count == 5)
                                {
                                    int totaltreature = PlayerData.instance.lev1_treasuremap + PlayerData.instance.lev2_treasuremap + PlayerData.instance.lev3_treasuremap + PlayerData.instance.lev4_treasuremap + PlayerData.instance.lev5_treasuremap;
                                    //새롭게 획득한게 어느정도 있으면 탐험추천.
                                    if (totaltreature > 0)
                                    {
                                        //탐험추천 튜토리얼 제이포인트 종속성 제외.
                                        suggestadventure = true;
                                    }
                                }
                                #endregion

                                #region 찬스 2)훈련 
                                // Turns the average level into a price band: below 10 is 1, 10–14
                                // is 2, 15–19 is 3, 20–24 is 4, and 25 or more is 5. Example:
                                // AVG_Level 17 gives band 3, and training is suggested only if
                                // gold covers the band 3 price.
                                int averagelevel = 0;
                                if (this.AVG_Level < 10) { averagelevel = 1; }
                                else if (AVG_Level >= 10 && AVG_Level < 15) { averagelevel = 2; }
                                else if (AVG_Level >= 15 && AVG_Level < 20) { averagelevel = 3; }
                                else if (AVG_Level >= 20 && AVG_Level < 25) { averagelevel = 4; }
                                else { averagelevel = 5; }

                                int trainingprice = 0;
                                trainingprice = (int)WorkData.Get_Price(PartyState.Training, averagelevel);

                                // Training is suggested only after its tutorial, with at least one
                                // member, and when gold covers the price.
                                if (PlayerData.instance.TraningTutorialDone == true && myGroup.Count > 0 && PlayerData.instance.gold >= trainingprice)
                                {
                                    suggesttraining = true;
                                }
                                #endregion

                                #region 찬스3) 스터디
                                // Turns the average exam bonus into a band: below 0.05 is 1, below
                                // 0.1 is 2, below 0.2 is 3, below 0.3 is 4, otherwise 5. Example:
                                // 0.12 gives band 3.
                                int avgexam = 0;
                                if (AVG_ExamAdd < 0.05f) { avgexam = 1; }
                                else if (AVG_ExamAdd >= 0.05f && AVG_ExamAdd < 0.1f) { avgexam = 2; }
                                else if (AVG_ExamAdd >= 0.1f && AVG_ExamAdd < 0.2f) { avgexam = 3; }
                                else if (AVG_ExamAdd >= 0.2f && AVG_ExamAdd < 0.3f) { avgexam = 4; }
                                else { avgexam = 5; }

                                int studyprice = 0;
                                studyprice = (int)WorkData.Get_Price(PartyState.Study, avgexam);

                                // Stays true while no member so far can class up. The loop stops
                                // at the first member that can, leaving it false, and study is
                                // suggested only in that case.
                                bool isdochange = true;

                                foreach (CharactorUI tempUI in myGroup)
                                {
                                    if (isdochange == false)
                                    {
                                        break;
                                    }

                                    isdochange = !CharactorUI.Check_CanClassUP((UnitID)tempUI.unitID, tempUI.lev);
                                }

                                if (PlayerData.instance.StudyTutorialDone == true && myGroup.Count > 0 && PlayerData.instance.gold >= studyprice && isdochange == false)
                                {
                                    suggeststudy = true;
                                }
                                #endregion

                                // When more than one work type qualifies, one is picked at random.
                                // Random.Range with int bounds excludes the upper bound, so
                                // Range(0, 3) gives 0, 1 or 2 and Range(0, 2) gives 0 or 1.
                                if (suggestadventure == true && suggesttraining == true && suggeststudy == true)
                                {
                                    int rnd = UnityEngine.Random.Range(0, 3);

                                    if (rnd == 0)
                                    {
                                        Suggest_Adventure();
                                    }
                                    else if (rnd == 1)
                                    {
                                        Suggest_Traning();
                                    }
                                    else if (rnd == 2)
                                    {
                                        Suggest_Study();
                                    }
                                }
                                else if (suggestadventure == true && suggesttraining == true && suggeststudy == false)
                                {
                                    int rnd = UnityEngine.Random.Range(0, 2);

                                    if (rnd == 0)
                                    {
                                        Suggest_Adventure();
                                    }
                                    else if (rnd == 1)
                                    {
                                        Suggest_Traning();
                                    }
                                }
                                else if (suggestadventure == true && suggesttraining == false && suggeststudy == true)
                                {
                                    int rnd = UnityEngine.Random.Range(0, 2);

                                    if (rnd == 0)
                                    {
                                        Suggest_Adventure();
                                    }
                                    else if (rnd == 1)
                                    {
                                        Suggest_Study();
                                    }
                                }
                                else if (suggestadventure == false && suggesttraining == true && suggeststudy == true)
                                {
                                    int rnd = UnityEngine.Random.Range(0, 2);

                                    if (rnd == 0)
                                    {
                                        Suggest_Traning();
                                    }
                                    else if (rnd == 1)
                                    {
                                        Suggest_Study();
                                    }
                                }
                                else if (suggestadventure == true && suggesttraining == false && suggeststudy == false)
                                {
                                    Suggest_Adventure();
                                }
                                else if (suggestadventure == false && suggesttraining == true && suggeststudy == false)
                                {
                                    Suggest_Traning();
                                }
                                else if (suggestadventure == false && suggesttraining == false && suggeststudy == true)
                                {
                                    Suggest_Study();
                                }
                            }
                        }
                    }
                    #endregion
                    break;
                }
            // Working states clear the three suggestion flags, so the next waiting period can
            // suggest again. They also grey and disable the three work buttons and pick the
            // explorer timer label.
            case (int)PartyState.Explorer:
                {
                    Checked_Treature = false;
                    Checked_Study = false;
                    Checked_Training = false;

                    m_kExplorerSprite.color = Color.gray;
                    m_kExplorerSprite.GetComponent<BoxCollider>().enabled = false;
                    m_kTrainingSprite.color = Color.gray;
                    m_kTrainingSprite.GetComponent<BoxCollider>().enabled = false;
                    m_kStudySprite.color = Color.gray;
                    m_kStudySprite.GetComponent<BoxCollider>().enabled = false;

                    currentTimer = ExplorerTimer;
                    break;
                }
            // Same as the explorer case, but Update counts down on the training label.
            case (int)PartyState.Training:
                {
                    Checked_Treature = false;
                    Checked_Study = false;
                    Checked_Training = false;

                    m_kExplorerSprite.color = Color.gray;
                    m_kExplorerSprite.GetComponent<BoxCollider>().enabled = false;
                    m_kTrainingSprite.color = Color.gray;
                    m_kTrainingSprite.GetComponent<BoxCollider>().enabled = false;
                    m_kStudySprite.color = Color.gray;
                    m_kStudySprite.GetComponent<BoxCollider>().enabled = false;

                    currentTimer = TrainingTimer;
                    break;
                }
            // Same as the explorer case, but Update counts down on the study label.
            case (int)PartyState.Study:
                {
                    Checked_Treature = false;
                    Checked_Study = false;
                    Checked_Training = false;

                    m_kExplorerSprite.color = Color.gray;
                    m_kExplorerSprite.GetComponent<BoxCollider>().enabled = false;
                    m_kTrainingSprite.color = Color.gray;
                    m_kTrainingSprite.GetComponent<BoxCollider>().enabled = false;
                    m_kStudySprite.color = Color.gray;
                    m_kStudySprite.GetComponent<BoxCollider>().enabled = false;

                    currentTimer = StudyTimer;
                    break;
                }
        }

        // For the main slot only the colour changes; the collider is set enabled, so the main
        // button still takes clicks.
        if (PlayerData.instance.PartyslotbMain[currentidx])
        {
            m_kMainSprite.color = Color.gray;
            m_kMainSprite.GetComponent<BoxCollider>().enabled = true;
        }

        // The work image mirrors the stored state, and is refreshed after every state change
        // because each path ends in Rebuild.
        workimage.Set((PartyState)PlayerData.instance.PartyslotStat[currentidx]);

        // Each work button is shown only once its tutorial is done. This runs after the state
        // switch, so it controls visibility separately from the greyed-out state.
        if (PlayerData.instance.TraningTutorialDone)
        {
            m_kTrainingSprite.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_kTrainingSprite.gameObject.SetActiveRecursively(false);
        }
        if (PlayerData.instance.StudyTutorialDone)
        {
            m_kStudySprite.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_kStudySprite.gameObject.SetActiveRecursively(false);
        }
        if (PlayerData.instance.ExplorTutorialDone)
        {
            m_kExplorerSprite.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_kExplorerSprite.gameObject.SetActiveRecursively(false);
        }

        Gold_Rebuild();
        Cash_Rebuild();

        Set_GuardianStarIcon();
    }

    /// <summary>
    /// Turns the guardian's experience, truncated to an int, into a level and shows that many stars
    /// from the front of the list. Example: level 3 with five icons shows stars 0–2 and hides 3–4.
    /// </summary>
    public void Set_GuardianStarIcon()
    {
        float guardianExp = PlayerData.instance.Guardian_exp[(int)this.currentGuardianID];
        int iconCount = GuardianUI.CalcLevel((int)guardianExp);

        for (int i = 0; i < GuardianStarIconList.Count; i++)
        {
            if (i < iconCount)
            {
                GuardianStarIconList[i].gameObject.SetActiveRecursively(true);
            }
            else
            {
                GuardianStarIconList[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

    #region 튜토리얼 찬스) 관련 
    /// <summary>
    /// All three flags are set together by any Suggest_ method, so only one suggestion fires per
    /// waiting period; the working-state cases in Rebuild clear them.
    /// </summary>
    public bool Checked_Treature = false;  //탐험 튜토리얼 추천을 했나요?
    public bool Checked_Study = false;     //스터디 튜토리얼 추천을 했나요?
    public bool Checked_Training = false;  //훈련 튜토리얼 추천을 했나요?

    /// <summary>
    /// Fires the exploration suggestion once per waiting period. It sets the wait timer back to 0,
    /// blocks the other suggestions, sets event 83's progress to 0 and starts that event at step 0.
    /// </summary>
    public void Suggest_Adventure()
    {
        if (!Checked_Treature)
        {
            GameMain.instance._partyMan[currentidx].Wait_Seconds = 0f;
            Checked_Treature = true;
            Checked_Study = true;
            Checked_Training = true;

			PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_83] = 0;

            TutorialManager.instance.gameObject.SetActiveRecursively(true);
            TutorialManager.instance.Set(TutorialType.Event_83, 0);
        }
    }
    /// <summary>
    /// The training version of Suggest_Adventure: it checks Checked_Training and starts event 84 at
    /// step 0.
    /// </summary>
    public void Suggest_Traning()
    {
        if (!Checked_Training)
        {
            GameMain.instance._partyMan[currentidx].Wait_Seconds = 0f;
            Checked_Treature = true;
            Checked_Study = true;
            Checked_Training = true;

			PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_84] = 0;

            TutorialManager.instance.gameObject.SetActiveRecursively(true);
            TutorialManager.instance.Set(TutorialType.Event_84, 0);
        }
    }
    /// <summary>
    /// The study version of Suggest_Adventure: it checks Checked_Study and starts event 85 at step
    /// 0.
    /// </summary>
    public void Suggest_Study()
    {
        if (!Checked_Study)
        {
            GameMain.instance._partyMan[currentidx].Wait_Seconds = 0f;
            Checked_Treature = true;
            Checked_Study = true;
            Checked_Training = true;

			PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_85] = 0;

            TutorialManager.instance.gameObject.SetActiveRecursively(true);
            TutorialManager.instance.Set(TutorialType.Event_85, 0);
        }
    }
    #endregion

    /// <summary>
    /// Puts the slot back to waiting, saves the slot data over the network or locally according to
    /// bNetworkPlayerData, then rebuilds.
    /// </summary>
    public void Set_Wait()
    {
        PlayerData.instance.PartyslotStat[currentidx] = (int)PartyState.Wait;

        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.Save_PartySlot_NET();
        }
        else
        {
            PlayerData.instance.Save_PartySlot();
        }

        Rebuild();
    }

    /// <summary>
    /// Handles the main-party request. A slot that is already main gets a warning, a slot with
    /// ready units gets the confirm page (answered by Confirm_Yes or Confirm_No), and a slot with
    /// no ready units gets the empty-party warning.
    /// </summary>
    public void Set_Main()
    {
        //대표수비대 하나 선언.
        if (PlayerData.instance.PartyslotbMain[currentidx])
        {
            waningPage.gameObject.SetActiveRecursively(true);
            waningPage.Set("bmain_alreay_title_partyact", "bmain_alreay_message_partyact");
        }
        else if (this.AVG_Level > 0)
        {
            // PartyNameChange stays true while the confirm page is open and is one of the flags
            // that block suggestions in Rebuild; Confirm_Yes and Confirm_No set it back to false.
            PlayerData.instance.PartyNameChange = true;
            confirmPage_mini.gameObject.SetActiveRecursively(true);
            confirmPage_mini._target = this.transform;
            confirmPage_mini.Set("bmain_title_partyact", "bmain_message_partyact");
        }
        else
        {
            waningPage.gameObject.SetActiveRecursively(true);
            waningPage.Set("warning_title_PartyWork", "warning_desc_PartyWork");
        }
    }

    #region 파션 각종 파견. 관련
    /// <summary>
    /// First step of exploration. It needs ready units, no party editing, exactly five ready units,
    /// and an available notice list with no pending work-done notice. Each failed check shows its
    /// own warning.
    /// </summary>
    public void Try_Explorer()
    {
        if (AVG_Level > 0 && !PlayerData.instance.partyEditorMode)
        {
            if (Check_Set_AllUnit(5))
            {
                if (NoticeListManager.instance.noticLists != null && NoticeListManager.instance.noticLists.Open_PartyWorkDoneNotice(currentidx) == false)
                {
                    // Copies the slot index and the averages into the party manager before the
                    // page opens. The enum casts truncate the floats, so a 2.8 average is stored
                    // as 2.
                    GameMain.instance._partyMan[currentidx].Index = currentidx;
                    GameMain.instance._partyMan[currentidx].AVG_Level = AVG_Level;

                    GameMain.instance._partyMan[currentidx].AVG_Diligence = (Diligence)AVG_Diligence;
                    GameMain.instance._partyMan[currentidx].AVG_Intelligence = (Intelligence)AVG_Intelligence;
                    GameMain.instance._partyMan[currentidx].AVG_Physical = (Physical)AVG_Physical;
                    GameMain.instance._partyMan[currentidx].AVG_Courage = (Courage)AVG_Courage;

                    selectPartyState = PartyState.Explorer;

                    // At event 86 step 1 (set by the forced suggestion in Rebuild), the tutorial
                    // step is loaded and confirmed. The tutorial database is found by name if it
                    // isn't cached yet.
                    if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_86] == 1)
                    {
                        if (PlayerData.instance.tutorialDB == null)
                            PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

                        TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_86, 1);

                        TutorialManager.instance.OnOk();

                        PlayerData.instance.Save_Achvmnt_Adventurer_NET(88888888);
                    }
                    
                    // Local copies take the guardian bonus so the stored averages keep their
                    // values. Only the bonus of the assigned guardian applies, and it is capped at
                    // 5. Example: intelligence 3.6 plus a skill value of 2 gives 5.6, which is
                    // capped to 5.
                    float AVGDiligence = AVG_Diligence;
                    float AVGIntelligence = AVG_Intelligence;
                    float AVGPhysical = AVG_Physical;
                    float AVGCourage = AVG_Courage;

                    if (this.currentGuardianID == GuardianID.thoth)
                    {
                        float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.thoth];
                        int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                        float add_intelligence = GuardianUI.Get_GuardianSkillValue(GuardianID.thoth, iconCount);

                        AVGIntelligence += add_intelligence;
                        if (AVGIntelligence > 5f)
                        {
                            AVGIntelligence = 5f;
                        }
                    }
                    if (this.currentGuardianID == GuardianID.hanuman)
                    {
                        float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.hanuman];
                        int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                        float add_courage = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, iconCount);

                        AVGCourage += add_courage;
                        if (AVGCourage > 5f)
                        {
                            AVGCourage = 5f;
                        }
                    }
                    if (this.currentGuardianID == GuardianID.bellona)
                    {
                        float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.bellona];
                        int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                        float add_physical = GuardianUI.Get_GuardianSkillValue(GuardianID.bellona, iconCount);

                        AVGPhysical += add_physical;
                        if (AVGPhysical > 5f)
                        {
                            AVGPhysical = 5f;
                        }
                    }                    

                    // The page is opened before Set, and receives the unboosted diligence field
                    // together with the boosted values.
                    selectExplorerPage.gameObject.SetActiveRecursively(true);
                    selectExplorerPage.OnOpen();
                    selectExplorerPage.Set(AVG_Level, AVG_Diligence, AVGIntelligence, AVGPhysical, AVGCourage, this.currentGuardianID);
                }
                else
                {
                    waningPage.gameObject.SetActiveRecursively(true);
                    waningPage.Set("warning_title_PartyWork", "warning_desc1_PartyWork");
                }
            }
            else
            {
                waningPage.gameObject.SetActiveRecursively(true);
                waningPage.Set("warning_title_PartyWork", "warning_desc2_PartyWork");
            }
        }
        else
        {
            waningPage.gameObject.SetActiveRecursively(true);
            waningPage.Set("warning_title_PartyWork", "warning_desc_PartyWork");
        }
    }
    /// <summary>
    /// Second step of exploration, with no gold check. It sends an adventure gold record with
    /// amount 0 through the network save whatever bNetworkPlayerData is, stores the work level, and
    /// always returns true.
    /// </summary>
    public bool Ready_Explorer(int _worklevel)
    {
        selectPartyState = PartyState.Explorer;

		Debug.Log("current idx explorer  = " + currentidx);
		PlayerData.instance.Save_GoldEX_NET (EGoldSource.GS_ADVENTURE_MINUS, 0, currentidx);
        
		GameMain.instance._partyMan[currentidx].Worklevel = _worklevel;
        return true;
    }

    /// <summary>
    /// First step of training. Unlike exploration it needs no full party, only ready units, no
    /// editing, and an available notice list with no pending work-done notice.
    /// </summary>
    public void Try_Training()
    {
        if (AVG_Level > 0 && !PlayerData.instance.partyEditorMode)
        {
            if (NoticeListManager.instance.noticLists != null && NoticeListManager.instance.noticLists.Open_PartyWorkDoneNotice(currentidx) == false)
            {
                GameMain.instance._partyMan[currentidx].Index = currentidx;
                GameMain.instance._partyMan[currentidx].AVG_Level = AVG_Level;

                GameMain.instance._partyMan[currentidx].AVG_Diligence = (Diligence)AVG_Diligence;
                GameMain.instance._partyMan[currentidx].AVG_Intelligence = (Intelligence)AVG_Intelligence;
                GameMain.instance._partyMan[currentidx].AVG_Physical = (Physical)AVG_Physical;
                GameMain.instance._partyMan[currentidx].AVG_Courage = (Courage)AVG_Courage;

                selectPartyState = PartyState.Training;

                // For slot 0 at event 8 step 1, the training tutorial step is loaded and
                // confirmed.
                if (currentidx == 0)
                {
                    if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_8] == 1)
                    {
                        if (PlayerData.instance.tutorialDB == null)
                            PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

                        TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_8, 1);

                        TutorialManager.instance.OnOk();
                    }
                }
                
                float AVGDiligence = AVG_Diligence;
                float AVGIntelligence = AVG_Intelligence;
                float AVGPhysical = AVG_Physical;
                float AVGCourage = AVG_Courage;

                if (this.currentGuardianID == GuardianID.thoth)
                {
                    float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.thoth];
                    int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                    float add_intelligence = GuardianUI.Get_GuardianSkillValue(GuardianID.thoth, iconCount);

                    AVGIntelligence += add_intelligence;
                    if (AVGIntelligence > 5f)
                    {
                        AVGIntelligence = 5f;
                    }
                }
                if (this.currentGuardianID == GuardianID.hanuman)
                {
                    float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.hanuman];
                    int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                    float add_courage = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, iconCount);

                    AVGCourage += add_courage;
                    if (AVGCourage > 5f)
                    {
                        AVGCourage = 5f;
                    }
                }
                if (this.currentGuardianID == GuardianID.bellona)
                {
                    float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.bellona];
                    int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                    float add_physical = GuardianUI.Get_GuardianSkillValue(GuardianID.bellona, iconCount);

                    AVGPhysical += add_physical;
                    if (AVGPhysical > 5f)
                    {
                        AVGPhysical = 5f;
                    }
                }

                selectTrainingPage.gameObject.SetActiveRecursively(true);
                selectTrainingPage.OnOpen();
                selectTrainingPage.Set(AVG_Level,AVG_Diligence,AVGIntelligence,AVGPhysical,AVGCourage, this.currentGuardianID);
            }
            else
            {
                waningPage.gameObject.SetActiveRecursively(true);
                waningPage.Set("warning_title_PartyWork", "warning_desc1_PartyWork");

                // When the notice check fails for slot 0 at event 8 step 1, the tutorial's current
                // data is cleared and the tutorial manager rebuilt.
                if (currentidx == 0)
                {
                    if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_8] == 1)
                    {
                        TutorialManager.instance.currentTutorialData = null;
                        TutorialManager.instance.Rebuild();
                    }
                }
            }
        }
        else
        {
            waningPage.gameObject.SetActiveRecursively(true);
            waningPage.Set("warning_title_PartyWork", "warning_desc_PartyWork");
        }
    }
    /// <summary>
    /// Charges the training price for the chosen level. Example: price 500 with 800 gold leaves 300
    /// and adds 500 to today_etc_subgold. With too little gold it returns false and changes
    /// nothing.
    /// </summary>
    public bool Ready_Training(int _worklevel)
    {
        int price = 0;
        price = (int)WorkData.Get_Price(PartyState.Training, _worklevel);

        if (PlayerData.instance.gold >= price)
        {
            PlayerData.instance.gold -= price;
            PlayerData.instance.today_etc_subgold += price;

            if (GameMain.instance.bNetworkPlayerData == true)
            {
				Debug.Log("current idx tranning  = " + currentidx);
				// In network mode the record carries the price and slot index; otherwise only the
				// gold value is saved locally.
				PlayerData.instance.Save_GoldEX_NET(EGoldSource.GS_TRAINING_MINUS, price, currentidx);
            }
            else
            {
                PlayerData.instance.Gold_Save();
            }

            // The gold display is refreshed only after a successful charge.
            GoldManager.instance.Rebuild_Background();

            selectPartyState = PartyState.Training;

            GameMain.instance._partyMan[currentidx].Worklevel = _worklevel;
            return true;
        }
        return false;
    }

    /// <summary>
    /// First step of study. Same checks as training; slot 0 at event 15 step 3 advances the study
    /// tutorial.
    /// </summary>
    public void Try_Study()
    {
        if (AVG_Level > 0 && !PlayerData.instance.partyEditorMode)
        {
            if (NoticeListManager.instance.noticLists != null && NoticeListManager.instance.noticLists.Open_PartyWorkDoneNotice(currentidx) == false)
            {
                GameMain.instance._partyMan[currentidx].Index = currentidx;
                GameMain.instance._partyMan[currentidx].AVG_Level = AVG_Level;

                GameMain.instance._partyMan[currentidx].AVG_Diligence = (Diligence)AVG_Diligence;
                GameMain.instance._partyMan[currentidx].AVG_Intelligence = (Intelligence)AVG_Intelligence;
                GameMain.instance._partyMan[currentidx].AVG_Physical = (Physical)AVG_Physical;
                GameMain.instance._partyMan[currentidx].AVG_Courage = (Courage)AVG_Courage;

                selectPartyState = PartyState.Study;

                if (currentidx == 0)
                {
                    if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_15] == 3)
                    {
                        if (PlayerData.instance.tutorialDB == null)
                            PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

                        TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_15, 3);

                        TutorialManager.instance.OnOk();
                    }
                }

                float AVGDiligence = AVG_Diligence;
                float AVGIntelligence = AVG_Intelligence;
                float AVGPhysical = AVG_Physical;
                float AVGCourage = AVG_Courage;

                if (this.currentGuardianID == GuardianID.thoth)
                {
                    float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.thoth];
                    int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                    float add_intelligence = GuardianUI.Get_GuardianSkillValue(GuardianID.thoth, iconCount);

                    AVGIntelligence += add_intelligence;
                    if (AVGIntelligence > 5f)
                    {
                        AVGIntelligence = 5f;
                    }
                }
                if (this.currentGuardianID == GuardianID.hanuman)
                {
                    float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.hanuman];
                    int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                    float add_courage = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, iconCount);

                    AVGCourage += add_courage;
                    if (AVGCourage > 5f)
                    {
                        AVGCourage = 5f;
                    }
                }
                if (this.currentGuardianID == GuardianID.bellona)
                {
                    float guardianExp = PlayerData.instance.Guardian_exp[(int)GuardianID.bellona];
                    int iconCount = GuardianUI.CalcLevel((int)guardianExp);
                    float add_physical = GuardianUI.Get_GuardianSkillValue(GuardianID.bellona, iconCount);

                    AVGPhysical += add_physical;
                    if (AVGPhysical > 5f)
                    {
                        AVGPhysical = 5f;
                    }
                }

                selectStudyPage.gameObject.SetActiveRecursively(true);
                selectStudyPage.OnOpen();
                // Unlike the other pages, the study page also gets the average exam bonus.
                selectStudyPage.Set(AVG_Level, AVG_Diligence, AVGIntelligence, AVGPhysical, AVGCourage, AVG_ExamAdd,this.currentGuardianID);
               
            }
            else
            {
                waningPage.gameObject.SetActiveRecursively(true);
                waningPage.Set("warning_title_PartyWork", "warning_desc1_PartyWork");

                // When the notice check fails for slot 0 at event 15 step 3, the tutorial's
                // current data is cleared and the tutorial manager rebuilt.
                if (currentidx == 0)
                {
                    if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_15] == 3)
                    {
                        TutorialManager.instance.currentTutorialData = null;
                        TutorialManager.instance.Rebuild();
                    }
                }
            }
        }
        else
        {
            waningPage.gameObject.SetActiveRecursively(true);
            waningPage.Set("warning_title_PartyWork", "warning_desc_PartyWork");
        }
    }
    /// <summary>
    /// Charges the study price for the chosen level the same way Ready_Training does, records it as
    /// a study expense when networked, stores the level, and returns false when gold is short.
    /// </summary>
    public bool Ready_Study(int _worklevel)
    {
        int price = 0;
        price = (int)WorkData.Get_Price(PartyState.Study, _worklevel);

        if (PlayerData.instance.gold >= price)
        {
            PlayerData.instance.gold -= price;
            PlayerData.instance.today_etc_subgold += price;

            if (GameMain.instance.bNetworkPlayerData == true)
            {
                PlayerData.instance.Save_GoldEX_NET(EGoldSource.GS_STUDY_MINUS, price, currentidx);
            }
            else
            {
                PlayerData.instance.Gold_Save();
            }

            GoldManager.instance.Rebuild_Background();

            selectPartyState = PartyState.Study;

            GameMain.instance._partyMan[currentidx].Worklevel = _worklevel;
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Final dispatch step. It expects selectPartyState and the party manager's Worklevel to be set
    /// by the Try_ and Ready_ calls. It spawns a guardian effect when the pairing matches (hanuman
    /// with exploring, thoth with study, bellona with training), then stores the state, start time
    /// and members and saves.
    /// </summary>
    public void Set_Work()
    {
        if (selectPartyState == PartyState.Explorer)
        {
            if (PlayerData.instance.PartyslotGuardian[currentidx] == GuardianID.hanuman)
            {
                string effectPath = GuardianUI.Get_Guardian_SkillEffectPath(GuardianID.hanuman);
                GameObject parentEffect = GameObject.Find("GaurdianEffect_Parent");
                GameObject guardianEffect = (GameObject)Resources.Load(effectPath);

                if (guardianEffect != null && parentEffect != null)
                {
                    // Each spawn replaces the stored reference; OnClose destroys only the instance
                    // held here.
                    this.currentGuardianEffect = NGUITools.AddChild(parentEffect, guardianEffect);
                }
            }
        }
        else if (selectPartyState == PartyState.Study)
        {
            if (PlayerData.instance.PartyslotGuardian[currentidx] == GuardianID.thoth)
            {
                string effectPath = GuardianUI.Get_Guardian_SkillEffectPath(GuardianID.thoth);
                GameObject parentEffect = GameObject.Find("GaurdianEffect_Parent");
                GameObject guardianEffect = (GameObject)Resources.Load(effectPath);

                if (guardianEffect != null && parentEffect != null)
                {
                    this.currentGuardianEffect = NGUITools.AddChild(parentEffect, guardianEffect);
                }
            }
        }
        else if (selectPartyState == PartyState.Training)
        {
            if (PlayerData.instance.PartyslotGuardian[currentidx] == GuardianID.bellona)
            {
                string effectPath = GuardianUI.Get_Guardian_SkillEffectPath(GuardianID.bellona);
                GameObject parentEffect = GameObject.Find("GaurdianEffect_Parent");
                GameObject guardianEffect = (GameObject)Resources.Load(effectPath);

                if (guardianEffect != null && parentEffect != null)
                {
                    this.currentGuardianEffect = NGUITools.AddChild(parentEffect, guardianEffect);
                }
            }
        }

        // The stored state is written first because the start time is looked up from that state
        // together with the work level.
        PlayerData.instance.PartyslotStat[currentidx] = (int)selectPartyState;
        GameMain.instance._partyMan[currentidx].Seconds = WorkData.Get_StartTime((PartyState)PlayerData.instance.PartyslotStat[currentidx], GameMain.instance._partyMan[currentidx].Worklevel);
        GameMain.instance._partyMan[currentidx].State = selectPartyState;

        // Needs the party manager's work data to exist; the member list is a new list, separate
        // from WholeIndex.
        GameMain.instance._partyMan[currentidx]._workdata.WholindexList = new List<int>(this.WholeIndex);
		Debug.Log ("party work second = " + GameMain.instance._partyMan [currentidx].Seconds);
        // Party work is always saved through the network call, while the slot save below follows
        // bNetworkPlayerData.
        PlayerData.instance.Save_PartyWork_NET();

        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.Save_PartySlot_NET();
        }
        else
        {
            PlayerData.instance.Save_PartySlot();
        }

        Rebuild();

        // Tells OnClose to rebuild the party slots once, since a work state changed on this
        // screen.
        m_bActiveWork = true;
    }

    public void partyUnitObjMan_Rebuild()
    {
        partyUnitObjMan.Rebuild();
    }

    #region 파티각종 수정 관련.
    /// <summary>
    /// Closes the party edit panel; SetParty and the reorganize toggle both use it to reach the
    /// closed editing state.
    /// </summary>
    public void OnMembers()
    {
        partyedit.OnClose();
    }

    /// <summary>
    /// Toggles party editing. Opening is allowed only for a waiting slot and disables the work
    /// button colliders; closing works in any state, and other states get a warning instead of
    /// opening.
    /// </summary>
    public void OnReorganize()
    {
        if (PlayerData.instance.PartyslotStat[currentidx] == (int)PartyState.Wait)
        {
            if (PlayerData.instance.partyEditorMode == false)
            {
                PlayerData.instance.partyEditorMode = true;

                // The colliders stay off until ReorganizeDone or the next Rebuild turns them back
                // on.
                m_kExplorerSprite.GetComponent<BoxCollider>().enabled = false;
                m_kTrainingSprite.GetComponent<BoxCollider>().enabled = false;
                m_kStudySprite.GetComponent<BoxCollider>().enabled = false;

                RedaySlotShowHideMan.ShowWindow();

                Reorganize_Button.gameObject.SetActiveRecursively(false);

                // The editor is told which slot to edit before it opens.
                partyedit.currntOpen_partyidx = currentidx;
                partyedit.OnOpen();
            }
            else
            {
                Reorganize_Button.gameObject.SetActiveRecursively(true);
                RedaySlotShowHideMan.HideWindow();
                OnMembers();
            }
        }
        else
        {
            if (PlayerData.instance.partyEditorMode == false)
            {
                waningPage.gameObject.SetActiveRecursively(true);
                waningPage.Set("warning_title_PartyReorganize", "warning_desc_PartyReorganize");
            }
            else
            {
                Reorganize_Button.gameObject.SetActiveRecursively(true);
                RedaySlotShowHideMan.HideWindow();
                OnMembers();
            }
        }
    }
    /// <summary>
    /// Re-enables the three work button colliders that were turned off when editing opened.
    /// </summary>
    public void ReorganizeDone()
    {
        m_kExplorerSprite.GetComponent<BoxCollider>().enabled = true;
        m_kTrainingSprite.GetComponent<BoxCollider>().enabled = true;
        m_kStudySprite.GetComponent<BoxCollider>().enabled = true;        
    }

    /// <summary>
    /// Opens guardian management for the current slot; for slot 0 at event 23 step 5 it advances
    /// that tutorial step.
    /// </summary>
    public void OnGuardian()
    {        
        GuardianManPage.gameObject.SetActiveRecursively(true);
        GuardianManPage.OnOpen();
        GuardianManPage.Set_Partyindex(this.currentidx);

        if (currentidx == 0)
        {
            if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_23] == 5)
            {
                if (PlayerData.instance.tutorialDB == null)
                    PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

                TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 5);

                TutorialManager.instance.OnOk();
            }
        }        
    }


    /// <summary>
    /// Tears down the screen: rebuilds party slots if work was set, reopens chat, removes the
    /// guardian effect, closes the editor and unit objects, and saves slot data. For slot 0 it can
    /// then advance a tutorial, and finally it saves the ready and held slots.
    /// </summary>
    public void OnClose()
    {
        // The flag is cleared after use, so the next close only rebuilds if new work was set.
        if (m_bActiveWork == true)
        {
            PlayerData.instance.Rebuild_PartySlot();
        }
        m_bActiveWork = false;

        ChatSystem.instance.OnOpen();
        if (currentGuardianEffect != null)
        {
            NGUITools.Destroy(currentGuardianEffect);            
        }

        PlayerData.instance.partyActMode = false;

        partyedit.showHideMan.HideImmediate();

        UICursor.Clear();
        partyedit.UpdateDimissButton();
        partyedit.OnClose();

        partyedit.gameObject.SetActiveRecursively(false);

        partyUnitObjMan.OnClose();

        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.Save_PartySlot_NET();
        }
        else
        {
            PlayerData.instance.Save_PartySlot();
        }

        // For slot 0 only the first matching tutorial step runs, in order: event 8 step 5, event
        // 15 step 6, then event 23 step 21.
        if (currentidx == 0)
        {
            if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_8] == 5)
            {
                if (PlayerData.instance.tutorialDB == null)
                    PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

                TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_8, 5);

                TutorialManager.instance.OnOk();
            }
            else if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_15] == 6)
            {
                if (PlayerData.instance.tutorialDB == null)
                    PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

                TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_15, 6);

                TutorialManager.instance.OnOk();
            }
            else if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_23] == 21)
            {
                if (PlayerData.instance.tutorialDB == null)
                    PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

                TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 21);

                TutorialManager.instance.OnOk();
            }
        }

        // Ready and held slots are saved last, after the editor has closed.
        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.Save_ReadySlot_NET();
            PlayerData.instance.Save_HaveSlot_NET();
        }
        else
        {
            PlayerData.instance.Save_ReadySlot();
            PlayerData.instance.Save_HaveSlot();
        }
    }
    #endregion

    /// <summary>
    /// Averages the slot's ready units. Slot k owns ready positions 5k to 5k+4, and each position
    /// scans every unit index, so there are 5 × WholeUnitIdx lookups. Each attribute is cast to int
    /// before it is summed. Example: levels 12 and 13 give AVG_Level 12 by integer division, while
    /// diligence 2 and 3 give 2.5.
    /// </summary>
    public void Ready_PartyAVG()
    {
        int myunitcount = 0;

        this.AVG_Level = 0;
        this.AVG_Diligence = 0;
        this.AVG_Intelligence = 0;
        this.AVG_Physical = 0;
        this.AVG_Courage = 0;
        this.AVG_ExamAdd = 0f;

        // min and max stay -1 for any index outside 0 to 4, which skips the scan and leaves every
        // average at zero.
        int max = -1;
        int min = -1;

        switch (currentidx)
        {
            case 0: min = 0; max = 4; break;
            case 1: min = 5; max = 9; break;
            case 2: min = 10; max = 14; break;
            case 3: min = 15; max = 19; break;
            case 4: min = 20; max = 24; break;
        }

        if (min != -1 && max != -1)
        {
            for (int i = min; i <= max; i++)
            {
                CharactorUI charUI = null;
                for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
                {
                        if (PlayerData.instance.GetCharactorUI(j, ref charUI))
                        {
                            if (charUI.isreadyslot && charUI.idx == i)
                            {
                                myunitcount++;
                                this.AVG_Level += charUI.lev;
                                this.AVG_Diligence += (int)charUI.diligence;
                                this.AVG_Intelligence += (int)charUI.intelligence;
                                this.AVG_Physical += (int)charUI.physical;
                                this.AVG_Courage += (int)charUI.courages;
                                this.AVG_ExamAdd += charUI.Exam_ratio_ADD;
                            }
                        }                    
                }
            }
        }

        // With no matching unit the averages stay zero, which avoids dividing by zero and marks
        // the party as empty.
        if (myunitcount > 0)
        {
            this.AVG_Level = this.AVG_Level / myunitcount;
            this.AVG_Diligence = this.AVG_Diligence / myunitcount;
            this.AVG_Intelligence = this.AVG_Intelligence / myunitcount;
            this.AVG_Physical = this.AVG_Physical / myunitcount;
            this.AVG_Courage = this.AVG_Courage / myunitcount;
            this.AVG_ExamAdd = this.AVG_ExamAdd / (float)myunitcount;
        }
    }

    /// <summary>
    /// Shows the current gold; Rebuild calls it after any charge made through the Ready_ methods.
    /// </summary>
    public void Gold_Rebuild()
    {
        gold_val.text = PlayerData.instance.gold.ToString();
    }
    public void Cash_Rebuild()
    {
        cash_val.text = PlayerData.instance.cash.ToString();
    }

    /// <summary>
    /// Counts ready units in the slot's five positions the same way Ready_PartyAVG does, and
    /// returns true only on an exact match. Example: four units with count 5 returns false.
    /// </summary>
    public bool Check_Set_AllUnit(int count)
    {
        int myunitcount = 0;
        int max = -1;
        int min = -1;

        switch (currentidx)
        {
            case 0: min = 0; max = 4; break;
            case 1: min = 5; max = 9; break;
            case 2: min = 10; max = 14; break;
            case 3: min = 15; max = 19; break;
            case 4: min = 20; max = 24; break;
        }

        if (min != -1 && max != -1)
        {
            for (int i = min; i <= max; i++)
            {
                CharactorUI charUI = null;
                for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
                {
                    if (PlayerData.instance.GetCharactorUI(j, ref charUI))
                    {
                        if (charUI.isreadyslot && charUI.idx == i)
                        {
                            myunitcount++;                            
                        }
                    }
                }
            }
        }

        if (myunitcount == count)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Makes the current slot the only main slot by clearing every flag and setting this one. It
    /// then rebuilds and saves the slots, closes the confirm page, updates the markers and rebuilds
    /// the screen.
    /// </summary>
    public void Confirm_Yes()
    {
        for (int i = 0; i < PlayerData.instance.PartyslotbMain.Count; i++)
        {
            PlayerData.instance.PartyslotbMain[i] = false;
        }

        PlayerData.instance.PartyslotbMain[currentidx] = true;

        PlayerData.instance.Rebuild_PartySlot();

        if (GameMain.instance.bNetworkPlayerData == true)
        {
            PlayerData.instance.Save_PartySlot_NET();
        }
        else
        {
            PlayerData.instance.Save_PartySlot();
        }
        PlayerData.instance.PartyNameChange = false;

        confirmPage_mini._target = null;
        confirmPage_mini.gameObject.SetActiveRecursively(false);

        // Child order has to match slot order, since child i's marker is shown only when i equals
        // currentidx.
        for (int i = 0; i < m_trPartySlot.childCount; ++i)
        {
            Transform childTransform = m_trPartySlot.GetChild(i).transform;

            if (i == currentidx)
            {
                childTransform.FindChild("00 - main").gameObject.gameObject.SetActive(true);
            }
            else
            {
                childTransform.FindChild("00 - main").gameObject.gameObject.SetActive(false);
            }
        }

        Rebuild();
    }
    /// <summary>
    /// Cancels the main-slot request; it only releases PartyNameChange and closes the confirm page,
    /// leaving every flag as it was.
    /// </summary>
    public void Confirm_No()
    {
        PlayerData.instance.PartyNameChange = false;
        confirmPage_mini._target = null;
        confirmPage_mini.gameObject.SetActiveRecursively(false);
    }


	/// <summary>
	/// Set by Set_Work and used once by OnClose.
	/// </summary>
	private bool m_bActiveWork = false;
	
	/// <summary>
	/// Shows or hides the three work buttons together and leaves the main button alone; the next
	/// Rebuild sets their visibility again from the tutorial flags.
	/// </summary>
	public void SetStateButton( bool bState )
	{
		m_kExplorerSprite.gameObject.SetActiveRecursively( bState );
		
		m_kTrainingSprite.gameObject.SetActiveRecursively( bState );
		
		m_kStudySprite.gameObject.SetActiveRecursively( bState );
	}
	
	/// <summary>
	/// Returns the GameObject of the matching cached sprite, or null for a value outside the four
	/// defined ones.
	/// </summary>
	public GameObject GetStateButton( ButtonID eID )
	{
		GameObject guiButton = null;

		if( eID == ButtonID.Main )			guiButton = m_kMainSprite.gameObject;
		else if( eID == ButtonID.Explorer )	guiButton = m_kExplorerSprite.gameObject;
		else if( eID == ButtonID.Training )	guiButton = m_kTrainingSprite.gameObject;
		else if( eID == ButtonID.Study )	guiButton = m_kStudySprite.gameObject;
		
		return guiButton;
	}
}
