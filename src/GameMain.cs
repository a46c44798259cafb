/*
 * Keeps one game-wide MonoBehaviour that owns the countdown managers for the day cycle, tax
 * collection, keys, bandits, restore, league (PvP) and invasion, ticks them from Update, and
 * reacts to their events by settling the day's gold, granting keys, starting bandit raids or
 * flagging league and invasion starts. Awake makes the first instance the static singleton that
 * survives scene loads, and Update runs Init in the main scene while bInitCalled is false; Init
 * resets timers left at zero, subscribes handlers and starts the inventory loop and the promotion
 * poll. League and invasion use two steps: the timer event raises a ready flag, and a later Update
 * frame opens the match. Many handlers first require every one of a long list of PlayerData mode
 * flags to be false, and otherwise postpone their work or take a path without UI. Update also
 * advances PlayerData's clock one whole second at a time, drives the honor item protection
 * countdown and checks whether the chance card has expired.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

// 게임 전체 관리 스크립트

public class GameMain : MonoBehaviour
{
    // 게임매니저는 언제든지 어디서나 static 으로 접근할 수 있습니다.
    public ObjectFactory OBJFACTORY;
    
    //Scene Init State
    public bool bInitCalled = false;
    /// <summary>
    /// Read by PVPTimerEvent when the league countdown runs out: if true, the match is flagged to
    /// start; if false, the countdown restarts instead.
    /// </summary>
    public bool bPvPOPPLaadDone = false;
    /// <summary>
    /// Set when Update opens the league start, so the start page opens once per ready flag; the
    /// restart path of PVPTimerEvent clears it again.
    /// </summary>
    public bool bPvPStartCalled = false;
    /// <summary>
    /// Read by InvasionTimerEvent: if true at time-up, redaytoinvasion is raised; if false, the
    /// invasion countdown restarts.
    /// </summary>
    public bool bInvasionOPPLaadDone = false;
    /// <summary>
    /// Set at the start of the invasion block in Update and cleared at its end, and also cleared by
    /// the restart path of InvasionTimerEvent.
    /// </summary>
    public bool bInvasionCalled = false;
    /// <summary>
    /// Raised by InvasionTimerEvent when the opponent is loaded and the main scene is showing;
    /// Update starts the invasion from _invasionData and lowers it again.
    /// </summary>
    private bool redaytoinvasion = false;
    public bool bPartyInitCalled = false;
	
    /// <summary>
    /// NonSerialized keeps Unity from storing these public fields with the scene, so each run
    /// starts them at their declared values.
    /// </summary>
    [System.NonSerialized]
    public bool bBattleInitCalled = false;
    [System.NonSerialized]
    public bool bLoadingInitCalled = false;

    [System.NonSerialized]
    public bool IsReadyLoadData = false;

    /// <summary>
    /// The Unity null test also treats a destroyed component as null, so callers get a plain null
    /// rather than a dead reference.
    /// </summary>
    public InvasionTimerManager GetInvasionTimerManager()
    {
        if (m_kInvasionTimerMgr != null)
        {
            return m_kInvasionTimerMgr;
        }

        return null;
    }

    /// <summary>
    /// Same rule as GetInvasionTimerManager: a missing or destroyed PVPManager comes back as null.
    /// </summary>
    public PVPManager GetPVPManager()
    {
        if (m_kPvPMgr != null)
        {
            return m_kPvPMgr;
        }

        return null;
    }

    /// <summary>
    /// Update passes its AttackerName, party, PartyGuardianID and PartyGuardian_Lev to
    /// StageManager.Set_Invasion, so it must be filled before redaytoinvasion is acted on.
    /// </summary>
    public InvasionData _invasionData;

    // Network Player Data
    public bool bNetworkPlayerData = false;

    public bool bNetworkInvasionPlayerData = false;

    
    public GuardianID myPartyGuardianID;
    public int myPartyGuardian_Lev;
    //점령시의 OPP로 사용됨.
    public int   oppPartyidx;
    public GuardianID oppPartyGuardianID;
    public int oppPartyGuardian_Lev;


    // 생성된 모든 파티 작업 항목을 가진다.
    public List<PartyWorkManager> _partyMan;
    public List<WorkDataGetServerTime> _partyGetServerTime = new List<WorkDataGetServerTime>();

    public List<CharactorUI> party1 = new List<CharactorUI>();    //local
    public List<CharactorUI> party2 = new List<CharactorUI>();  //ai
    public List<CharactorUI> party2PVP = new List<CharactorUI>();  //ai

    public List<CharactorUI> InvasionEnemyCharactorList = new List<CharactorUI>();   // 점령전에서 상대가 누구냐?

    public bool bWaitingForServerData = true;
    public bool bWaitingForInvasionServerData = true;

    public int Player1_UnitCount = 0;
    public int Player2_UnitCount = 0;

    public bool MyteamNotDie = false;

    public string myPartyName = string.Empty;
    public string myPartyTalk = string.Empty;
    public string oppName = string.Empty;
    public List<LeagueItem> oppLeagueItems = new List<LeagueItem>();
	public int oppRanking = -1;
	public float oppElo = -1;
    public string oppPartyName = string.Empty;
    public string oppPartyTalk = string.Empty;


    /// <summary>
    /// One-shot switch: on the next Update the league countdown is set to 50 seconds and the flag
    /// turns itself off in the same frame.
    /// </summary>
    public bool _1minLeagueforTest = false;


    [System.NonSerialized]
    public bool bTierExamCheat;

    [System.NonSerialized]
    public bool bTrainingCheat;

    [System.NonSerialized]
    public bool bStudyCheat;

    [System.NonSerialized]
    public bool bExploreCheat;

    /// <summary>
    /// When Init resets the league countdown it uses 1 second instead of 300; when PVPTimerEvent
    /// restarts it, it uses 10 seconds instead of 300.
    /// </summary>
    [System.NonSerialized]
    public bool bShortLeagueTimer;
    /// <summary>
    /// Every reset of the invasion countdown, whether in OnLevelWasLoaded, Init, Update or
    /// InvasionTimerEvent, uses 10 seconds instead of 180 while this is set.
    /// </summary>
    [System.NonSerialized]
    public bool bShortInvasionTimer;

    [System.NonSerialized]
    public bool bInvulnerable;
    public ExamManager _examManager;
    /// <summary>
    /// Chooses what Update does once the league is ready: AutoStart confirms the start at once,
    /// PageShow opens the start page, and ButtonShow only plays the fanfare.
    /// </summary>
    public PvPStartType pvpStartType;    
    public DayTimeManager _daytimeMan;
    public CollectTaxTimeManager _collectTaxTimeMan;
    public RestoreTimerManager _restoreTimerMan;
    public AutoRestoreTimerManager _autoRestoreTimerMan;
    public KeyTimeManager _keytimeMan;
	public BanditTimerManager _banditTimerMan;
    private PlayerData _playerData;
    /// <summary>
    /// Created on a new GameObject of its own in Awake; OnDestroy destroys that GameObject.
    /// </summary>
    private InvasionTimerManager m_kInvasionTimerMgr;
    private PVPManager m_kPvPMgr;
    [System.NonSerialized]
    public string levelNameForQuit = "Title";

    DateTime prevLocalNowtime;
    DateTime LocalNowtime;
    public float bandittimer = 0.0f;
    /// <summary>
    /// before, after and RealTime_Tick step PlayerData.current_nowtime forward one whole second at
    /// a time; after is only ever set to 0, so a step happens once the tick reaches 1.
    /// </summary>
    int before;
    float RealTime_Tick = 0.0f;
    int after;
    
    /// <summary>
    /// Cached ScrollDefend node under the menu's top_Manager, found by Update on the first frame
    /// that "01 - Menu" exists.
    /// </summary>
    GameObject m_ScrollDefend;
    /// <summary>
    /// Frame time added up while protection is in the Second state; the countdown shown is 86400
    /// seconds minus this value.
    /// </summary>
    float InitScrollTimer = 0.0f;
    
    /// <summary>
    /// Makes Update start the HonorItemProtection coroutine at most once per GameMain; this private
    /// flag is only ever set to true.
    /// </summary>
    bool m_isInitServerTimeCheck = false;

    /// <summary>
    /// Set by the first Awake to run; any later GameMain sees it already taken and destroys itself.
    /// </summary>
    static GameMain Instance = null;
    public static GameMain instance {
        get {

            return Instance;
        }
    }

    /// <summary>
    /// Sets up the singleton and the plain-object timers, then initialises MDNetwork and
    /// SceneManager and creates the two manager components that need GameObjects.
    /// </summary>
    void Awake()
    {
        // PlayerData 를 넣어준다
        if (Instance == null)
        {
            Instance = this;

            // 각 Manager 들 모두 로드
            _examManager = new ExamManager();
            // _partyMan starts empty; each PartyWorkManager that is later added to it gets ticked
            // by Update every frame.
            _partyMan = new List<PartyWorkManager>();
            _daytimeMan = new DayTimeManager();
            _collectTaxTimeMan = new CollectTaxTimeManager();
            _banditTimerMan = new BanditTimerManager();
            _restoreTimerMan = new RestoreTimerManager();
            _autoRestoreTimerMan = new AutoRestoreTimerManager();
            _keytimeMan = new KeyTimeManager();
            // Day and key handlers are subscribed here, once per instance; the league, invasion
            // and bandit handlers are subscribed in Init instead.
            _daytimeMan.DayTimerEvent += new DayTimeManager.Callback_DayTimerEvent(DayTimeEvent);
            _keytimeMan.KeyTimerEvent += new KeyTimeManager.Callback_KeyTimerEvent(KeyTimerEvent);
            OBJFACTORY.InitFactoryUnits();

            DontDestroyOnLoad(gameObject);
        }
        // Unity's Destroy takes effect at the end of the frame, so a duplicate still runs the rest
        // of Awake and creates its own two manager objects, which its OnDestroy then removes.
        if (Instance != this)
        {
            // not necessary, but do not re-instance
            Destroy(gameObject);
        }

        if (OBJFACTORY == null)
        {
            Debug.LogError("GameMain OBJFACTORY is null");
        }

        //MDNetwork 초기화
        Singleton<MDNetwork>.Instance.Init();

        //씬 매니저 초기화
        Singleton<SceneManager>.Instance.Init();

        // These two managers are MonoBehaviours, so each one is added to a fresh GameObject; the
        // other timers are plain objects made with new.
        m_kInvasionTimerMgr = new GameObject().AddComponent<InvasionTimerManager>();
        m_kPvPMgr = new GameObject().AddComponent<PVPManager>();
    }

    /// <summary>
    /// Only the transition into pause does any work; resuming, when pauseStatus is false, changes
    /// nothing here.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("pauseStatus = " + pauseStatus);
        
        if (pauseStatus == true)
        {
            // runInBackground is turned on first. After that, if a battle is loaded and its
            // ClCamera is active, the in-game pause page is opened through
            // GamePause_Event.OnPause.
            Application.runInBackground = true;
            if (GameObject.Find("InGame Root"))
            {
                // The nodes are found by their child names step by step; FindChild returns null
                // when a name is missing, so renaming any node in this path breaks the chain.
                var battleuiCamera = GameObject.Find("InGame Root").transform.FindChild("BattleProto03").FindChild("ClCamera");
                bool battleuicameraactive = battleuiCamera.gameObject.activeSelf;
                if (battleuicameraactive)
                {
                    var pause = GameObject.Find("BattleProto03").transform.FindChild("BattleUI").FindChild("Camera").FindChild("Anchor").FindChild("Pause");
                    pause.GetComponent<GamePause_Event>().OnPause();
                }
            }
        }
    }

    public void OnApplicationQuit()
    {
        Debug.Log("[APPLICATION - GameMain] - OnApplicationQuit");
    }
    
    /// <summary>
    /// Level index 1 is treated as the Title scene. An invasion countdown still at zero is seeded
    /// there, to 180 seconds or 10 with bShortInvasionTimer, so it already runs when the lobby is
    /// first entered.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == 1) // Title Scene Loaded
        {
            if (m_kInvasionTimerMgr != null && m_kInvasionTimerMgr.Seconds == 0.0f)
            {
                if (bShortInvasionTimer)
                {
                    m_kInvasionTimerMgr.Seconds = 10.0f;
                }
                else
                {
                    m_kInvasionTimerMgr.Seconds = 180.0f;
                }
            }

            if (_banditTimerMan != null && m_kInvasionTimerMgr.Seconds == 0.0f)
            {
                m_kInvasionTimerMgr.Seconds = 180.0f;
            }
        }
    }

    /// <summary>
    /// Prepares every timer that Update ticks. The league, day, key, invasion and bandit countdowns
    /// are reset only when they sit at zero, so a countdown already running survives a repeat call.
    /// Event handlers are added with += on each call.
    /// </summary>
    void Init()
    {
        bInitCalled = true;

        _playerData = PlayerData.instance;
        
        // PVP manager
        m_kPvPMgr.Init();
        // A league already flagged as ready keeps its zero countdown, so the pending start is not
        // lost. Otherwise the countdown restarts at 300 seconds (1 with bShortLeagueTimer), and
        // the 2 minute, 1 minute and 10 second warning flags are cleared so they can fire again.
        if (m_kPvPMgr.Seconds == 0.0f && !PlayerData.instance.redaytoleague)
        {
            if (bShortLeagueTimer)
            {
                m_kPvPMgr.Seconds = 1.0f;
            }
            else
            {
                m_kPvPMgr.Seconds = 300.0f;
            }
            m_kPvPMgr.bevent_2min = false;
            m_kPvPMgr.bevent_1min = false;
            m_kPvPMgr.bevent_10sec = false;

            if (LeagueNoticeBar.instance != null)
            {
                LeagueNoticeBar.instance.ReSet();
            }
        }
        m_kPvPMgr.PVPTimeUpEvent += new PVPManager.Callback_PVPTimerEvent(PVPTimerEvent);
        m_kPvPMgr.PVPTimerLeftEvent += new PVPManager.Callback_PVPTimerLeftEvent(PVPTimerLeftEvent);


        // The day and key managers are initialised only when their countdown is at zero, so one
        // that is running carries on.
        if (_daytimeMan.Seconds == 0.0f)
        {
            _daytimeMan.Init();
        }

        if (_keytimeMan.Seconds == 0.0f)
        {
            _keytimeMan.Init();
        }

        // Invasion manager
        if (m_kInvasionTimerMgr == null)
        {
            // With no invasion manager, Init ends here, and the bandit timer, the restore timers,
            // the promotion poll and the inventory loop below are not set up.
            return;
        }

        m_kInvasionTimerMgr.Initalize();
        if (m_kInvasionTimerMgr.Seconds == 0.0f)
        {
            if (bShortInvasionTimer)
            {
                m_kInvasionTimerMgr.Seconds = 10.0f;
            }
            else
            {
                m_kInvasionTimerMgr.Seconds = 180.0f;
            }
        }
        m_kInvasionTimerMgr.InvasionTimerEvent += new InvasionTimerManager.Callback_InvasionTimerEvent(InvasionTimerEvent);

        // Bandit
        _banditTimerMan.Init();
        // A bandit countdown left at zero after Init starts from 300 seconds.
        if (_banditTimerMan.Seconds == 0.0f)
        {
            _banditTimerMan.Seconds = 300.0f;
        }
        _banditTimerMan.BanditTimerEvent += new BanditTimerManager.Callback_BanditTimerEvent(BanditTimerEvent);

		_restoreTimerMan.Init();
        _autoRestoreTimerMan.Init();


        // The promotion check runs 1 second after Init and then every 3000 seconds, which is 50
        // minutes. A bonus hour can therefore be noticed late or missed. Init runs again each time
        // the lobby is entered through the Loading scene, so the earlier repeat is cancelled first.
        CancelInvoke("TimeEventPromotionUpdate");
        InvokeRepeating("TimeEventPromotionUpdate", 1, 3000);

        // This loop never ends. The copy a previous Init started is stopped, so only one runs.
        StopCoroutine("CheckInventory");
        StartCoroutine("CheckInventory");

    }

    /// <summary>
    /// Runs for as long as GameMain lives, checking five times a second whether the stacked
    /// inventory has grown beyond its pages and, if it has, opening the inventory editor from the
    /// main menu.
    /// </summary>
    IEnumerator CheckInventory()
    {
        while (true)
        {
            // 상점을 진입을 한다면 인벤토리의 사용자가 있을수 있기에 인벤을 재계산시키지 않는다.
            if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main &&
                PlayerData.instance.stackitem_showing == false &&
                PlayerData.instance.stackunit_showing == false &&
                PlayerData.instance.partyActMode == false &&
                PlayerData.instance.partyEditorMode == false &&
                PlayerData.instance.partyDismissMode == false &&
                PlayerData.instance.stageinfoMode == false &&
                PlayerData.instance.itemEditMode == false &&
                PlayerData.instance.machinemode == false &&
                PlayerData.instance.unitsearchmode == false &&
                PlayerData.instance.workdonemode == false &&
                PlayerData.instance.tutorialmode == false &&
                PlayerData.instance.exammode == false &&
                PlayerData.instance.DayChancemode == false &&
                PlayerData.instance.itemRemoveMode == false &&
                PlayerData.instance.CareerChoicemode == false &&
                PlayerData.instance.levelupUnitmode == false &&
                PlayerData.instance.TutorialRewordmode == false &&
                PlayerData.instance.unitsearchplacemode == false &&
                PlayerData.instance.RandomSlotmode == false && 
                PlayerData.instance.FinancialTroublemode == false &&
                PlayerData.instance.Personainfomode == false &&
                PlayerData.instance.Reportmode == false &&
                PlayerData.instance.PartyNameChange == false &&
                PlayerData.instance.Storemode == false &&
                PlayerData.instance.Achivementmode == false &&
                PlayerData.instance.GuardianManagermode == false &&
                PlayerData.instance.LeagueInfomode == false &&
                PlayerData.instance.Cutain_Close == false &&
                PlayerData.instance.FriendManagermode == false &&
                PlayerData.instance.RankManagermode == false &&
                PlayerData.instance.LeagueDefineInfomode == false &&
                PlayerData.instance.LeagueTierUpConfirmmode == false &&
                PlayerData.instance.ServerGiftmode == false &&
                PlayerData.instance.DailyRewardmode == false &&
                PlayerData.instance.Setupmode == false &&
                PlayerData.instance.InvasionListmode == false &&
                PlayerData.instance.PVPListmode == false &&
                PlayerData.instance.bItemMixMode == false)
            {
                // The list is rebuilt only while the main scene is showing and every listed mode
                // flag is false; if any panel is open, the pass is skipped until the next 0.2
                // second tick.
                List<ItemUI> itemList = new List<ItemUI>();
                foreach (var item in PlayerData.instance.Have_inventory.item)
                {
                    item.m_iCount = 1;
                    // 매턴 리어셋을 거쳐오기 때문에 1로 해서 넣어준 뒤 아래서 계산함.
                    if ((int)item.itemID > 2000 && (int)item.itemID < 2021) // 스크롤 종류
                    {
                        // Scrolls (ID 2001 to 2020) stack by ID and star. Three scrolls with ID
                        // 2005 and star 2 become one entry whose first item gets m_iCount 3; the
                        // list holds the inventory's own items, so that count stays on them.
                        var foundItem =
                            itemList.Find(
                                t => t.itemID.Equals(item.itemID) && t.star.Equals(item.star));
                        if (foundItem != null)
                            foundItem.m_iCount++;
                        else
                            itemList.Add(item);
                    }
                    else
                        itemList.Add(item);
                }

                // Each page holds 16 entries, so with 2 pages the limit is 32, and a 33rd stacked
                // entry makes the menu open the inventory editor.
                int pageCount = 16;
                int maximumItems = pageCount * PlayerData.instance.Have_inventory.m_iPageNum;
                if (itemList.Count > maximumItems)
                {
                    GameObject.Find("01 - Menu").GetComponent<Main>().OnInvenEdit();
                }
            }

            // Every pass waits 0.2 seconds, whether or not it checked anything.
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Clears all four promotion strings and the icon, then sets the bonus for the current hour of
    /// the device clock (DateTime.Now, not PlayerData.current_nowtime). A bonus stays set until the
    /// next run after its hour ends, which can be up to 3000 seconds later.
    /// </summary>
    void TimeEventPromotionUpdate()
    {
        PlayerData.instance.m_TimeEventPromotion_Essence = string.Empty;
        PlayerData.instance.m_TimeEventPromotion_Tranning = string.Empty;
        PlayerData.instance.m_TimeEventPromotion_StarFall = string.Empty;
        PlayerData.instance.m_TimeEventPromotion_TreasureBoxAdd = string.Empty;

        DateTime nowtime = System.DateTime.Now;
        int itime = nowtime.Hour;
        
        var icon_topmanagerEventPromotion = GameObject.Find("01 - Menu").transform.FindChild("top_Manager");
        var mini_EventPromotion = icon_topmanagerEventPromotion.FindChild("EventPromotion").GetComponent<EventPromotion>();
        mini_EventPromotion.SetIconSwitch("none");

        // DayOfWeek numbers Sunday 0 through Saturday 6, so this range is Monday to Friday, and
        // the else-if below covers exactly the weekend.
        if (nowtime.DayOfWeek >= DayOfWeek.Monday && nowtime.DayOfWeek <= DayOfWeek.Friday)
        {
            // Hour is a whole number, so 8 to 10 covers 08:00 up to 09:59.
            if (itime >= 8 && itime < 10)
            {
                // 에센스 * 1.5
                PlayerData.instance.m_TimeEventPromotion_Essence = "1.5";
                mini_EventPromotion.SetIconSwitch("essence");
                Debug.Log("08:00 ~ 10:00 : essence [bonus] 1.5");
            }
            else if (itime >= 12 && itime < 13)
            {
                // 점심 보상 key + 30
                Singleton<MDNetwork>.Instance.WebRequestTimeEventCheck();
                mini_EventPromotion.SetIconSwitch("none");
                Debug.Log("12:00 ~ 13:00 : login [present] key +30");
            }
            else if (itime >= 15 && itime < 16)
            {
                // 수행 * 1.5
                PlayerData.instance.m_TimeEventPromotion_Tranning = "1.5";
                mini_EventPromotion.SetIconSwitch("training");
                Debug.Log("15:00 ~ 16:00 : tranning [bonus] 1.5");
            }
            else if (itime >= 19 && itime < 20)
            {
                // 저녁 보상 key + 30
                Singleton<MDNetwork>.Instance.WebRequestTimeEventCheck();
                mini_EventPromotion.SetIconSwitch("none");
                Debug.Log("19:00 ~ 20:00 : login [present] key +3");
            }
            else if (itime >= 22 && itime < 23)
            {
                // 10초마다 1씩 증가하는 별똥특성 * 1.5
                PlayerData.instance.m_TimeEventPromotion_StarFall = "1.5";
                mini_EventPromotion.SetIconSwitch("starfall");
                Debug.Log("15:00 ~ 16:00 : tranning [bonus] 1.5");
            }
        }
        else if (nowtime.DayOfWeek == DayOfWeek.Saturday || nowtime.DayOfWeek == DayOfWeek.Sunday)
        {
            if (itime >= 11 && itime < 12)
            {
                // 점심 보상 key + 50
                Singleton<MDNetwork>.Instance.WebRequestTimeEventCheck();
                mini_EventPromotion.SetIconSwitch("none");
                Debug.Log("11:00 ~ 12:00 : login [present] key +50");
            }
            else if (itime >= 18 && itime < 21)
            {
                // This window only resets the icon; it sets no promotion value and makes no server
                // call.
                mini_EventPromotion.SetIconSwitch("none");

                Debug.Log("18:00 ~ 21:00 : login [present] treasure box +2");
            }
            else if (itime >= 22 && itime < 24)
            {
                // 캐릭터 강화 이용권 +1
                Singleton<MDNetwork>.Instance.WebRequestTimeEventCheck();
                mini_EventPromotion.SetIconSwitch("none");
                Debug.Log("22:00 ~ 24:00 : login [present] character upgrade ticket +1 ");
            }
        }
    }

    void Start()
    {
    }


    /// <summary>
    /// The Unity bool test skips a manager whose GameObject is already destroyed, so calling
    /// Destroy on it again is avoided.
    /// </summary>
    void OnDestroy()
    {
        if (m_kInvasionTimerMgr)
        {
            Destroy(m_kInvasionTimerMgr.gameObject);
        }

        if (m_kPvPMgr)
        {
            Destroy(m_kPvPMgr.gameObject);
        }

        Debug.Log("[GameMain] OnDestroy()");
    }

    /// <summary>
    /// Counts down what remains of a 24 hour protection window, measured from server time, and
    /// writes it to exam_timerlabel once a second; when the window has run out, protection is set
    /// to None and the indicator is hidden.
    /// </summary>
    IEnumerator  HonorItemProtection()
    {
        UILabel label = m_ScrollDefend.transform.FindChild("exam_timerlabel").GetComponent<UILabel>();

        // gst is the number of seconds CommonUtil.GetSeverTime returns for m_ScrollGuardTime, and
        // the time left is one day, 86400 seconds, minus that.
        double gst = CommonUtil.GetSeverTime(PlayerData.instance.m_ScrollGuardTime);

        double ts = 86400d - gst;

        TimeSpan CurrentTs = TimeSpan.FromSeconds(ts);
        TimeSpan ts1 = TimeSpan.FromSeconds(gst);
        // dt carries gst as a plain tick count. Each loop adds one second and reads it back as
        // seconds, so after n loops the time left is 86400 - gst - n.
        DateTime dt = new DateTime(ts1.Ticks);

        while (CurrentTs.TotalSeconds > 0)
        {

            // The wait comes first, so the label shows the value from the step before: with gst
            // 86000 the first text, after one second, is 00:06:40, then 00:06:39.
            yield return new WaitForSeconds(1f);

            string ss = String.Format("{0:D2}:{1:D2}:{2:D2}", CurrentTs.Hours, CurrentTs.Minutes, CurrentTs.Seconds );
            label.text = ss;
            
            dt = dt.AddSeconds(1);
            TimeSpan ts2 = TimeSpan.FromTicks(dt.Ticks);
            ts = 86400d - ts2.TotalSeconds;

            CurrentTs = TimeSpan.FromSeconds(ts);
        }

        // If gst is already above 86400, the loop never runs, every component of the negative span
        // passes this test, and protection is switched off at once.
        if (CurrentTs.Hours <= 0 && CurrentTs.Minutes <= 0 && CurrentTs.Seconds <= 0)
        {
            PlayerData.instance.isHonorItemProtection = HonorItemProtectionType.HonorItemProtection_None;
            m_ScrollDefend.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// HonorItemProtection 판단은 여기서 
    /// 시간이 흘러서 OFF 하고나 또는 중간중간에 계산해서 flag 확인후 OFF 
    /// </summary>
    void Update()
    {
        // Until the menu exists m_ScrollDefend stays null, and the Show state just waits for it.
        if (GameObject.Find("01 - Menu") && m_ScrollDefend == null)
        {
            m_ScrollDefend = GameObject.Find("01 - Menu").transform.FindChild("top_Manager").FindChild("ScrollDefend").gameObject;
        }

        // The Show state starts the server-time countdown once and stays Show until that coroutine
        // sets None.
        if (PlayerData.instance.isHonorItemProtection == HonorItemProtectionType.HonorItemProtection_Show)
        {
            if (m_ScrollDefend != null && !m_isInitServerTimeCheck)
            {
                m_ScrollDefend.gameObject.SetActive(true);
                StartCoroutine(HonorItemProtection());
                m_isInitServerTimeCheck = true;
            }
        }
        else if (PlayerData.instance.isHonorItemProtection == HonorItemProtectionType.HonorItemProtection_Second)
        {
            // The Second state counts down locally from a full day using frame time, refreshing
            // the label on every frame.
            m_ScrollDefend.gameObject.SetActive(true);
            
            UILabel label = m_ScrollDefend.transform.FindChild("exam_timerlabel").GetComponent<UILabel>();
            
            InitScrollTimer += Time.deltaTime;
            double ts = 86400d - InitScrollTimer;
            TimeSpan CurrentTs = TimeSpan.FromSeconds(ts);
            
            string ss = String.Format("{0:D2}:{1:D2}:{2:D2}", CurrentTs.Hours, CurrentTs.Minutes, CurrentTs.Seconds );
            label.text = ss;

            if (CurrentTs.Hours <= 0 && CurrentTs.Minutes <= 0 && CurrentTs.Seconds <= 0)
            {
                PlayerData.instance.isHonorItemProtection = HonorItemProtectionType.HonorItemProtection_None;
                m_ScrollDefend.gameObject.SetActive(false);
            }
        }
        else
        {
            // Any other state, None included, is forced to None on each frame and the indicator is
            // hidden.
            PlayerData.instance.isHonorItemProtection = HonorItemProtectionType.HonorItemProtection_None;
            if (m_ScrollDefend != null)
            {
                m_ScrollDefend.gameObject.SetActive(false);
            }
        }

        if (_banditTimerMan != null)
        {
            // bandittimer mirrors the bandit countdown every frame.
            bandittimer = _banditTimerMan.Seconds;
        }

        if (PlayerData.instance.Load_LastRealDate_Done)
        {
            // The check runs before this frame's deltaTime is added, and any leftover fraction is
            // dropped. For example, a tick of 0.98 plus a 0.05 frame gives 1.03 on the next frame;
            // one second is added, and the tick restarts from 0.
            before = (int)RealTime_Tick;
            if (before != after)
            {
                PlayerData.instance.current_nowtime = PlayerData.instance.current_nowtime.AddSeconds(1);
                // nowdate is the advanced clock written as 14 digits in yyyyMMddHHmmss order.
                PlayerData.instance.nowdate = string.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", PlayerData.instance.current_nowtime.Year, PlayerData.instance.current_nowtime.Month, PlayerData.instance.current_nowtime.Day, PlayerData.instance.current_nowtime.Hour, PlayerData.instance.current_nowtime.Minute, PlayerData.instance.current_nowtime.Second);
                before = 0;
                after = 0;
                RealTime_Tick = 0.0f;
            }
            RealTime_Tick += Time.deltaTime;
        }

        if (_1minLeagueforTest == true)
        {
            _1minLeagueforTest = false;
            m_kPvPMgr.Seconds = 50.0f;
        }

        // The chance card is checked in offline play, or in network play once LOGGEDIN is true.
        if (instance.bNetworkPlayerData == false ||
            (instance.bNetworkPlayerData == true && PlayerData.instance.LOGGEDIN == true))
        {
            Check_realDayChange();
        }

        // Title, Loading and Cutscene end Update here, before the main-scene checks and the timer
        // ticks.
        if (Application.loadedLevelName == "Title")
        {
            return;
        }

        if (Application.loadedLevelName == "Loading")
        {
            return;
        }

        if (Application.loadedLevelName == "Cutscene")
        {
            return;
        }

        // 해당 씬일때만 게임 업데이트 체크를 한다.
        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
        {
            // Name Input Scene 에서 로딩된 경우
            if (bInitCalled == false)
            {
                Init();
                bLoadingInitCalled = false;
            }

            // PVP Start
            if (PlayerData.instance.redaytoleague == true && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main
                && bPvPStartCalled == false)
            {
                bWaitingForServerData = true;
                if (PlayerData.instance.stackitem_showing == false &&
                    PlayerData.instance.stackunit_showing == false &&
                    PlayerData.instance.partyActMode == false &&
                    PlayerData.instance.partyEditorMode == false &&
                    PlayerData.instance.partyDismissMode == false &&
                    PlayerData.instance.stageinfoMode == false &&
                    PlayerData.instance.itemEditMode == false &&
                    PlayerData.instance.machinemode == false &&
                    PlayerData.instance.unitsearchmode == false &&
                    PlayerData.instance.workdonemode == false &&
                    PlayerData.instance.tutorialmode == false &&
                    PlayerData.instance.exammode == false &&
                    PlayerData.instance.DayChancemode == false &&
                    PlayerData.instance.itemRemoveMode == false &&
                    PlayerData.instance.CareerChoicemode == false &&
                    PlayerData.instance.levelupUnitmode == false &&
                    PlayerData.instance.TutorialRewordmode == false &&
                    PlayerData.instance.unitsearchplacemode == false &&
                    PlayerData.instance.RandomSlotmode == false &&
                    PlayerData.instance.FinancialTroublemode == false &&
                    PlayerData.instance.Personainfomode == false &&
                    PlayerData.instance.Reportmode == false &&
                    PlayerData.instance.PartyNameChange == false &&
                    PlayerData.instance.Storemode == false &&
                    PlayerData.instance.Achivementmode == false &&
                    PlayerData.instance.GuardianManagermode == false &&
                    PlayerData.instance.LeagueInfomode == false &&
                    PlayerData.instance.Cutain_Close == false &&
                    PlayerData.instance.FriendManagermode == false &&
                    PlayerData.instance.RankManagermode == false &&
                    PlayerData.instance.LeagueDefineInfomode == false &&
                    PlayerData.instance.LeagueTierUpConfirmmode == false &&
                    PlayerData.instance.ServerGiftmode == false &&
                    PlayerData.instance.DailyRewardmode == false &&
                    PlayerData.instance.Setupmode == false &&
                    PlayerData.instance.InvasionListmode == false &&
                    PlayerData.instance.PVPListmode == false &&
                    PlayerData.instance.ChallengeMode == false &&
					PlayerData.instance.pvp_Enable)
                {
                    // Any pending exam notice with less than one second left holds the league
                    // start back. bPvPStartCalled stays false, so the start is tried again on the
                    // next frame.
                    bool bExamLeftNoticeClear = true;
                    if (NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
                    {
                        List<Notice> leftNotices = NoticeLists.instance.Get_LeftExamNotice();
                        for (int i = 0; i < leftNotices.Count; i++)
                        {
                            Notice leftNotice = leftNotices[i];
                            if (leftNotice.ExamNotice_seconds < 1)
                            {
                                bExamLeftNoticeClear = false;
                            }
                        }
                    }
                    if (bExamLeftNoticeClear)
                    {
                        // 문제가 없다면 호출
                        if (pvpStartType == PvPStartType.AutoStart)
                        {
                            bPvPStartCalled = true;
                            if (PlayerData.instance.SubUI == null)
                            {
                                // SubUI is found by name the first time it is needed and cached on
                                // PlayerData for later lookups.
                                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
                            }
                            PvPStart PvPStart = Utilities.Find(PlayerData.instance.SubUI.transform, "00 - PvPStart").GetComponent<PvPStart>();
                            PvPStart.gameObject.SetActiveRecursively(true);
                            PvPStart.Yes_Confirm();
                            SoundManager.instance.PlaySEAudioProcess(PvPStart.PVP_Fanfare, true);
                        }
                        else if (pvpStartType == PvPStartType.PageShow)
                        {
                            bPvPStartCalled = true;
                            if (PlayerData.instance.SubUI == null)
                            {
                                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
                            }
                            PvPStart PvPStart = Utilities.Find(PlayerData.instance.SubUI.transform, "00 - PvPStart").GetComponent<PvPStart>();
                            PvPStart.gameObject.SetActiveRecursively(true);
                            PvPStart.OnOpen();
                            SoundManager.instance.PlaySEAudioProcess(PvPStart.PVP_Fanfare, true);
                        }
                        else if (pvpStartType == PvPStartType.ButtonShow)
                        {
                            bPvPStartCalled = true;
                            if (PlayerData.instance.SubUI == null)
                            {
                                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
                            }
                            PvPStart PvPStart = Utilities.Find(PlayerData.instance.SubUI.transform, "00 - PvPStart").GetComponent<PvPStart>();
                            SoundManager.instance.PlaySEAudioProcess(PvPStart.PVP_Fanfare, true);
                        }
                    }
                }
            }

            // Invasion Start
            if (redaytoinvasion == true && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main && bInvasionCalled == false)
            {
                // The countdown is restarted below, at 180 seconds or 10 with bShortInvasionTimer,
                // for the next round, and both flags are lowered at the end.
                bWaitingForInvasionServerData = true;
                bInvasionCalled = true;
                GameObject inGame = Singleton<SceneManager>.Instance.GetScene("InGame Root");
                StageManager stageManager = inGame.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();

				// GetComponent gives null when the component is absent; the error is logged and
				// Update ends for this frame, skipping the timer ticks below.
				if(stageManager == null)
				{
                    Debug.LogError("Not Found Nod : InGame Root/00 - Table/StageManager");
                    return;
                }

                stageManager.Set_Invasion(_invasionData.AttackerName, _invasionData.party, _invasionData.PartyGuardianID, _invasionData.PartyGuardian_Lev);

                if (bShortInvasionTimer == true)
                {
                    m_kInvasionTimerMgr.Seconds = 10.0f;
                }
                else
                {
                    m_kInvasionTimerMgr.Seconds = 180.0f;
                }

                redaytoinvasion = false;
                bInvasionCalled = false;
            }
        }

        // 로딩 Scene 일때의 처리만 한다.
        if (Application.loadedLevelName == "Loading")
        {
            // 로딩씬이 두번 불리기 때문에 두번째 불릴때만 초기화 한다.
            if ((bLoadingInitCalled == false) || instance.bNetworkPlayerData)
            {
                OBJFACTORY.ClearObjectFactory();
                bBattleInitCalled = false;
            	bInitCalled = false;
                bPvPStartCalled = false;
                bLoadingInitCalled = true;
			}
        }

        // The exam, league, bandit, key, invasion and restore timers tick every frame here. The
        // day and tax timers tick only while an InGame Root exists with its PausePage hidden, so
        // pausing a battle freezes the day cycle.
        if (Application.loadedLevelName != "Title" && Application.loadedLevelName != "Loading")
        {
            _examManager.OnUpdate(Time.deltaTime);
            m_kPvPMgr.OnUpdate(Time.deltaTime);


            _banditTimerMan.OnUpdate(Time.deltaTime);

            _keytimeMan.OnUpdate(Time.deltaTime);
            m_kInvasionTimerMgr.OnUpdate(Time.deltaTime);
            if (GameObject.Find("InGame Root"))
            {
                var BattleUI = GameObject.Find("InGame Root").transform.FindChild("BattleProto03").transform.FindChild("BattleUI").FindChild("Camera").FindChild("Anchor").FindChild("PausePage").gameObject;
                if (!BattleUI.gameObject.activeSelf)
                {
                    _daytimeMan.OnUpdate(Time.deltaTime);
                    _collectTaxTimeMan.OnUpdate(Time.deltaTime);
                }
            }
            _restoreTimerMan.OnUpdate(Time.deltaTime);
        }

        // 부대의 움직임과는 상관없는 모든 움직임을 파악하기 위해
        // PartyManager 의 프리업데이트 타임을 추가
        if (PlayerData.instance != null && PlayerData.instance._PartyManager != null)
        {
            PlayerData.instance._PartyManager.PreUpdate(Time.deltaTime);
        }

        // _partyMan is created in Awake, so this loop only iterates whatever work managers have
        // been added since.
        foreach (PartyWorkManager item in _partyMan)
        {
            item.OnUpdate(Time.deltaTime);
        }
    }

    /// <summary>
    /// Handler for PVPManager.PVPTimeUpEvent. With the opponent loaded and the main scene showing,
    /// it raises redaytoleague for Update; loaded but in another scene, it does nothing. Otherwise
    /// the countdown restarts at 300 seconds (10 with bShortLeagueTimer), the 2 and 1 minute
    /// warnings are cleared, and any pending start is cancelled.
    /// </summary>
    public void PVPTimerEvent()
    {
        if (bPvPOPPLaadDone)
        {
            if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
            {
                PlayerData.instance.redaytoleague = true;
            }
        }
        else
        {
            bWaitingForServerData = true;
            if (LeagueNoticeBar.instance != null)
            {
                LeagueNoticeBar.instance.ReSet();
            }

            if (bShortLeagueTimer == true)
            {
                m_kPvPMgr.Seconds = 10.0f;
            }
            else
            {
                m_kPvPMgr.Seconds = 300.0f;
            }

            m_kPvPMgr.bevent_2min = false;
            m_kPvPMgr.bevent_1min = false;

            PlayerData.instance.redaytoleague = false;
            bPvPStartCalled = false;
        }
    }

    /// <summary>
    /// Passes the seconds left to the PvPEventTimer under the menu's PlayerInfo node; outside the
    /// main scene the value is dropped.
    /// </summary>
    public void PVPTimerLeftEvent(float seconds)
    {
        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
        {
            GameObject uiMenu = Singleton<SceneManager>.Instance.GetScene<SceneInGame>().GetUIMenu();
            PvPEventTimer pvpTimeUI = uiMenu.transform.Find("PlayerInfo/pvp_event_timer").GetComponent<PvPEventTimer>();
            pvpTimeUI.Set(seconds);
        }
    }

    /// <summary>
    /// Handler for InvasionTimerEvent. It follows the league pattern: with the opponent loaded in
    /// the main scene, it raises redaytoinvasion; if the opponent has not loaded, it restarts the
    /// 180 second countdown (10 with bShortInvasionTimer) and clears both start flags.
    /// </summary>
    public void InvasionTimerEvent()
    {
        if (bInvasionOPPLaadDone)
        {
            if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
            {
                redaytoinvasion = true;
            }
        }
        else
        {
            bWaitingForInvasionServerData = true;
            if (bShortInvasionTimer == true)
            {
                m_kInvasionTimerMgr.Seconds = 10.0f;
            }
            else
            {
                m_kInvasionTimerMgr.Seconds = 180.0f;
            }

            redaytoinvasion = false;
            bInvasionCalled = false;
        }
    }

	/// <summary>
	/// Outside the main scene nothing changes, the bandit countdown included. In the main scene it
	/// either starts a bandit raid or restarts the 300 second wait.
	/// </summary>
	public void BanditTimerEvent()
	{
        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
        {
            // Random.Range with float bounds includes both ends, so rand < 0.3 starts a raid about
            // 30% of the time, and the other 70% only restart the countdown.
            float rand = UnityEngine.Random.Range(0.0f, 1.0f);
			if(rand < 0.3f)
			{
                //도적 발생
                _banditTimerMan._WhereBandit = DungeonID.Dungeon_1;
                
                PlayerData.instance.BanditOutbreak = true;
                PlayerData.instance.BanditNoticeCheck = false;
				
                _banditTimerMan.Seconds = 300f;

                RewardWindow.instance.Set(RewardType.Bandit, Localization.instance.Get("bandit_title_rewardwindow"));
                if (bNetworkPlayerData) PlayerData.instance.BanditTime_Save_NET();	// the raid is kept (Save_NET, which also sends it, has no caller)

                GameObject inGame = Singleton<SceneManager>.Instance.GetScene("InGame Root");
                DungeonManager dungeonManager = inGame.transform.Find("00 - Table/DungeonManager").GetComponent<DungeonManager>();

				// When the DungeonManager is missing, the raid has already been recorded and saved
				// before this return; only the tutorial zoom and the dungeon rebuild are skipped.
				if(dungeonManager == null)
				{
                    Debug.LogError("Not Found Nod : InGame Root/00 - Table/DungeonManager");
                    return;
                }
                
                // The Event_82 tutorial and the camera zoom run only after the bandit tutorial is
                // done and with no mode flag set; otherwise a log line is written. The dungeon
                // list is rebuilt either way.
                if (PlayerData.instance.BanditTutorialDone)
                {
                    if (PlayerData.instance.stackitem_showing == false &&
                    PlayerData.instance.stackunit_showing == false &&
                    PlayerData.instance.partyActMode == false &&
                    PlayerData.instance.partyEditorMode == false &&
                    PlayerData.instance.partyDismissMode == false &&
                    PlayerData.instance.stageinfoMode == false &&
                    PlayerData.instance.itemEditMode == false &&
                    PlayerData.instance.machinemode == false &&
                    PlayerData.instance.unitsearchmode == false &&
                    PlayerData.instance.workdonemode == false &&
                    PlayerData.instance.tutorialmode == false &&
                    PlayerData.instance.exammode == false &&
                    PlayerData.instance.DayChancemode == false &&
                    PlayerData.instance.itemRemoveMode == false &&
                    PlayerData.instance.CareerChoicemode == false &&
                    PlayerData.instance.levelupUnitmode == false &&
                    PlayerData.instance.TutorialRewordmode == false &&
                    PlayerData.instance.unitsearchplacemode == false &&
                    PlayerData.instance.RandomSlotmode == false &&
                    PlayerData.instance.FinancialTroublemode == false &&
                    PlayerData.instance.Personainfomode == false &&
                    PlayerData.instance.Reportmode == false &&
                    PlayerData.instance.PartyNameChange == false &&
                    PlayerData.instance.Storemode == false &&
                    PlayerData.instance.Achivementmode == false &&
                    PlayerData.instance.GuardianManagermode == false &&
                    PlayerData.instance.LeagueInfomode == false &&
                    PlayerData.instance.Cutain_Close == false &&
                    PlayerData.instance.FriendManagermode == false &&
					PlayerData.instance.RankManagermode == false &&
                    PlayerData.instance.LeagueDefineInfomode == false &&
                    PlayerData.instance.LeagueTierUpConfirmmode == false &&
                    PlayerData.instance.ServerGiftmode == false &&
                    PlayerData.instance.DailyRewardmode == false &&
                    PlayerData.instance.Setupmode == false &&
                    PlayerData.instance.InvasionListmode == false &&
                    PlayerData.instance.PVPListmode == false)
                    {
						UnityEngine.Debug.Log("Event_82_tutorial Start");
                        PlayerData.instance.tutorial_doneIdx[102] = 0;
                        TutorialManager.instance.gameObject.SetActiveRecursively(true);
                        TutorialManager.instance.Set(TutorialType.Event_82, 0);

                        iTween.Stop(Main_MainCamea.instance.gameObject);
                        DungeonID dungeonID = DungeonID.Start;
                        dungeonID = _banditTimerMan._WhereBandit;

                        GameObject obj = null;
                        // obj stays null if no DungeonUI has the bandit's dungeon_idx.
                        foreach (DungeonUI _dungeonUI in dungeonManager.dungeons)
                        {
                            if (_dungeonUI.dungeon_idx == dungeonID)
                            {
                                obj = _dungeonUI.gameObject;
                                break;
                            }
                        }
                        PlayerData.instance.firstzoomin = false;
						dungeonManager.Set_DungeonZoom(obj);				
					}
                    else
                    {
						UnityEngine.Debug.Log("Event_82_tutorial Try Start But Otherthing Doing");
					}
                }
                dungeonManager.Rebuild();
            }
            else
            {
                _banditTimerMan.Seconds = 300f;
            }
        }
	}

    /// <summary>
    /// Handler for the day timer's event. When the day timer has not been clicked, it only hides
    /// the description. In the main scene with no mode flag set, it opens the mini report and saves
    /// the tax collection time. Otherwise, in another scene or with a panel open, it settles the
    /// day at once: tax with its bonuses and penalty, minus salary, the TopCEO achievement, a reset
    /// of the counters and a 300 second restart.
    /// </summary>
    public void DayTimeEvent()
    {
        if (!Singleton<DaytimerManager>.Instance.m_isDayTimerClick)
        {
            Singleton<DaytimerManager>.Instance.desc.gameObject.SetActive(false);
            return;
        }

        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
        {
            if (PlayerData.instance.stackitem_showing == false &&
                PlayerData.instance.stackunit_showing == false &&
                PlayerData.instance.partyActMode == false &&
                PlayerData.instance.partyEditorMode == false &&
                PlayerData.instance.partyDismissMode == false &&
                PlayerData.instance.stageinfoMode == false &&
                PlayerData.instance.itemEditMode == false &&
                PlayerData.instance.machinemode == false &&
                PlayerData.instance.unitsearchmode == false &&
                PlayerData.instance.workdonemode == false &&
                PlayerData.instance.tutorialmode == false &&
                PlayerData.instance.exammode == false &&
                PlayerData.instance.DayChancemode == false &&
                PlayerData.instance.itemRemoveMode == false &&
                PlayerData.instance.CareerChoicemode == false &&
                PlayerData.instance.levelupUnitmode == false &&
                PlayerData.instance.TutorialRewordmode == false &&
                PlayerData.instance.unitsearchplacemode == false &&
                PlayerData.instance.RandomSlotmode == false &&
                PlayerData.instance.FinancialTroublemode == false &&
                PlayerData.instance.Personainfomode == false &&
                PlayerData.instance.Reportmode == false &&
                PlayerData.instance.PartyNameChange == false &&
                PlayerData.instance.Storemode == false &&
                PlayerData.instance.Achivementmode == false &&
                PlayerData.instance.GuardianManagermode == false &&
                PlayerData.instance.LeagueInfomode == false &&
                PlayerData.instance.Cutain_Close == false &&
                PlayerData.instance.FriendManagermode == false &&
                PlayerData.instance.RankManagermode == false &&
                PlayerData.instance.LeagueDefineInfomode == false &&
                PlayerData.instance.LeagueTierUpConfirmmode == false &&
                PlayerData.instance.ServerGiftmode == false &&
                PlayerData.instance.DailyRewardmode == false &&
                PlayerData.instance.Setupmode == false &&
                PlayerData.instance.InvasionListmode == false &&
                PlayerData.instance.PVPListmode == false)
            {
                // This report path leaves gold and the day's counters as they are, and sets the
                // countdown to 0 instead of 300.
                Transform root = GameObject.Find("01 - Menu").transform;
                Transform top_Manager = Utilities.Find(root, "top_Manager");
                DaytimerManager daytimer = Utilities.FindComponent<DaytimerManager>(top_Manager, "daytimer");
                daytimer.m_isDayTimerClick = false;
                daytimer.m_goActiveButton.SetActive(false);
                daytimer.desc.gameObject.SetActive(true);
                daytimer.Show_miniReport();
                _daytimeMan.Seconds = 0.0f;
                
                PlayerData.instance.TaxCollectTime_Save_NET();
                return;
            }
            else
            {
                {
                    // Example with tax 1000, the tax chance card and a bandit outbreak: ExtraGold
                    // is 100 and MinusGold is 300. The casts truncate, so tax 15 gives ExtraGold
                    // 1.
                    int ExtraGold = 0;
                    int MinusGold = 0;

                    int MoreTaxGold = 0;

                    // 조세특성(찬스카드)로 인한 추가 수익
                    if (PlayerData.instance.currentChanceCard == ChanceCard.tax_chancecard)
                    {
                        ExtraGold = (int)(PlayerData.instance.today_tax_addgold * 0.1f);
                    }
                    // 도적등장으로 인한 패널티 (1/3으로 감소)
                    if (PlayerData.instance.BanditOutbreak == true)
                    {
                        MinusGold = (int)(PlayerData.instance.today_tax_addgold * 0.3f);
                    }

                    // 리그에서 아이템 성장
                    int MoreTaxLevel = PlayerData.instance.LeagueInventory.GetLevel_MORETAX();
                    LeagueItemData leagueItemData = PlayerData.instance.leagueItemDB.GetLeagueItemData(LeagueItemID.MoreTax);
                    if (MoreTaxLevel == 1)
                    {
                        MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat1Star);
                    }
                    else if (MoreTaxLevel == 2)
                    {
                        MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat2Star);
                    }
                    else if (MoreTaxLevel == 3)
                    {
                        MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat3Star);
                    }
                    else if (MoreTaxLevel == 4)
                    {
                        MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat4Star);
                    }
                    else if (MoreTaxLevel == 5)
                    {
                        MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat5Star);
                    }

                    // Continuing the example with MoreTax level 0, extra income 50, salary 400 and
                    // other costs 100: gain is 1000+100-300+0+50 = 850 and loss is 500, so the net
                    // is 350 and TopCEO counts up.
                    int income_GainTotal = PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold + PlayerData.instance.today_etc_addgold;
                    int income_LoseTotal = PlayerData.instance.today_salary_subgold + PlayerData.instance.today_etc_subgold;
                    int income_RealGainTotal = income_GainTotal - income_LoseTotal;
                    if (income_RealGainTotal > 0)
                    {
                        //Achivement
                        PlayerData.instance.Achivement_value[(int)AchivementID.TopCEO]++;
                        // Offline, the achievement is saved locally; in network play, only the
                        // TopCEO value is sent.
                        if (instance.bNetworkPlayerData == false)
                        {
                            PlayerData.instance.Save_One_Achivement(AchivementID.TopCEO);
                        }
                        else
                        {
                            // 하루 지날때마다 서버 업데이트
                            PlayerData.instance.Save_Achvmnt_TopCEO_NET();
                        }
                        PlayerData.instance.bCheckAchivement = false;
                    }

                    int test_GoldForServerNet = 0;
                    // This check leaves out today_etc_addgold and today_etc_subgold, unlike
                    // income_GainTotal. Those amounts only decide the TopCEO achievement and never
                    // reach gold. If the balance would go below zero, gold is set to 0 and the
                    // amount reported to the server is the negative of the gold removed.
                    if (PlayerData.instance.gold + (PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold - PlayerData.instance.today_salary_subgold) < 0)
                    {
                        test_GoldForServerNet = -PlayerData.instance.gold;
                        PlayerData.instance.gold = 0;
                    }
                    else
                    {
                        PlayerData.instance.gold += PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold - PlayerData.instance.today_salary_subgold;
                        test_GoldForServerNet = PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold - PlayerData.instance.today_salary_subgold;
                    }

                    // The day's counters are cleared after use, so a later settlement only counts
                    // amounts that accrue after this one.
                    PlayerData.instance.today_tax_addgold = 0;
                    PlayerData.instance.today_etc_addgold = 0;
                    PlayerData.instance.today_salary_subgold = 0;
                    PlayerData.instance.today_etc_subgold = 0;

                    // 게임 정보 갱신 [ etc value  ]
                    if (instance.bNetworkPlayerData)
                    {
                        // test_GoldForServerNet is negative whenever gold went down, including
                        // when it was clamped to zero. For example, gold 500 with a net of -200
                        // sends GS_SALARY_MINUS with -200.
                        if (test_GoldForServerNet >= 0)
                        {
                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SALARY_PLUS, test_GoldForServerNet);
                        }
                        else
                        {
                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SALARY_MINUS, test_GoldForServerNet);
                        }
                    }
                    else
                    {
                        PlayerData.instance.Gold_Save();
                    }
                    // The next day starts its countdown at 300 seconds.
                    _daytimeMan.Seconds = 300;
                }
            }
        }
        else
        {
            // The same settlement runs here for a day that ends outside the main scene, so it
            // still pays out during a battle or in another scene.
            int ExtraGold = 0;
            int MinusGold = 0;

            int MoreTaxGold = 0;

            // 조세특성(찬스카드)로 인한 추가 수익
            if (PlayerData.instance.currentChanceCard == ChanceCard.tax_chancecard)
            {
                ExtraGold = (int)(PlayerData.instance.today_tax_addgold * 0.1f);
            }
            // 도적등장으로 인한 패널티 (1/3으로 감소)
            if (PlayerData.instance.BanditOutbreak == true)
            {
                MinusGold = (int)(PlayerData.instance.today_tax_addgold * 0.3f);
            }

            // 리그에서 아이템 성장
            int MoreTaxLevel = PlayerData.instance.LeagueInventory.GetLevel_MORETAX();
            LeagueItemData leagueItemData = PlayerData.instance.leagueItemDB.GetLeagueItemData(LeagueItemID.MoreTax);
            if(MoreTaxLevel == 1)
            {
                MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat1Star);
            }
            else if(MoreTaxLevel == 2)
            {
                MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat2Star);
            }
            else if(MoreTaxLevel == 3)
            {
                MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat3Star);
            }
            else if(MoreTaxLevel == 4)
            {
                MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat4Star);
            }
            else if(MoreTaxLevel == 5)
            {
                MoreTaxGold = (int)(PlayerData.instance.today_tax_addgold * leagueItemData.Stat5Star);
            }

            int income_GainTotal = PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold + PlayerData.instance.today_etc_addgold;
            int income_LoseTotal = PlayerData.instance.today_salary_subgold + PlayerData.instance.today_etc_subgold;
            int income_RealGainTotal = income_GainTotal - income_LoseTotal;
            if (income_RealGainTotal > 0)
            {
                //Achivement
                PlayerData.instance.Achivement_value[(int)AchivementID.TopCEO]++;
                if (instance.bNetworkPlayerData == false)
                {
                    PlayerData.instance.Save_One_Achivement(AchivementID.TopCEO);
                }
                else
                {
                    // 하루 지날때마다 서버 업데이트
                    PlayerData.instance.Save_Achvmnt_TopCEO_NET();
                }
                PlayerData.instance.bCheckAchivement = false;
            }

            int test_GoldForServerNet = 0;
            // The clamp rule is the same as in the branch for the main scene: the net is tax plus
            // bonuses minus the penalty minus salary, with etc amounts excluded. For example, gold
            // 100, tax 50 and salary 400 give -250, so gold becomes 0 and -100 is reported.
            if (PlayerData.instance.gold + (PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold - PlayerData.instance.today_salary_subgold) < 0)
            {
                test_GoldForServerNet = -PlayerData.instance.gold;
                PlayerData.instance.gold = 0;
            }
            else
            {
                PlayerData.instance.gold += PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold - PlayerData.instance.today_salary_subgold;
                test_GoldForServerNet = PlayerData.instance.today_tax_addgold + ExtraGold - MinusGold + MoreTaxGold - PlayerData.instance.today_salary_subgold;
            }

            PlayerData.instance.today_tax_addgold = 0;
            PlayerData.instance.today_etc_addgold = 0;
            PlayerData.instance.today_salary_subgold = 0;
            PlayerData.instance.today_etc_subgold = 0;

            // 게임 정보 갱신 [ etc value  ]
            if (instance.bNetworkPlayerData)
            {
                // Zero or more is reported as GS_SALARY_PLUS; anything less is reported as
                // GS_SALARY_MINUS with the negative amount.
                if (test_GoldForServerNet >= 0)
                {
                    PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SALARY_PLUS, test_GoldForServerNet);
                }
                else
                {
                    PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SALARY_MINUS, test_GoldForServerNet);
                }
            }
            else
            {
                PlayerData.instance.Gold_Save();
            }
            _daytimeMan.Seconds = 300;
        }
    }

    /// <summary>
    /// Handler for the key timer. At 100 keys or more nothing happens, and the countdown is not
    /// reset either. Below 100, network play hands the grant to KeyTimerEvent_NET; offline play
    /// adds keys locally and saves. The countdown then restarts at 180 seconds.
    /// </summary>
    public void KeyTimerEvent()
    {
        if (PlayerData.instance.key < 100)
        {
            if (SceneChangeManager.instance == null || (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID != SceneState.Main))
            {
                if (instance.bNetworkPlayerData)
                {
                    PlayerData.instance.KeyTimerEvent_NET();
                }
                else
                {
                    //리그아이템
                    int MoreKeyCount = 0;
                    // MoreKey levels 1 to 5 take the matching StatNStar value cast to int; any
                    // other level gives 0.
                    int MoreKeyLevel = PlayerData.instance.LeagueInventory.GetLevel_MOREKEY();
                    LeagueItemData leagueItemData = PlayerData.instance.leagueItemDB.GetLeagueItemData(LeagueItemID.MoreKey);
                    if (MoreKeyLevel == 1)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat1Star;
                    }
                    else if (MoreKeyLevel == 2)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat2Star;
                    }
                    else if (MoreKeyLevel == 3)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat3Star;
                    }
                    else if (MoreKeyLevel == 4)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat4Star;
                    }
                    else if (MoreKeyLevel == 5)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat5Star;
                    }


                    int TotalKeyCount = 1 + MoreKeyCount;

                    // key grows by 1 + TotalKeyCount, which is 2 plus the league bonus: 50 keys at
                    // level 0 become 52.
                    PlayerData.instance.key = PlayerData.instance.key + 1 + TotalKeyCount;           //상세스펙대로 키 지급
                    PlayerData.instance.Key_Save();
                    KeyManager.instance.bRebuild = true;
                }
            }
            else
            {
                if (instance.bNetworkPlayerData)
                {
                    PlayerData.instance.KeyTimerEvent_NET();
                }
                else
                {
                    //리그아이템
                    int MoreKeyCount = 0;
                    // Same grant as in the branch outside the main scene: 2 keys plus the MoreKey
                    // bonus.
                    int MoreKeyLevel = PlayerData.instance.LeagueInventory.GetLevel_MOREKEY();
                    LeagueItemData leagueItemData = PlayerData.instance.leagueItemDB.GetLeagueItemData(LeagueItemID.MoreKey);
                    if (MoreKeyLevel == 1)
                    {
                        MoreKeyCount = (int)(leagueItemData.Stat1Star);
                    }
                    else if (MoreKeyLevel == 2)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat2Star;
                    }
                    else if (MoreKeyLevel == 3)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat3Star;
                    }
                    else if (MoreKeyLevel == 4)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat4Star;
                    }
                    else if (MoreKeyLevel == 5)
                    {
                        MoreKeyCount = (int)leagueItemData.Stat5Star;
                    }


                    int TotalKeyCount = 1 + MoreKeyCount;

                    PlayerData.instance.key = PlayerData.instance.key + 1 + TotalKeyCount;           //상세스펙대로 키 지급                    
                    PlayerData.instance.Key_Save();
                    KeyManager.instance.bRebuild = true;
                }
            }

            // The 180 second restart applies to both network and offline play.
            _keytimeMan.Seconds = 180;
        }
    }

    /// <summary>
    /// Reports a finished party work. In the main scene with a NoticeListManager present, the
    /// notice goes into the live list at once; otherwise an equivalent PartyWorkDone notice is
    /// queued in PlayerData.Stack_WorkDoneNotice.
    /// </summary>
    public void PartyWorkTimerEvent(int _worklev, int _partyidx, PartyState _state, float _cool_ratio, List<int> WholindexList)
    {
        if (NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
        {
            // worklev / _cool_ratio 구분을 해서 NoticeListManager 에 들어가도록 한다.
            // NoticeListManager 에는 Manager 에서 돌아갈 WorkTimer 에서 때될 시에 donelist 에 들어가도록
            NoticeListManager.instance.noticLists.AddPartyWorkDoneNotice(_worklev, _partyidx, _state, _cool_ratio, WholindexList);
        }
        else
        {
            Notice notice = new Notice(NoticeType.PartyWorkDone);
            notice.worklev = _worklev;
            notice.partyindex = _partyidx;
            notice.State = _state;
            notice._cool_ratio = _cool_ratio;
            notice.WholindexList = WholindexList;
            PlayerData.instance.Stack_WorkDoneNotice.Add(notice);
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Gets and sets the current BattleMain held in a private field that Unity does not serialize.
    /// </summary>
    public BattleMain BattleManager
    {
        get
        {
            return currentBattleManager;
        }
        set
        {
            currentBattleManager = value;
        }
    }

    [System.NonSerialized]
    private BattleMain currentBattleManager;

    /// <summary>
    /// Called from Update. It returns until the initial last-real-date load is done and acts only
    /// in the main scene. It measures the active chance card against PlayerData.current_nowtime,
    /// writes the time left and its text, and once the card is past due clears its effects and the
    /// stage progress and saves them.
    /// </summary>
    public void Check_realDayChange()
    {
        // 모든 처리를 끝내야 한다.
        if (PlayerData.instance.Load_LastRealDateInitial_Done == false)
        {
            return;
        }
        DateTime nowTime = PlayerData.instance.current_nowtime;
        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
        {

            // NowApply also stands for "no card running": that branch removes the notice and skips
            // the expiry check.
            if (PlayerData.instance.currentChanceCard_Type != ChanceCardType.NowApply)
            {
                if (PlayerData.instance.currentChanceCard_Type == ChanceCardType.HourApply)
                {
                    // Example: a card set at 14:20, checked at 14:50, has 30 minutes left, shown
                    // as "0000. 00:30:00".
                    DateTime Duetime = PlayerData.instance.currentChanceCard_settime.AddHours(1);
                    TimeSpan timeDiff = Duetime - nowTime;
                    PlayerData.instance.currentChanceCard_lefttime = timeDiff;
                    PlayerData.instance.currentChanceCard_lefttime_str = string.Format("{0:0000}. {1:00}:{2:00}:{3:00}", PlayerData.instance.currentChanceCard_lefttime.Days, PlayerData.instance.currentChanceCard_lefttime.Hours, PlayerData.instance.currentChanceCard_lefttime.Minutes, PlayerData.instance.currentChanceCard_lefttime.Seconds);
                }
                else if (PlayerData.instance.currentChanceCard_Type == ChanceCardType._3HourApply)
                {
                    DateTime Duetime = PlayerData.instance.currentChanceCard_settime.AddHours(3);
                    TimeSpan timeDiff = Duetime - nowTime;
                    PlayerData.instance.currentChanceCard_lefttime = timeDiff;
                    PlayerData.instance.currentChanceCard_lefttime_str = string.Format("{0:0000}. {1:00}:{2:00}:{3:00}", PlayerData.instance.currentChanceCard_lefttime.Days, PlayerData.instance.currentChanceCard_lefttime.Hours, PlayerData.instance.currentChanceCard_lefttime.Minutes, PlayerData.instance.currentChanceCard_lefttime.Seconds);
                }
                else if (PlayerData.instance.currentChanceCard_Type == ChanceCardType.DayApply)
                {
                    // A day card runs until the midnight after the day it was set: set at 21:00
                    // and checked at 23:00, one hour remains.
                    DateTime Duetime = new DateTime(PlayerData.instance.currentChanceCard_settime.Year, PlayerData.instance.currentChanceCard_settime.Month, PlayerData.instance.currentChanceCard_settime.Day);
                    Duetime = Duetime.AddDays(1); //date다음날 새벽으로 
                    TimeSpan timeDiff = Duetime - nowTime;
                    PlayerData.instance.currentChanceCard_lefttime = timeDiff;
                    PlayerData.instance.currentChanceCard_lefttime_str = string.Format("{0:0000}. {1:00}:{2:00}:{3:00}", PlayerData.instance.currentChanceCard_lefttime.Days, PlayerData.instance.currentChanceCard_lefttime.Hours, PlayerData.instance.currentChanceCard_lefttime.Minutes, PlayerData.instance.currentChanceCard_lefttime.Seconds);
                }

                // A negative time left means the due time has passed.
                if (PlayerData.instance.currentChanceCard_lefttime.TotalSeconds < 0)
                {
                    // 시간이 다 되었으니 갱신
                    if (NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
                    {
                        NoticeListManager.instance.noticLists.RemoveChanceCardNotice();
                    }
                    

                    //근무내역 삭제
                    PlayerData.instance.unitComaDatas.Clear();		// 실시간으로 적용된다...
					// The working records are cleared and saved before the chance card itself is
					// reset.
					PlayerData.instance.DayChance_unitComaDatas = null;

                    // 게임 정보 갱신 [ stage value ]
                    if (instance.bNetworkPlayerData)
                    {
                        PlayerData.instance.Save_UnitComaDatas_NET();
                    }
                    else
                    {
                        PlayerData.instance.unitComaDatas_Save();
                    }

                    PlayerData.instance.day_win_Count = 0;									// 연승 카운트

                    // Setting the type back to NowApply sends the next frames into the no-card
                    // branch, so this expiry work runs once per card.
                    PlayerData.instance.currentChanceCard = ChanceCard.none;
                    PlayerData.instance.currentChanceCard_Type = ChanceCardType.NowApply;

                    // 스테이지 초기화
                    PlayerData.instance.suppress_StageID = StageID.Start;
                    PlayerData.instance.defend_StageID = StageID.Start;
                    PlayerData.instance.StageState_Save();

                    // StageManager is found by object name and rebuilt after both stage IDs return
                    // to Start and are saved.
                    StageManager stageManager = Utilities.FindComponent<StageManager>(GameObject.Find("StageManager").transform, "StageManager");
                    stageManager.Rebuild();

                    //현제 시간 기준으로 update해준다 
                    PlayerData.instance.lastRealDate_Save();

                    if (instance.bNetworkPlayerData)
                    {
                        PlayerData.instance.Save_LastRealDate_NET();
                    }
                }
                else
                {
                    // 시간이 지나지 않았으면 notice에 등록해준다.
                    if (NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
                    {
                        // While the card is still running, AddChanceCardNotice is called on every
                        // frame that reaches this branch.
                        NoticeListManager.instance.noticLists.AddChanceCardNotice(PlayerData.instance.currentChanceCard, PlayerData.instance.currentChanceCard_Type);
                    }
                }
            }
            else
            {
                // 실제로 찬스카드가 적용되어있지 않으므로 notice를 비워준다.
                if (NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneState.Main)
                {
                    NoticeListManager.instance.noticLists.RemoveChanceCardNotice();
                }
            }
        }
    }
}
