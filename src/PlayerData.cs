/*
 * Holds the player's whole game state on one MonoBehaviour singleton that persists across scene
 * loads. The state covers currencies, PvP rating, stage and party data, tutorial and UI mode
 * flags, per-step load-completion flags, and references to the data tables and UI pages the game
 * uses. Awake keeps the first instance alive across scene loads and destroys any later copy, and
 * the static instance property hands that one object to every caller. The two achievement setters
 * look up a reward record and set one milestone flag. They then save it, either locally through
 * Save_One_Achivement or, when GameMain.instance.bNetworkPlayerData is true, through a
 * per-achievement network save picked by a switch. Building data flows the other way:
 * GetUpgradeBuildingInfo asks MDNetwork for it, and Load_BuildingInfomationForPlayerData stores
 * the reply and rebuilds the gold and stage managers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;	//정규표현식

public partial class PlayerData : MonoBehaviour
{
    /// <summary>
    /// Public component fields like these are serialized by Unity, so they can be wired in the
    /// Inspector; each is null until something assigns it.
    /// </summary>
    public StageStarPigManager stageStarPigManager;
    public CouponVoucher couponVoucherMan;            //쿠폰 보관함.
    public ClipBoardTool clipboardMan;
    public CallBack_PasteClipboard PasteClipboard_Load_Pass;

    public ExitConfirm exitPage;

    GameObject m_LoadingBar;

    /// <summary>
    /// The outer list holds inner string lists and is created empty, so callers can Add to it
    /// without a null check unless it is reassigned.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<string>> m_EventTimeList = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();

    public GPG m_GPG;

    ////////////////////////////////Game Data/////////////////////////////////////

    bool bDebugLogNetwork = false;

    //less than 24 hour
    public string m_Event0Value;
    //more 48 hour
    public string m_Event1Value;
    //midnight 01:00 ~ 09:00
    public string m_Event2Value;

    public string m_TimeEventPromotion_Essence;
    public string m_TimeEventPromotion_Tranning;
    public string m_TimeEventPromotion_StarFall;
    public string m_TimeEventPromotion_TreasureBoxAdd;

    bool blin = false;
    /// <summary>
    /// A plain wrapper over blin with no side effects, so setting it only changes the flag; it
    /// starts false.
    /// </summary>
    public bool LOGGEDIN
    {
        get { return blin; }
        set { blin = value; }
    }

    /// <summary>
    /// One load-progress flag per data group, all starting false. They are plain public fields, so
    /// any code can set or clear them, and nothing here enforces an order between them.
    /// </summary>
    public bool Load_StartLoadNET_Done = false;
    public bool isLoadAuthData_Done = false;
    public bool Load_Option_Done = false;
    public bool Load_CampaignData_Done = false;
    public bool Load_InitHaveSlot_Done = false;
    public bool Load_ReadySlot_Done = false;
    public bool Load_HaveSlot_Done = false;
    public bool Load_Have_inventory_Done = false;
    public bool Load_Stack_rewardItem_Done = false;
    public bool Load_PartySlot_Done = false;
    public bool Load_Essence_Done = false;
    public bool Load_TreasureMap_Done = false;
    public bool Load_Tutorial_Done = false;
    public bool Load_TutorialNotice_Done = false;
    public bool Load_StackExamNotice_Done = false;
    public bool Load_Gold_Done = false;
    public bool Load_Key_Done = false;
    public bool Load_PartyWork_Done = false;
    public bool Load_DayTime_Done = false;
    public bool Load_UnitComaDatas_Done = false;
    public bool Load_StageState_Done = false;
    public bool Load_LastRealDate_Done = false;
    public bool Load_LastRealDateInitial_Done = false;
    public bool Load_UnitInvLoad_Done = false;
    public bool Load_AchivementLoad_Done = false;
    public bool Load_BanditTime_Done = false;
    public bool Load_TaxCollectTime_Done = false;
    public bool Load_LeagueItem_Done = false;
    public bool Load_Coupon_Done = false;
    public bool Load_WholeUnitIdx_Done = false;
    public bool Load_StackWorkDoneNotice_Done = false;
    public bool Load_GuardianEXP_Done = false;
    public bool Load_KeyTime_Done = false;

    /////////////////////////////////////////////////////////////////////////////
    public UnitPackDB unitpackDB;
    public ItemDB itemDB;
    /// <summary>
    /// StageDB and DungeonDB each appear four times: an unsuffixed field plus normal, hard and hell
    /// variants. Each is a separate reference, so code that changes difficulty has to choose which
    /// one to read.
    /// </summary>
    public StageDB stageDB;
    public StageDB stageDB_normal;
    public StageDB stageDB_hard;
    public StageDB stageDB_hell;
    public DungeonDB dungeonDB;
    public DungeonDB dungeonDB_normal;
    public DungeonDB dungeonDB_hard;
    public DungeonDB dungeonDB_hell;
    public PvPDB pvpDB;
    public BGSoundDB bgsoundDB;
    public CareersDB careersDB;
    public TutorialDB tutorialDB;
    public AchivementDB achivementDB;
    public LeagueItemDB leagueItemDB;

    /// <summary>
    /// A serialized asset reference set in the Inspector. The TextAsset and path fields beside it
    /// are marked NonSerialized, so Unity does not save them, and they begin as null and
    /// String.Empty.
    /// </summary>
    public UnityEngine.Object nameDB_Male;
    [System.NonSerialized]
    public TextAsset textAsset_nameDB_Male;
    [System.NonSerialized]
    public string text_namePath_Male = String.Empty;

    /// <summary>
    /// Same layout as the male set: an Inspector asset plus two NonSerialized runtime fields.
    /// </summary>
    public UnityEngine.Object nameDB_Female;
    [System.NonSerialized]
    public TextAsset textAsset_nameDB_Female;
    [System.NonSerialized]
    public string text_namePath_Female = String.Empty;

    /// <summary>
    /// UI page references; like the other component fields, they stay null until assigned in the
    /// Inspector or by code.
    /// </summary>
    public TermManager term;
    public NickTyping typing;
    public NickTypingForMobile typingForMobile;
    public EmailTyping emailPage;
    public WebServerWarning warning;
    public WebServerMessage server_message;
    public LoginErrorPopup m_LoginErrorPopup;

    public SceneID TargetScene;
    /// <summary>
    /// Starts as String.Empty rather than null, like most string fields here, so comparisons on it
    /// need no null check until something assigns null.
    /// </summary>
    public string TargetScene_forFirstLoading = String.Empty;

    public bool SalaryCheck;
    public int Salary;
    public bool TaxCheck;
    public int Tax;
    public bool CollectTaxCheck;

    /// <summary>
    /// Plain int counters with no setter logic. Bounds, such as key against max_key, are not
    /// enforced by these fields themselves.
    /// </summary>
    public int gold;
    public int cash;
    public int key;
    public int max_key;
    public int honor;
    public int partySlotPrice;
    public int m_leagueItemCount;

    public int PVPwin;
    public int PVPlose;
    public int ranking;
    public int PrevRank;
    /// <summary>
    /// The three tier fields start at 1 rather than 0, so a fresh object reports tier 1 before any
    /// data is loaded.
    /// </summary>
    public int PVPtier = 1;
    public int PVPlastLoginTier = 1;
    public int PVPlastTier = 1;
    /// <summary>
    /// All four rating floats start at 900. Before a load, the previous, shown, current and highest
    /// ratings therefore agree, and the difference between any two of them is 0.
    /// </summary>
    public float Prevelo = 900f;
    public float LastShowelo = 900f;
    public float elo = 900f;
    public float highestelo = 900f;
    public LeagueTitle PVPtitle;

    /// <summary>
    /// Daily tax and gold tallies are ints that start at 0 and have no reset logic in these
    /// declarations.
    /// </summary>
    public int collect_tax_gold;
    public int today_tax_addgold;
    public int today_etc_addgold;
    public int today_salary_subgold;
    public int today_etc_subgold;

    /// <summary>
    /// Identity strings start as String.Empty, not null; GetUpgradeBuildingInfo sends the
    /// singleton's Playername to the server.
    /// </summary>
    public string Playername = String.Empty;
    public string UID = String.Empty;
    public string Playerpassword = String.Empty;
    public string AccountGUID = String.Empty;
    public string Email = String.Empty;
    public string lastdate = String.Empty;
    public string nowdate = String.Empty;
    public string platform = String.Empty;

    public int ServerTime;

    public bool tutorial_Enable;
    public bool pvp_Enable;
    public bool buyTestmode;
    public bool RankingChangeDisplay;
    public bool CollectTaxDisplay;
    public bool initHaveSlot;
    public bool redaytoleague;
    public bool firstzoomin;
    public bool firstanimation;
    public bool bLeague;
    public bool bDungeon;
    public bool bDefend;
    public bool bItemMixMode;

    private bool m_bChallengeModeBattle = false;        //도전모드 적절한 대전 타입으로 대전한다.

    /// <summary>
    /// A plain get/set wrapper with no side effects over the private flag above, which starts
    /// false.
    /// </summary>
    public bool GetSetChallengeModeBattleFalg
    {
        get { return m_bChallengeModeBattle; }
        set { m_bChallengeModeBattle = value; }
    }
    public StageID tryStart_StageID;
    public int currentStageidx;
    public int Stageidx;
    /// <summary>
    /// These four notice toggles start true, unlike the surrounding bools, which default to false.
    /// </summary>
    public bool bShow_stackrewardItem = true;
    public bool bShow_NoticeList_WorkDone = true;
    public bool bShow_NoticeList_Exam = true;
    public bool bShow_NoticeList_Exam_Clac = true;
    public int currentDungeonidx;
    public int Dungeonidx;
    public int m_ChallnegeModeBattle;

    public int PartyslotCount;
    public int WholeUnitIdx;
    public int readyslotCount;
    public int haveslotCount;
    public int current_Essence;
    /// <summary>
    /// Five separate counters, one per level from 1 to 5, declared on one line. They are not a
    /// list, so code that works by level has to branch to the matching field.
    /// </summary>
    public int lev1_treasuremap, lev2_treasuremap, lev3_treasuremap, lev4_treasuremap, lev5_treasuremap;

    /// <summary>
    /// These party-slot lists are separate objects with no link between them. If code uses one
    /// index across them to mean one slot, each list must be kept the same length when slots are
    /// added or removed.
    /// </summary>
    public List<int> PartyslotStat = new List<int>();
    public List<bool> PartyslotCanUse = new List<bool>();
    public List<bool> PartyslotbMain = new List<bool>();
    public List<string> party_name = new List<string>();
    public List<string> party_talk = new List<string>();
    public List<bool> PartySlotLock = new List<bool>();
    /// <summary>
    /// Starts empty; the Dictionary indexer throws KeyNotFoundException for a missing key, so
    /// readers should use TryGetValue or ContainsKey.
    /// </summary>
    public Dictionary<int, long> stageGetRecoverTimer = new Dictionary<int, long>();
    public List<GuardianID> PartyslotGuardian = new List<GuardianID>();

    public bool Check_PVPList = true;
    /// <summary>
    /// Like stageGetRecoverTimer, this dictionary starts empty and throws on a missing key through
    /// its indexer.
    /// </summary>
    public Dictionary<int, CharactorUI> masterUnitDic = new Dictionary<int, CharactorUI>();

    /// <summary>
    /// Both inventories are created here, so they are not null after construction unless
    /// reassigned.
    /// </summary>
    public Inventory Have_inventory = new Inventory();
    public Inventory Stack_rewardItem = new Inventory();
    public List<int> tutorial_doneIdx = new List<int>();
    public bool Cutain_Close;
    /// <summary>
    /// UI mode flags, all false by default. They are independent bools, so nothing here stops two
    /// modes from being set at the same time.
    /// </summary>
    public bool stackitem_showing;
    public bool stackunit_showing;
    public bool partyActMode;
    public bool partyEditorMode;
    public bool partyDismissMode;
    public bool itemRemoveMode;
    public bool stageinfoMode;
    public bool itemEditMode;
    public bool machinemode;
    public bool unitsearchmode;
    public bool unitsearchplacemode;
    public bool exammode;
    public bool workdonemode;
    public bool tutorialmode;
    public bool DayChancemode;
    public bool CareerChoicemode;
    public bool Unitinfomode;
    public bool levelupUnitmode;
    public bool TutorialRewordmode;
    public bool RandomSlotmode;
    public bool FinancialTroublemode;
    public bool Personainfomode;
    public bool Reportmode;
    public bool PartyNameChange;
    public bool Storemode;
    public bool Achivementmode;
    public bool GuardianManagermode;
    public bool LeagueInfomode;
    public bool FriendManagermode;
    public bool RankManagermode;
    public bool LeagueDefineInfomode;
    public bool ChallengeMode;
    public bool LeagueTierUpConfirmmode;
    public bool ServerGiftmode;
    public bool DailyRewardmode;
    public bool Expeditionmode;
    public bool Setupmode;
    public bool InvasionListmode;
    public bool PVPListmode;
    public bool HonorStore;
    /// <summary>
    /// This count is stored apart from tutorial_doneIdx and is not computed from the list's Count,
    /// so the two can differ unless code updates both.
    /// </summary>
    public int tutorial_doneIdxCount;
    public bool showGoldCashMode;
    public GameObject SubUI;
    public bool bSelect_todayChance = false;
    /// <summary>
    /// Starts at ChanceCard.none; the type, time and string fields below are separate values, not
    /// derived from this one.
    /// </summary>
    public ChanceCard currentChanceCard = ChanceCard.none;
    public bool bUse_todayChance = false;
    public bool canrecive_daily_stemp = false;
    public int daily_stemp;
    public bool m_canLastLeagueReward;

    public List<int> m_lastLeagueReward = new List<int>();    //List<LeagueItemID, itemcount,... >

    public ChanceCardType currentChanceCard_Type;
    /// <summary>
    /// DateTime and TimeSpan fields default to DateTime.MinValue and TimeSpan.Zero. Each has a
    /// string twin that starts empty and is not updated from it automatically.
    /// </summary>
    public DateTime currentChanceCard_settime;

    public string currentChanceCard_settime_str = String.Empty;

    public TimeSpan currentChanceCard_lefttime;

    public string currentChanceCard_lefttime_str = String.Empty;

    public DateTime current_nowtime;
    public List<Notice> Stack_ExamNotice = new List<Notice>();
    /// <summary>
    /// This count and the other *_Count ints below are stored apart from their lists. After a list
    /// changes, its count keeps its old value until it is set explicitly.
    /// </summary>
    public int Stack_ExamNotice_Count;
    public int unitComaData_Count;
    public List<UnitComaData> unitComaDatas = new List<UnitComaData>();
    public UnitComaData DayChance_unitComaDatas;
    public bool InvasionNoticeCheck;
    public int InvasionStage_Count;
    /// <summary>
    /// Both stage IDs start at StageID.Start.
    /// </summary>
    public StageID suppress_StageID = StageID.Start;
    public StageID defend_StageID = StageID.Start;
    public List<InvasionData> InvasionStage_List = new List<InvasionData>();
    /// <summary>
    /// StageCurrentHP starts empty; StageCount beside it is a separate int, not its Count.
    /// </summary>
    public List<float> StageCurrentHP = new List<float>();
    public int StageCount;
    public List<RestoreData> RestoreStage_List = new List<RestoreData>();
    public int RestoreStage_Count;
    public string attackerName = String.Empty;
    /// <summary>
    /// An auto-property with its own hidden storage, separate from attackerName above, so setting
    /// one does not change the other.
    /// </summary>
    public string GetSetInvasionAttackerName
    {
        get; set;
    }
    public List<AutoRestoreData> AutoRestoreStage_List = new List<AutoRestoreData>();
    public int AutoRestoreStage_Count;
    public List<Notice> Stack_WorkDoneNotice = new List<Notice>();
    public int Stack_WorkDoneNotice_Count;
    public List<CharactorUI> Stack_ExamDoneUnit = new List<CharactorUI>();
    public List<Notice> Stack_TutorialNotice = new List<Notice>();
    public int Stack_TutorialNotice_Count;
    public int day_win_Count;
    public bool day_win_reward_receive;
    public int straight_win_Count;
    /// <summary>
    /// Tutorial completion flags, one bool each and false by default. The guardian ones are eight
    /// separate numbered fields, not a list.
    /// </summary>
    public bool TaxTutorialDone;
    public bool TeamMateTutorialDone;
    public bool SalaryTutorialDone;
    public bool StoreTutorialDone;
    public bool TraningTutorialDone;
    public bool LeagueTutorialDone;
    public bool MachineTutorialDone;
    public bool Act1DungeonTutorialDone;
    public bool BanditTutorialDone;
    public bool StudyTutorialDone;
    public bool ExplorTutorialDone;
    public bool FriendTutorialDone;
    public bool SummonTutorialDone;
    public bool Guardian_1_TutorialDone;
    public bool Guardian_2_TutorialDone;
    public bool Guardian_3_TutorialDone;
    public bool Guardian_4_TutorialDone;
    public bool Guardian_5_TutorialDone;
    public bool Guardian_6_TutorialDone;
    public bool Guardian_7_TutorialDone;
    public bool Guardian_8_TutorialDone;
    /// <summary>
    /// These three toggles start true, unlike most bool fields here, which default to false.
    /// </summary>
    public bool isAutoLeague = true;
    public bool isSTOPLeague = true;
    public bool m_bIsAutoEquip = true;

    public float invasionSeconds;
    public bool bfirsttimeCheckAchivement;

    public bool ingame_camera_iso_view;
    public int bgmCnt;
    public bool x2Fast;
    public bool PrevNotNormalQuit_PvP;
    public string PrevNotNormalQuit_PvP_OppName = String.Empty;
    /// <summary>
    /// Battles default to Difficulty.normal until this is changed.
    /// </summary>
    public Difficulty battleDifficulty = Difficulty.normal;
    //summon
    public SummonID _currentSummonID;
    public GuardianID _currentMyGuardianID;
    public int _currentMyGuardianLev;
    public GuardianID _currentEnemyGuardianID;
    public int _currentEnemyGuardianLev;
    public bool bCheckAchivement;
    public string _currentEnemyName = String.Empty;
    public bool recommandFriend = false;
    public FriendData _currentSummonFriend;

    //strongest
    public BattleType prevBattle;
    public bool BanditNoticeCheck;
    public bool BanditOutbreak;
    public bool isHaveseenOpening;
    public int bigtalismanCount;
    public int KnightSupportCount;
    public int HeroSupportCount;
    public int lastkeyCost;
    public int lastgoldCost;
    public int stageDifficulty;
    public int LastPvPcount;
    public PVPResult LastPvPResult;
    public int LastWincount;
    public int LastLosecount;
    public bool completetodayPVP;
    public int m_ChallengeModeCashValue;
    public int m_PvPListCashVlaue;

    /// <summary>
    /// Achivement_value and Guardian_exp are plain lists created empty. AchivementIsRewardDataList
    /// is the table that GetAchivementIsRewardData searches.
    /// </summary>
    public List<int> Achivement_value = new List<int>();
    public AchivementManager AchivementMan = new AchivementManager();
    public List<float> Guardian_exp = new List<float>();
    public List<AchivementIsRewardData> AchivementIsRewardDataList = new List<AchivementIsRewardData>();
    /// <summary>
    /// Sets one milestone entry in an achievement's ready list and then saves the record. The ID
    /// must have an entry in AchivementIsRewardDataList, because the lookup returns null otherwise,
    /// and index must be valid for milestone_readyrewards. The flag is set before the save so that
    /// the saved record includes it.
    /// </summary>
    public void SetAchivement_ReadyReward(AchivementID _achivementID, int index)
    {
        AchivementIsRewardData _achivementIsRewardData = GetAchivementIsRewardData(_achivementID);

        _achivementIsRewardData.milestone_readyrewards[index] = true;

        // Offline data goes through one generic save keyed by ID; in network mode, each
        // achievement has its own save call instead.
        if (GameMain.instance.bNetworkPlayerData == false)
        {
            Save_One_Achivement(_achivementID);
        }
        else
        {
            // The switch has no default case, so in network mode an ID without a case is changed
            // in memory but no save call is made. Adventurer's save is the only one that takes an
            // argument, and -1 is passed to it.
            switch (_achivementID)
            {
                case AchivementID.Adventurer:
                    Save_Achvmnt_Adventurer_NET(-1);
                    break;
                case AchivementID.BadBoss:
                    Save_Achvmnt_BadBoss_NET();
                    break;
                case AchivementID.BookWorm:
                    Save_Achvmnt_BookWorm_NET();
                    break;
                case AchivementID.Challenger:
                    Save_Achvmnt_Challenger_NET();
                    break;
                case AchivementID.Champion:
                    Save_Achvmnt_Champion_NET();
                    break;
                case AchivementID.CompleteVictory:
                    Save_Achvmnt_CompleteVictory_NET();
                    break;
                case AchivementID.Diplomatic:
                    Save_Achvmnt_Diplomatic_NET();
                    break;
                case AchivementID.Diversity:
                    Save_Achvmnt_Diversity_NET();
                    break;
                case AchivementID.DungeonMaster:
                    Save_Achvmnt_DungeonMaster_NET();
                    break;
                case AchivementID.EliteKnightage:
                    Save_Achvmnt_EliteKnightage_NET();
                    break;
                case AchivementID.EssenceAddictive:
                    Save_Achvmnt_EssenceAddictive_NET();
                    break;
                case AchivementID.ExpertKnitage:
                    Save_Achvmnt_ExpertKnitage_NET();
                    break;
                case AchivementID.GodOfExam:
                    Save_Achvmnt_GodOfExam_NET();
                    break;
                case AchivementID.GoodJoe:
                    Save_Achvmnt_GoodJoe_NET();
                    break;
                case AchivementID.HeadHunter:
                    Save_Achvmnt_HeadHunter_NET();
                    break;
                case AchivementID.HireToWin:
                    Save_Achvmnt_HireToWin_NET();
                    break;
                case AchivementID.ManOfAction:
                    Save_Achvmnt_ManOfAction_NET();
                    break;
                case AchivementID.MasterArcher:
                    Save_Achvmnt_MasterArcher_NET();
                    break;
                case AchivementID.MasterDefender:
                    Save_Achvmnt_MasterDefender_NET();
                    break;
                case AchivementID.MasterElementalist:
                    Save_Achvmnt_MasterElementalist_NET();
                    break;
                case AchivementID.MasterGoliath:
                    Save_Achvmnt_MasterGoliath_NET();
                    break;
                case AchivementID.MasterKnight:
                    Save_Achvmnt_MasterKnight_NET();
                    break;
                case AchivementID.MasterMage:
                    Save_Achvmnt_MasterMage_NET();
                    break;
                case AchivementID.MasterOfSuppression:
                    Save_Achvmnt_MasterOfSuppression_NET();
                    break;
                case AchivementID.MasterRogue:
                    Save_Achvmnt_MasterRogue_NET();
                    break;
                case AchivementID.MasterSoldier:
                    Save_Achvmnt_MasterSoldier_NET();
                    break;
                case AchivementID.MasterSpearman:
                    Save_Achvmnt_MasterSpearman_NET();
                    break;
                case AchivementID.MasterSwordsman:
                    Save_Achvmnt_MasterSwordsman_NET();
                    break;
                case AchivementID.MixMaster:
                    Save_Achvmnt_MixMaster_NET();
                    break;
                case AchivementID.Moneybag:
                    Save_Achvmnt_Moneybag_NET();
                    break;
                case AchivementID.MostFailure:
                    Save_Achvmnt_MostFailure_NET();
                    break;
                case AchivementID.PracticeBug:
                    Save_Achvmnt_PracticeBug_NET();
                    break;
                case AchivementID.Slaughterer:
                    Save_Achvmnt_Slaughterer_NET();
                    break;
                case AchivementID.SpendThrift:
                    Save_Achvmnt_SpendThrift_NET();
                    break;
                case AchivementID.TopCEO:
                    Save_Achvmnt_TopCEO_NET();
                    break;
                case AchivementID.UniqueKnightage:
                    Save_Achvmnt_UniqueKnightage_NET();
                    break;
                case AchivementID.Warlord:
                    Save_Achvmnt_Warlord_NET();
                    break;
                case AchivementID.Warmonger:
                    Save_Achvmnt_Warmonger_NET();
                    break;
                case AchivementID.WitchHunter:
                    Save_Achvmnt_WitchHunter_NET();
                    break;
            }
        }

    }
    /// <summary>
    /// Mirrors SetAchivement_ReadyReward but sets the milestone_isrewards entry instead. The same
    /// lookup precondition and save dispatch apply, so a new achievement needs a case in both
    /// switches.
    /// </summary>
    public void SetAchivement_isReward(AchivementID _achivementID, int index)
    {
        AchivementIsRewardData _achivementIsRewardData = GetAchivementIsRewardData(_achivementID);

        _achivementIsRewardData.milestone_isrewards[index] = true;

        if (GameMain.instance.bNetworkPlayerData == false)
        {
            Save_One_Achivement(_achivementID);
        }
        else
        {

            // Same mapping as the switch in SetAchivement_ReadyReward; keeping the two case lists
            // identical makes both flags save the same way.
            switch (_achivementID)
            {
                case AchivementID.Adventurer:
                    Save_Achvmnt_Adventurer_NET(-1);
                    break;
                case AchivementID.BadBoss:
                    Save_Achvmnt_BadBoss_NET();
                    break;
                case AchivementID.BookWorm:
                    Save_Achvmnt_BookWorm_NET();
                    break;
                case AchivementID.Challenger:
                    Save_Achvmnt_Challenger_NET();
                    break;
                case AchivementID.Champion:
                    Save_Achvmnt_Champion_NET();
                    break;
                case AchivementID.CompleteVictory:
                    Save_Achvmnt_CompleteVictory_NET();
                    break;
                case AchivementID.Diplomatic:
                    Save_Achvmnt_Diplomatic_NET();
                    break;
                case AchivementID.Diversity:
                    Save_Achvmnt_Diversity_NET();
                    break;
                case AchivementID.DungeonMaster:
                    Save_Achvmnt_DungeonMaster_NET();
                    break;
                case AchivementID.EliteKnightage:
                    Save_Achvmnt_EliteKnightage_NET();
                    break;
                case AchivementID.EssenceAddictive:
                    Save_Achvmnt_EssenceAddictive_NET();
                    break;
                case AchivementID.ExpertKnitage:
                    Save_Achvmnt_ExpertKnitage_NET();
                    break;
                case AchivementID.GodOfExam:
                    Save_Achvmnt_GodOfExam_NET();
                    break;
                case AchivementID.GoodJoe:
                    Save_Achvmnt_GoodJoe_NET();
                    break;
                case AchivementID.HeadHunter:
                    Save_Achvmnt_HeadHunter_NET();
                    break;
                case AchivementID.HireToWin:
                    Save_Achvmnt_HireToWin_NET();
                    break;
                case AchivementID.ManOfAction:
                    Save_Achvmnt_ManOfAction_NET();
                    break;
                case AchivementID.MasterArcher:
                    Save_Achvmnt_MasterArcher_NET();
                    break;
                case AchivementID.MasterDefender:
                    Save_Achvmnt_MasterDefender_NET();
                    break;
                case AchivementID.MasterElementalist:
                    Save_Achvmnt_MasterElementalist_NET();
                    break;
                case AchivementID.MasterGoliath:
                    Save_Achvmnt_MasterGoliath_NET();
                    break;
                case AchivementID.MasterKnight:
                    Save_Achvmnt_MasterKnight_NET();
                    break;
                case AchivementID.MasterMage:
                    Save_Achvmnt_MasterMage_NET();
                    break;
                case AchivementID.MasterOfSuppression:
                    Save_Achvmnt_MasterOfSuppression_NET();
                    break;
                case AchivementID.MasterRogue:
                    Save_Achvmnt_MasterRogue_NET();
                    break;
                case AchivementID.MasterSoldier:
                    Save_Achvmnt_MasterSoldier_NET();
                    break;
                case AchivementID.MasterSpearman:
                    Save_Achvmnt_MasterSpearman_NET();
                    break;
                case AchivementID.MasterSwordsman:
                    Save_Achvmnt_MasterSwordsman_NET();
                    break;
                case AchivementID.MixMaster:
                    Save_Achvmnt_MixMaster_NET();
                    break;
                case AchivementID.Moneybag:
                    Save_Achvmnt_Moneybag_NET();
                    break;
                case AchivementID.MostFailure:
                    Save_Achvmnt_MostFailure_NET();
                    break;
                case AchivementID.PracticeBug:
                    Save_Achvmnt_PracticeBug_NET();
                    break;
                case AchivementID.Slaughterer:
                    Save_Achvmnt_Slaughterer_NET();
                    break;
                case AchivementID.SpendThrift:
                    Save_Achvmnt_SpendThrift_NET();
                    break;
                case AchivementID.TopCEO:
                    Save_Achvmnt_TopCEO_NET();
                    break;
                case AchivementID.UniqueKnightage:
                    Save_Achvmnt_UniqueKnightage_NET();
                    break;
                case AchivementID.Warlord:
                    Save_Achvmnt_Warlord_NET();
                    break;
                case AchivementID.Warmonger:
                    Save_Achvmnt_Warmonger_NET();
                    break;
                case AchivementID.WitchHunter:
                    Save_Achvmnt_WitchHunter_NET();
                    break;
            }
        }
    }

    /// <summary>
    /// A linear scan that returns the first record whose achivementID matches. With duplicates,
    /// later entries are never returned, and an unknown ID or an empty list yields null.
    /// </summary>
    public AchivementIsRewardData GetAchivementIsRewardData(AchivementID _AchivementID)
    {
        foreach (AchivementIsRewardData child in AchivementIsRewardDataList)
        {
            if (child.achivementID == _AchivementID)
            {
                return child;
            }
        }
        return null;
    }
    //망한 길드 상황을 보여준다.
    public PartyManager _PartyManager = new PartyManager();
    /// <summary>
    /// Both ranking lists are created empty.
    /// </summary>
    public List<RankData> PrevUpRankingList = new List<RankData>();
    public List<RankData> PrevDownRankingList = new List<RankData>();

    //League Item, Inventory
    public LeagueItemInventory LeagueInventory = new LeagueItemInventory();
    public bool Check_RankChange = true;
    public List<LeagueItem> currentStageOppLeagueItem = new List<LeagueItem>();

    /// <summary>
    /// Created empty, so callers can iterate it without a null check.
    /// </summary>
    public List<ServerGift> ServerGiftList = new List<ServerGift>();

    public float Salary_ratio = 1f;

    //Collect Collection Class
    public List<bool> Collect_Swordsman_Class = new List<bool>();
    /// <summary>
    /// The per-class bool lists, from Collect_Swordsman_Class through Collect_Militia_Class (eleven
    /// in all), are each created empty. Indexing into one throws until it has been filled.
    /// </summary>
    public List<bool> Collect_Archer_Class = new List<bool>();
    public List<bool> Collect_Mage_Class = new List<bool>();
    public List<bool> Collect_Defender_Class = new List<bool>();

    public List<bool> Collect_Kngiht_Class = new List<bool>();
    public List<bool> Collect_Spearman_Class = new List<bool>();

    public List<bool> Collect_Goliath_Class = new List<bool>();
    public List<bool> Collect_Elementalist_Class = new List<bool>();

    public List<bool> Collect_Rogue_Class = new List<bool>();
    public List<bool> Collect_Rebel_Class = new List<bool>();
    public List<bool> Collect_Militia_Class = new List<bool>();

    //Local(networkfailed) invasion, pvp list
    public List<PVPListData> Local_PVPList = new List<PVPListData>();
    public List<InvasionListData> Local_InvasionList = new List<InvasionListData>();

    /// <summary>
    /// Both opponent names start as String.Empty.
    /// </summary>
    public string LastPvPoppName = String.Empty;
    public string NextPVPoppName = String.Empty;

    public int lastExamSUCCESSUnit = -1;

    ////////////////////////////////Game Data/////////////////////////////////////

    ////////////////////////////////StarPigManager//////////////////////////////////
    public Dictionary<int, List<object>> m_StarPigInfoDic
        = new Dictionary<int, List<object>>();
    ////////////////////////////////StarPigManager//////////////////////////////////

    ////////////////////////////////CouponVoucherManager///////////////////////////
    public List<int> m_CuponList = new List<int>();
    ////////////////////////////////CouponVoucherManager///////////////////////////


    ///////////////////////////////////NETWORK MODE///////////////////////////////
    public List<int> m_GSbuildingLevel
    {
        // The auto-properties in this block have no initializer, so each list is null until
        // assigned. Level, building timer and harvest timer are set by
        // Load_BuildingInfomationForPlayerData.
        get; set;
    }
    public List<long> m_GSbuildingTimer
    {
        get; set;
    }
    public List<long> m_GSharvestTimer
    {
        get; set;
    }
    public List<int> m_GSbuildTimeList
    {
        get; set;
    }
    public List<int> m_GSbuildCostList
    {
        get; set;
    }
    public List<int> m_GSbuildKeyList
    {
        get; set;
    }
    public List<int> m_GSessenceList
    {
        get; set;
    }
    public List<int> m_GShonorList
    {
        get; set;
    }
    public List<int> m_GStrainList
    {
        get; set;
    }
    public List<string> m_GSitemList
    {
        get; set;
    }
    public List<int> m_GSinvasionList
    {
        get; set;
    }
    public List<int> m_GSstarList
    {
        get; set;
    }
    public List<int> m_GSnormalBuildTimeList
    {
        get; set;
    }
    public List<int> m_GSnormalBuildCostList
    {
        get; set;
    }
    public List<int> m_GSnormalTaxRateList
    {
        get; set;
    }
    public int m_GSBuildingUpgradeTrainPlusePercent
    {
        // These three percentage auto-properties default to 0 until assigned.
        get; set;
    }
    public int m_GSBuildingUpgradeInvasionMinusPercent
    {
        get; set;
    }
    public int m_GSBuildingUpgradeStarPlusePercent
    {
        get; set;
    }
    public int m_GSkeyTime;
    public int m_GSessenceTime;
    public int m_GShonorTime;
    public int m_GSitemTime;
    public int isHonorItemProtection;
    public long m_ScrollGuardTime;
    /// <summary>
    /// Requests building and harvest timers for the singleton's Playername and registers
    /// Load_BuildingInfomationForPlayerData as the MDNetwork callback. The callback field is
    /// assigned with =, not +=, so each call replaces any earlier handler.
    /// </summary>
    public void GetUpgradeBuildingInfo()
    {
        Singleton<MDNetwork>.Instance.WebRequestGET_BuildHarvestTimer(instance.Playername);
        Singleton<MDNetwork>.Instance.CAllbackBuildingInfomationForPlayerData = new MDNetwork.Callback_BuildInfomation(Load_BuildingInfomationForPlayerData);
    }
    /// <summary>
    /// The callback target. It keeps the three list objects it is handed (references, not copies,
    /// so later changes the caller makes to them show here). The lists are stored before
    /// GoldManager and StageManager rebuild, so both rebuilds read the new values.
    /// </summary>
    public void Load_BuildingInfomationForPlayerData(List<int> _buildingLevel, List<long> _upgradeTimer, List<long> _harvestTimer)
    {
        m_GSbuildingLevel = _buildingLevel;
        m_GSbuildingTimer = _upgradeTimer;
        m_GSharvestTimer = _harvestTimer;
        GoldManager.instance.Rebuild();
        Singleton<StageManager>.Instance.Rebuild_NotZoom();
    }

    ///////////////////////////////////NETWORK MODE///////////////////////////////

    private List<CharactorUI> m_ChallengeModeBattlePlayerList = null;//챌린지 모드 플레이어 유닛.
    /// <summary>
    /// Both challenge lists start null rather than empty, so readers must check for null before
    /// iterating them.
    /// </summary>
    private List<CharactorUI> m_ChallengeModeBattleEnemyList = null;//챌린지 모드 상대 유닛


    SceneKnight m_kSceneKnight = null;

    /// <summary>
    /// Private loading-popup state, false and 0 at start; being private, it can only be changed
    /// from inside PlayerData.
    /// </summary>
    bool m_isLoadingPopup = false;
    float m_isLoadingTime = 0;
    public bool CanShowOnPlacement = false;

    /// <summary>
    /// A private counter starting at 0.
    /// </summary>
    int partyCounter = 0;

    /// <summary>
    /// Singleton setup. The first PlayerData to wake claims Instance, seeds Unity's random
    /// generator and survives scene loads. A later one finds Instance set to another object and
    /// destroys its own GameObject, so several scenes can each contain a PlayerData without leaving
    /// duplicates.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            // Seeds from the millisecond part of the current time, a value from 0 to 999; for
            // example, a start at 12:00:05.347 gives a seed of 347.
            UnityEngine.Random.seed = System.DateTime.Now.Millisecond;
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }

        // This check also runs for the first instance, but there Instance equals this, so only
        // duplicates are destroyed. Destroy removes the whole GameObject, including any other
        // components on it.
        if (Instance != this)
            Destroy(gameObject);
    }


    /// <summary>
    /// Private static backing field, null until the first Awake runs.
    /// </summary>
    static PlayerData Instance = null;
    /// <summary>
    /// Read-only accessor. It returns null before any PlayerData has woken, so callers running in
    /// other Awake methods may get null, depending on execution order.
    /// </summary>
    public static PlayerData instance
    {
        get
        {
            return PlayerData.Instance;
        }
    }

    private void OnDestroy()
    {
    }
}
