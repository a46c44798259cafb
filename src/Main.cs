/*
 * Runs the main hub screen. OnAwake hooks network callbacks that drive the friend and gift badges.
 * Start then tidies saved tutorial progress and quest notices and unlocks party slots by stage. It
 * starts at most one tutorial sequence through a long else-if chain on currentStageidx and
 * tutorial_doneIdx, then syncs the HUD counters and rebuilds the stage and dungeon maps. Button
 * handlers open sub-pages only when every listed modal flag on PlayerData.instance is false. Most
 * also need the PvP manager's Seconds above 1, or a running tutorial. Pop-ups that can't show at
 * once (daily reward, day chance, PvP list, exam result, rank change) run as coroutines that poll
 * every 0.05 s until those flags clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Most state lives on PlayerData.instance; this component keeps only page references, badge
/// inputs, the pending-curtain flags and the coroutine re-entry guards.
/// </summary>
public class Main : MonoBehaviour {
	
	/// <summary>
	/// Camera driver whose doing_StartZoom flag must be false before the machine, search and exam
	/// pages can open; Start clears it.
	/// </summary>
	public Main_MainCamea main;
	/// <summary>
	/// Shared warning popup, reused by OnInvasion, OnBandit and NotEnoughCash with different
	/// localization keys.
	/// </summary>
	public Warning warningpage;
	/// <summary>
	/// Activated and its Awake called by hand in Start; hidden again when the search page opens
	/// while tutorial step 4 sits at 1.
	/// </summary>
	public TutorialManager tutoMan;
	/// <summary>
	/// Inventory edit window. HideInvenEdit closes it, and nearly every page opener calls
	/// HideInvenEdit so this window never stays up under another page.
	/// </summary>
	public UnitInvenEdit invenedit;
    /// <summary>
    /// Shown unconditionally during Start.
    /// </summary>
    public MainIconInventory Inventory_Button;

    /// <summary>
    /// Shown unconditionally during Start.
    /// </summary>
    public TaxCollectManager taxcollectMan;
	public UnitInfoPage unitinfo_page;
	/// <summary>
	/// Opened from MagicCurtain_CloseDone when the search flag was set by OnSearchUnit.
	/// </summary>
	public SearchUnit searchUnit;
	/// <summary>
	/// Opened by SetupOpen, which also raises Setupmode itself.
	/// </summary>
	public Setup setup;
	/// <summary>
	/// Opened by StoreOpen with OnOpen, or by the StoreBuy* methods with OnOpen_Other plus a tab
	/// switch.
	/// </summary>
	public Store store;
	public AchivementPage achivementPage;
	public FriendManagement friendManPage;
	/// <summary>
	/// PartyEditOpen calls SetParty on this with the slot index read from the clicked button's
	/// hierarchy.
	/// </summary>
	public PartyAct party;
	/// <summary>
	/// Opened from MagicCurtain_CloseDone when the machine flag was set by OnMachine.
	/// </summary>
	public Machine machin_page;
	/// <summary>
	/// Opened with OnOpen(false) from OnExam and with OnOpen(true) from ShowExamResult, which then
	/// shows a previous success.
	/// </summary>
	public UnitExam exam_page;
	/// <summary>
	/// Opened by the OpenDayChanceSelectPage coroutine once no modal flag is set.
	/// </summary>
	public DayChanceSelect dayChanceSelect_page;
    /// <summary>
    /// Shown or hidden in Start depending on StoreTutorialDone.
    /// </summary>
    public MainIconStore Store_Button;
    /// <summary>
    /// Shown in Start only if LeagueTutorialDone; the store-browsing tutorial branch also turns it
    /// on and hands it to the tutorial as the unlock target.
    /// </summary>
    public GameObject PvPTimer;
		
	/// <summary>
	/// Pending-page flags: set just before the curtain closes and read and cleared by
	/// MagicCurtain_CloseDone. If both were set, both pages would open on the same close.
	/// </summary>
	private bool machine;
	private bool search;
	
    public CutsceneManager CutsceneMan;

    /// <summary>
    /// Badge on the friend icon. Sum_FriendNotice sets it from both the invite and the gift
    /// replies.
    /// </summary>
    public MainIconFriend Friendbutton;
    /// <summary>
    /// Badge state comes from AchivementMan.Check_CanReward once per Start.
    /// </summary>
    public MainIconAchivement Achivebutton;

    /// <summary>
    /// Looked up lazily under SubUI as "51 - RankChange_first" if not assigned; opened when
    /// PrevRank is 0.
    /// </summary>
    public RankChangeFirstPageManager FirstRankChangePage;
    /// <summary>
    /// Looked up lazily under SubUI as "51 - RankChange" if not assigned; opened when the previous
    /// and current rank differ.
    /// </summary>
    public RankChangePageManager RankChangePage;
    /// <summary>
    /// Opened by CheckRankChange with the count of tiers not yet matched by league items.
    /// </summary>
    public LeagueTierUpPage leagueTierUpPage;
    public bool sendtoMyRankWebRequest;

    /// <summary>
    /// Opened by GiftOpen; its icon badge is driven by Check_MyServerGift.
    /// </summary>
    public ServerGiftPage serverGiftPage;
    /// <summary>
    /// Badge set when the last server gift reply held at least one gift; Start clears it before
    /// asking the server again.
    /// </summary>
    public MainIconGift serverGift_Button;

    /// <summary>
    /// Opened only through the OpenDailyRewarPage coroutine.
    /// </summary>
    public DailyRewardPage dailyrewardPage;

    /// <summary>
    /// InvasionListOpen opens this with no modal-flag check.
    /// </summary>
    public InvasionListPage invasionListPage;
    /// <summary>
    /// Opened with OnOpen(false) by PVPListOpen and with OnOpen(true) by the automatic
    /// OpenPVPListPage coroutine.
    /// </summary>
    public PvpListPage pVPListPage;

    /// <summary>
    /// LeagueInfoOpen only calls Init on it, with no modal-flag check.
    /// </summary>
    public LeaderBoard Go_LeaderBoard;
    /// <summary>
    /// ChallengeModeOpen calls Init on it after the modal-flag check; there is no PvP Seconds
    /// check.
    /// </summary>
    public ChallengeMode Go_ChallengeMode;

    /// <summary>
    /// Re-entry guards: each is set when its polling coroutine starts and cleared when the page
    /// finally opens. A second check made while one is still waiting then starts no duplicate
    /// coroutine.
    /// </summary>
    private bool AlreadyCalled_Open_DailyReward;
    private bool AlreadyCalled_Open_DayChanceCard;

    public PVPResultUIManager PVPResultUIPage;

    /// <summary>
    /// Purchase prompt for a locked party slot. CheckPartySlotLock passes it the strings
    /// "Confirm_SlotCashBuy" and "Confirm_SlotCashNo", which match the names of this class's
    /// methods; renaming those methods needs the strings changed too.
    /// </summary>
    public UseConfirm confirmGo;

    /// <summary>
    /// Update asks this manager to recalculate the star-fall chance every 174 seconds.
    /// </summary>
    public StageStarPigManager m_StageStarPigManager;
    /// <summary>
    /// Time.time of the last star-fall roll. Start seeds it so the first roll comes 174 s after the
    /// scene starts.
    /// </summary>
    private float m_starFallTime;
    
    /// <summary>
    /// Each call adds one more subscription to every MDNetwork event below, so call it once per
    /// Main instance. It must have run before Start sends its friend and gift requests, or the
    /// replies never reach the badge handlers.
    /// </summary>
    public void OnAwake()
    {
        // Called first so global setup is done before the network handlers can fire.
        ClGlobal.Start();

        // Invite and gift replies arrive as separate events; both feed Sum_FriendNotice.
        Singleton<MDNetwork>.Instance.Check_FriendInvite_LoadPass += Check_FriendInvite;
        Singleton<MDNetwork>.Instance.Check_FriendGift_LoadPass += Check_FriendGift;
        // The server gift reply replaces PlayerData's gift list and sets the gift badge.
        Singleton<MDNetwork>.Instance.MyServerGift_LoadPass += Check_MyServerGift;
        // A slot purchase the server rejects for lack of cash surfaces here as a warning popup.
        Singleton<MDNetwork>.Instance.StoreSlotNotEnoughCash += NotEnoughCash;
    }

    public void OnDestroy()
    {
    }

    /// <summary>
    /// Network callback. It stores the latest invite state and recomputes the badge, so a later
    /// gift reply cannot wipe out a pending invite.
    /// </summary>
    public void Check_FriendInvite (bool _isInvite)
    {
        // Both friend flags start false (field default) and keep their last reported value between
        // requests.
        Recive_Check_FriendInvite = _isInvite;
        Sum_FriendNotice();
    }
    /// <summary>
    /// Network callback for gifts; mirrors Check_FriendInvite so the badge always reflects both
    /// replies.
    /// </summary>
    public void Check_FriendGift (bool _isGift)
    {
        Recive_Check_FriendGift = _isGift;
        Sum_FriendNotice();
    }
    /// <summary>
    /// The badge is on when either flag is true: invite false and gift true gives on; both false
    /// gives off. The nesting is a plain OR of the two flags.
    /// </summary>
    public void Sum_FriendNotice ()
    {

        if (Recive_Check_FriendInvite)
        {
            Friendbutton.OnNotice(true);
        }
        else
        {
            if (Recive_Check_FriendGift)
            {
                Friendbutton.OnNotice(true);
            }
            else
            {
                Friendbutton.OnNotice(false);
            }
        }
    }
    /// <summary>
    /// Defers the rank pop-ups to the CheckRankChange coroutine, which waits for the screen to be
    /// free of modal pages.
    /// </summary>
    public void Check_MyCurrentRank(LeagueTier _tier, int _currentRank)
    {
        StartCoroutine(CheckRankChange(_tier, _currentRank));
    }

    /// <summary>
    /// Replaces PlayerData's gift list with the received one; the list passed in must not be null,
    /// because its Count is read straight after.
    /// </summary>
    public void Check_MyServerGift(List<ServerGift> _serverGiftList)
    {
        // Clear runs on the old list object before the field is pointed at the new list.
        PlayerData.instance.ServerGiftList.Clear();
        PlayerData.instance.ServerGiftList = _serverGiftList;

        // Badge rule: one or more gifts turns it on, zero turns it off.
        if (PlayerData.instance.ServerGiftList.Count > 0)
        {
            serverGift_Button.OnNotice(true);
        }
        else
        {
            serverGift_Button.OnNotice(false);
        }
    }
    /// <summary>
    /// Fire-and-forget: the answers come back through Check_FriendInvite and Check_FriendGift,
    /// which OnAwake attached.
    /// </summary>
    public void WebRequest_FriendNotice()
    {
        Singleton<MDNetwork>.Instance.WebRequestHaveInvites();
        Singleton<MDNetwork>.Instance.WebRequestHaveGifts();
    }
    /// <summary>
    /// The answer arrives through Check_MyServerGift.
    /// </summary>
    public void WebRequest_GiftNotice()
    {
        Singleton<MDNetwork>.Instance.WebRequestGetServerGifts();
    }

    public void WebRequest_MyRank()
    {
    }
    /// <summary>
    /// Shows or hides the bottom-bar icons and two top icons by child name under "bottom" and
    /// "top_Manager". Every name must exist in the hierarchy, because each result is used without a
    /// null check. It leaves the currency counters alone, unlike DisableIconByMachine.
    /// </summary>
    public void DisableIconBySerchUnit (bool _b)
    {
        // FindChild takes a direct child of this transform; RecursiveFind then searches deeper for
        // each icon.
        GameObject go = transform.FindChild("bottom").gameObject;
        GameObject bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "utility_background");
        // SetActiveRecursively writes the active flag on the icon and on all of its children.
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Friend");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Gift");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Inventory");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Store");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Achivement");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Setup");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "war");
        // The last three bottom entries use SetActive, which changes only the found object and
        // leaves each child's own active flag as it was.
        bottomTaxCollectingcazzi.SetActive(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "List");
        bottomTaxCollectingcazzi.SetActive(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "League");
        bottomTaxCollectingcazzi.SetActive(_b);

        // Top bar: only the day timer and one more icon are toggled here, so gold, cash and the
        // other counters stay visible.
        GameObject top = transform.FindChild("top_Manager").gameObject;

        GameObject topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "daytimer");
        topTaxCollectingcazzi.SetActiveRecursively(_b);

        topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "GooglePlay");
        topTaxCollectingcazzi.SetActiveRecursively(_b);
    }

    /// <summary>
    /// Same bottom-bar toggling as DisableIconBySerchUnit. It also toggles the Cash, Gold, Key,
    /// Essence and medal counters in the top bar, so the top bar is left with nothing but what
    /// these two methods leave alone.
    /// </summary>
    public void DisableIconByMachine (bool _b)
    {
        GameObject go = transform.FindChild("bottom").gameObject;
        GameObject bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "utility_background");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Friend");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Gift");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Inventory");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Store");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Achivement");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "Setup");
        bottomTaxCollectingcazzi.SetActiveRecursively(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "war");
        bottomTaxCollectingcazzi.SetActive(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "List");
        bottomTaxCollectingcazzi.SetActive(_b);

        bottomTaxCollectingcazzi = CommonUtil.RecursiveFind(go, "League");
        bottomTaxCollectingcazzi.SetActive(_b);

        GameObject top = transform.FindChild("top_Manager").gameObject;

        GameObject topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "daytimer");
        topTaxCollectingcazzi.SetActiveRecursively(_b);

        // These five currency entries are the difference from the search-unit variant.
        topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "Cash");
        topTaxCollectingcazzi.SetActiveRecursively(_b);

        topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "Gold");
        topTaxCollectingcazzi.SetActiveRecursively(_b);

        topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "Key");
        topTaxCollectingcazzi.SetActiveRecursively(_b);

        topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "Essence");
        topTaxCollectingcazzi.SetActiveRecursively(_b);

        topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "medal");
        topTaxCollectingcazzi.SetActiveRecursively(_b);

        topTaxCollectingcazzi = CommonUtil.RecursiveFind(top, "GooglePlay");
        topTaxCollectingcazzi.SetActiveRecursively(_b);
    }

    /// <summary>
    /// Last reported invite and gift states, combined by Sum_FriendNotice.
    /// </summary>
    private bool Recive_Check_FriendInvite;
    private bool Recive_Check_FriendGift;
		
	/// <summary>
	/// Runs once when the main screen starts. The order matters: network requests go out first,
	/// then tutorial_doneIdx is padded and patched, then quest notices and party slots are settled.
	/// At most one tutorial branch runs after that, then the deferred pop-ups are queued, and
	/// finally the HUD managers are synced and the maps rebuilt.
	/// </summary>
	public void Start() {
        // Starts the 174-second star-fall interval checked in Update.
        m_starFallTime = Time.time;

		KeyManager.instance.bRebuild = true;

		// Activated first because Awake is called by hand next, so its setup has run before this
		// method reaches the tutorial chain below.
		tutoMan.gameObject.active = true;
		tutoMan.Awake();

        // The achievement badge is decided locally; the friend and gift badges below are cleared
        // now and may be turned back on when the server replies.
        Achivebutton.OnNotice(PlayerData.instance.AchivementMan.Check_CanReward());
        Friendbutton.OnNotice(false);
        // Asynchronous; the badge may flip during or after Start.
        WebRequest_FriendNotice();

        serverGift_Button.OnNotice(false);
        WebRequest_GiftNotice();
		
		// These loads are sent without waiting; nothing in Start reads their results directly.
		PlayerData.instance.Load_SalaryRatio_NET();
		PlayerData.instance.Load_WorkPrice_NET();
        PlayerData.instance.Load_MyPvPData_NET();
		
		// Clearing this unblocks the machine, search and exam openers, which refuse to act while a
		// start zoom is in progress.
		main.doing_StartZoom = false;
				
		// The prefix is set before CheckInitHaveSlot, the next call on the same inventory.
		PlayerData.instance.Have_inventory._prefix = "Inventory_Have_";
		PlayerData.instance.CheckInitHaveSlot();
		
		// Load GoldData from Loacl
		if(!GameMain.instance.bNetworkPlayerData) {
			// Network-backed players get gold and cash from the server instead, so the local load
			// is skipped for them.
			PlayerData.instance.Gold_Load();
			PlayerData.instance.Cash_Load();
		}		
		
		// Pads tutorial_doneIdx to 111 entries so every fixed index used in this class (up to 110)
		// exists. For example, a saved list of 100 entries gets 11 entries of -1 at indexes 100 to
		// 110. Since -1 is below every threshold tested later, those tutorials count as not
		// started.
		if (PlayerData.instance.tutorial_doneIdx.Count < 111)
		{
			int missingCount = 111 - PlayerData.instance.tutorial_doneIdx.Count;
			for (int i = 0; i < missingCount; i++)
			{
				PlayerData.instance.tutorial_doneIdx.Add(-1);
			}
		}
		
		// A player at stage 4 or later gets these early tutorials forced to their finished values.
		// Index 0 becomes 15, which makes the first-visit test (index 0 below 15) false; index 3
		// becomes 6, which skips the stage-1 branches.
		if (PlayerData.instance.currentStageidx >= 4)
		{
			PlayerData.instance.tutorial_doneIdx[0] = 15;
			PlayerData.instance.tutorial_doneIdx[3] = 6;
			PlayerData.instance.tutorial_doneIdx[4] = 10;
			PlayerData.instance.tutorial_doneIdx[5] = 3;
			PlayerData.instance.tutorial_doneIdx[110] = 18;
		}
		
		// From stage 10 the Study button of the party menu is revealed; the menu is reached
		// through the SceneKnight scene's UI.
		if(PlayerData.instance.currentStageidx >= 10) {
			PartyAct TmppartyMenu = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
			GameObject StudyMode = TmppartyMenu.GetStateButton(PartyAct.ButtonID.Study);
			StudyMode.SetActiveRecursively(true);
		}
		
		// Adds the Event_11 notice once its tutorial index reaches 8. The removal test further
		// down needs 9 or more, so a notice added here stays for this pass.
		if(PlayerData.instance.tutorial_doneIdx[13] == 8) {
			NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Event_11);
		}
		
		// Quest notices are dropped once the player has moved past them. The thresholds are stage
		// 12 for Quest_1_1, 23 (with index 27 at 5 or more) for Quest_2_1, and 36, 48, 60, 72 and
		// 84 for Quest_3_1 to Quest_7_1. Each check only removes a notice that is present.
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Quest_1_1)) {
			if(PlayerData.instance.currentStageidx >= 12) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_1_1);
			}
		}
		
		// Event_6 goes when tutorial index 8 reaches 6; the reward block after the map lookup sets
		// exactly 6 and removes it directly.
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Event_6)) {
			if(PlayerData.instance.tutorial_doneIdx[8] >= 6) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Event_6);
			}
		}
		
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Event_7)) {
			if(PlayerData.instance.tutorial_doneIdx[9] >= 4) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Event_7);
			}
		}
		
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Event_11)) {
			if(PlayerData.instance.tutorial_doneIdx[13] >= 9) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Event_11);
			}
		}
		
		// Quest_2_1 needs both the stage and tutorial index 27; index 27 at 5 is also what the
		// night-event branch waits for.
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Quest_2_1)) {
			if(PlayerData.instance.currentStageidx >= 23 && PlayerData.instance.tutorial_doneIdx[27] >= 5) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_2_1);
			}
		}
		
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Quest_3_1)) {
			if(PlayerData.instance.currentStageidx >= 36) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_3_1);
			}
		}
		
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Quest_4_1)) {
			if(PlayerData.instance.currentStageidx >= 48) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_4_1);
			}
		}
		
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Quest_5_1)) {
			if(PlayerData.instance.currentStageidx >= 60) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_5_1);
			}
		}
		
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Quest_6_1)) {
			if(PlayerData.instance.currentStageidx >= 72) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_6_1);
			}
		}
		
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Quest_7_1)) {
			if(PlayerData.instance.currentStageidx >= 84) {
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_7_1);
			}
		}
		
		// 설문 판정하기.
		if(NoticeListManager.instance.noticLists.Check_BaseNotice(BaseNoticeID.Event_19)) {
			// Finishes the Event_19 step when index 22 is at 2. It advances the index to 3 and
			// saves, removes the notice and grants 1 cash. Raising the index to 3 makes the
			// condition false on the next Start, so the reward is given once.
			if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[22] == 2) {
				PlayerData.instance.tutorial_doneIdx[22] = 3;
				// The same save switch recurs throughout: the server save when bNetworkPlayerData
				// is set, the local save otherwise.
				if(GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_Tutorial_NET();
				} else {
					PlayerData.instance.Tutorial_Save();
				}
				NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Event_19);
				PlayerData.instance.LeftTutorialNotice_Save();
				
				// The reward window is set before the cash is added; CashManager.Rebuild
				// afterwards refreshes the displayed total.
				RewardWindow.instance.Set(RewardType.Quest, Localization.instance.Get("tutorial_reward"), Buytype.CashItem, 1);
                PlayerData.instance.cash += 1;
				if(GameMain.instance.bNetworkPlayerData) {
					// The network save also passes the source tag and amount, 1 here, along with
					// the new total.
					PlayerData.instance.Save_Cash_NET(ERubySource.RS_TUTORIAL_PLUS, 1);
				} else {
					PlayerData.instance.Cash_Save();
				}
				CashManager.instance.Rebuild();
			}
		}
		
		// Party slots are unlocked by stage band: under 14 gives slot 0, under 26 gives slots 0 to
		// 1, under 38 gives 0 to 2, under 50 gives 0 to 3, and 50 to 84 gives 0 to 4. For example,
		// stage 30 unlocks slots 0, 1 and 2. Entries are only set to true, never cleared, and
		// stages above 84 change nothing here.
		if(PlayerData.instance.currentStageidx < 14)
		{
            PlayerData.instance.PartyslotCanUse[0] = true;
		}
		else if(PlayerData.instance.currentStageidx < 26)
		{
            PlayerData.instance.PartyslotCanUse[0] = true;
            PlayerData.instance.PartyslotCanUse[1] = true;
		}
		else if(PlayerData.instance.currentStageidx < 38)
		{
            PlayerData.instance.PartyslotCanUse[0] = true;
            PlayerData.instance.PartyslotCanUse[1] = true;
            PlayerData.instance.PartyslotCanUse[2] = true;
		}
		else if(PlayerData.instance.currentStageidx < 50)
		{
            PlayerData.instance.PartyslotCanUse[0] = true;
            PlayerData.instance.PartyslotCanUse[1] = true;
            PlayerData.instance.PartyslotCanUse[2] = true;
            PlayerData.instance.PartyslotCanUse[3] = true;
		}
		else if(PlayerData.instance.currentStageidx <= 84)
		{
            PlayerData.instance.PartyslotCanUse[0] = true;
            PlayerData.instance.PartyslotCanUse[1] = true;
            PlayerData.instance.PartyslotCanUse[2] = true;
            PlayerData.instance.PartyslotCanUse[3] = true;
            PlayerData.instance.PartyslotCanUse[4] = true;
		}

        // Finished side tutorials register their notices in the main notice list, which is a
        // separate list from NoticeListManager's.
        if (PlayerData.instance.TeamMateTutorialDone == true)
        {
            NoticeListManagerMain.instance.noticLists.AddBaseNotice(BaseNoticeID.Search);
        }

        if (PlayerData.instance.MachineTutorialDone == true)
        {
            NoticeListManagerMain.instance.noticLists.AddBaseNotice(BaseNoticeID.Machine);
        }

        // The store icon stays hidden until its tutorial is done.
        if (PlayerData.instance.StoreTutorialDone == true)
        {
            Store_Button.OnShow();
        }
        else
        {
            Store_Button.OnHide();
        }

        // The PvP timer is shown only after the league tutorial; the store-browsing branch below
        // can switch it on during this same Start.
        if (PlayerData.instance.LeagueTutorialDone == true)
        {
            PvPTimer.SetActiveRecursively(true);
        }
        else
        {
            PvPTimer.SetActiveRecursively(false);
        }

        // Both shown unconditionally.
        Inventory_Button.OnShow();
        taxcollectMan.OnShow();

        StageManager stagemanager;
		
		// The stage manager is reached through a fixed path inside the "InGame Root" scene object;
		// renaming any node on that path breaks this lookup and the later Rebuild calls that use
		// it.
		GameObject InGameRoot = Singleton<SceneManager>.Instance.GetScene("InGame Root");
		stagemanager = InGameRoot.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();

		if(stagemanager == null)
		{
			Debug.LogError( "Not Found Nod : InGame Root/00 - Table/StageManager" );
		}	
		
		// Pays out the tutorial step that sits at 5 in index 8. It advances the index to 6, saves
		// it, then grants 5 cash. This runs before the tutorial chain, so the chain already sees
		// index 8 at 6 and the store-browsing branch (index 8 below 4) stays skipped.
		if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[8] == 5)
		{
			PlayerData.instance.tutorial_doneIdx[8] = 6;
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_Tutorial_NET();
			} else {
				PlayerData.instance.Tutorial_Save();
			}
			
			// Five cash here, shown in the reward window before the balance changes; the HUD
			// rebuild comes before the save in this block.
			RewardWindow.instance.Set(RewardType.Quest, Localization.instance.Get("tutorial_reward"), Buytype.CashItem, 5);
			PlayerData.instance.cash += 5;
			CashManager.instance.Rebuild();
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_Cash_NET(ERubySource.RS_TUTORIAL_PLUS, 5);
			} else {
				PlayerData.instance.Cash_Save();
			}
			// The notice removal is saved right away with LeftTutorialNotice_Save.
			NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Event_6);
			PlayerData.instance.LeftTutorialNotice_Save();
		}
		
		// 첫 방문 튜토리얼
		if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[0] < 15)
		{
			// Tutorial chain: it is one else-if ladder, so at most one branch runs per Start and
			// the first match wins. A player at stage 12 with index 0 below 15 gets Main1_1, not
			// one of the stage-12 branches. Each branch usually resets its own index to 0 and
			// starts its tutorial at step 0. Some also move currentStageidx one stage back, clear
			// TaxCheck and CollectTaxCheck, set firstanimation and rebuild the map, so the
			// sequence plays on the earlier stage.
			PlayerData.instance.tutorial_doneIdx[0] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main1_1, 0);
		}	
		// 스테이지12.중앙홀지하테스트 1.0
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 12 && PlayerData.instance.tutorial_doneIdx[1] < 1)
		{
			// First stage-12 pass. Setting index 14 to 3 puts it past the stage-11 branch (index
			// 14 below 2), and the stage is moved back from 12 to 11.
			PlayerData.instance.tutorial_doneIdx[14] = 3;
			PlayerData.instance.currentStageidx = 11;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			// Rebuild must follow the stage change so the map reflects stage 11 before the
			// tutorial starts.
			stagemanager.Rebuild();
			
			// Unload Quest
			NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Quest_1_1);
			PlayerData.instance.LeftTutorialNotice_Save();
			
			// SubUI is looked up by name once and cached on PlayerData; the other reward and rank
			// lookups reuse the cached object.
			if(PlayerData.instance.SubUI == null) {
				PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
			}

			// Shows the completed Quest_1_1 reward here, whereas clicking the quest calls
			// OnQuest_1_1_Reward instead.
			TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
			TmpTutoReward.gameObject.SetActiveRecursively(true);
			TmpTutoReward.OnQuest_1_1_Reward_Done();
			
			// Index 1 is set to 0 only now, after the map has been rebuilt; next Start, this
			// branch's test (index 1 below 1) stays true until the tutorial moves it on.
			PlayerData.instance.tutorial_doneIdx[1] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main1_2, 0);
		}
		// 스테이지12.중앙홀지하테스트 2.0
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 12 && PlayerData.instance.tutorial_doneIdx[1] >= 1 && PlayerData.instance.tutorial_doneIdx[2] < 2)
		{
			// Second stage-12 pass: index 1 jumps to 5 and index 2 starts at 0. Those two values
			// are what the dungeon branch later requires (index 1 at least 5 and index 2 at least
			// 2).
			PlayerData.instance.tutorial_doneIdx[1] = 5;
			PlayerData.instance.tutorial_doneIdx[2] = 0;
			PlayerData.instance.currentStageidx = 11;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();

			// Unlocks party slot 1, which PartyEditOpen maps from "Sub1Slot", and saves it right
			// away.
			PlayerData.instance.PartyslotCanUse[1] = true;
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_PartySlot_NET();
			} else {
				PlayerData.instance.Save_PartySlot();
			}
			
			// If the menu is missing, the error is logged and Start returns here. That skips the
			// daily reward, PvP list, exam result and HUD sync steps at the end.
			GameObject MenuDefine = InGameRoot.GetComponent<SceneInGame>().GetUIMenu();
			
			if(MenuDefine == null)
			{
				Debug.LogError( "Not Found Node : InGame Root/Menu" );
				return;
			}			
			// Fixed hierarchy path to the second slot's state icon. Its Rebuild refreshes it
			// before the tutorial highlights it as the unlock target.
			PartyStateSlot TmpPartySlot = MenuDefine.transform.Find("bottom/List/01 - Knightage/00 - PartySlot/Sub1Slot/01 - Stateicon").GetComponent<PartyStateSlot>();
			TmpPartySlot.Rebuild();
			
			TutorialManager.instance.SetUnlockObj(TmpPartySlot.gameObject);
			RewardWindow.instance.Set(RewardType.UnlockParty2, Localization.instance.Get("tutorial_UnlockParty2"));
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main1_3, 0);
		}
		// 스테이지12.중앙홀지하테스트 3.0
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 12 && PlayerData.instance.tutorial_doneIdx[15] >= 4 && PlayerData.instance.tutorial_doneIdx[19] < 7)
		{
			// Third stage-12 pass. It needs index 15 at 4 or more, which the dungeon branch
			// produces, and runs until index 19 reaches 7.
			PlayerData.instance.tutorial_doneIdx[19] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main2_1, 0);
		}	
		// 예비 마을테스트 1.0
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 1 && PlayerData.instance.tutorial_doneIdx[3] < 6)
		{
			// Stage 1 with index 3 below 6; at stage 4 or later, index 3 is forced to 6, so this
			// branch stays closed there.
			PlayerData.instance.tutorial_doneIdx[3] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_1, 0);			
		}
		// 예비 마을테스트 2.0
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[3] >= 6 && PlayerData.instance.tutorial_doneIdx[4] < 6)
		{
			// Once index 3 is done (6 or more), index 4 below 6 restarts Event_2 on stage 1
			// regardless of the current stage.
			PlayerData.instance.tutorial_doneIdx[4] = 0;               
			PlayerData.instance.currentStageidx = 1;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();	

			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_2, 0);		
		}
		// 예비 마을테스트 3.0
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[3] >= 6 && PlayerData.instance.tutorial_doneIdx[4] >= 6 && PlayerData.instance.tutorial_doneIdx[4] < 10)
		{
			// Index 4 from 6 to 9 resets it to 0 and replays Event_2 with a 5000-gold grant. For
			// example, index 4 at 8 becomes 0 and gold rises by 5000, with today_etc_subgold
			// lowered by the same 5000.
			PlayerData.instance.currentStageidx = 1;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[4] = 0; // 나가.
			PlayerData.instance.gold += 5000;
			PlayerData.instance.today_etc_subgold -= 5000;
			
			if(GameMain.instance.bNetworkPlayerData) {
				// The server save is told the source and the 5000 amount.
				PlayerData.instance.Save_Gold_NET(EGoldSource.GS_TUTORIAL_PLUS, 5000);
			} else {
				PlayerData.instance.Gold_Save();
			}
			GoldManager.instance.Rebuild();

			TutorialManager.instance.gameObject.SetActiveRecursively(true);           
			TutorialManager.instance.Set(TutorialType.Event_2, 0);		
		}
		// 렌트한 유닛 현황 표시 1.0
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 3 && PlayerData.instance.tutorial_doneIdx[5] < 3)
		{
			// Stage 3 with index 5 below 3; index 5 is forced to 3 from stage 4 on.
			PlayerData.instance.tutorial_doneIdx[5] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_3, 0);	
		}
		// 3스테이지 4번째 예비마을 4스테이지로 이동.
		else if( PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 4 && PlayerData.instance.tutorial_doneIdx[6] < 1)
		{
			// At stage 4 with index 6 below 1, the stage is moved back to 3 so Event_4 plays
			// there.
			PlayerData.instance.tutorial_doneIdx[6] = 0;               
			PlayerData.instance.currentStageidx = 3;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
				
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_4, 0);		
		}
		// 상점 구경.
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx >= 4 && PlayerData.instance.tutorial_doneIdx[8] < 4)
		{
			// Store browsing: any stage from 4 up while index 8 is below 4. Index 6 is set to 2 so
			// the stage-4 branch (index 6 below 1) cannot fire again. The league is unlocked here:
			// LeagueTutorialDone is set, the test flag is raised and the PvP timer is shown and
			// handed to the tutorial as the unlock target.
			PlayerData.instance.tutorial_doneIdx[8] = 0;               
			PlayerData.instance.tutorial_doneIdx[6] = 2;
			PlayerData.instance.currentStageidx = 4;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.LeagueTutorialDone = true;
			GameMain.instance._1minLeagueforTest = true;
			PvPTimer.SetActiveRecursively(true);
			
			TutorialManager.instance.SetUnlockObj(PvPTimer);
			RewardWindow.instance.Set(RewardType.UnlockLeague, Localization.instance.Get("tutorial_UnlockLeague"));

			TutorialManager.instance.gameObject.SetActiveRecursively(true);       
			TutorialManager.instance.Set(TutorialType.Event_6, 0);		
		}
		// 6/6 아레나 6번째 스테이지로 이동
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 6 && PlayerData.instance.tutorial_doneIdx[9] < 2)
		{
			// Index 8 is pinned at 4 so the store-browsing branch (index 8 below 4) does not catch
			// this player again; the stage goes back from 6 to 5.
			PlayerData.instance.tutorial_doneIdx[8] = 4; // 현재상태 유지			
			PlayerData.instance.tutorial_doneIdx[9] = 0; // 다음단계
			PlayerData.instance.currentStageidx = 5;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_7, 0);		
		}
		// 길드관리. 몬스터토벌비캉
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 6 && PlayerData.instance.tutorial_doneIdx[9] >= 2 && PlayerData.instance.gold < 2000 && PlayerData.instance.tutorial_doneIdx[10] < 3)
		{
			// 이 시점은 강제로 진행되는것.
			PlayerData.instance.currentStageidx = 5;
			// Gold decides between this branch and the next. Below 2000 (for example 1500), the
			// stage goes to 5 and the Event_7 notice is added, but no tutorial starts; at 2000 or
			// more (for example 2500), the next branch starts Event_8.
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			NoticeListManager.instance.noticLists.AddBaseNotice(BaseNoticeID.Event_7);
			PlayerData.instance.LeftTutorialNotice_Save();
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
		}
		// 길드 관리2.
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 6 && PlayerData.instance.tutorial_doneIdx[9] >= 2 && (PlayerData.instance.gold >= 2000) && PlayerData.instance.tutorial_doneIdx[10] < 3)
		{
			// Index 9 is advanced to 4 and saved before index 10 starts, and the Event_7 notice
			// added by the low-gold branch is removed.
			PlayerData.instance.tutorial_doneIdx[9] = 4;
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_Tutorial_NET();
			} else {
				PlayerData.instance.Tutorial_Save();
			}
			
			PlayerData.instance.tutorial_doneIdx[10] = 0;
			NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Event_7);
			PlayerData.instance.LeftTutorialNotice_Save();
			PlayerData.instance.currentStageidx = 5;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_8, 0);		
		}
		// 런닝개그. 북마크
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 6 && PlayerData.instance.tutorial_doneIdx[10] >= 3 && PlayerData.instance.tutorial_doneIdx[11] < 1)
		{
			// The stage is assigned its own value of 6; the map is still rebuilt with the flags
			// cleared.
			PlayerData.instance.tutorial_doneIdx[11] = 0;
			PlayerData.instance.currentStageidx = 6;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_9, 0);		
		}
		// 8번째 스테이지 몬스터토벌 개방. 각인
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 8 && PlayerData.instance.tutorial_doneIdx[12] < 3)
		{
			// Stage 8 with index 12 below 3; no stage change.
			PlayerData.instance.tutorial_doneIdx[12] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_10, 0);	
		}
		// 9번째 스테이지로 이동. 판우.
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 9 && PlayerData.instance.tutorial_doneIdx[13] < 8)
		{
			// At stage 9 the stage goes back to 8 for Event_11. Index 13 reaching 8 is also what
			// adds the Event_11 notice near the top of Start.
			PlayerData.instance.tutorial_doneIdx[13] = 0;
			PlayerData.instance.currentStageidx = 8;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_11, 0);		
		}
		// 새 스테이지12.시장판 개방.
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 11 && PlayerData.instance.tutorial_doneIdx[14] < 2)
		{
			// Stage 11 with index 14 below 2; the first stage-12 pass sets index 14 to 3, which
			// closes this branch.
			PlayerData.instance.tutorial_doneIdx[14] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_12, 0);	
		}
		// (우선순위하락) 던전
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 12 && PlayerData.instance.tutorial_doneIdx[1] >= 5 && PlayerData.instance.tutorial_doneIdx[2] >= 2 && PlayerData.instance.tutorial_doneIdx[15] < 4)
		{
			// Dungeon introduction at stage 12. It needs both earlier stage-12 passes done (index
			// 1 at least 5, index 2 at least 2). It moves the stage back to 11 and zooms the
			// dungeon map onto Dungeon_1.
			PlayerData.instance.tutorial_doneIdx[15] = 0;
			PlayerData.instance.currentStageidx = 11;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			DungeonManager TmpDungeonMan = InGameRoot.transform.Find("00 - Table/DungeonManager").GetComponent<DungeonManager>();
			// firstzoomin is cleared before Set_DungeonZoom, the same order OnInvasion and
			// OnBandit use before their zooms.
			PlayerData.instance.firstzoomin = false;
			// Scans all dungeons and zooms on each one whose id is Dungeon_1.
			foreach(DungeonUI dun in TmpDungeonMan.dungeons) {
				if(dun.dungeon_idx == DungeonID.Dungeon_1) {
					TmpDungeonMan.Set_DungeonZoom(dun.gameObject);
				}
			}
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_13, 0);	
		}
		// 이벤트 1
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 13 && PlayerData.instance.tutorial_doneIdx[16] < 4)
		{
			// Stage 13 with index 16 below 4; index 16 at 4 or more is later required by the
			// treasure-map branch.
			PlayerData.instance.tutorial_doneIdx[16] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_14, 0);	
		}
		// 2막 지식이벤트
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 16 && PlayerData.instance.tutorial_doneIdx[20] < 3)
		{
			// Stage 16 also marks Act1DungeonTutorialDone and saves the tutorial data right away.
			PlayerData.instance.tutorial_doneIdx[20] = 0;
			PlayerData.instance.Act1DungeonTutorialDone = true;

			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_Tutorial_NET();
			} else {
				PlayerData.instance.Tutorial_Save();
			}
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_17, 0);	
		}
		// 2막 11
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 17 && PlayerData.instance.tutorial_doneIdx[21] < 1)
		{
			// Stage 17 with index 21 below 1.
			PlayerData.instance.tutorial_doneIdx[21] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_18, 0);	
		}
		// 2막 12
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 18 && PlayerData.instance.tutorial_doneIdx[22] < 1)
		{
			// Stage 18 with index 22 below 1; the Event_19 payout near the top of Start waits for
			// this index to reach 2.
			PlayerData.instance.tutorial_doneIdx[22] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_19, 0);	
		}
		// 2막 20
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 19 && PlayerData.instance.tutorial_doneIdx[23] < 1 && PlayerData.instance.tutorial_doneIdx[78] == 14)
		{
			// Stage 19 runs this only when index 78 is exactly 14. With index 78 below 14 (for
			// example 3), this test fails and the Event_58 branch further down handles stage 19
			// first.
			PlayerData.instance.tutorial_doneIdx[23] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_20, 0);	
		}
		// 2막 25
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 20 && PlayerData.instance.tutorial_doneIdx[24] < 2)
		{
			// Stage 20 with index 24 below 2.
			PlayerData.instance.tutorial_doneIdx[24] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_21, 0);	
		}
		// 2막 29
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 22 && PlayerData.instance.tutorial_doneIdx[25] < 2)
		{
			// Stage 22 with index 25 below 2.
			PlayerData.instance.tutorial_doneIdx[25] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_22, 0);	
		}
		// 3막 1
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 23 && PlayerData.instance.tutorial_doneIdx[26] < 7)
		{
			// Stage 23 with index 26 below 7 starts Main2_2.
			PlayerData.instance.tutorial_doneIdx[26] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main2_2, 0);	
		}
		// 3막 1.5
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 24 && PlayerData.instance.tutorial_doneIdx[27] < 5)
		{
			// At stage 24 the stage goes back to 23 for Main2_3 until index 27 reaches 5.
			PlayerData.instance.currentStageidx = 23;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			PlayerData.instance.tutorial_doneIdx[27] = 0;
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main2_3, 0);		
		}
		// 밤 이벤트.
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[27] == 5 && PlayerData.instance.tutorial_doneIdx[28] < 23)
		{
            // No stage test: runs as soon as index 27 is exactly 5 and index 28 is below 23.
            UnityEngine.Debug.Log("Event_23_tutorial Start");
			PlayerData.instance.tutorial_doneIdx[28] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_23, 0);	
		}
		// 3막2
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[28] == 27 && PlayerData.instance.tutorial_doneIdx[29] < 10)
		{
			// No stage test: runs when index 28 is exactly 27 and index 29 is below 10.
			PlayerData.instance.tutorial_doneIdx[29] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main3_1, 0);	
		}
		// 3막 8
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 27 && PlayerData.instance.tutorial_doneIdx[30] < 2)
		{
			// Stage 27 with index 30 below 2.
			PlayerData.instance.tutorial_doneIdx[30] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_24, 0);	
		}
		// 3막 11
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 28 && PlayerData.instance.tutorial_doneIdx[31] < 4)
		{
			// Stage 28 with index 31 below 4; the second stage-28 branch further down needs index
			// 31 at 4 or more, so this one comes first.
			PlayerData.instance.tutorial_doneIdx[31] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_25, 0);	
		}
		// 3막 14
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 31 && PlayerData.instance.tutorial_doneIdx[32] < 1)
		{
			// Stage 31 with index 32 below 1.
			PlayerData.instance.tutorial_doneIdx[32] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_26, 0);	
		}
		// 3막 16
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 32 && PlayerData.instance.tutorial_doneIdx[33] < 2)
		{
			// Stage 32 with index 33 below 2.
			PlayerData.instance.tutorial_doneIdx[33] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_27, 0);	
		}
		// 3막 24
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 35 && PlayerData.instance.tutorial_doneIdx[34] < 3)
		{
			// Stage 35 with index 34 below 3 starts Main3_2.
			PlayerData.instance.tutorial_doneIdx[34] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main3_2, 0);	
		}
		// 36 직전
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 36 && PlayerData.instance.tutorial_doneIdx[35] < 6)
		{
			// At stage 36 the stage goes back to 35 for Main3_3 until index 35 reaches 6.
			PlayerData.instance.currentStageidx = 35;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[35] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main3_3, 0);	
		}
		// 4막~
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[35] == 7 && PlayerData.instance.tutorial_doneIdx[36] < 12)
		{
			// Forward move: when index 35 is exactly 7, the stage is set to 36 and the campaign
			// data is saved. firstzoomin is also set before the rebuild, unlike the backward
			// moves.
			PlayerData.instance.currentStageidx = 36;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_CampaignData_NET();
			} else {
				PlayerData.instance.SaveCampaignData();
			}
			
			PlayerData.instance.firstzoomin = true;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[36] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main4_1, 0);	
		}
		// 4막 6
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 41 && PlayerData.instance.tutorial_doneIdx[37] < 3)
		{
			// Stage 41 with index 37 below 3.
			PlayerData.instance.tutorial_doneIdx[37] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_28, 0);
		}
		// 8
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 42 && PlayerData.instance.tutorial_doneIdx[38] < 4)
		{
			// Stage 42 with index 38 below 4.
			PlayerData.instance.tutorial_doneIdx[38] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_29, 0);
		}
		// 10
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 44 && PlayerData.instance.tutorial_doneIdx[39] < 1)
		{
			// Stage 44 with index 39 below 1.
			PlayerData.instance.tutorial_doneIdx[39] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_30, 0);
		}
		// 12
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 45 && PlayerData.instance.tutorial_doneIdx[40] < 3)
		{
			// Stage 45 with index 40 below 3.
			PlayerData.instance.tutorial_doneIdx[40] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_31, 0);
		}
		// 14
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 47 && PlayerData.instance.tutorial_doneIdx[41] < 4)
		{
			// Stage 47 with index 41 below 4 starts Main4_2.
			PlayerData.instance.tutorial_doneIdx[41] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main4_2, 0);
		}
		// 14.5
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 48 && PlayerData.instance.tutorial_doneIdx[42] < 6)
		{
			// At stage 48 the stage goes back to 47 for Main4_3.
			PlayerData.instance.currentStageidx = 47;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[42] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main4_3, 0);		
		}
		// 5막
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[42] == 7 && PlayerData.instance.tutorial_doneIdx[43] < 11)
		{
			// Forward move to stage 48 when index 42 is exactly 7, with the campaign save and
			// firstzoomin set like the stage-36 move.
			PlayerData.instance.currentStageidx = 48;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_CampaignData_NET();
			} else {
				PlayerData.instance.SaveCampaignData();
			}
			
			PlayerData.instance.firstzoomin = true;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[43] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main5_1, 0);	
		}
		// 51
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 51 && PlayerData.instance.tutorial_doneIdx[44] < 3)
		{
			// Stage 51 with index 44 below 3.
			PlayerData.instance.tutorial_doneIdx[44] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_32, 0);
		}
		// 52
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 52 && PlayerData.instance.tutorial_doneIdx[45] < 1)
		{
			// Stage 52 with index 45 below 1. The sound plays only when a SoundManager exists. The
			// later stage-52 branch (index 98) is reached only after index 45 is 1 or more.
			PlayerData.instance.tutorial_doneIdx[45] = 0;	
			if(SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess(TutorialManager.instance.GuardianUnlock_Sound, true);
			}			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_33, 0);
		}
		// 53
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 53 && PlayerData.instance.tutorial_doneIdx[46] < 4)
		{
			// Stage 53 with index 46 below 4.
			PlayerData.instance.tutorial_doneIdx[46] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_34, 0);
		}
		// 54
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 54 && PlayerData.instance.tutorial_doneIdx[47] < 3)
		{
			// Stage 54 with index 47 below 3.
			PlayerData.instance.tutorial_doneIdx[47] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_35, 0);
		}
		// (우선순위 하락) 59
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 59 && PlayerData.instance.tutorial_doneIdx[48] < 3)
		{
			// Stage 59 with index 48 below 3 starts Main5_2.
			PlayerData.instance.tutorial_doneIdx[48] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main5_2, 0);
		}
		// 59.5
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 60 && PlayerData.instance.tutorial_doneIdx[49] < 12)
		{
			// At stage 60 the stage goes back to 59 for Main5_3 until index 49 reaches 12.
			PlayerData.instance.currentStageidx = 59;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[49] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main5_3, 0);		
		}
		// 6막
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[49] == 13 && PlayerData.instance.tutorial_doneIdx[50] < 4)
		{
			// Forward move to stage 60 when index 49 is exactly 13.
			PlayerData.instance.currentStageidx = 60;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_CampaignData_NET();
			} else {
				PlayerData.instance.SaveCampaignData();
			}
			
			PlayerData.instance.firstzoomin = true;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[50] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main6_1, 0);	
		}
		// 62
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 62 && PlayerData.instance.tutorial_doneIdx[51] < 1)
		{
			// Stage 62 with index 51 below 1.
			PlayerData.instance.tutorial_doneIdx[51] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_36, 0);
		}
		// 63
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 63 && PlayerData.instance.tutorial_doneIdx[52] < 1)
		{
			// Stage 63 plays the same unlock sound as the stage-52 branch before Event_37.
			PlayerData.instance.tutorial_doneIdx[52] = 0;	
			if(SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess(TutorialManager.instance.GuardianUnlock_Sound, true);
			}
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_37, 0);
		}
		// 65
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 65 && PlayerData.instance.tutorial_doneIdx[53] < 3)
		{
			// Stage 65 with index 53 below 3.
			PlayerData.instance.tutorial_doneIdx[53] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_38, 0);
		}
		// 66
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 66 && PlayerData.instance.tutorial_doneIdx[54] < 3)
		{
			// Stage 66 with index 54 below 3.
			PlayerData.instance.tutorial_doneIdx[54] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_39, 0);
		}
		// 68
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 68 && PlayerData.instance.tutorial_doneIdx[55] < 2)
		{
			// Stage 68 with index 55 below 2.
			PlayerData.instance.tutorial_doneIdx[55] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_40, 0);
		}
		// 69
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 69 && PlayerData.instance.tutorial_doneIdx[56] < 2)
		{
			// Stage 69 with index 56 below 2.
			PlayerData.instance.tutorial_doneIdx[56] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_41, 0);
		}
		// 71
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 71 && PlayerData.instance.tutorial_doneIdx[57] < 7)
		{
			// Stage 71 with index 57 below 7 starts Main6_2.
			PlayerData.instance.tutorial_doneIdx[57] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main6_2, 0);
		}
		// 71.5
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 72 && PlayerData.instance.tutorial_doneIdx[58] < 5)
		{
			// At stage 72 the stage goes back to 71 for Main6_3.
			PlayerData.instance.currentStageidx = 71;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[58] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main6_3, 0);		
		}
		// 7막
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[58] == 6 && PlayerData.instance.tutorial_doneIdx[59] < 8)
		{
			// Forward move to stage 72 when index 58 is exactly 6.
			PlayerData.instance.currentStageidx = 72;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_CampaignData_NET();
			} else {
				PlayerData.instance.SaveCampaignData();
			}
			
			PlayerData.instance.firstzoomin = true;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[59] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Main7_1, 0);	
		}
		// 74
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 74 && PlayerData.instance.tutorial_doneIdx[60] < 1)
		{
			// Stage 74 with index 60 below 1.
			PlayerData.instance.tutorial_doneIdx[60] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_42, 0);
		}
		// 75
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 75 && PlayerData.instance.tutorial_doneIdx[61] < 1)
		{
			// Stage 75 with index 61 below 1.
			PlayerData.instance.tutorial_doneIdx[61] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_43, 0);
		}
		// 77
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 77 && PlayerData.instance.tutorial_doneIdx[62] < 2)
		{
			// Stage 77 with index 62 below 2.
			PlayerData.instance.tutorial_doneIdx[62] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_44, 0);
		}
		// 78
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 78 && PlayerData.instance.tutorial_doneIdx[63] < 6)
		{
			// Stage 78 with index 63 below 6.
			PlayerData.instance.tutorial_doneIdx[63] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_45, 0);
		}
		// 79
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 79 && PlayerData.instance.tutorial_doneIdx[64] < 8)
		{
			// Stage 79 with index 64 below 8.
			PlayerData.instance.tutorial_doneIdx[64] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_46, 0);
		}
		// 80
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 80 && PlayerData.instance.tutorial_doneIdx[65] < 4)
		{
			// Stage 80 with index 65 below 4.
			PlayerData.instance.tutorial_doneIdx[65] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_47, 0);
		}
		// 81
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 81 && PlayerData.instance.tutorial_doneIdx[66] < 7)
		{
			// Stage 81 with index 66 below 7.
			PlayerData.instance.tutorial_doneIdx[66] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_48, 0);
		}
		// 82
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 82 && PlayerData.instance.tutorial_doneIdx[67] < 5)
		{
			// Stage 82 with index 67 below 5.
			PlayerData.instance.tutorial_doneIdx[67] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_49, 0);
		}
		// 83
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 83 && PlayerData.instance.tutorial_doneIdx[68] < 9)
		{
			// Stage 83 with index 68 below 9.
			PlayerData.instance.tutorial_doneIdx[68] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_50, 0);
		}
		// 엔딩
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 84 && PlayerData.instance.tutorial_doneIdx[70] < 41)
		{
			// Stage 84 with index 70 below 41 starts the Ending sequence.
			PlayerData.instance.tutorial_doneIdx[70] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Ending, 0);
		}
		// 부채중독의 사슬 연출
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 19 && PlayerData.instance.tutorial_doneIdx[78] < 14)
		{
			// Stage 19 with index 78 below 14: the stage goes back to 18 and the campaign data is
			// saved. The earlier stage-19 branch waits for index 78 to be exactly 14.
			PlayerData.instance.currentStageidx = 18;
			PlayerData.instance.TaxCheck = false;
			PlayerData.instance.CollectTaxCheck = false;
			
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_CampaignData_NET();
			} else {
				PlayerData.instance.SaveCampaignData();
			}
			
			PlayerData.instance.firstzoomin = true;
			PlayerData.instance.firstanimation = true;
			stagemanager.Rebuild();
			
			PlayerData.instance.tutorial_doneIdx[78] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_58, 0);	
		}
		//부채중독의 사슬3.0_PrevStep - 25,28 말고는 전부 순서대로 설명.
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 28 && PlayerData.instance.tutorial_doneIdx[86] < 10 && PlayerData.instance.tutorial_doneIdx[31] >= 4)
		{
			// Second stage-28 sequence. It needs index 31 at 4 or more, so it follows the first
			// stage-28 branch.
			PlayerData.instance.tutorial_doneIdx[86] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_66, 0);	
		}
		//부채중독3.0_Step2 - 29뒤에 타임라인 업데이트. 30에 추가
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 29 && PlayerData.instance.tutorial_doneIdx[87] < 1)
		{
			// Stage 29 with index 87 below 1.
			PlayerData.instance.tutorial_doneIdx[87] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_67, 0);	
		}
		//26 기사단 긴급조우
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 26 && PlayerData.instance.tutorial_doneIdx[96] < 2)
		{
			// Stage 26 introduces bandits. It marks the bandit tutorial done, places the bandit at
			// Dungeon_1 and raises BanditOutbreak with the notice unchecked. It then sets the
			// timer, rebuilds the dungeon map and calls OnBandit to zoom there.
			PlayerData.instance.tutorial_doneIdx[96] = 0;                 
			
			PlayerData.instance.BanditTutorialDone = true;
			GameMain.instance._banditTimerMan._WhereBandit = DungeonID.Dungeon_1;
			PlayerData.instance.BanditOutbreak = true;
			PlayerData.instance.BanditNoticeCheck = false;
			// 테스트 타임 넣어놓은 상태.
			GameMain.instance._banditTimerMan.Seconds = 300.0f;
			RewardWindow.instance.Set(RewardType.Bandit, Localization.instance.Get("bandit_title_rewardwindow"));
			DungeonManager TmpDungeonMan = InGameRoot.transform.Find("00 - Table/DungeonManager").GetComponent<DungeonManager>();
			if(TmpDungeonMan == null) {
				Debug.LogError( "Not Found Node : InGame Root/00 - Table/DungeonManager" );
			}
			TmpDungeonMan.Rebuild();
			// OnBandit shows its warning and zoom only when no modal flag is set and the PvP
			// manager's Seconds is above 1; otherwise it does nothing here.
			OnBandit();
			
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_76, 0);	
		}
		// 43
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 43 && PlayerData.instance.tutorial_doneIdx[97] < 10)
		{
			// Stage 43 with index 97 below 10.
			PlayerData.instance.tutorial_doneIdx[97] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_77, 0);	
		}
		// 52
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.currentStageidx == 52 && PlayerData.instance.tutorial_doneIdx[98] < 21)
		{
			// Stage 52 with index 98 below 21; reachable only when index 45 is 1 or more.
			PlayerData.instance.tutorial_doneIdx[98] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_78, 0);	
		}
		// 보물지도
		else if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[106] < 2 && PlayerData.instance.tutorial_doneIdx[16] >= 4
			&& (PlayerData.instance.lev1_treasuremap + PlayerData.instance.lev2_treasuremap + PlayerData.instance.lev3_treasuremap + PlayerData.instance.lev4_treasuremap + PlayerData.instance.lev5_treasuremap ) > 0) {
			// Treasure-map tutorial: index 106 below 2, index 16 at 4 or more, and at least one
			// map of any level. For example, counts 0, 1, 0, 0, 0 sum to 1, which passes.
			PlayerData.instance.tutorial_doneIdx[106] = 0;                 
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_86, 0);
            UnityEngine.Debug.Log("모험 튜토리얼 : 현재 event = " + PlayerData.instance.tutorial_doneIdx[106]);

		}
		
		// Both checks only queue polling coroutines; their return values are not used here. Both
		// coroutines' wait conditions include DailyRewardmode and DayChancemode.
		bool DayRewarded = CheckOpen_DailyReward();
		
		bool ShowingDayChance = CheckOpen_DayChanceCard();

        // Auto-opens the PvP list once: Check_PVPList is set before the coroutine starts, so a
        // later Start does not queue it again. It is skipped while the challenge-mode battle flag
        // is set.
        if (!PlayerData.instance.Check_PVPList && !PlayerData.instance.GetSetChallengeModeBattleFalg)
        {
            PlayerData.instance.Check_PVPList = true;
            StartCoroutine(OpenPVPListPage());
        }

		
		// A value of 0 or more marks a passed exam to announce. The index goes into the coroutine
		// argument and the field is reset to -1 at once, so the result is shown only once even if
		// Start runs again.
		if(PlayerData.instance.lastExamSUCCESSUnit >= 0) {
			StartCoroutine(ShowExamResult(PlayerData.instance.lastExamSUCCESSUnit));
			PlayerData.instance.lastExamSUCCESSUnit = -1;
		}

		if(NoticeListManagerMain.instance != null) {
			// The main notice list is checked only if its manager exists.
			NoticeListManagerMain.instance.Check_AbleExamUnit();
		} 

		// Makes sure the inventory edit window starts closed.
		HideInvenEdit();		
		
		// HUD counters are copied from PlayerData and finalized with RebuildDone, after any
		// rewards granted above, so they show the updated totals.
		KeyManager.instance.key = PlayerData.instance.key;
		// Check_Max is called for its return value here and again, on its own, at the end of
		// Start.
		KeyManager.instance.max_key = KeyManager.instance.Check_Max();		
		KeyManager.instance.RebuildDone();
		GoldManager.instance.gold = PlayerData.instance.gold;
		GoldManager.instance.RebuildDone();
		CashManager.instance.cash = PlayerData.instance.cash;
		CashManager.instance.RebuildDone();
		EssenceManager.instance.essence = PlayerData.instance.current_Essence;
		EssenceManager.instance.RebuildDone();
		
		// Party slots are rebuilt after the stage-band unlocks and any tutorial slot unlock above.
		PlayerData.instance.Rebuild_PartySlot();
		
		// Rebuilt again unconditionally, so the map matches currentStageidx even when no tutorial
		// branch ran.
		stagemanager.Rebuild();
		// Found by full path with GameObject.Find; the path must match the scene hierarchy.
		DungeonManager TmpDun = GameObject.Find("InGame Root/00 - Table/DungeonManager").GetComponent<DungeonManager>();
		if(TmpDun == null) {
			Debug.LogError( "Not Found Node : InGame Root/00 - Table/DungeonManager" );
		}
		TmpDun.Rebuild();
		
		KeyManager.instance.Check_Max();
	}

	/// <summary>
	/// Waits until the main scene is current and no modal flag is set, then opens the exam page in
	/// result mode and shows the previous success for Wholeidx. It polls every 0.05 s, so a
	/// tutorial lasting 2 s delays it by about 40 polls. Unlike the button openers, this wait also
	/// includes tutorialmode.
	/// </summary>
	public IEnumerator ShowExamResult(int Wholeidx) {
		while(true) {
			yield return new WaitForSeconds(0.05f);
			if(SceneChangeManager.instance == null || SceneChangeManager.instance.CurrentSceneID != SCENEID.SCN_MAIN || PlayerData.instance.stackitem_showing || PlayerData.instance.stackunit_showing || PlayerData.instance.partyActMode ||
				PlayerData.instance.partyEditorMode || PlayerData.instance.partyDismissMode || PlayerData.instance.stageinfoMode || PlayerData.instance.itemEditMode || PlayerData.instance.machinemode || 
				PlayerData.instance.unitsearchmode || PlayerData.instance.workdonemode || PlayerData.instance.tutorialmode || PlayerData.instance.exammode || PlayerData.instance.DayChancemode || PlayerData.instance.itemRemoveMode ||
				PlayerData.instance.CareerChoicemode || PlayerData.instance.levelupUnitmode || PlayerData.instance.TutorialRewordmode || PlayerData.instance.unitsearchplacemode ||
				PlayerData.instance.RandomSlotmode || PlayerData.instance.FinancialTroublemode || PlayerData.instance.Personainfomode || PlayerData.instance.Reportmode || PlayerData.instance.PartyNameChange
				|| PlayerData.instance.Storemode || PlayerData.instance.Achivementmode || PlayerData.instance.GuardianManagermode || PlayerData.instance.LeagueInfomode 
				|| PlayerData.instance.Cutain_Close || PlayerData.instance.FriendManagermode || PlayerData.instance.RankManagermode || PlayerData.instance.LeagueDefineInfomode || PlayerData.instance.LeagueTierUpConfirmmode
				|| PlayerData.instance.ServerGiftmode || PlayerData.instance.DailyRewardmode || PlayerData.instance.Setupmode || PlayerData.instance.InvasionListmode || PlayerData.instance.PVPListmode) {
				// Not ready: loop and try again after the next wait.
				continue;
			} else {
				if(PlayerData.instance.SubUI == null) {
					PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
				}
		
				// The exam page is found under SubUI by its node name rather than through the
				// exam_page field.
				UnitExam tempExamPage = Utilities.FindComponent<UnitExam>(PlayerData.instance.SubUI.transform, "16 - UnitExam");
				tempExamPage.gameObject.SetActiveRecursively(true);
				tempExamPage.OnOpen(true);
				// 성공 결과를 보여줌.
				tempExamPage.Show_PrevSuccess(Wholeidx);
				// Closes inventory editing so it does not stay open behind the result.
				HideInvenEdit();						
				// Leaves the loop, which ends the coroutine after a single showing.
				break;
			}
		}
	}

    /// <summary>
    /// Star-fall timer: the elapsed time is cut down to whole seconds before the 174 comparison.
    /// 173.9 s becomes 173 and waits; 174.0 s triggers a roll.
    /// </summary>
    public void Update()
    {
        var _nextTime = Time.time;
        if(174 <= (int)(_nextTime - m_starFallTime))
        {
            // The reference time is reset to the current time when the roll happens, so each
            // interval counts from the frame that crossed 174 s.
            m_starFallTime = Time.time;
            m_StageStarPigManager.CalcuStarFallProbability();
        }        
    }

    /// <summary>
    /// Opens the unit search page through the curtain: this method sets the search flag and closes
    /// the curtain, and MagicCurtain_CloseDone opens the page.
    /// </summary>
    public void OnSearchUnit() {
		// Shared guard used by the openers in this class: every listed PlayerData mode flag must
		// be false. tutorialmode is not in this list, so openers can act during a tutorial; the
		// polling coroutines, by contrast, do wait for it.
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			// The camera changes and the party-slot request below happen whenever the guard
			// passes, even if the curtain does not close afterwards.
			CameraSmoothMove cameramove = GameObject.Find( "00 - Main Camera" ).GetComponent<CameraSmoothMove>();
			cameramove.StopLateUpdte = true;
			cameramove.GSCamera.nearClipPlane = 1f;

            Singleton<MDNetwork>.Instance.WebRequestGetPartySlot();

			// Normal case: the PvP manager's Seconds above 1. At 1 or below (for example 0.5),
			// only a running tutorial lets the page open. In both cases a start zoom in progress
			// blocks it.
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				if(main.doing_StartZoom == false) {
					search = true;
					// The curtain targets this transform; the matching step is
					// MagicCurtain_CloseDone, which reads the search flag.
					MagicCurtain.instance.target = this.transform;
					MagicCurtain.instance.Close_Curtain(false);						
				}
			} else {
				if(PlayerData.instance.tutorialmode) {
					if(main.doing_StartZoom == false) {
						search = true;
						MagicCurtain.instance.target = this.transform;
						MagicCurtain.instance.Close_Curtain(false);						
					}
				}
			}
		}
	}
	/// <summary>
	/// Same curtain flow as OnSearchUnit but for the machine page, and without the party-slot
	/// request.
	/// </summary>
	public void OnMachine() {	
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {

			CameraSmoothMove cameramove = GameObject.Find( "00 - Main Camera" ).GetComponent<CameraSmoothMove>();
			cameramove.StopLateUpdte = true;
			cameramove.GSCamera.nearClipPlane = 1f;
			
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				if(main.doing_StartZoom == false) {
					machine = true;
					MagicCurtain.instance.target = this.transform;
					MagicCurtain.instance.Close_Curtain(false);						
				}
			} else {
				if(PlayerData.instance.tutorialmode) {
					if(main.doing_StartZoom == false) {
						machine = true;
						MagicCurtain.instance.target = this.transform;
						MagicCurtain.instance.Close_Curtain(false);						
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Consumes the pending flags set by OnMachine and OnSearchUnit. Both are cleared at the end,
	/// so a later curtain close with no new request opens nothing.
	/// </summary>
	public void MagicCurtain_CloseDone() {
		if(machine) {
			// Camera movement is enabled on the machine page before it is activated and opened.
			machin_page.CanCameramove = true;
			machin_page.gameObject.SetActiveRecursively(true);
			machin_page.OnOpen();
			HideInvenEdit();
		}
		if(search){
			searchUnit.gameObject.SetActiveRecursively(true);
			searchUnit.OnOpen();
			HideInvenEdit();
			// During tutorial step 1 of index 4, the tutorial overlay is hidden so the search page
			// is usable.
			if(PlayerData.instance.tutorial_doneIdx[4] == 1) {
				tutoMan.OnHide();
			}
		}
		
		machine = false;
		search = false;
	}
	
	/// <summary>
	/// Opens the exam page directly, without the curtain, in normal mode (OnOpen(false));
	/// ShowExamResult uses result mode instead.
	/// </summary>
	public void OnExam() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				if(main.doing_StartZoom == false) {	
					exam_page.gameObject.SetActiveRecursively(true);
					exam_page.OnOpen(false);
					HideInvenEdit();						
				}	
			} else {
				if(PlayerData.instance.tutorialmode) {	
					if(main.doing_StartZoom == false) {	
						exam_page.gameObject.SetActiveRecursively(true);
						exam_page.OnOpen(false);
						HideInvenEdit();						
					}
				}
			}
		}
	}

    /// <summary>
    /// Each click zooms to the next invasion stage, starting from the last entry in
    /// InvasionStage_List and walking back. With 3 entries, clicks 0, 1 and 2 pick entries 2, 1 and
    /// 0; on click 3 the index would be -1, so the counter resets to 0 and entry 2 is picked again.
    /// The list needs at least one entry, because with none the index is still -1 after the reset.
    /// </summary>
    public void OnInvasion()
    {
        if (!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
            !PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
                && !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
                    && !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
                        && !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
                            && !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
                                && !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
                                    && !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode)
        {
            if (GameMain.instance.GetPVPManager().Seconds > 1f)
            {
                // The warning popup is shown first; the zoom happens behind it.
                warningpage.gameObject.SetActiveRecursively(true);
                warningpage.Set("invasion_title_main", "invasion_message_main", false);

                StageID invasionID = StageID.Start;
                int all = PlayerData.instance.InvasionStage_List.Count;
                int curr = all - 1 - OnInvasion_click;
                if (curr < 0)
                {
                    OnInvasion_click = 0;
                    curr = all - 1 - OnInvasion_click;
                }
                invasionID = PlayerData.instance.InvasionStage_List[curr].stageID;

                GameObject InGameRoot = Singleton<SceneManager>.Instance.GetScene("InGame Root");
                StageManager StageMan = InGameRoot.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();

                if (StageMan == null)
                {
                    Debug.LogError("Not Found Nod : InGame Root/00 - Table/StageManager");
                    return;
                }

                GameObject target = null;
                // Scans the stage list for the chosen invasion stage; the first match becomes the
                // zoom target.
                foreach (StageUI stg in StageMan.stages)
                {
                    if (stg.stage_idx == invasionID)
                    {
                        target = stg.gameObject;
                        break;
                    }
                }

                // firstzoomin is cleared before the zoom, as in the dungeon zooms.
                PlayerData.instance.firstzoomin = false;
                StageMan.Set_StageZoom(target);
                // Counted only after a successful zoom, so an early return for a missing stage
                // manager does not advance the cycle.
                ++OnInvasion_click;
            }
        }
    }
    /// <summary>
    /// Click counter for the invasion cycle; it keeps its value between calls and only goes back to
    /// 0 when the cycle wraps.
    /// </summary>
    public int OnInvasion_click;

    /// <summary>
    /// Shows the bandit warning and zooms the dungeon map to the dungeon held in _WhereBandit.
    /// Start's stage-26 tutorial branch also calls this, so the same guard and PvP Seconds test
    /// apply there.
    /// </summary>
    public void OnBandit()
    {
        if (!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
            !PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
                && !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
                    && !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
                        && !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
                            && !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
                                && !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
                                    && !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode)
        {
            if (GameMain.instance.GetPVPManager().Seconds > 1f)
            {
                warningpage.gameObject.SetActiveRecursively(true);
                warningpage.Set("bandit_title_main", "bandit_message_main", false);

                DungeonID invasionID = DungeonID.Start;
                invasionID = GameMain.instance._banditTimerMan._WhereBandit;

                GameObject target = null;

                GameObject InGameRoot = Singleton<SceneManager>.Instance.GetScene("InGame Root");
                DungeonManager DungeonMan = InGameRoot.transform.Find("00 - Table/DungeonManager").GetComponent<DungeonManager>();

                if (DungeonMan == null)
                {
                    Debug.LogError("Not Found Nod : InGame Root/00 - Table/DungeonManager");
                    return;
                }

                // The first dungeon whose id matches becomes the zoom target.
                foreach (DungeonUI dun in DungeonMan.dungeons)
                {
                    if (dun.dungeon_idx == invasionID)
                    {
                        target = dun.gameObject;
                        break;
                    }
                }

                PlayerData.instance.firstzoomin = false;
                DungeonMan.Set_DungeonZoom(target);
            }
        }
    }
	
	/// <summary>
	/// Opens the inventory edit window. It sets itemEditMode and clears itemRemoveMode, and resets
	/// the selected unit before OnOpen.
	/// </summary>
	public void OnInvenEdit() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode &&
                                    !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(PlayerData.instance.itemEditMode) {
				HideInvenEdit();
			} else {
				if(GameMain.instance.GetPVPManager().Seconds > 1f) {
					invenedit.gameObject.SetActiveRecursively(true);
					PlayerData.instance.itemEditMode = true;
					PlayerData.instance.itemRemoveMode = false;
					invenedit.SelectUnitUI = null;
					invenedit.OnOpen();
					// Local players reload PlayerData when the window opens; network players skip
					// the reload.
					if(!GameMain.instance.bNetworkPlayerData) {
						PlayerData.instance.Load();
					}
				}
			}
		}		
	}
	
	/// <summary>
	/// Close handler for the edit window's back button; closing goes through HideInvenEdit.
	/// </summary>
	public void OnCloseSendMessageBackButton() {
		HideInvenEdit();
	}
	
	/// <summary>
	/// Closes inventory editing and resets both edit flags first, so the shared guard stops
	/// blocking other pages. Most page openers call this so the edit window never stays open under
	/// another page.
	/// </summary>
	public void HideInvenEdit() {
		PlayerData.instance.itemEditMode = false;
		PlayerData.instance.itemRemoveMode = false;
		
		invenedit.showHideMan.HideWindow();
		
		// Clears any item held on the cursor before the window closes.
		UICursor.Clear();
		
		invenedit.UpdateRemoveButton();
		
		invenedit.OnClose();
		invenedit.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Opens settings, and the only opener here that raises its own mode flag (Setupmode) before
	/// opening; from then on the shared guard blocks the other openers.
	/// </summary>
	public void SetupOpen() {		
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				PlayerData.instance.Setupmode = true;
				setup.gameObject.SetActiveRecursively(true);
				setup.OnOpen();
				HideInvenEdit();	
			}
		}		
	}
	
	/// <summary>
	/// Opens the store on its default view; unlike the achievement, friend and gift openers, there
	/// is no tutorial fallback when the PvP manager's Seconds is 1 or less.
	/// </summary>
	public void StoreOpen() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {	
				store.gameObject.SetActiveRecursively(true);
				store.OnOpen();
				HideInvenEdit();						
			}
		}	
	}	

    /// <summary>
    /// No modal-flag check; opens the invasion list directly.
    /// </summary>
    public void InvasionListOpen()
    {
        invasionListPage.gameObject.SetActiveRecursively(true);
        invasionListPage.OnOpen();
    }

    /// <summary>
    /// Manual opening passes false, while the automatic OpenPVPListPage passes true.
    /// </summary>
    public void PVPListOpen()
    {
        pVPListPage.gameObject.SetActiveRecursively(true);
        pVPListPage.OnOpen(false);
    }

    /// <summary>
    /// No modal-flag check.
    /// </summary>
    public void LeagueInfoOpen()
    {
        Go_LeaderBoard.Init();
    }

    public void ChallengeModeOpen()
    {
        // Shared guard only; unlike the other guarded openers, there is no PvP Seconds check.
        if (!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
            !PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
                && !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
                    && !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
                        && !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
                            && !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
                                && !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
                                    && !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode)
        {
            Go_ChallengeMode.Init();
        }
    }    
	
	/// <summary>
	/// Opens the store through OnOpen_Other and switches to the key tab; the gold and cash variants
	/// below differ only in the tab.
	/// </summary>
	public void StoreBuyKey() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {			
				store.gameObject.SetActiveRecursively(true);
				store.OnOpen_Other();
				HideInvenEdit();
				store.OnKeyTab();
			}
		}		
	}
	
	/// <summary>
	/// Same as StoreBuyKey but switches to the gold tab.
	/// </summary>
	public void StoreBuyGold() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {			
				store.gameObject.SetActiveRecursively(true);
				store.OnOpen_Other();
				HideInvenEdit();
				store.OnGoldTab();
			}
		}			
	}
	
	/// <summary>
	/// Same as StoreBuyKey but switches to the cash tab.
	/// </summary>
	public void StoreBuyCash() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				store.gameObject.SetActiveRecursively(true);
				store.OnOpen_Other();
				HideInvenEdit();	
				store.OnCashTab();						
			}
		}			
	}
	
	/// <summary>
	/// OnOpen is followed by OnReady. The same pair runs in the tutorial fallback when the PvP
	/// manager's Seconds is 1 or less.
	/// </summary>
	public void AchivementOpen() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				achivementPage.gameObject.SetActiveRecursively(true);
				achivementPage.OnOpen();
				achivementPage.OnReady();
				HideInvenEdit();
			} else {
				if(PlayerData.instance.tutorialmode) {
					achivementPage.gameObject.SetActiveRecursively(true);
					achivementPage.OnOpen();
					achivementPage.OnReady();
					HideInvenEdit();
				}
			}
		}
	}
	
	/// <summary>
	/// Opens friend management, with the same tutorial fallback as the achievement page.
	/// </summary>
	public void FriendOpen() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				friendManPage.gameObject.SetActiveRecursively(true);
				friendManPage.OnOpen();
				HideInvenEdit();
			} else {
				if(PlayerData.instance.tutorialmode) {
					friendManPage.gameObject.SetActiveRecursively(true);
					friendManPage.OnOpen();
					HideInvenEdit();
				}
			}
		}
	}
	
	/// <summary>
	/// Opens the server gift page, with the same tutorial fallback as the achievement page.
	/// </summary>
	public void GiftOpen() {
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				serverGiftPage.gameObject.SetActiveRecursively(true);
				serverGiftPage.OnOpen();       
				HideInvenEdit();			
			} else {
				if(PlayerData.instance.tutorialmode) {
					serverGiftPage.gameObject.SetActiveRecursively(true);
					serverGiftPage.OnOpen();        
					HideInvenEdit();			
				}
			}
		}
	}
		
	// Edit
	public void PartyEditOpen(GameObject obj) {
		// Party editing: the slot index comes from the name of the clicked object's grandparent.
		// MainSlot gives 0 and Sub1Slot to Sub4Slot give 1 to 4; any other name leaves -1. For
		// example, a button under Sub2Slot gives 2. The tutorial path below repeats the same
		// steps, except that it does not close the chat.
		if(!PlayerData.instance.stackitem_showing && !PlayerData.instance.stackunit_showing && !PlayerData.instance.partyActMode &&
			!PlayerData.instance.partyEditorMode && !PlayerData.instance.partyDismissMode && !PlayerData.instance.stageinfoMode && !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode && !PlayerData.instance.unitsearchmode && !PlayerData.instance.workdonemode && !PlayerData.instance.exammode && !PlayerData.instance.DayChancemode
					&& !PlayerData.instance.itemRemoveMode && !PlayerData.instance.CareerChoicemode && !PlayerData.instance.levelupUnitmode && !PlayerData.instance.TutorialRewordmode && !PlayerData.instance.unitsearchplacemode
						&& !PlayerData.instance.RandomSlotmode && !PlayerData.instance.FinancialTroublemode && !PlayerData.instance.Personainfomode && !PlayerData.instance.Reportmode && !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode && !PlayerData.instance.Achivementmode && !PlayerData.instance.GuardianManagermode && !PlayerData.instance.LeagueInfomode
								&& !PlayerData.instance.Cutain_Close && !PlayerData.instance.FriendManagermode && !PlayerData.instance.RankManagermode && !PlayerData.instance.LeagueDefineInfomode && !PlayerData.instance.LeagueTierUpConfirmmode
									&& !PlayerData.instance.ServerGiftmode && !PlayerData.instance.DailyRewardmode && !PlayerData.instance.Setupmode && !PlayerData.instance.InvasionListmode && !PlayerData.instance.PVPListmode) {
			if(GameMain.instance.GetPVPManager().Seconds > 1f) {
				int getIdx = -1;
			
				switch(obj.transform.parent.parent.name) {
					case "MainSlot":
						getIdx = 0;
					break;
					case "Sub1Slot":
						getIdx = 1;
					break;
					case "Sub2Slot":
						getIdx = 2;
					break;
					case "Sub3Slot":
						getIdx = 3;
					break;
					case "Sub4Slot":
						getIdx = 4;
					break;
				}
				
				// Check Is can use this slot.
				if(CheckPartySlotLock(getIdx))
				{
					// A locked slot shows the purchase prompt and stops here; with -1,
					// CheckPartySlotLock returns false, so the method goes on but skips SetParty.
					return;
				}
				
				
				// The chat window is closed only on this normal path.
				ChatSystem.instance.OnClose();
				PlayerData.instance.partyActMode = true;
				SceneKnight scene = Singleton<SceneManager>.Instance.GetScene<SceneKnight>();
				scene.SetVisible(true);
				HideInvenEdit();							

				// Only the main slot advances waiting tutorials. The first matching index wins:
				// index 10 at 0 gives Event_8 step 0, index 16 at 3 gives Event_14 step 3, then
				// Event_15, Event_23 and Event_90 at their own steps.
				if ( getIdx == 0 ) 
				{	
					if(PlayerData.instance.tutorial_doneIdx[10] == 0) {
						// The tutorial database is looked up by name once and cached on
						// PlayerData.
						if(PlayerData.instance.tutorialDB == null) {
							PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
						}
						
						TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_8, 0);
						// OnOk moves the tutorial forward from the step loaded just above.
						TutorialManager.instance.OnOk();
					}
					else if(PlayerData.instance.tutorial_doneIdx[16] == 3) {
						if(PlayerData.instance.tutorialDB == null) {
							PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
						}
						
						TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_14, 3);
						TutorialManager.instance.OnOk();
					}
					else if(PlayerData.instance.tutorial_doneIdx[17] == 2) {
						if(PlayerData.instance.tutorialDB == null) {
							PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
						}
						
						TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_15, 2);
						TutorialManager.instance.OnOk();
					}
					else if(PlayerData.instance.tutorial_doneIdx[28] == 4) { // 4
						if(PlayerData.instance.tutorialDB == null) {
							PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
						}
						
						TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 4);
						TutorialManager.instance.OnOk();
					}
					else if(PlayerData.instance.tutorial_doneIdx[110] == 1) {
						if(PlayerData.instance.tutorialDB == null) {
							PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
						}
						
						TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, 1);
						TutorialManager.instance.OnOk();
					}
				}
				
				// SetParty runs after any tutorial step has advanced, and only for a recognised
				// slot.
				if ( getIdx >= 0 ) 
				{
					party.SetParty( getIdx );
				}
			}
			else
			{
				// Tutorial path, used when the PvP manager's Seconds is 1 or less: the same slot
				// mapping, lock check and main-slot tutorial hooks as above.
				if(PlayerData.instance.tutorialmode) {
					int getIdx = -1;
				
					switch(obj.transform.parent.parent.name) {
						case "MainSlot":
							getIdx = 0;
						break;
						case "Sub1Slot":
							getIdx = 1;
						break;
						case "Sub2Slot":
							getIdx = 2;
						break;
						case "Sub3Slot":
							getIdx = 3;
						break;
						case "Sub4Slot":
							getIdx = 4;
						break;
					}			
					
					// Check Is can use this slot.
					if(CheckPartySlotLock(getIdx))
					{
						return;
					}			
					
					PlayerData.instance.partyActMode = true;
					SceneKnight scene = Singleton<SceneManager>.Instance.GetScene<SceneKnight>();
					scene.SetVisible(true);
					HideInvenEdit();							
					
					if ( getIdx == 0 ) 
					{	
						if(PlayerData.instance.tutorial_doneIdx[10] == 0) {
							if(PlayerData.instance.tutorialDB == null) {
								PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
							}
							
							TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_8, 0);
							TutorialManager.instance.OnOk();
						}
						else if(PlayerData.instance.tutorial_doneIdx[16] == 3) {
							if(PlayerData.instance.tutorialDB == null) {
								PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
							}
							
							TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_14, 3);
							TutorialManager.instance.OnOk();
						}
						else if(PlayerData.instance.tutorial_doneIdx[17] == 2) {
							if(PlayerData.instance.tutorialDB == null) {
								PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
							}
							
							TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_15, 2);
							TutorialManager.instance.OnOk();
						}
						else if(PlayerData.instance.tutorial_doneIdx[28] == 4) { // 4
							if(PlayerData.instance.tutorialDB == null) {
								PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
							}
							
							TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 4);
							TutorialManager.instance.OnOk();
						}
						else if(PlayerData.instance.tutorial_doneIdx[110] == 1) {
							if(PlayerData.instance.tutorialDB == null) {
								PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
							}
							
							TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, 1);
							TutorialManager.instance.OnOk();
						}
					}
					
					if ( getIdx >= 0 ) 
					{
						party.SetParty( getIdx );
					}			
				}
			}
		}		
	}
    
    /// <summary>
    /// Checks whether the slot can be used. It walks PartySlotLock from index 0, and the first
    /// false entry at or below _partIdx opens the purchase prompt and returns true. For example,
    /// with [true, true, false, false, false], slot 1 passes, while slot 3 stops at index 2. A
    /// negative index always passes.
    /// </summary>
    private bool CheckPartySlotLock(int _partIdx)
    {
		for(int i = 0; i < PlayerData.instance.PartySlotLock.Count; i++) {
			if(PlayerData.instance.PartySlotLock[i] == false) {
				if(_partIdx >= i) {
					// The prompt gets this transform as its target, the slot price, and the names
					// of the two handlers below.
					confirmGo._target = transform;

					confirmGo.gameObject.SetActiveRecursively(true);
					confirmGo.Set("buySlotTitle", "buySlotInnerText", Buytype.BuyPartySlot, PlayerData.instance.partySlotPrice, "Confirm_SlotCashBuy", "Confirm_SlotCashNo");
					
					return true;
				}
			}
		}
		
		return false;
    }

    /// <summary>
    /// Sends the slot purchase and then asks for the slot list again; both requests go out back to
    /// back. A shortage of cash comes back through NotEnoughCash.
    /// </summary>
    public void Confirm_SlotCashBuy()
    {
		// Buy
        Singleton<MDNetwork>.Instance.WebRequestStoreBuySlot();
        Singleton<MDNetwork>.Instance.WebRequestGetPartySlot();
		confirmGo.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Declining only hides the prompt.
    /// </summary>
    public void Confirm_SlotCashNo()
    {
		confirmGo.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Called through the StoreSlotNotEnoughCash event attached in OnAwake.
    /// </summary>
    private void NotEnoughCash()
    {
		warningpage.gameObject.SetActiveRecursively(true);
		warningpage.Set("waring_lesscash_title_stageinfo", "waring_lesscash_desc_stageinfo", true);
    }

    /// <summary>
    /// Marks the given party slot usable and saves it to the server or locally; the index must be
    /// valid for PartyslotCanUse.
    /// </summary>
    public void Confirm_Yes(int _PartyIdx)
    {
        PlayerData.instance.PartyslotCanUse[_PartyIdx] = true;
		if(GameMain.instance.bNetworkPlayerData) {
			PlayerData.instance.Save_PartySlot_NET();
		} else {
			PlayerData.instance.Save_PartySlot();
		}
    }


    /// <summary>
    /// Returns true only when it queues the daily reward page. It returns false while the date has
    /// not been loaded, when no stamp is available, or when a page is already waiting.
    /// </summary>
    public bool CheckOpen_DailyReward()
    {
        if (!PlayerData.instance.Load_LastRealDateInitial_Done)
        {
            return false;
        }

        if (PlayerData.instance.canrecive_daily_stemp && !AlreadyCalled_Open_DailyReward)
        {
            // The guard is raised before the coroutine starts, so repeated checks queue only one
            // page.
            AlreadyCalled_Open_DailyReward = true;
            Debug.LogWarning("***OpenDailyRewarPage!!!!");
            StartCoroutine(OpenDailyRewarPage());

            return true;
        }
        return false;
    }

    /// <summary>
    /// Polls every 0.05 s until the main scene is current and none of the listed mode flags is set,
    /// tutorialmode included. It then opens the daily reward page and clears the guard so a later
    /// check can queue it again.
    /// </summary>
    public IEnumerator OpenDailyRewarPage()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            if (SceneChangeManager.instance == null ||
                   SceneChangeManager.instance.CurrentSceneID != SCENEID.SCN_MAIN ||
                   PlayerData.instance.stackitem_showing ||
                   PlayerData.instance.stackunit_showing ||
                   PlayerData.instance.partyActMode ||
                   PlayerData.instance.partyEditorMode ||
                   PlayerData.instance.partyDismissMode ||
                   PlayerData.instance.stageinfoMode ||
                   PlayerData.instance.itemEditMode ||
                   PlayerData.instance.machinemode ||
                   PlayerData.instance.unitsearchmode ||
                   PlayerData.instance.workdonemode ||
                   PlayerData.instance.tutorialmode ||
                   PlayerData.instance.exammode ||
                   PlayerData.instance.DayChancemode ||
                   PlayerData.instance.itemRemoveMode ||
                   PlayerData.instance.CareerChoicemode ||
                   PlayerData.instance.levelupUnitmode ||
                   PlayerData.instance.TutorialRewordmode ||
                   PlayerData.instance.unitsearchplacemode ||
                   PlayerData.instance.RandomSlotmode ||
                   PlayerData.instance.FinancialTroublemode ||
                   PlayerData.instance.Personainfomode ||
                   PlayerData.instance.Reportmode ||
                   PlayerData.instance.PartyNameChange ||
                   PlayerData.instance.Storemode ||
                   PlayerData.instance.Achivementmode ||
                   PlayerData.instance.GuardianManagermode ||
                   PlayerData.instance.LeagueInfomode ||
                   PlayerData.instance.Cutain_Close ||
                   PlayerData.instance.FriendManagermode ||
                   PlayerData.instance.RankManagermode ||
                   PlayerData.instance.LeagueDefineInfomode ||
                   PlayerData.instance.LeagueTierUpConfirmmode || 
                   PlayerData.instance.ServerGiftmode || PlayerData.instance.DailyRewardmode ||
                   PlayerData.instance.Setupmode ||
                   PlayerData.instance.InvasionListmode ||
                   PlayerData.instance.PVPListmode)
            {
                continue;
            }
            else
            {
                dailyrewardPage.gameObject.SetActiveRecursively(true);
                dailyrewardPage.OnOpen();
                HideInvenEdit();

                AlreadyCalled_Open_DailyReward = false;
                break;
            }
        }
    }

    /// <summary>
    /// Same polling as OpenDailyRewarPage, then opens the PvP list with true. No guard is reset
    /// here; Start's Check_PVPList flag limits it to one run.
    /// </summary>
    public IEnumerator OpenPVPListPage()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            if (SceneChangeManager.instance == null ||
                   SceneChangeManager.instance.CurrentSceneID != SCENEID.SCN_MAIN ||
                   PlayerData.instance.stackitem_showing ||
                   PlayerData.instance.stackunit_showing ||
                   PlayerData.instance.partyActMode ||
                   PlayerData.instance.partyEditorMode ||
                   PlayerData.instance.partyDismissMode ||
                   PlayerData.instance.stageinfoMode ||
                   PlayerData.instance.itemEditMode ||
                   PlayerData.instance.machinemode ||
                   PlayerData.instance.unitsearchmode ||
                   PlayerData.instance.workdonemode ||
                   PlayerData.instance.tutorialmode ||
                   PlayerData.instance.exammode ||
                   PlayerData.instance.DayChancemode ||
                   PlayerData.instance.itemRemoveMode ||
                   PlayerData.instance.CareerChoicemode ||
                   PlayerData.instance.levelupUnitmode ||
                   PlayerData.instance.TutorialRewordmode ||
                   PlayerData.instance.unitsearchplacemode ||
                   PlayerData.instance.RandomSlotmode ||
                   PlayerData.instance.FinancialTroublemode ||
                   PlayerData.instance.Personainfomode ||
                   PlayerData.instance.Reportmode ||
                   PlayerData.instance.PartyNameChange ||
                   PlayerData.instance.Storemode ||
                   PlayerData.instance.Achivementmode ||
                   PlayerData.instance.GuardianManagermode ||
                   PlayerData.instance.LeagueInfomode ||
                   PlayerData.instance.Cutain_Close ||
                   PlayerData.instance.FriendManagermode ||
                   PlayerData.instance.RankManagermode ||
                   PlayerData.instance.LeagueDefineInfomode ||
                   PlayerData.instance.LeagueTierUpConfirmmode || 
                   PlayerData.instance.ServerGiftmode || PlayerData.instance.DailyRewardmode ||
                   PlayerData.instance.Setupmode ||
                   PlayerData.instance.InvasionListmode ||
                   PlayerData.instance.PVPListmode)
            {
                continue;
            }
            else
            {
                pVPListPage.gameObject.SetActiveRecursively(true);
                pVPListPage.OnOpen(true);
                HideInvenEdit();
                break;
            }
        }
    }

    /// <summary>
    /// Queues the day-chance page only when today's card has not been picked, the date has been
    /// loaded and lastdate is non-empty. It returns true only when it starts the coroutine.
    /// </summary>
    public bool CheckOpen_DayChanceCard()
    {
        if (PlayerData.instance.bSelect_todayChance == false)
        {
            if (PlayerData.instance.Load_LastRealDateInitial_Done == false)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(PlayerData.instance.lastdate) && !AlreadyCalled_Open_DayChanceCard)
            {
                AlreadyCalled_Open_DayChanceCard = true;
                StartCoroutine(OpenDayChanceSelectPage());

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same polling as the daily reward coroutine, with the flags listed in a slightly different
    /// order. Once the page opens, the guard is cleared.
    /// </summary>
    public IEnumerator OpenDayChanceSelectPage()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            if (SceneChangeManager.instance == null ||
                SceneChangeManager.instance.CurrentSceneID != SCENEID.SCN_MAIN ||
                PlayerData.instance.stackitem_showing ||
                PlayerData.instance.stackunit_showing ||
                PlayerData.instance.tutorialmode ||
                PlayerData.instance.partyActMode ||
                PlayerData.instance.partyEditorMode ||
                PlayerData.instance.partyDismissMode ||
                PlayerData.instance.stageinfoMode ||
                PlayerData.instance.itemEditMode ||
                PlayerData.instance.machinemode ||
                PlayerData.instance.unitsearchmode ||
                PlayerData.instance.workdonemode ||
                PlayerData.instance.exammode ||
                PlayerData.instance.DayChancemode ||
                PlayerData.instance.itemRemoveMode ||
                PlayerData.instance.CareerChoicemode ||
                PlayerData.instance.levelupUnitmode ||
                PlayerData.instance.TutorialRewordmode ||
                PlayerData.instance.unitsearchplacemode ||
                PlayerData.instance.RandomSlotmode ||
                PlayerData.instance.FinancialTroublemode ||
                PlayerData.instance.Personainfomode ||
                PlayerData.instance.Reportmode ||
                PlayerData.instance.PartyNameChange ||
                PlayerData.instance.Storemode ||
                PlayerData.instance.Achivementmode ||
                PlayerData.instance.GuardianManagermode ||
                PlayerData.instance.LeagueInfomode ||
                PlayerData.instance.Cutain_Close ||
                PlayerData.instance.FriendManagermode ||
                PlayerData.instance.RankManagermode ||
                PlayerData.instance.LeagueDefineInfomode ||
                PlayerData.instance.LeagueTierUpConfirmmode ||
                PlayerData.instance.ServerGiftmode || PlayerData.instance.DailyRewardmode ||
                PlayerData.instance.Setupmode ||
                PlayerData.instance.InvasionListmode ||
                PlayerData.instance.PVPListmode)
            {
                continue;
            }
            else
            {
                dayChanceSelect_page.gameObject.SetActiveRecursively(true);
                dayChanceSelect_page.OnOpen();
                HideInvenEdit();

                AlreadyCalled_Open_DayChanceCard = false;
                break;
            }
        }
        yield return null;
    }

    /// <summary>
    /// Waits as the other pop-ups do, but also while Expeditionmode is set, then shows the league
    /// pop-ups in one pass. The league reward panel comes first; then, after the league tutorial,
    /// either the first-rank page or the tier-up and rank-change pages. Several pages can open on
    /// the same pass.
    /// </summary>
    public IEnumerator CheckRankChange(LeagueTier _tier, int _nowRank)
    {
        while (true)
        {
            yield return new WaitForSeconds(0.05f);
            if (SceneChangeManager.instance == null ||
                SceneChangeManager.instance.CurrentSceneID != SCENEID.SCN_MAIN ||
                PlayerData.instance.stackitem_showing ||
                PlayerData.instance.stackunit_showing ||
                PlayerData.instance.tutorialmode ||
                PlayerData.instance.partyActMode ||
                PlayerData.instance.partyEditorMode ||
                PlayerData.instance.partyDismissMode ||
                PlayerData.instance.stageinfoMode ||
                PlayerData.instance.itemEditMode ||
                PlayerData.instance.machinemode ||
                PlayerData.instance.unitsearchmode ||
                PlayerData.instance.workdonemode ||
                PlayerData.instance.exammode ||
                PlayerData.instance.DayChancemode ||
                PlayerData.instance.itemRemoveMode ||
                PlayerData.instance.CareerChoicemode ||
                PlayerData.instance.levelupUnitmode ||
                PlayerData.instance.TutorialRewordmode ||
                PlayerData.instance.unitsearchplacemode ||
                PlayerData.instance.RandomSlotmode ||
                PlayerData.instance.FinancialTroublemode ||
                PlayerData.instance.Personainfomode ||
                PlayerData.instance.Reportmode ||
                PlayerData.instance.PartyNameChange ||
                PlayerData.instance.Storemode ||
                PlayerData.instance.Achivementmode ||
                PlayerData.instance.GuardianManagermode ||
                PlayerData.instance.LeagueInfomode ||
                PlayerData.instance.Cutain_Close ||
                PlayerData.instance.FriendManagermode ||
                PlayerData.instance.RankManagermode ||
                PlayerData.instance.LeagueDefineInfomode ||
                PlayerData.instance.LeagueTierUpConfirmmode ||
                PlayerData.instance.ServerGiftmode || PlayerData.instance.DailyRewardmode ||
                PlayerData.instance.Setupmode ||
                PlayerData.instance.InvasionListmode ||
                PlayerData.instance.PVPListmode ||
                PlayerData.instance.Expeditionmode)
            {
                continue;
            }
            else
            {
                #region (명예,랭킹)리그에서 받을 수 있는 최종 보상이 있다면 보여줌.
                // A pending final league reward opens the leaderboard's league panel and
                // initialises it.
                if(PlayerData.instance.m_canLastLeagueReward)
                {
                    GameObject goSubUI = GameObject.Find("04 - SubUI");
                    Transform LeaderBoard = goSubUI.transform.FindChild("54 - LeaderBoard");
                    LeaderBoard.gameObject.SetActive(true);
                
                    Transform LeaguePanel = LeaderBoard.FindChild("LeaguePanel");
                    LeaderBoard_League pWindowManager = LeaguePanel.GetComponent<LeaderBoard_League>();
                    pWindowManager.Init();                    
                }
                #endregion

                #region 리그 이기거나 또는 튜토리얼이 있으면 첫 랭킹 페이지 보여줌.
                if (PlayerData.instance.LeagueTutorialDone)
                {
                    // A previous rank of 0 means no earlier rank to compare with, so the
                    // first-rank page opens instead of the change page.
                    if (PlayerData.instance.PrevRank == 0) //튜토리얼에서만 나오는거
                    {
                        if (FirstRankChangePage == null)
                        {
                            if (PlayerData.instance.SubUI == null)
                            {
                                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
                            }
                            FirstRankChangePage = Utilities.FindComponent<RankChangeFirstPageManager>(PlayerData.instance.SubUI.transform, "51 - RankChange_first");
                        }
                        FirstRankChangePage.gameObject.SetActiveRecursively(true);
                        FirstRankChangePage.OnOpen(_tier, _nowRank, false);
                    }
                    else
                    {
                        if (RankChangePage == null)
                        {
                            if (PlayerData.instance.SubUI == null)
                            {
                                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
                            }
                            RankChangePage = Utilities.FindComponent<RankChangePageManager>(PlayerData.instance.SubUI.transform, "51 - RankChange");
                        }

                        bool TierChange = false;
                        // Tier-up count is (PVPtier - 1) minus the league items already counted.
                        // For example, PVPtier 4 with 1 item gives 3 - 1 = 2, so the tier-up page
                        // opens with 2 and TierChange is passed as true. A result of 0 or less
                        // shows no tier-up page.
                        int currentTier = PlayerData.instance.PVPtier - 1;
                        int leagueItemCnt = PlayerData.instance.m_leagueItemCount;
                        int resultCount = currentTier - leagueItemCnt;

                        if(resultCount > 0)
                        {
                            TierChange = true;
                            leagueTierUpPage.gameObject.SetActiveRecursively(true);
                            leagueTierUpPage.OnOpen(resultCount);
                        }
                    
                    
                        // A previous rank greater than the new one passes true and a smaller one
                        // passes false; an equal rank opens no rank page.
                        if (PlayerData.instance.PrevRank > _nowRank)
                        {
                            RankChangePage.gameObject.SetActiveRecursively(true);
                            RankChangePage.OnOpen(_tier, _nowRank, true, TierChange);
                        }
                        else if (PlayerData.instance.PrevRank < _nowRank)
                        {
                            RankChangePage.gameObject.SetActiveRecursively(true);
                            RankChangePage.OnOpen(_tier, _nowRank, false, TierChange);
                        }
                    }

                }
                #endregion
                // One pass only; the coroutine ends after this.
                break;
            }
        }
        yield return null;
    }

    // 퀘스트 클릭했을 때 리워드가 수령가능한 상태라면 해당 리워드를 팝업으로 보여줍니다.
    public void OnQuest(GameObject Obj)
    {
        Notice noti = NoticeListManager.instance.noticLists.NoticeList[int.Parse(Obj.transform.parent.name)];

        // The ID checks are separate ifs, not an else-if chain. An ID with no matching branch
        // opens nothing.
        if(noti.ID == BaseNoticeID.Quest_1_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            // Claimable reward popup for Quest_1_1; Start's first stage-12 branch uses
            // OnQuest_1_1_Reward_Done instead.
            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_1_1_Reward();
        }
        if(noti.ID == BaseNoticeID.Quest_1_2) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_1_2_Reward();
        }
        if(noti.ID == BaseNoticeID.Quest_1_3) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_1_3_Reward();
        }
        // Event notices from Event_1 to Event_13 each call their own reward method on the same
        // TutorialReward component.
        if(noti.ID == BaseNoticeID.Event_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_1_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_2) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_2_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_3) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_3_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_4) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_4_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_4) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_4_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_5) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_5_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_6) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_6_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_7) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_7_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_8) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_8_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_9) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_9_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_10) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_10_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_11) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_11_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_12) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_12_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_13) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_13_Reward();
        }
        // The later quests and Event_19 follow the same lookup under SubUI, each with its own
        // reward method.
        if(noti.ID == BaseNoticeID.Quest_2_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_2_1_Reward();
        }
        if(noti.ID == BaseNoticeID.Event_19) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnEvent_19_Reward();
        }
        if(noti.ID == BaseNoticeID.Quest_3_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_3_1_Reward();
        }
        if(noti.ID == BaseNoticeID.Quest_4_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_4_1_Reward();
        }
        if(noti.ID == BaseNoticeID.Quest_5_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_5_1_Reward();
        }
        if(noti.ID == BaseNoticeID.Quest_6_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_6_1_Reward();
        }
        if(noti.ID == BaseNoticeID.Quest_7_1) {
            if(PlayerData.instance.SubUI == null) {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            TutorialReward TmpTutoReward = Utilities.FindComponent<TutorialReward>(PlayerData.instance.SubUI.transform, "28 - TutorialReward");
            TmpTutoReward.gameObject.SetActiveRecursively(true);
            TmpTutoReward.OnQuest_7_1_Reward();
        }
    }
    		
	/// <summary>
	/// Shows the ItemBuild panel under SubUI. It returns at once if SubUI is not cached yet, since,
	/// unlike the other methods, it never calls GameObject.Find itself.
	/// </summary>
	public void ItemBuild() {
		if(PlayerData.instance.SubUI == null) {
			return;
		}
		
		// The panel is a direct child named "ItemBuild" found with Transform.Find.
		GameObject Itembuild = PlayerData.instance.SubUI.transform.Find("ItemBuild").gameObject;
		
		if(Itembuild)
			Itembuild.SetActive(true);
	}
}
