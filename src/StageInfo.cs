/*
 * Drives the stage-information panel shown before a battle. It fills the player's main party and
 * the enemy party with summed stats, shows the key, gold and reward figures from a network reply,
 * and on confirmation charges keys, gold or cash and switches to the battle loading scene. OnOpen
 * must run first: it subscribes Stageinfo_LoadPass to the network event and picks the main party.
 * Set_Stage, or the Set_InvasionStage coroutine for a defence, then fills the view and sends the
 * stage-info request; its reply arrives in Stageinfo_LoadPass. The flags isinvasion, issuppress,
 * startconfirm, restoreconfirm, fixRestore and the summon fields carry state from these steps into
 * Confirm_Yes, which branches on them to decide what to charge. Update recomputes on every frame
 * whether the selected stage is under a restore timer, and that result gates summons and which of
 * the start or restore buttons appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Panel component that holds references to its sibling pages (confirm, warning, summon, guardian,
/// friend). It reuses them as modal dialogs whose Yes and No are routed back into Confirm_Yes and
/// Confirm_No. GetGameobject and CloseOrBack_SendMessage at the end give outside code the panel's
/// object and a close entry point.
/// </summary>
public class StageInfo : MonoBehaviour, IpanelDepthManager {
    public Stageinfo_battleDifficulty battleDifficulty;
    public FriendSummonPage friendSummonPage;
    public GuardianManagement GuardianManPage;
	public Main mainPage;
	public StageManager StageMan;
	public UseConfirm useconfirmpage;
	public Confirm confirmpage;
	public Warning warningpage;
	public Tooltip tooltippage;
	public SummonConfirm summonconfirmPage;

	public List<UISprite> mainforceSlot = new List<UISprite>();
	public UILabel actName;
	public Renderer actbackground;
	public UISprite actillust;
	public UILabel stageName;
	/// <summary>
	/// Stage currently shown. Its int value is compared with PlayerData.currentStageidx throughout:
	/// an index less than or equal to the current one counts as already cleared, and cleared stages
	/// charge keys but no gold.
	/// </summary>
	public StageID _selectStageidx = StageID.Start;
	/// <summary>
	/// Gold entry cost taken from the last network reply. Stageinfo_LoadPass sets it to zero for
	/// defences, cleared stages and stages under the suppress chance card, so Confirm_Yes can read
	/// it without repeating those checks.
	/// </summary>
	public int cost_price;
	public UISprite stageCost_icon;
	public UILabel stageCost;
	public UILabel stageReward;
	public UISprite stageKey_icon;
	public UILabel stageKey;
	/// <summary>
	/// Key cost from the last network reply, zero for defences. Every start path in Confirm_Yes
	/// checks PlayerData.key against it before charging anything.
	/// </summary>
	public int keycost;
	public int reward;
	public ReadySlotManager mainforceParty;
	/// <summary>
	/// True when the stage can be played now. Update sets it false while a restore timer runs for
	/// the stage or while the stage's HP floors to zero. Stageinfo_LoadPass uses it to choose
	/// between StartButton and RestoreButton, and TrySummon and TryFriendSummon refuse summons
	/// while it is false.
	/// </summary>
	public bool isrestore=true;
	/// <summary>
	/// Index of the first party slot flagged as main in PartyslotbMain, or -1 when none is flagged;
	/// OnOpen closes the panel and warns in that case.
	/// </summary>
	public int mainforceidx=-1;
	public UISprite party_Num;
	public UISprite enemy_Num;
	public List<MinionSlot> enemySloticon = new List<MinionSlot>();
	public List<CharactorUI> enemys = new List<CharactorUI>();
	/// <summary>
	/// Colours for the enemy-count sprite, one per act; Set_Color_EnemyNum picks among them by the
	/// act name of the selected stage.
	/// </summary>
	public Color act1_EnemyColor = Color.white;
	public Color act2_EnemyColor = Color.white;
	public Color act3_EnemyColor = Color.white;
	public Color act4_EnemyColor = Color.white;
	public Color act5_EnemyColor = Color.white;
	public Color act6_EnemyColor = Color.white;
	public Color act7_EnemyColor = Color.white;
	public List<LeagueItem> myLeagueItems = new List<LeagueItem>();
	public List<LeagueItem> oppLeagueItems = new List<LeagueItem>();

	public GameObject StartButton;
	public GameObject RestoreButton;
	public UILabel RestoreLabel;
	/// <summary>
	/// Set true only at the end of Set_InvasionStage and reset by OnOpen. While true, Confirm_Yes
	/// takes the defend branches, which set bDefend and charge no keys or stage gold.
	/// </summary>
	public bool isinvasion;
	/// <summary>
	/// Set true by Set_Stage only for an uncleared stage while the suppress chance card is active,
	/// and reset by OnOpen. Such a stage is charged keys like a cleared stage, with no gold entry
	/// cost.
	/// </summary>
	public bool issuppress=false;
	/// <summary>
	/// Tells Confirm_Yes which dialog is pending. OnStart sets startconfirm, OnRestore sets
	/// restoreconfirm, and Set_Stage, Set_InvasionStage and Confirm_No clear both.
	/// </summary>
	public bool startconfirm;
	public bool restoreconfirm;
	public PartyStat PlayerStat;
	public EnemyStat EnemyStat;
    public GameObject RetakeObj, ClearObj, DefendObj,SuppressObj;
   	/// <summary>
   	/// Paid summon chosen in TrySummon and committed in ApplySummon. SummonID.None here sends
   	/// Confirm_Yes into its no-summon branch, even when a friend summon is active.
   	/// </summary>
   	public SummonID selectSummonID;
	public UISprite Summonicon;
    public GuardianID selectGuardianID;
    public UISprite Guardianicon;
    public List<UISprite> GuardianStarIconList;
    /// <summary>
    /// Opponent guardian for a defence, copied from the invasion data and handed to PlayerData when
    /// the battle starts. A level of 0 hides the opponent guardian icon and all of its stars.
    /// </summary>
    public GuardianID oppselectGuardianID;
    public int oppselectGuardianLev;
    public UISprite oppGuardianicon;
	public List<UISprite> oppGuardianStarIconList;

	/// <summary>
	/// Seconds remaining on the restore timer of the selected stage, computed in Update as Seconds
	/// minus Deltaseconds of the matching RestoreData.
	/// </summary>
	private float lefttime;
	/// <summary>
	/// True while RestoreStage_List holds an entry for the selected stage. OnRestore reads it to
	/// decide whether to open the restore dialog.
	/// </summary>
	private bool check_doingRestore;
	private bool check_Update=false;
 
	public GameObject FriendObj;
	public GameObject Dragon1Obj,Dragon2Obj,Dragon3Obj,IndraObj;
	/// <summary>
	/// How the pending summon is paid for (gold, cash or neither) and its price. OnOpen resets
	/// both, and Confirm_Yes picks its charging branch from summonbuytype.
	/// </summary>
	public Buytype summonbuytype = Buytype.None;	
	public int summonbuyprice = 0;

	public AudioClip OpenStageInfo_Sound;
	public AudioClip StageInfo_Click_Sound;

	/// <summary>
	/// False from the moment a stage-info request is sent until Stageinfo_LoadPass runs. TrySummon
	/// warns while it is false and TryFriendSummon does nothing, so a summon is never priced before
	/// cost_price is known.
	/// </summary>
	private bool reciveStageLoad = false;

    public UILabel summonLeft_label;
	/// <summary>
	/// Summons still allowed for this stage, taken from the network reply. TryFriendSummon refuses
	/// when it is zero or less.
	/// </summary>
	private int summonLeft=0;

 	/// <summary>
 	/// Marks that the open dialog came from OnRestore. Confirm_Yes then takes an early restore-only
 	/// path, and both Confirm_Yes and Confirm_No close the whole panel afterwards.
 	/// </summary>
 	private bool fixRestore = false;

	/// <summary>
	/// Clears reciveStageLoad first so summons stay blocked until the reply arrives, and shows the
	/// loading bar, which Stageinfo_LoadPass or OnClose hides again. The request carries the stage
	/// id as an int and the currently chosen battle difficulty.
	/// </summary>
	public void WebRequest_Stageinfo(StageID _stageID)
	{
 	    reciveStageLoad = false;
        PlayerData.instance.LoadingBar(true);
 		Singleton<MDNetwork>.Instance.WebRequestStageinfo((int)_stageID, PlayerData.instance.battleDifficulty);
	}
	/// <summary>
	/// Reports a summon use to the server. Confirm_Yes calls it after a friend summon in the
	/// free-summon and no-summon start paths.
	/// </summary>
	public void WebRequest_Summon(){
	  	Singleton<MDNetwork>.Instance.WebRequestUseSummon();
	}
    /// <summary>
    /// Network reply handler subscribed in OnOpen. The first matching case wins: a defence shows
    /// only the reward; a cleared stage or an uncleared stage under the suppress card shows keys
    /// and reward; any other stage shows keys, gold and reward. Example: stage 12 with
    /// currentStageidx 10, no suppress card and a reply of (3, 500, 200, 2) shows "- 3", "- 500",
    /// "+ 200" and two summons left.
    /// </summary>
    public void Stageinfo_LoadPass(int _keycost, int _goldcost,int _goldreward,int _summonLeft)
    {
		reciveStageLoad =true;
        if(isinvasion)
        {
			// A defence also zeroes lastkeyCost in PlayerData, while the cleared and suppress
			// cases reset only lastgoldCost.
			PlayerData.instance.lastkeyCost = 0;
			PlayerData.instance.lastgoldCost = 0;
			
			keycost = 0;
			
			stageKey_icon.alpha=0;
            stageKey.text = string.Empty;
			
			cost_price = 0;
            stageCost_icon.alpha=0;
            stageCost.text = string.Empty;
			
			reward = _goldreward;
			stageReward.alpha=1;
			stageReward.text = "+ "+reward.ToString();
		}
		else if((int)_selectStageidx <= PlayerData.instance.currentStageidx)
		{
			PlayerData.instance.lastgoldCost = 0;
			cost_price = 0;
			stageCost_icon.alpha=0;
            stageCost.text = string.Empty;
			
			keycost = _keycost;
			stageKey_icon.alpha=1;
			stageKey.text = "- "+keycost.ToString();
			
			reward = _goldreward;
			stageReward.alpha=1;
			stageReward.text = "+ "+reward.ToString();
		}
		
		else if (PlayerData.instance.currentChanceCard == ChanceCard.suppress_chancecard)
		{
			PlayerData.instance.lastgoldCost = 0;
			cost_price = 0;
			stageCost_icon.alpha=0;
            stageCost.text = string.Empty;
			
			keycost = _keycost;
			stageKey_icon.alpha=1;
			stageKey.text = "- "+keycost.ToString();
			
			reward = _goldreward;
			stageReward.alpha=1;
			stageReward.text = "+ "+reward.ToString();
		}
		
		else
        {
            // Ordinary uncleared stage: both the key and the gold cost are shown and later charged
            // by Confirm_Yes.
            keycost = _keycost;
			stageKey_icon.alpha=1;
			stageKey.text = "- "+keycost.ToString();
			
            cost_price = _goldcost;
			stageCost_icon.alpha=1;
            stageCost.text = "- " +  cost_price.ToString();
			
			reward = _goldreward;
			stageReward.alpha=1;
			stageReward.text = "+ "+reward.ToString();
        }
	
		// The format string from the localization key "summoncap_stageinfo" receives the count as
		// its only argument.
		summonLeft = _summonLeft;
		summonLeft_label.alpha=1;	
		summonLeft_label.text =  string.Format(Localization.instance.Get("summoncap_stageinfo"),summonLeft); 
		
		// isrestore is recomputed by Update each frame, so the button shown reflects the restore
		// state when the reply arrives.
		if(isrestore)
		{
        	StartButton.SetActiveRecursively(true);
 			RestoreButton.SetActiveRecursively(false);
		}
		else
		{
        	StartButton.SetActiveRecursively(false);
 			RestoreButton.SetActiveRecursively(true);
		}
		
        PlayerData.instance.LoadingBar(false);
    }

    /// <summary>
    /// Prepares the panel each time it opens and must come before Set_Stage or Set_InvasionStage.
    /// It resets summon and guardian selection, subscribes the reply handler, finds the main party
    /// and builds the player's stat totals with league bonuses. It returns early through OnClose
    /// with a warning when no main party is flagged, and again when the main party has no units.
    /// </summary>
    public void OnOpen()
    {
		summonLeft=0;				
        StartButton.SetActiveRecursively(false);
        RestoreButton.SetActiveRecursively(false);
 		reciveStageLoad=false;
		// Every successful battle start and OnClose remove this subscription again, so replies
		// stop reaching a closed panel.
		Singleton<MDNetwork>.Instance.Stageinfo_LoadPass += Stageinfo_LoadPass;
		battleDifficulty.Set();
		
		myLeagueItems.Clear();
		// The player's owned league items are read once per opening. They feed the stat totals
		// below, but Confirm_Yes does not pass them on.
		myLeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems();
		
		oppLeagueItems.Clear();
		
        if (SoundManager.instance != null)
		{
            SoundManager.instance.PlaySEAudioProcess(OpenStageInfo_Sound,false);
		}		
		cost_price = 0;
        summonbuytype = Buytype.None;
    	summonbuyprice = 0;
		
		mainPage.HideInvenEdit();
        PlayerData.instance.stageinfoMode = true;
        // Friend summoning is offered only after the friend tutorial is done.
        if (PlayerData.instance.FriendTutorialDone)
		{
			FriendObj.SetActiveRecursively(true);
		}
		else
		{
			FriendObj.SetActiveRecursively(false);
		}
		
		// The three dragon summons and the Indra summon are shown or hidden together according to
		// the summon tutorial.
		if (PlayerData.instance.SummonTutorialDone == true)
		{
			Dragon1Obj.SetActiveRecursively(true);
			Dragon2Obj.SetActiveRecursively(true);
			Dragon3Obj.SetActiveRecursively(true);
			IndraObj.SetActiveRecursively(true);
		}
		else
		{
			Dragon1Obj.SetActiveRecursively(false);
			Dragon2Obj.SetActiveRecursively(false);
			Dragon3Obj.SetActiveRecursively(false);
			IndraObj.SetActiveRecursively(false);
		}
		
		selectSummonID = SummonID.None;
        selectGuardianID = GuardianID.misswhite;
        oppselectGuardianID = GuardianID.misswhite;
        oppselectGuardianLev = 0;
		Summonicon.alpha=0;
        Guardianicon.alpha = 1;
        oppGuardianicon.alpha = 0;
		
        issuppress = false;

        isinvasion = false;
		mainforceidx = -1;
		// Takes the first flagged slot. Example: flags [false, true, true] give mainforceidx 1;
		// all false leaves -1.
		for(int i=0; i < PlayerData.instance.PartyslotbMain.Count; i++)
		{
			if(PlayerData.instance.PartyslotbMain[i])
			{
				mainforceidx = i;
				break;
			}
		}
		
		// OnClose runs before the warning is shown, so the subscription is removed and PlayerData
		// flags are reset before the panel is hidden.
		if(mainforceidx<0)
		{
			OnClose();
			warningpage.gameObject.SetActiveRecursively(true);
	        warningpage.Set("NotSetMainForece_stageinfo","NotSetMainForece_desc_stageinfo",true);
			return;
		}
		
		int cnt=0;
		// The slots are filled from the chosen party before SetParty seeds PlayerStat's base
		// totals. League bonuses are added on top of those totals and must come after SetParty.
		mainforceParty.OnStart(mainforceidx);
		PlayerStat.SetParty(mainforceidx);

		// Each owned league item adds the value for its star level 1 to 5 to HP, attack or
		// defence, depending on the stat it affects. Other stat kinds and levels outside 1 to 5
		// add nothing. Example: a damage item at lev 3 whose Stat3Star is 12 raises SUM_ATK by 12.
		foreach(LeagueItem _LI in myLeagueItems)
		{
			LeagueItemData data = PlayerData.instance.leagueItemDB.GetLeagueItemData(_LI.leagueitemID);
			if(data.StatEffected == EUnitStatistic.USTAT_VITATLITY )
			{
				if(_LI.lev == 1)
				 	PlayerStat.SUM_HP +=data.Stat1Star ; 
				else if(_LI.lev == 2)
				 	PlayerStat.SUM_HP +=data.Stat2Star ; 
				else if(_LI.lev == 3)
				 	PlayerStat.SUM_HP +=data.Stat3Star ; 
				else if(_LI.lev == 4)
				 	PlayerStat.SUM_HP +=data.Stat4Star ; 
				else if(_LI.lev == 5)
				 	PlayerStat.SUM_HP +=data.Stat5Star ; 
			}
			else if(data.StatEffected == EUnitStatistic.USTAT_DAMAGE)
			{
				if(_LI.lev == 1)
				 	PlayerStat.SUM_ATK +=data.Stat1Star ; 
				else if(_LI.lev == 2)
				 	PlayerStat.SUM_ATK +=data.Stat2Star ; 
				else if(_LI.lev == 3)
				 	PlayerStat.SUM_ATK +=data.Stat3Star ; 
				else if(_LI.lev == 4)
				 	PlayerStat.SUM_ATK +=data.Stat4Star ; 
				else if(_LI.lev == 5)
				 	PlayerStat.SUM_ATK +=data.Stat5Star ; 
			}
			else if(data.StatEffected == EUnitStatistic.USTAT_DEFENSE)
			{
				if(_LI.lev == 1)
				 	PlayerStat.SUM_DEF +=data.Stat1Star ; 
				else if(_LI.lev == 2)
				 	PlayerStat.SUM_DEF +=data.Stat2Star ; 
				else if(_LI.lev == 3)
				 	PlayerStat.SUM_DEF +=data.Stat3Star ; 
				else if(_LI.lev == 4)
				 	PlayerStat.SUM_DEF +=data.Stat4Star ; 
				else if(_LI.lev == 5)
				 	PlayerStat.SUM_DEF +=data.Stat5Star ; 
			}
		}
		
		// Rebuild runs once after all bonuses are added, so the shown totals include every league
		// item.
		PlayerStat.Rebuild();
	    // The guardian stored for the main party replaces the default set earlier; Set_Stage later
	    // uses it for the guardian icon.
	    selectGuardianID = PlayerData.instance.PartyslotGuardian[mainforceidx];
	    
		// Counts slots that hold a unit. A main party with no units is treated like a missing
		// party: the panel closes with a warning.
		foreach(MinionSlot _mslot in mainforceParty.slot)
		{
			if(_mslot.UnitData!=null)
				cnt++;
		}
		
		if (cnt > 0)
		{
			// Party indexes 0 to 4 map to the team_icon_1 to team_icon_5 sprites; any other index
			// leaves the sprite as it was.
			switch(mainforceParty.partyidx)
			{
				case 0 : party_Num.spriteName="team_icon_1";break;
				case 1 : party_Num.spriteName="team_icon_2";break;
				case 2 : party_Num.spriteName="team_icon_3";break;
				case 3 : party_Num.spriteName="team_icon_4";break;
				case 4 : party_Num.spriteName="team_icon_5";break;							
			}	
		}
		else
		{
			OnClose();
			warningpage.gameObject.SetActiveRecursively(true);
	        warningpage.Set("NotSetUnit_stageinfo","NotSetUnit_desc_stageinfo",true);
	        return;
		}			
    }

    /// <summary>
    /// Coroutine that fills the panel for a defence battle instead of a normal stage. It gets the
    /// attacker's party, either directly or by requesting it and waiting until every unit reports
    /// isDownLoadDone. It then lays out the enemy slots and stats like Set_Stage, with the
    /// opponent's league bonuses and guardian added, and sets isinvasion.
    /// </summary>
    IEnumerator Set_InvasionStage(InvasionData _invasionData)
    {
        // A fresh empty list is installed first, so the polling loop below cannot end on units
        // left over from an earlier defence.
        GameMain.instance.InvasionEnemyCharactorList = new List<CharactorUI>();

		// When the attacker's name equals the localized "tutorial_redwitch" text, the party
		// carried in the invasion data is used as it is and no opponent request is sent.
		if(_invasionData.AttackerName == Localization.instance.Get("tutorial_redwitch"))
		{
			GameMain.instance.InvasionEnemyCharactorList = _invasionData.party;
		}
		else
		{
        	Singleton<MDNetwork>.Instance.WebRequestGetInvasionOpponent(_invasionData.AttackerName);
			//checking
			bool isCheck = true;
            int checkCnt = 0;
            // Polls once per frame. It waits while the list is empty, then moves checkCnt past the
            // entry at checkCnt once that entry's isDownLoadDone is true, and leaves when checkCnt
            // reaches the count. Example: three finished units advance checkCnt 0, 1, 2, 3 over
            // three frames, and the loop ends on the fourth check.
            while (isCheck)
            {
            	if(GameMain.instance.InvasionEnemyCharactorList.Count  > 0)
            	{
					if (checkCnt == GameMain.instance.InvasionEnemyCharactorList.Count)
					{
						isCheck = false;
						break;
					}
					if (GameMain.instance.InvasionEnemyCharactorList[checkCnt].isDownLoadDone)
						checkCnt++;
				}
                yield return null;
            }
		}		
	
	    // A defence has no start or restore choice and no difficulty setting, so those are hidden
	    // and only the defend marker is shown.
	    StartButton.SetActiveRecursively(false);
        RestoreButton.SetActiveRecursively(false);
        battleDifficulty.gameObject.SetActiveRecursively(false);
		

        RetakeObj.SetActiveRecursively(false);
        ClearObj.SetActiveRecursively(false);
        DefendObj.SetActiveRecursively(true);
        SuppressObj.SetActiveRecursively(false);
		
		// Tutorial hook: when the main tutorial sits at step 13 or the first event tutorial at
		// step 4, that step is loaded and confirmed with OnOk. The TutorialDB is found by its
		// scene object name if it is not cached yet.
		if (PlayerData.instance.tutorial_doneIdx[0] == 13)
		{
           	if (PlayerData.instance.tutorialDB == null)
       		{
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Main1_1,13);
			TutorialManager.instance.OnOk();  
		}
		else if (PlayerData.instance.tutorial_doneIdx[3] == 4)
		{
			if (PlayerData.instance.tutorialDB == null)
			{
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_1,4);
			TutorialManager.instance.OnOk();			
		}
		
		// Every enemy slot is hidden through its grandparent's widgets and emptied first. Slots
		// past the number of enemies therefore stay blank; the loop below reveals only the slots
		// it fills.
		foreach(MinionSlot tempenemySlot in enemySloticon)
		{			
			List<UIWidget> _widgets = new List<UIWidget>(tempenemySlot.transform.parent.parent.GetComponentsInChildren<UIWidget>());
			foreach(UIWidget widget in _widgets)
			{
				widget.alpha=0;
			}
			tempenemySlot.UnitData = null;
		}
		
        //전투시작전 셋팅
		PlayerData.instance.tryStart_StageID = _invasionData.stageID;
		_selectStageidx = _invasionData.stageID;

        //타이틀
        actName.text = Localization.instance.Get(StageManager.Get_ActName(_selectStageidx));
	    // The act background copies the main texture from the stage DB's background material for
	    // this stage.
	    Texture tempTexture = PlayerData.instance.stageDB.GetStage_BGObj(_selectStageidx).GetTexture("_MainTex");
        actbackground.material.SetTexture("_MainTex", tempTexture);
		
        actillust.spriteName = StageManager.Get_Actillust(_selectStageidx);

        stageName.text = Localization.instance.Get(_selectStageidx.ToString());

		// The reply fills the key, gold, reward and summon labels; until then they are blanked
		// here.
		WebRequest_Stageinfo(_selectStageidx);
 
        stageCost_icon.alpha = 0;
        stageCost.text = string.Empty;

        stageReward.alpha = 0;
        stageReward.text = string.Empty;

        stageKey_icon.alpha = 0;
        stageKey.text = string.Empty;
		
		summonLeft=0;
		summonLeft_label.text = string.Empty;
		
		// enemys refers to the list fetched above, and EnemyStat.SetParty seeds the enemy totals
		// before the opponent's league bonuses are added.
		enemys = GameMain.instance.InvasionEnemyCharactorList;
        // 스탯표현
		EnemyStat.SetParty(enemys);
		
		// Opponent league bonuses use the same level table as the player's. oppLeagueItems is
		// taken from the invasion data before this loop.
		oppLeagueItems = _invasionData.oppLeagueItem;
		foreach(LeagueItem _LI in oppLeagueItems)
		{
			LeagueItemData data = PlayerData.instance.leagueItemDB.GetLeagueItemData(_LI.leagueitemID);
			if(data.StatEffected == EUnitStatistic.USTAT_VITATLITY )
			{
				if(_LI.lev == 1)
				 	EnemyStat.SUM_HP +=data.Stat1Star ; 
				else if(_LI.lev == 2)
				 	EnemyStat.SUM_HP +=data.Stat2Star ; 
				else if(_LI.lev == 3)
				 	EnemyStat.SUM_HP +=data.Stat3Star ; 
				else if(_LI.lev == 4)
				 	EnemyStat.SUM_HP +=data.Stat4Star ; 
				else if(_LI.lev == 5)
				 	EnemyStat.SUM_HP +=data.Stat5Star ; 
			}
			else if(data.StatEffected == EUnitStatistic.USTAT_DAMAGE)
			{
				if(_LI.lev == 1)
				 	EnemyStat.SUM_ATK +=data.Stat1Star ; 
				else if(_LI.lev == 2)
				 	EnemyStat.SUM_ATK +=data.Stat2Star ; 
				else if(_LI.lev == 3)
				 	EnemyStat.SUM_ATK +=data.Stat3Star ; 
				else if(_LI.lev == 4)
				 	EnemyStat.SUM_ATK +=data.Stat4Star ; 
				else if(_LI.lev == 5)
				 	EnemyStat.SUM_ATK +=data.Stat5Star ; 
			}
			else if(data.StatEffected == EUnitStatistic.USTAT_DEFENSE)
			{
				if(_LI.lev == 1)
				 	EnemyStat.SUM_DEF +=data.Stat1Star ; 
				else if(_LI.lev == 2)
				 	EnemyStat.SUM_DEF +=data.Stat2Star ; 
				else if(_LI.lev == 3)
				 	EnemyStat.SUM_DEF +=data.Stat3Star ; 
				else if(_LI.lev == 4)
				 	EnemyStat.SUM_DEF +=data.Stat4Star ; 
				else if(_LI.lev == 5)
				 	EnemyStat.SUM_DEF +=data.Stat5Star ; 
			}
		}
		
		// Rebuild after the league loop so the enemy totals include the opponent's bonuses.
		EnemyStat.Rebuild();
		
        // Expects at least as many enemy slots as enemies. Each enemy gets a new display-only
        // CharactorUI built from the enemy's id, rarity and level, with standard personality
        // values. Its name, base and added stats, skills and passive skill are then copied in
        // before the slot is rebuilt.
        for (int _eneK = 0; _eneK < enemys.Count; _eneK++)
        {
            // Reveals the widgets under the slot's parent, one level below the grandparent that
            // the clearing pass hid.
            List<UIWidget> _widgets = new List<UIWidget>(enemySloticon[_eneK].transform.parent.GetComponentsInChildren<UIWidget>());
			foreach(UIWidget widget in _widgets)
			{
				widget.alpha=1;
			}

            CharactorUI temp_UnitUI = new CharactorUI(-1, enemys[_eneK].unitID, enemys[_eneK].rarity, enemys[_eneK].lev, 0f,false,-1);
            temp_UnitUI.lev = enemys[_eneK].lev;
            if (enemySloticon[_eneK].UnitData == null)
			{
				// A slot emptied by the clearing pass gets a new PartyUnit before its character
				// data is assigned.
				enemySloticon[_eneK].UnitData = new PartyUnit();
			}
            enemySloticon[_eneK].UnitData.myCharUI = temp_UnitUI;
            enemySloticon[_eneK].UnitData.myCharUI.gender = CharactorUI.Find_Gender(enemys[_eneK].unitID);
            enemySloticon[_eneK].UnitData.myCharUI.nameidx = enemys[_eneK].nameidx;
            enemySloticon[_eneK].UnitData.myCharUI.Name = enemys[_eneK].Name;
            enemySloticon[_eneK].UnitData.myCharUI.Set_Stat(enemys[_eneK].VITAL, enemys[_eneK].ATK, enemys[_eneK].DEF,
                Diligence.Standard, Intelligence.Standard, Physical.Standard, Courage.Standard);
            enemySloticon[_eneK].UnitData.myCharUI.Set_ADDStat(enemys[_eneK].VITAL_ADD,enemys[_eneK].ATK_ADD,enemys[_eneK].DEF_ADD,0);
			enemySloticon[_eneK].UnitData.myCharUI.Set_Skill();
			
			enemySloticon[_eneK].UnitData.myCharUI.m_ePSkillID = enemys[_eneK].m_ePSkillID;
			enemySloticon[_eneK].UnitData.myCharUI.m_iPSkillLevel = enemys[_eneK].m_iPSkillLevel;

 			// Each slot gets a new inventory, so items never carry over from an earlier enemy
 			// shown in the same slot.
 			enemySloticon[_eneK].UnitData.myCharUI.heroinven = new Inventory();
            enemySloticon[_eneK].UnitData.myCharUI.heroinven.item.Clear();

            List<ItemUI> templist = new List<ItemUI>();

            templist.Clear();
           	// The sprite name is written onto the enemy's own ItemUI objects before they are
           	// collected.
           	foreach (ItemUI tempitemUI in enemys[_eneK].heroinven.item)
            {
            	tempitemUI.spritename = ItemUI.ConvertUI(tempitemUI.itemID);
	            templist.Add(tempitemUI);
            }

			// Keeps one item per category: idx is set to the category value minus 1, and an item
			// whose category index is already in the inventory is skipped. Example: two items of
			// category 2 give the first idx 1, and the second is dropped.
			for(int i=0; i < templist.Count; i++)
			{
				int tempindex = (int)ItemDB.Get_ItemCategory(templist[i].itemID)-1;
				
				bool check_alreadyadd_sameCategory=false;
				foreach(ItemUI tempitemUI in enemySloticon[_eneK].UnitData.myCharUI.heroinven.item)
				{
					if(tempitemUI.idx==tempindex)
					{
						check_alreadyadd_sameCategory=true;
					}
					
				}
				if(check_alreadyadd_sameCategory){continue;}
				templist[i].idx = tempindex;               
				enemySloticon[_eneK].UnitData.myCharUI.heroinven.item.Add(templist[i]);
			}
 
			enemySloticon[_eneK].index = _eneK;
			enemySloticon[_eneK].Rebuild();
        }
		
		// Main-party slots that hold a unit are made visible again after the enemy layout.
		foreach(MinionSlot tempSlot in mainforceParty.slot)
		{			
			if(tempSlot.UnitData!=null)
			{
				List<UIWidget> _widgets = new List<UIWidget>(tempSlot.transform.parent.GetComponentsInChildren<UIWidget>());
				foreach(UIWidget widget in _widgets)
				{
					widget.alpha=1;
				}
			}
		}
        // Set only after the layout is complete; from here on Confirm_Yes treats the start as a
        // defence.
        isinvasion = true;
        startconfirm = false;
        restoreconfirm = false;    
		
        Guardianicon.spriteName = "guardian_illust_" + selectGuardianID.ToString();
        oppselectGuardianID = _invasionData.PartyGuardianID;
        oppselectGuardianLev = _invasionData.PartyGuardian_Lev;
		
		oppLeagueItems = _invasionData.oppLeagueItem;
		// The opponent guardian icon appears only for a level above 0; the same level drives the
		// opponent stars in Set_GuardianStarIcon.
		if(oppselectGuardianLev > 0)
		{
        	oppGuardianicon.alpha = 1;
            oppGuardianicon.spriteName = "guardian_illust_" + oppselectGuardianID.ToString();
		}
		else
			oppGuardianicon.alpha = 0;
		
		
		Set_Color_EnemyNum();
        Set_GuardianStarIcon();		
	}
	/// <summary>
	/// Matches the act name from StageManager against "Act1" to "Act7". Example: a stage whose act
	/// name is "Act3" gets act3_EnemyColor, and any other name gives white.
	/// </summary>
	public void Set_Color_EnemyNum()
	{
		string temp_actnum = StageManager.Get_ActName(_selectStageidx);
		if(temp_actnum =="Act1"){enemy_Num.color=act1_EnemyColor;}
		else if(temp_actnum =="Act2"){enemy_Num.color=act2_EnemyColor;}
		else if(temp_actnum =="Act3"){enemy_Num.color=act3_EnemyColor;}
		else if(temp_actnum =="Act4"){enemy_Num.color=act4_EnemyColor;}
		else if(temp_actnum =="Act5"){enemy_Num.color=act5_EnemyColor;}
		else if(temp_actnum =="Act6"){enemy_Num.color=act6_EnemyColor;}
		else if(temp_actnum =="Act7"){enemy_Num.color=act7_EnemyColor;}
		else enemy_Num.color=Color.white;
	}
	
    /// <summary>
    /// Fills the panel for a normal stage. It starts stage-specific tutorial events, lays out
    /// enemies from the stage DB, and sends the stage-info request. It chooses the clear, retake or
    /// suppress markers and sets issuppress. _isrestore seeds isrestore and is true when
    /// Confirm_Yes calls this right after a paid restore; Update then keeps recomputing isrestore.
    /// </summary>
    public void Set_Stage(StageID index,bool _isrestore = false)
    {
        StartButton.SetActiveRecursively(false);
        RestoreButton.SetActiveRecursively(false);

		// Each block pairs one stage with one tutorial_doneIdx slot and a threshold. When
		// tutorials are enabled and progress is below the threshold, progress is reset to 0 and
		// the matching event tutorial starts at step 0. Since index is a single stage, at most one
		// block fires. Example: Act2_4 with slot 75 at 2, below 4, resets it to 0 and starts
		// Event_55.
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act1_11 && PlayerData.instance.tutorial_doneIdx[71] < 2)
		{
			PlayerData.instance.tutorial_doneIdx[71] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_51, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act1_12 && PlayerData.instance.tutorial_doneIdx[72] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[72] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_52, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_1 && PlayerData.instance.tutorial_doneIdx[73] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[73] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_53, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_3 && PlayerData.instance.tutorial_doneIdx[74] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[74] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_54, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_4 && PlayerData.instance.tutorial_doneIdx[75] < 4)
		{
			PlayerData.instance.tutorial_doneIdx[75] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_55, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_6 && PlayerData.instance.tutorial_doneIdx[76] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[76] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_56, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_7 && PlayerData.instance.tutorial_doneIdx[77] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[77] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_57, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_10 && PlayerData.instance.tutorial_doneIdx[79] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[79] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_59, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_11 && PlayerData.instance.tutorial_doneIdx[80] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[80] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_60, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act2_12 && PlayerData.instance.tutorial_doneIdx[81] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[81] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_61, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act3_1 && PlayerData.instance.tutorial_doneIdx[82] < 3)
		{
			PlayerData.instance.tutorial_doneIdx[82] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_62, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act3_2 && PlayerData.instance.tutorial_doneIdx[83] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[83] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_63, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act3_3 && PlayerData.instance.tutorial_doneIdx[84] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[84] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_64, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act3_4 && PlayerData.instance.tutorial_doneIdx[85] < 2)
		{
			PlayerData.instance.tutorial_doneIdx[85] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_65, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act3_8 && PlayerData.instance.tutorial_doneIdx[88] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[88] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_68, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act3_11 && PlayerData.instance.tutorial_doneIdx[89] < 2)
		{
			PlayerData.instance.tutorial_doneIdx[89] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_69, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act4_5 && PlayerData.instance.tutorial_doneIdx[90] < 3)
		{
			PlayerData.instance.tutorial_doneIdx[90] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_70, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act4_9 && PlayerData.instance.tutorial_doneIdx[91] < 2)
		{
			PlayerData.instance.tutorial_doneIdx[91] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_71, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act4_10 && PlayerData.instance.tutorial_doneIdx[92] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[92] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_72, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act5_1 && PlayerData.instance.tutorial_doneIdx[93] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[93] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_73, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act5_2 && PlayerData.instance.tutorial_doneIdx[94] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[94] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_74, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act5_5 && PlayerData.instance.tutorial_doneIdx[95] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[95] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_75, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act6_5 && PlayerData.instance.tutorial_doneIdx[99] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[99] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_79, 0);
		}
		if (PlayerData.instance.tutorial_Enable && index == StageID.Act6_11 && PlayerData.instance.tutorial_doneIdx[100] < 1)
		{
			PlayerData.instance.tutorial_doneIdx[100] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_80, 0);
		}
		
        // All four status markers are hidden here; the cleared or suppress checks near the end
        // show the ones that apply.
        RetakeObj.SetActiveRecursively(false);
        ClearObj.SetActiveRecursively(false);
        DefendObj.SetActiveRecursively(false);
        SuppressObj.SetActiveRecursively(false);

		// For main step 13 this path advances with NextEvent, while Set_InvasionStage loads the
		// step and calls OnOk.
		if (PlayerData.instance.tutorial_doneIdx[0] == 13)
		{
			TutorialManager.instance.NextEvent(TutorialType.Main1_1,13);
		}
		else if (PlayerData.instance.tutorial_doneIdx[3] == 4)
		{
			if (PlayerData.instance.tutorialDB == null)
			{
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_1,4);
			TutorialManager.instance.OnOk();			
		}
	
		// Same clearing pass as in Set_InvasionStage, so enemy slots beyond this stage's enemy
		// count stay hidden.
		foreach(MinionSlot tempenemySlot in enemySloticon)
		{			
			List<UIWidget> _widgets = new List<UIWidget>(tempenemySlot.transform.parent.parent.GetComponentsInChildren<UIWidget>());
			foreach(UIWidget widget in _widgets)
			{
				widget.alpha=0;
			}
			tempenemySlot.UnitData = null;			
		}
		
        //전투시작전 셋팅
		PlayerData.instance.tryStart_StageID = index;
		
        _selectStageidx = index;

        //타이틀
        actName.text = Localization.instance.Get(StageManager.Get_ActName(_selectStageidx));
	    Texture tempTexture = PlayerData.instance.stageDB.GetStage_BGObj(_selectStageidx).GetTexture("_MainTex");
        actbackground.material.SetTexture("_MainTex", tempTexture);
		
        actillust.spriteName = StageManager.Get_Actillust(_selectStageidx);

        stageName.text = Localization.instance.Get(_selectStageidx.ToString());

		WebRequest_Stageinfo(_selectStageidx);
 
        stageCost_icon.alpha = 0;
        stageCost.text = string.Empty;

        stageReward.alpha = 0;
        stageReward.text = string.Empty;

        stageKey_icon.alpha = 0;
        stageKey.text = string.Empty;
		
		summonLeft=0;
		summonLeft_label.text = string.Empty;
		
        // Enemies for a normal stage come straight from the stage DB, with no download wait and no
        // opponent league bonuses.
        enemys = PlayerData.instance.stageDB.GetStageenemyUnits(_selectStageidx);
        // 스탯표현
		EnemyStat.SetParty(enemys);
		
        for (int _eneK = 0; _eneK < enemys.Count; _eneK++)
        {
            List<UIWidget> _widgets = new List<UIWidget>(enemySloticon[_eneK].transform.parent.GetComponentsInChildren<UIWidget>());
			foreach(UIWidget widget in _widgets)
			{
				widget.alpha=1;
			}

            CharactorUI temp_UnitUI = new CharactorUI(-1, enemys[_eneK].unitID, enemys[_eneK].rarity, enemys[_eneK].lev, 0f,false,-1);
            temp_UnitUI.lev = enemys[_eneK].lev;
            if (enemySloticon[_eneK].UnitData == null)
			{
				enemySloticon[_eneK].UnitData = new PartyUnit();
			}
            enemySloticon[_eneK].UnitData.myCharUI = temp_UnitUI;
            enemySloticon[_eneK].UnitData.myCharUI.gender = CharactorUI.Find_Gender(enemys[_eneK].unitID);
            enemySloticon[_eneK].UnitData.myCharUI.nameidx = enemys[_eneK].nameidx;
            enemySloticon[_eneK].UnitData.myCharUI.Name = enemys[_eneK].Name;
            enemySloticon[_eneK].UnitData.myCharUI.Set_Stat(enemys[_eneK].VITAL, enemys[_eneK].ATK, enemys[_eneK].DEF,
                Diligence.Standard, Intelligence.Standard, Physical.Standard, Courage.Standard);
            enemySloticon[_eneK].UnitData.myCharUI.Set_ADDStat(enemys[_eneK].VITAL_ADD,enemys[_eneK].ATK_ADD,enemys[_eneK].DEF_ADD,0);
			enemySloticon[_eneK].UnitData.myCharUI.Set_Skill();
			// Unlike the defence layout, stage enemies also take their rarity from data.
			enemySloticon[_eneK].UnitData.myCharUI.Set_Rarity_FromData();

 			enemySloticon[_eneK].UnitData.myCharUI.heroinven = new Inventory();
            enemySloticon[_eneK].UnitData.myCharUI.heroinven.item.Clear();

            List<ItemUI> templist = new List<ItemUI>();

            templist.Clear();
           	foreach (ItemUI tempitemUI in enemys[_eneK].heroinven.item)
            {
            	tempitemUI.spritename = ItemUI.ConvertUI(tempitemUI.itemID);
	            templist.Add(tempitemUI);
            }

			for(int i=0; i < templist.Count; i++)
			{
				int tempindex = (int)ItemDB.Get_ItemCategory(templist[i].itemID)-1;
				
				bool check_alreadyadd_sameCategory=false;
				foreach(ItemUI tempitemUI in enemySloticon[_eneK].UnitData.myCharUI.heroinven.item)
				{
					if(tempitemUI.idx==tempindex)
					{
						check_alreadyadd_sameCategory=true;
					}
					
				}
				if(check_alreadyadd_sameCategory){continue;}
				templist[i].idx = tempindex;               
				enemySloticon[_eneK].UnitData.myCharUI.heroinven.item.Add(templist[i]);
			}
 
			enemySloticon[_eneK].index = _eneK;
			enemySloticon[_eneK].Rebuild();
        }
		
		foreach(MinionSlot tempSlot in mainforceParty.slot)
		{			
			if(tempSlot.UnitData!=null)
			{
				List<UIWidget> _widgets = new List<UIWidget>(tempSlot.transform.parent.GetComponentsInChildren<UIWidget>());
				foreach(UIWidget widget in _widgets)
				{
					widget.alpha=1;
				}
			}
		}
		
		isrestore = _isrestore;
		// Cleared stages show ClearObj, plus SuppressObj when the suppress card is active.
		// Uncleared stages show RetakeObj, and with the card also SuppressObj, and set issuppress
		// so Confirm_Yes charges keys only. Example: stage 5 with currentStageidx 7 shows Clear;
		// stage 9 with the card shows Retake and Suppress.
		if((int)_selectStageidx <= PlayerData.instance.currentStageidx)
		{
            ClearObj.SetActiveRecursively(true);
			if (PlayerData.instance.currentChanceCard == ChanceCard.suppress_chancecard)
			{
            	SuppressObj.SetActiveRecursively(true);
			}			
		}
		else if (PlayerData.instance.currentChanceCard == ChanceCard.suppress_chancecard)
		{
			SuppressObj.SetActiveRecursively(true);
            RetakeObj.SetActiveRecursively(true);
			issuppress=true;
		}
		else
		{
            RetakeObj.SetActiveRecursively(true);
		}
        // Any confirmation pending from before is dropped, since the panel now shows a newly
        // selected stage.
        startconfirm = false;
        restoreconfirm = false;    
		
		
        Guardianicon.spriteName = "guardian_illust_" + selectGuardianID.ToString();

        Set_Color_EnemyNum();
        Set_GuardianStarIcon();
    }

    /// <summary>
    /// Shows one star per guardian level. The player's level comes from GuardianUI.CalcLevel of the
    /// stored guardian exp, the opponent's from oppselectGuardianLev. Example: a player level of 3
    /// and an opponent level of 0 light the first three player stars and no opponent stars. The
    /// loop runs over the player's star list, so the opponent list needs at least as many entries.
    /// </summary>
    public void Set_GuardianStarIcon()
    {
        float exp = PlayerData.instance.Guardian_exp[(int)selectGuardianID];
        int tempCalcLevel = GuardianUI.CalcLevel((int)exp);
        for (int i = 0; i < GuardianStarIconList.Count; i++)
        {
            if (i < tempCalcLevel)
            {
                GuardianStarIconList[i].gameObject.SetActiveRecursively(true);
            }
            else
            {
                GuardianStarIconList[i].gameObject.SetActiveRecursively(false);
            }
            if (i < oppselectGuardianLev)
            {
                oppGuardianStarIconList[i].gameObject.SetActiveRecursively(true);
            }
            else
            {
                oppGuardianStarIconList[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Start button handler. At tutorial main step 14 or event step 5, the battle starts at once
    /// with no dialog and no key or gold charge. Otherwise the confirm page opens with the stage
    /// name, and Confirm_Yes does the charging. tryStart_StageID is cleared at the end in every
    /// branch.
    /// </summary>
    public void OnStart()
    {
        startconfirm = true;
        restoreconfirm = false;
		
		if (PlayerData.instance.tutorial_doneIdx[0] == 14)
		{
			TutorialManager.instance.NextEvent(TutorialType.Main1_1,14);
			// Hand-off to the battle: the stage index and Stage battle type go to PlayerData, and
			// pending notices are saved. The loading scene is requested with BattleScene as its
			// target, the reply handler is removed and the panel is deactivated.
			PlayerData.instance.Stageidx = (int)_selectStageidx;
	        PlayerData.instance.stageinfoMode = false;
			
	        PlayerData.instance.LeftTutorialNotice_Save();
	        PlayerData.instance.Left_WorkDoneNotice_Save();
	        PlayerData.instance.LeftExamNotice_Save();
	        PlayerData.instance.prevBattle = BattleType.Stage;
	        PlayerData.instance.TargetScene = SceneID.BattleScene;
	        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
	        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
	        Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
	        gameObject.SetActiveRecursively(false);
		}
		else if (PlayerData.instance.tutorial_doneIdx[3] == 5 )
		{
			if (PlayerData.instance.tutorialDB == null)
			{
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
            TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_1, 5);
            TutorialManager.instance.OnOk();
			
			PlayerData.instance.Stageidx = (int)_selectStageidx;
	        PlayerData.instance.stageinfoMode = false;
			
	        PlayerData.instance.LeftTutorialNotice_Save();
	        PlayerData.instance.Left_WorkDoneNotice_Save();
	        PlayerData.instance.LeftExamNotice_Save();
	        PlayerData.instance.prevBattle = BattleType.Stage;
	        PlayerData.instance.TargetScene = SceneID.BattleScene;
	        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
	        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
	        Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
	        gameObject.SetActiveRecursively(false);			
		}
		else
		{
	        // The confirm page is pointed at this transform so its answer reaches Confirm_Yes or
	        // Confirm_No here.
	        confirmpage._target = transform;
	        confirmpage.gameObject.SetActiveRecursively(true);
	        confirmpage.Set("start_stageinfo", string.Format(Localization.instance.Get("start_confirm_stageinfo"),
	            Localization.instance.Get(_selectStageidx.ToString())), null, null);
		}
		PlayerData.instance.tryStart_StageID = StageID.None;
    }	


	/// <summary>
	/// Hides the panel by scaling it to zero rather than deactivating it, so its fields and
	/// subscription stay as they are while a dialog sits on top.
	/// </summary>
	private void StageInfoScaleMini(bool _b){
		if(_b){
			transform.localScale = Vector3.zero;
		}else{
			transform.localScale = Vector3.one;
		}
	}

    /// <summary>
    /// Does nothing while a restore timer is already running. Otherwise it shrinks the panel, and
    /// Confirm_Yes or Confirm_No must restore the scale.
    /// </summary>
    public void OnRestore()
    {
		// Shrinks only when the dialog is about to open. While a restore timer runs the scale is
		// set back to one and nothing else happens.
		StageInfoScaleMini(!check_doingRestore);
		if (!check_doingRestore)
		{	
	        startconfirm = false;
	        restoreconfirm = true;
			fixRestore = true;
			
			float time = 10;
			// The restore price shown here as gold must match the 7000 that Confirm_Yes checks and
			// deducts.
			int price = 7000;

            useconfirmpage._target = transform;
	        useconfirmpage.gameObject.SetActiveRecursively(true);
	        useconfirmpage.Set("restore_stageinfo", string.Format(Localization.instance.Get("restore_confirm_stageinfo"),
	            Localization.instance.Get(_selectStageidx.ToString())), Buytype.gameGold, price, null, null);
		}
    }
	
	/// <summary>
	/// Sets the panel's own object to the opposite of _b, then each direct child to _b. Example: _b
	/// true deactivates the panel and then activates each child.
	/// </summary>
	public void SetTest(bool _b)
	{
		bool tempb = _b? false:true;
		this.transform.gameObject.SetActiveRecursively(tempb);
		for(int i=0; i < this.transform.childCount; i++)
		{
			this.transform.GetChild(i).gameObject.SetActiveRecursively(_b);
		}
	}

    /// <summary>
    /// Runs on every frame, since check_Update is set back to false at the end. It scans
    /// RestoreStage_List for the selected stage; with several matches the last one sets lefttime.
    /// If a timer runs, the countdown goes on RestoreLabel and isrestore is false. Otherwise
    /// isrestore depends on whether the stage's current HP floors to zero.
    /// </summary>
    void Update()
    {
        if (!check_Update)
        {
            check_Update = true;
            check_doingRestore = false;
           	foreach (RestoreData tempRestore in PlayerData.instance.RestoreStage_List)
           	{
           	    if (tempRestore.stageID == _selectStageidx)
				{
					check_doingRestore = true;
           	        lefttime = tempRestore.Seconds - tempRestore.Deltaseconds;
           	    }
			}
            if(check_doingRestore)
            { 
				int intlefttime = (int)lefttime;	
				string tempresult =string.Empty;
					
            	// At 60 seconds or more, minutes and seconds are each padded to two digits.
            	// Example: lefttime 125.7 truncates to 125 and shows "02" Minute " 05" Second " "
            	// Left; 42 shows only "42" Second Left.
            	if (intlefttime >= 60)
       			{
	        	    tempresult = string.Format("{0:00}", intlefttime / 60) + Localization.instance.Get("Minute") + " " + string.Format("{0:00}", intlefttime % 60)+Localization.instance.Get("Second")+" "+Localization.instance.Get("Left");
				}
				else
				{
        	   		tempresult = string.Format("{0:00}", intlefttime) + Localization.instance.Get("Second")+" "+Localization.instance.Get("Left");
				}
				
				RestoreLabel.text = tempresult;
				
				isrestore=false;
			}
			else
			{
            	// The HP is floored before comparing, so 0.4 counts as zero, which blocks play and
            	// summons, while 1.2 allows them.
            	if (Mathf.Floor(PlayerData.instance.StageCurrentHP[(int)_selectStageidx]) == 0.0f)
				{
            		isrestore=false;
				}
				else
				{
            		isrestore=true;
				}
				
            	RestoreLabel.text =Localization.instance.Get("restore_stageinfo");
			}
	        check_Update = false;	       
        }
    }

    /// <summary>
    /// Yes handler for every dialog this panel opens. A restore from OnRestore (fixRestore) is
    /// handled first and returns. Otherwise the paid-summon type decides the branch: gold, cash, or
    /// any other type with a summon id. The no-summon branch follows, and within each branch a
    /// defence or startconfirm. A successful start switches scene and deactivates the panel; a
    /// failed check shows a warning and leaves the panel open.
    /// </summary>
    public void Confirm_Yes()
    {
		StageInfoScaleMini(false);
    	if (fixRestore)
		{
			if (restoreconfirm)
			{
				float time = 10;
				int price = 7000;
				// Restore charge: 7000 gold is checked, deducted, added to today's spending and
				// saved over the network or locally. The stage restore is applied, the tax flags
				// are cleared and the stage state saved. The recover timer is set on the server
				// and the panel refilled. OnClose follows whether or not the gold sufficed.
				if (PlayerData.instance.gold >= price)
				{
		        	PlayerData.instance.gold -= price;
					PlayerData.instance.today_etc_subgold += price;
                    if (GameMain.instance.bNetworkPlayerData)
                    {
                        PlayerData.instance.Save_Gold_NET(EGoldSource.GS_RESTORESTAGE_MINUS, price);
                    }
                    else
                    {
                        PlayerData.instance.Gold_Save();
                    }

			        GoldManager.instance.Rebuild();
			        StageMan.Apply_Restore(_selectStageidx);

                    PlayerData.instance.TaxCheck = false;
                    PlayerData.instance.CollectTaxCheck = false;
					
                    if (GameMain.instance.bNetworkPlayerData)
                    {
                        PlayerData.instance.Save_StageState_NET();
                    }
                    else
                    {
                        PlayerData.instance.StageState_Save();
                    }
			        Singleton<MDNetwork>.Instance.WebRequestSetRecoverTimer(PlayerData.instance.Playername,(int)_selectStageidx);
			        Set_Stage(_selectStageidx,true);
				}
				else
				{
					warningpage.gameObject.SetActiveRecursively(true);
	        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
				}
				OnClose();
			}		
			
 			// Both dialogs are hidden and fixRestore cleared before returning, so none of the
 			// start branches below run for a restore.
 			confirmpage._target=null;
			confirmpage.gameObject.SetActiveRecursively(false);
			useconfirmpage._target=null;
            useconfirmpage.gameObject.SetActiveRecursively(false);
			fixRestore = false;		
			return;			
		}
		
        if (selectSummonID != SummonID.None)
        {
			if(summonbuytype == Buytype.gameGold)
			{
	            // Defence with a gold-paid summon: only the summon price is charged, and the
	            // opponent guardian is passed to PlayerData for the battle.
	            if (isinvasion)
	            {
					PlayerData.instance.bLeague = false;
		            PlayerData.instance.bDungeon = false;
		            PlayerData.instance.bDefend = true;
		            if (PlayerData.instance.gold >= summonbuyprice)
		            {
		                PlayerData.instance.gold -= summonbuyprice;
						PlayerData.instance.today_etc_subgold += summonbuyprice;
                        if (GameMain.instance.bNetworkPlayerData)
                        {
                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SUMMON_MINUS, summonbuyprice);
                        }
                        else
                        {
                            PlayerData.instance.Gold_Save();
                        }

						// Each paid summon increments the HireToWin achievement value, saves it
						// locally or over the network, and then rechecks that achievement.
						PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
						if(!GameMain.instance.bNetworkPlayerData)
						{
							PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
						}
						else
						{
							PlayerData.instance.Save_Achvmnt_HireToWin_NET();
						}
						PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);
						
		                PlayerData.instance.Stageidx = (int)_selectStageidx;
		                PlayerData.instance.stageinfoMode = false;
						
				        PlayerData.instance.LeftTutorialNotice_Save();
				        PlayerData.instance.Left_WorkDoneNotice_Save();
				        PlayerData.instance.LeftExamNotice_Save();
		                PlayerData.instance._currentEnemyGuardianID = oppselectGuardianID;
		                PlayerData.instance._currentEnemyGuardianLev = oppselectGuardianLev;

		                PlayerData.instance.prevBattle = BattleType.Stage;

                        if (PlayerData.instance._currentSummonFriend != null)
                        {
                            Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                        }

	                    PlayerData.instance.TargetScene = SceneID.BattleScene;
		                SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
		                GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
		                Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
		                gameObject.SetActiveRecursively(false);
		            }
		            else
		            {
						warningpage.gameObject.SetActiveRecursively(true);
		        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
		            }
	            }
	            else
	            {
	                // Without startconfirm, a Yes from a dialog other than the start confirmation
	                // does nothing in this branch.
	                if (startconfirm)
	                {
						PlayerData.instance.bLeague = false;
                        // 동맹/지하감옥 체크
                        PlayerData.instance.bDungeon = false;
                        PlayerData.instance.bDefend = false;

                        int tempcost_price = cost_price;
                        // Cleared stage with a gold summon: the stage gold cost is zeroed, so only
                        // keycost keys and the summon price in gold are needed. The gold is
                        // deducted and saved before the keys.
                        if ((int)_selectStageidx <= PlayerData.instance.currentStageidx)
                        {
                            tempcost_price = 0;
                            if (PlayerData.instance.key >= keycost)
                            {
                                if (PlayerData.instance.gold >= summonbuyprice)
                                {
                                    PlayerData.instance.gold -= summonbuyprice;
									PlayerData.instance.today_etc_subgold += summonbuyprice;
                                    if (GameMain.instance.bNetworkPlayerData)
                                    {
                                        PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SUMMON_MINUS, summonbuyprice);
                                    }
                                    else
                                    {
                                        PlayerData.instance.Gold_Save();
                                    }
									
									PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
									if(!GameMain.instance.bNetworkPlayerData)
									{
										PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
									}
									else
									{
										PlayerData.instance.Save_Achvmnt_HireToWin_NET();
									}
									PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);

                                    if (GameMain.instance.bNetworkPlayerData)
                                    {
                                        // Network mode hands the current key count and the cost to
                                        // UseKey_NET; local mode subtracts the keys itself and
                                        // saves. KeyManager.bRebuild is raised so the key display
                                        // is rebuilt.
                                        PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                                    }
                                    else
                                    {
                                        PlayerData.instance.key -= keycost;
                                        PlayerData.instance.Key_Save();
                                    }

                                    KeyManager.instance.bRebuild = true;
                                    PlayerData.instance.Stageidx = (int)_selectStageidx;
                                    PlayerData.instance.stageinfoMode = false;
                                    
									PlayerData.instance.LeftTutorialNotice_Save();
							        PlayerData.instance.Left_WorkDoneNotice_Save();
							        PlayerData.instance.LeftExamNotice_Save();
                                    PlayerData.instance.prevBattle = BattleType.Stage;
                                    if (PlayerData.instance._currentSummonFriend != null)
                                    {
                                        Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                                    }

		                            PlayerData.instance.TargetScene = SceneID.BattleScene;
                                    SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
                                    GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                                    Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
                                    gameObject.SetActiveRecursively(false);
                                }
                                else
                                {
									warningpage.gameObject.SetActiveRecursively(true);
					        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
                                }
                            }
                            else
                            {
								warningpage.gameObject.SetActiveRecursively(true);
				        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
                            }
                        }
                        else
                        {
                            //억제 체크 & 비용 없는  액트에서 이벤트 발생시
                            if (issuppress)
                            {
                                //열쇠 체크 소탕과 동일
                                if (PlayerData.instance.key >= keycost)
                                {
                                    // The suppress path charges like a cleared stage: keys plus
                                    // the summon gold, no stage gold.
                                    if (PlayerData.instance.gold >= summonbuyprice)
                                    {
                                        PlayerData.instance.gold -= summonbuyprice;
										PlayerData.instance.today_etc_subgold += summonbuyprice;
                                        if (GameMain.instance.bNetworkPlayerData)
                                        {
                                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SUMMON_MINUS, summonbuyprice);
                                        }
                                        else
                                        {
                                            PlayerData.instance.Gold_Save();
                                        }
										
										PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
										if(!GameMain.instance.bNetworkPlayerData)
										{
											PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
										}
										else
										{
											PlayerData.instance.Save_Achvmnt_HireToWin_NET();
										}
										PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);
										
                                        //## 액트 실행 ##
                                        if (GameMain.instance.bNetworkPlayerData)
                                        {
                                            PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                                        }
                                        else
                                        {
                                            PlayerData.instance.key -= keycost;
                                            PlayerData.instance.Key_Save();
                                        }
                                        KeyManager.instance.bRebuild = true;
                                        PlayerData.instance.Stageidx = (int)_selectStageidx;
                                        PlayerData.instance.stageinfoMode = false;
                                        
								        PlayerData.instance.LeftTutorialNotice_Save();
								        PlayerData.instance.Left_WorkDoneNotice_Save();
								        PlayerData.instance.LeftExamNotice_Save();
                                        PlayerData.instance.prevBattle = BattleType.Stage;
                                        if (PlayerData.instance._currentSummonFriend != null)
                                        {
                                            Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                                        }

			                            PlayerData.instance.TargetScene = SceneID.BattleScene;
                                        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
                                        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                                        Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;

                                        gameObject.SetActiveRecursively(false);
                                    }
                                    else
                                    {
										warningpage.gameObject.SetActiveRecursively(true);
						        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
                                    }
                                }
                                else
                                {
									warningpage.gameObject.SetActiveRecursively(true);
					        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
                                }
                            }
                            else
                            {
                                // Ordinary stage with a gold summon: gold must cover the stage
                                // cost plus the summon price together. Example: cost 500, summon
                                // 300 and 700 gold shows the gold warning; with 800 gold both are
                                // deducted.
                                if (PlayerData.instance.key >= keycost)
                                {
                                    if (PlayerData.instance.gold >= tempcost_price + summonbuyprice)
                                    {
                                        if (GameMain.instance.bNetworkPlayerData)
                                        {
                                            PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                                        }
                                        else
                                        {
                                            PlayerData.instance.key -= keycost;
                                            PlayerData.instance.Key_Save();
                                        }

                                        KeyManager.instance.bRebuild = true;
										PlayerData.instance.today_etc_subgold += tempcost_price + summonbuyprice;
                                        // Network mode logs the stage cost and the summon price as
                                        // two deductions with their own sources; local mode
                                        // subtracts the sum once and saves.
                                        if (GameMain.instance.bNetworkPlayerData)
                                        {
                                            PlayerData.instance.gold -= tempcost_price;
                                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_STAGE_MINUS, tempcost_price);
                                            PlayerData.instance.gold -= summonbuyprice;
                                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SUMMON_MINUS,summonbuyprice );
                                        }
                                        else
                                        {
                                            PlayerData.instance.gold -= tempcost_price + summonbuyprice;
                                            PlayerData.instance.Gold_Save();
                                        }
										
										PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
										if(!GameMain.instance.bNetworkPlayerData)
										{
											PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
										}
										else
										{
											PlayerData.instance.Save_Achvmnt_HireToWin_NET();
										}
										PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);
										
                                        PlayerData.instance.Stageidx = (int)_selectStageidx;
		                                PlayerData.instance.stageinfoMode = false;
		                                
								        PlayerData.instance.LeftTutorialNotice_Save();
								        PlayerData.instance.Left_WorkDoneNotice_Save();
								        PlayerData.instance.LeftExamNotice_Save();
		                                PlayerData.instance.prevBattle = BattleType.Stage;
		                                if (PlayerData.instance._currentSummonFriend != null)
		                                {
		                                    Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
		                                }

			                            PlayerData.instance.TargetScene = SceneID.BattleScene;
		                                SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
		                                GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
		                                Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
		                                gameObject.SetActiveRecursively(false);
                                    }
                                    else
                                    {
										warningpage.gameObject.SetActiveRecursively(true);
						        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
                                    }
                                }
                                else
                                {
									warningpage.gameObject.SetActiveRecursively(true);
					        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
                                }
                            }
                        }

	   	                 
	                }
	            }
			}
			else if(summonbuytype == Buytype.CashItem)
			{
	            // Defence with a cash-paid summon: only the summon price is taken, from cash, with
	            // the cash warning shown on failure.
	            if (isinvasion)
	            {
					PlayerData.instance.bLeague = false;
		            PlayerData.instance.bDungeon = false;
		            PlayerData.instance.bDefend = true;
		            if (PlayerData.instance.cash >= summonbuyprice)
		            {
		                PlayerData.instance.cash -= summonbuyprice;
                        if (GameMain.instance.bNetworkPlayerData)
                        {
                            PlayerData.instance.Save_Cash_NET(ERubySource.RS_SUMMON_MINUS, summonbuyprice);
                        }
                        else
                        {
                            PlayerData.instance.Cash_Save();
                        }
						
						PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
						if(!GameMain.instance.bNetworkPlayerData)
						{
							PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
						}
						else
						{
							PlayerData.instance.Save_Achvmnt_HireToWin_NET();
						}
						PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);
						
		                PlayerData.instance.Stageidx = (int)_selectStageidx;
		                PlayerData.instance.stageinfoMode = false;
				        PlayerData.instance.LeftTutorialNotice_Save();
				        PlayerData.instance.Left_WorkDoneNotice_Save();
				        PlayerData.instance.LeftExamNotice_Save();
		                PlayerData.instance._currentEnemyGuardianID = oppselectGuardianID;
		                PlayerData.instance._currentEnemyGuardianLev = oppselectGuardianLev;

		                PlayerData.instance.prevBattle = BattleType.Stage;

                        if (PlayerData.instance._currentSummonFriend != null)
                        {
                            Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                        }

	                    PlayerData.instance.TargetScene = SceneID.BattleScene;
		                SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
		                GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
		                Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
		                gameObject.SetActiveRecursively(false);
		            }
		            else
		            {
						warningpage.gameObject.SetActiveRecursively(true);
		        		warningpage.Set("waring_lesscash_title_stageinfo","waring_lesscash_desc_stageinfo",true);
		            }
	            }
	            else
	            {
	                if (startconfirm)
	                {
						PlayerData.instance.bLeague = false;
                        // 동맹/지하감옥 체크
                        PlayerData.instance.bDungeon = false;
                        PlayerData.instance.bDefend = false;
					
	                    int tempcost_price = cost_price;
	                    // Cleared stage with a cash summon: keys and summon cash are needed, and
	                    // no gold.
	                    if ((int)_selectStageidx <= PlayerData.instance.currentStageidx)
	                    {
	                        tempcost_price = 0;
	                        if (PlayerData.instance.key >= keycost)
	                        {
	                            if (PlayerData.instance.cash >= summonbuyprice)
	                            {
	                                PlayerData.instance.cash -= summonbuyprice;
                                    if (GameMain.instance.bNetworkPlayerData)
                                    {
                                        PlayerData.instance.Save_Cash_NET(ERubySource.RS_SUMMON_MINUS, summonbuyprice);
                                    }
                                    else
                                    {
                                        PlayerData.instance.Cash_Save();
                                    }
									
									PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
									if(!GameMain.instance.bNetworkPlayerData)
									{
										PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
									}
									else
									{
										PlayerData.instance.Save_Achvmnt_HireToWin_NET();
									}
									PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);
									
                                    if (GameMain.instance.bNetworkPlayerData)
                                    {
                                        PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                                    }
                                    else
                                    {
                                        PlayerData.instance.key -= keycost;
                                        PlayerData.instance.Key_Save();
                                    }

                                    KeyManager.instance.bRebuild = true;
	                                PlayerData.instance.Stageidx = (int)_selectStageidx;
	                                PlayerData.instance.stageinfoMode = false;
	                                
							        PlayerData.instance.LeftTutorialNotice_Save();
							        PlayerData.instance.Left_WorkDoneNotice_Save();
							        PlayerData.instance.LeftExamNotice_Save();
	                                PlayerData.instance.prevBattle = BattleType.Stage;
	                                if (PlayerData.instance._currentSummonFriend != null)
	                                {
	                                    Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
	                                }

	                                PlayerData.instance.TargetScene = SceneID.BattleScene;
	                                SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
	                                GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
	                                Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
	                                gameObject.SetActiveRecursively(false);
	                            }
	                            else
	                            {
									warningpage.gameObject.SetActiveRecursively(true);
					        		warningpage.Set("waring_lesscash_title_stageinfo","waring_lesscash_desc_stageinfo",true);
	                            }
	                        }
	                        else
	                        {
								warningpage.gameObject.SetActiveRecursively(true);
				        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
	                        }
	                    }
	                    else
	                    {
	                        //억제 체크 & 비용 없는  액트에서 이벤트 발생시
	                        if (issuppress)
	                        {
	                            //열쇠 체크 소탕과 동일
	                            if (PlayerData.instance.key >= keycost)
	                            {
	                                if (PlayerData.instance.cash >= summonbuyprice)
	                                {
	                                    PlayerData.instance.cash -= summonbuyprice;
                                        if (GameMain.instance.bNetworkPlayerData)
                                        {
                                            PlayerData.instance.Save_Cash_NET(ERubySource.RS_SUMMON_MINUS, summonbuyprice);
                                        }
                                        else
                                        {
                                            PlayerData.instance.Cash_Save();
                                        }
										
										PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
										if(!GameMain.instance.bNetworkPlayerData)
										{
											PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
										}
										else
										{
											PlayerData.instance.Save_Achvmnt_HireToWin_NET();
										}
										PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);
										
                                        //## 액트 실행 ##
                                        if (GameMain.instance.bNetworkPlayerData)
                                        {
                                            PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                                        }
                                        else
                                        {
                                            PlayerData.instance.key -= keycost;
                                            PlayerData.instance.Key_Save();
                                        }

                                        KeyManager.instance.bRebuild = true;
                                        PlayerData.instance.Stageidx = (int)_selectStageidx;
                                        PlayerData.instance.stageinfoMode = false;
                                        
								        PlayerData.instance.LeftTutorialNotice_Save();
								        PlayerData.instance.Left_WorkDoneNotice_Save();
								        PlayerData.instance.LeftExamNotice_Save();
                                        PlayerData.instance.prevBattle = BattleType.Stage;
                                        if (PlayerData.instance._currentSummonFriend != null)
                                        {
                                            Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                                        }

                                        PlayerData.instance.TargetScene = SceneID.BattleScene;
                                        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
                                        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                                        Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;

                                        gameObject.SetActiveRecursively(false);
	                                }
	                                else
	                                {
										warningpage.gameObject.SetActiveRecursively(true);
						        		warningpage.Set("waring_lesscash_title_stageinfo","waring_lesscash_desc_stageinfo",true);
	                                }
	                            }
	                            else
	                            {
									warningpage.gameObject.SetActiveRecursively(true);
					        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
	                            }
	                        }
	                        else
	                        {
	                            if (PlayerData.instance.key >= keycost)
	                            {
	                                // Ordinary stage with a cash summon: the stage cost is paid in
	                                // gold and the summon in cash, each with its own check.
	                                // Example: 400 gold against a cost of 500 shows the gold
	                                // warning before cash is looked at.
	                                if (PlayerData.instance.gold >= tempcost_price)
	                                {
	                                    if (PlayerData.instance.cash >= summonbuyprice)
	                                    {
	                                        PlayerData.instance.cash -= summonbuyprice;
                                            if (GameMain.instance.bNetworkPlayerData)
                                            {
                                                PlayerData.instance.Save_Cash_NET(ERubySource.RS_SUMMON_MINUS, summonbuyprice);
                                            }
                                            else
                                            {
                                                PlayerData.instance.Cash_Save();
                                            }
											
											PlayerData.instance.Achivement_value[(int)AchivementID.HireToWin]++;
											if(!GameMain.instance.bNetworkPlayerData)
											{
												PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
											}
											else
											{
												PlayerData.instance.Save_Achvmnt_HireToWin_NET();
											}
											PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);
											
                                            if (GameMain.instance.bNetworkPlayerData)
                                            {
                                                PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                                            }
                                            else
                                            {
                                                PlayerData.instance.key -= keycost;
                                                PlayerData.instance.Key_Save();
                                            }
                                            KeyManager.instance.bRebuild = true;
											PlayerData.instance.gold -= tempcost_price;
											PlayerData.instance.today_etc_subgold += tempcost_price;
                                            if (GameMain.instance.bNetworkPlayerData)
                                            {
                                                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_STAGE_MINUS, tempcost_price);
                                            }
                                            else
                                            {
                                                PlayerData.instance.Gold_Save();
                                            }
	                                        PlayerData.instance.Stageidx = (int)_selectStageidx;
	                                        PlayerData.instance.stageinfoMode = false;
	                                        
									        PlayerData.instance.LeftTutorialNotice_Save();
									        PlayerData.instance.Left_WorkDoneNotice_Save();
									        PlayerData.instance.LeftExamNotice_Save();
	                                        PlayerData.instance.prevBattle = BattleType.Stage;
	                                        if (PlayerData.instance._currentSummonFriend != null)
	                                        {
	                                            Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
	                                        }

					                        PlayerData.instance.TargetScene = SceneID.BattleScene;
	                                        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
	                                        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
	                                        Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
	                                        gameObject.SetActiveRecursively(false);
	                                    }
	                                    else
	                                    {
											warningpage.gameObject.SetActiveRecursively(true);
							        		warningpage.Set("waring_lesscash_title_stageinfo","waring_lesscash_desc_stageinfo",true);
	                                    }
	                                }
	                                else
	                                {
										warningpage.gameObject.SetActiveRecursively(true);
						        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
	                                }
	                            }
	                            else
	                            {
									warningpage.gameObject.SetActiveRecursively(true);
					        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
	                            }
	                        }
	                    }

	                 
	                }
	            }
			}
			else if (isinvasion)
			{
				PlayerData.instance.bLeague = false;
	            PlayerData.instance.bDungeon = false;
	            PlayerData.instance.bDefend = true;
	            PlayerData.instance.Stageidx = (int)_selectStageidx;
	            PlayerData.instance.stageinfoMode = false;
				
		        PlayerData.instance.LeftTutorialNotice_Save();
		        PlayerData.instance.Left_WorkDoneNotice_Save();
		        PlayerData.instance.LeftExamNotice_Save();
	            PlayerData.instance._currentEnemyGuardianID = oppselectGuardianID;
	            PlayerData.instance._currentEnemyGuardianLev = oppselectGuardianLev;
	            PlayerData.instance.prevBattle = BattleType.Stage;

	            if (PlayerData.instance._currentSummonFriend != null)
	            {
	                Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
					WebRequest_Summon();
	            }

	            PlayerData.instance.TargetScene = SceneID.BattleScene;
	            SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
	            GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
	            Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
	            gameObject.SetActiveRecursively(false);
			}
			else if (startconfirm)
			{
				PlayerData.instance.bLeague = false;
	            PlayerData.instance.bDungeon = false;
	            PlayerData.instance.bDefend = false;

	            int tempcost_price = cost_price;
	            bool startBattle = false;
	            bool sendAwayMatch = false;
	            if ((int)_selectStageidx <= PlayerData.instance.currentStageidx || issuppress)
	            {
	                if (PlayerData.instance.key >= keycost)
	                {
	                    startBattle = true;
	                    // An away-match win is reported only for a cleared stage. Example: stage 8
	                    // with currentStageidx 10 sends it; stage 12 under suppress does not.
	                    sendAwayMatch = (int)_selectStageidx <= PlayerData.instance.currentStageidx;
	                }
	                else
	                {
						warningpage.gameObject.SetActiveRecursively(true);
		        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
	                }
	            }
	            else if (PlayerData.instance.key >= keycost)
	            {
	                if (PlayerData.instance.gold >= tempcost_price)
	                {
	                    startBattle = true;
	                }
	                else
	                {
						warningpage.gameObject.SetActiveRecursively(true);
		        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
	                }
	            }
	            else
	            {
					warningpage.gameObject.SetActiveRecursively(true);
	        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
	            }

	            if (startBattle)
	            {
	                if (GameMain.instance.bNetworkPlayerData)
	                {
	                    PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
	                }
	                else
	                {
	                    PlayerData.instance.key -= keycost;
	                    PlayerData.instance.Key_Save();
	                }
	                KeyManager.instance.bRebuild = true;

	                // Gold is taken only for an uncleared stage without suppress, matching the
	                // checks above.
	                if ((int)_selectStageidx > PlayerData.instance.currentStageidx && !issuppress)
	                {
	                    PlayerData.instance.gold -= tempcost_price;
	                    PlayerData.instance.today_etc_subgold += tempcost_price;
	                    if (GameMain.instance.bNetworkPlayerData)
	                    {
	                        PlayerData.instance.Save_Gold_NET(EGoldSource.GS_STAGE_MINUS, tempcost_price);
	                    }
	                    else
	                    {
	                        PlayerData.instance.Gold_Save();
	                    }
	                }

	                PlayerData.instance.Stageidx = (int)_selectStageidx;
	                PlayerData.instance.stageinfoMode = false;

			        PlayerData.instance.LeftTutorialNotice_Save();
			        PlayerData.instance.Left_WorkDoneNotice_Save();
			        PlayerData.instance.LeftExamNotice_Save();
	                PlayerData.instance.prevBattle = BattleType.Stage;
	                if (PlayerData.instance._currentSummonFriend != null)
	                {
	                    Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
	                    if (sendAwayMatch)
	                    {
	                        Singleton<MDNetwork>.Instance.WebRequestSaveAwayMath(PlayerData.instance._currentSummonFriend.Name, CONSTANT.E_AWAYMATCH.HELP, CONSTANT.E_AWAYMATCH_RESULT.WIN, 1);
	                    }
	                    WebRequest_Summon();
	                }

	                PlayerData.instance.TargetScene = SceneID.BattleScene;
	                SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
	                GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
	                Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
	                gameObject.SetActiveRecursively(false);
	            }
			}
        }
        else
        {
            // No paid summon. ApplyFriendSummon leaves selectSummonID unchanged, so a friend
            // summon alone also comes through here. A defence also hands the opponent's league
            // items to PlayerData for the battle.
            if (isinvasion)
            {
				PlayerData.instance.bLeague = false;
	            PlayerData.instance.bDungeon = false;
	            PlayerData.instance.bDefend = true;
	            PlayerData.instance.Stageidx = (int)_selectStageidx;
	            PlayerData.instance.stageinfoMode = false;
				
		        PlayerData.instance.LeftTutorialNotice_Save();
		        PlayerData.instance.Left_WorkDoneNotice_Save();
		        PlayerData.instance.LeftExamNotice_Save();
	            PlayerData.instance._currentEnemyGuardianID = oppselectGuardianID;
	            PlayerData.instance._currentEnemyGuardianLev = oppselectGuardianLev;
	            PlayerData.instance.currentStageOppLeagueItem.Clear();
	            PlayerData.instance.currentStageOppLeagueItem = oppLeagueItems;

	            PlayerData.instance.prevBattle = BattleType.Stage;

	            if (PlayerData.instance._currentSummonFriend != null)
	            {
	                Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
	                // With a friend summoned, the friend use, an away-match win and a summon use
	                // are all reported before the scene change.
	                Singleton<MDNetwork>.Instance.WebRequestSaveAwayMath(PlayerData.instance._currentSummonFriend.Name, CONSTANT.E_AWAYMATCH.HELP, CONSTANT.E_AWAYMATCH_RESULT.WIN,1);
					WebRequest_Summon();
	            }
		       
	           PlayerData.instance.TargetScene = SceneID.BattleScene;
               SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
               GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
               Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;

               gameObject.SetActiveRecursively(false);
            }
            else if (startconfirm)
            {
				PlayerData.instance.bLeague = false;
                // 동맹/지하감옥 체크
                PlayerData.instance.bDungeon = false;
                PlayerData.instance.bDefend = false;

				
                int tempcost_price = cost_price;
                // Cleared stage without a summon: only keys are checked and charged.
                if ((int)_selectStageidx <= PlayerData.instance.currentStageidx)
                {
                    tempcost_price = 0;
                    if (PlayerData.instance.key >= keycost)
                    {
                        if (GameMain.instance.bNetworkPlayerData)
                        {
                            PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                        }
                        else
                        {
                            PlayerData.instance.key -= keycost;
                            PlayerData.instance.Key_Save();
                        }

                        KeyManager.instance.bRebuild = true;
	                    PlayerData.instance.Stageidx = (int)_selectStageidx;
	                    PlayerData.instance.stageinfoMode = false;
	                    
				        PlayerData.instance.LeftTutorialNotice_Save();
				        PlayerData.instance.Left_WorkDoneNotice_Save();
				        PlayerData.instance.LeftExamNotice_Save();
	                    PlayerData.instance.prevBattle = BattleType.Stage;
	                    if (PlayerData.instance._currentSummonFriend != null)
	                    {
	                        Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
	                        Singleton<MDNetwork>.Instance.WebRequestSaveAwayMath(PlayerData.instance._currentSummonFriend.Name, CONSTANT.E_AWAYMATCH.HELP, CONSTANT.E_AWAYMATCH_RESULT.WIN, 1);
							WebRequest_Summon();
	                    }

	                    PlayerData.instance.TargetScene = SceneID.BattleScene;
                        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
                        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                        Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
                        gameObject.SetActiveRecursively(false);
                    }
                    else
                    {
						warningpage.gameObject.SetActiveRecursively(true);
		        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
                    }
                }
                else
                {
                    //억제 체크 & 비용 없는  액트에서 이벤트 발생시
                    if (issuppress)
                    {
                        //열쇠 체크 소탕과 동일
                        if (PlayerData.instance.key >= keycost)
                        {
                            //## 액트 실행 ##
                            if (GameMain.instance.bNetworkPlayerData)
                            {
                                PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                            }
                            else
                            {
                                PlayerData.instance.key -= keycost;
                                PlayerData.instance.Key_Save();
                            }
                            KeyManager.instance.bRebuild = true;
                            PlayerData.instance.Stageidx = (int)_selectStageidx;
                            PlayerData.instance.stageinfoMode = false;
                            
					        PlayerData.instance.LeftTutorialNotice_Save();
					        PlayerData.instance.Left_WorkDoneNotice_Save();
					        PlayerData.instance.LeftExamNotice_Save();
                            PlayerData.instance.prevBattle = BattleType.Stage;
                            if (PlayerData.instance._currentSummonFriend != null)
                            {
                                Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                                WebRequest_Summon();
                            }

                            PlayerData.instance.TargetScene = SceneID.BattleScene;
                            SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
                            GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                            Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;

                            gameObject.SetActiveRecursively(false);
                        }
                        else
                        {
							warningpage.gameObject.SetActiveRecursively(true);
			        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
                        }
                    }
                    else
                    {
                        // Ordinary stage without a summon: keys and then the gold entry cost are
                        // checked, each with its own warning.
                        if (PlayerData.instance.key >= keycost)
                        {
                            if (PlayerData.instance.gold >= tempcost_price)
                            {
                                if (GameMain.instance.bNetworkPlayerData)
                                {
                                    PlayerData.instance.UseKey_NET(PlayerData.instance.key, keycost);
                                }
                                else
                                {
                                    PlayerData.instance.key -= keycost;
                                    PlayerData.instance.Key_Save();
                                }

                                KeyManager.instance.bRebuild = true;
                                PlayerData.instance.gold -= tempcost_price;
								PlayerData.instance.today_etc_subgold += tempcost_price;
                                if (GameMain.instance.bNetworkPlayerData)
                                {
                                    PlayerData.instance.Save_Gold_NET(EGoldSource.GS_STAGE_MINUS, tempcost_price);
                                }
                                else
                                {
                                    PlayerData.instance.Gold_Save();
                                }
                                PlayerData.instance.Stageidx = (int)_selectStageidx;
                                PlayerData.instance.stageinfoMode = false;
                                
						        PlayerData.instance.LeftTutorialNotice_Save();
						        PlayerData.instance.Left_WorkDoneNotice_Save();
						        PlayerData.instance.LeftExamNotice_Save();
                                PlayerData.instance.prevBattle = BattleType.Stage;
                                if (PlayerData.instance._currentSummonFriend != null)
                                {
                                    Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                                    WebRequest_Summon();
                                }

		                        PlayerData.instance.TargetScene = SceneID.BattleScene;
                                SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
                                GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                                Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
                                gameObject.SetActiveRecursively(false);
                            }
                            else
                            {
								warningpage.gameObject.SetActiveRecursively(true);
				        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
                            }
                        }
                        else
                        {
							warningpage.gameObject.SetActiveRecursively(true);
			        		warningpage.Set("waring_lesskey_title_stageinfo","waring_lesskey_desc_stageinfo",true);
                        }
                    }
                }
            }
        }

        // Restore charge with the same steps as the fixRestore branch, taken when restoreconfirm
        // is set without fixRestore; the panel closes afterwards either way.
        if (restoreconfirm)
        {
			float time = 10;
			int price = 7000;
			if (PlayerData.instance.gold >= price)
			{
	        	PlayerData.instance.gold -= price;
				PlayerData.instance.today_etc_subgold += price;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_Gold_NET(EGoldSource.GS_RESTORESTAGE_MINUS, price);
                }
                else
                {
                    PlayerData.instance.Gold_Save();
                }

		        GoldManager.instance.Rebuild();
		        StageMan.Apply_Restore(_selectStageidx);

                PlayerData.instance.TaxCheck = false;
                PlayerData.instance.CollectTaxCheck = false;

                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_StageState_NET();
                }
                else
                {
                    PlayerData.instance.StageState_Save();
                }

		        Singleton<MDNetwork>.Instance.WebRequestSetRecoverTimer(PlayerData.instance.Playername,(int)_selectStageidx);
		        Set_Stage(_selectStageidx,true);
			}
			else
			{
				warningpage.gameObject.SetActiveRecursively(true);
        		warningpage.Set("waring_lessgold_title_stageinfo","waring_lessgold_desc_stageinfo",true);
			}
			OnClose();

        }
		
        // Reached by every path that did not return early, so both dialogs are hidden even after a
        // failed check.
        confirmpage._target=null;
        confirmpage.gameObject.SetActiveRecursively(false);
		useconfirmpage._target=null;
        useconfirmpage.gameObject.SetActiveRecursively(false);
    }


    /// <summary>
    /// Drops any pending start or restore confirmation and hides both dialogs. A cancelled restore
    /// also closes the panel, matching what the Yes path does.
    /// </summary>
    public void Confirm_No()
    {
		StageInfoScaleMini(false);
        startconfirm = false;
        restoreconfirm = false;
        confirmpage._target=null;
        confirmpage.gameObject.SetActiveRecursively(false);
		useconfirmpage._target=null;
        useconfirmpage.gameObject.SetActiveRecursively(false);
		if (fixRestore)
		{
			OnClose();
			fixRestore = false;
		}
    }

	/// <summary>
	/// Opens the summon dialog only after the stage-info reply has arrived, while the stage is
	/// playable and no summon is active; each failed check shows its own warning. cost_price is
	/// handed over as the entrance price so the dialog knows the stage cost. summonLeft is not
	/// checked here.
	/// </summary>
	public void TrySummon(SummonID _selectSummonID , Buytype _buytype, int _price){	
		if(reciveStageLoad)
		{
			if(isrestore)
			{
				if (SoundManager.instance != null)
				{
                    SoundManager.instance.PlaySEAudioProcess(StageInfo_Click_Sound,false);
				}				
				if(PlayerData.instance._currentSummonID== SummonID.None)
				{
					selectSummonID = _selectSummonID;	
					summonconfirmPage.gameObject.SetActiveRecursively(true);
					summonconfirmPage.enterencePrice = cost_price;
					summonconfirmPage.Set(_selectSummonID,_buytype,_price);
				}
				else
				{
					warningpage.gameObject.SetActiveRecursively(true);
	        		warningpage.Set("alreadysummon_title_stageinfo","alreadysummon_desc_stageinfo",true);
		            return;				
				}
			}
			else
			{
				warningpage.gameObject.SetActiveRecursively(true);
	        	warningpage.Set("cantsummon_title_stageinfo","cantsummon_desc_stageinfo",true);
		        return;
			}			
		}
		else
		{
			warningpage.gameObject.SetActiveRecursively(true);
	        warningpage.Set("summoncap_title_stageinfo","summoncap_desc_stageinfo",true);
		    return;
			
		}
	}	

	/// <summary>
	/// Commits the chosen summon to PlayerData and adds a fixed stat bonus per dragon. Example:
	/// Dragon_2 adds 22 HP, 25 attack and 28 defence before Rebuild. Other summon ids add nothing
	/// and take the sprite "summon_" plus the id name.
	/// </summary>
	public void ApplySummon()
	{
        PlayerData.instance._currentSummonID = selectSummonID;
		summonconfirmPage.gameObject.SetActiveRecursively(false);
		if (selectSummonID == SummonID.Dragon_1)
		{
			PlayerStat.SUM_HP += 15;
			PlayerStat.SUM_ATK += 16;
			PlayerStat.SUM_DEF += 19;
			PlayerStat.Rebuild();
			
		}
		else if (selectSummonID == SummonID.Dragon_2)
		{
			PlayerStat.SUM_HP += 22;
			PlayerStat.SUM_ATK += 25;
			PlayerStat.SUM_DEF += 28;
			PlayerStat.Rebuild();
		}
		else if (selectSummonID == SummonID.Dragon_3)
		{
			PlayerStat.SUM_HP += 35;
			PlayerStat.SUM_ATK += 40;
			PlayerStat.SUM_DEF += 41;
			PlayerStat.Rebuild();
 		}

		Summonicon.alpha=1;
		if(selectSummonID == SummonID.Dragon_1)
		{
			Summonicon.spriteName = "portrait_summon_xuelong";
		}
		else if(selectSummonID == SummonID.Dragon_2)
        {
		    Summonicon.spriteName = "portrait_summon_druk";
		}
		else if(selectSummonID == SummonID.Dragon_3)
        {
		    Summonicon.spriteName = "portrait_summon_ignis";
		}
		else
		{
		    Summonicon.spriteName = "summon_"+selectSummonID.ToString();
		}
	}

	/// <summary>
	/// Clears both the panel's and PlayerData's summon state, including any friend, and hides the
	/// summon dialog.
	/// </summary>
	public void CancelSummon()
	{
  		selectSummonID = SummonID.None;	
        PlayerData.instance._currentSummonID = SummonID.None;
        PlayerData.instance.currentStageOppLeagueItem.Clear();
        PlayerData.instance._currentSummonFriend = null;
        summonconfirmPage.gameObject.SetActiveRecursively(false);
	}
	

	/// <summary>
	/// Opens the friend picker after the same checks as TrySummon, plus at least one summon left.
	/// Before the stage-info reply arrives it does nothing at all.
	/// </summary>
	public void TryFriendSummon()
	{
		if(reciveStageLoad)
		{
			if(summonLeft>0)
			{
				if(isrestore)
				{
					if (SoundManager.instance != null)
					{
                        SoundManager.instance.PlaySEAudioProcess(StageInfo_Click_Sound,false);
					}
					
					if(PlayerData.instance._currentSummonID== SummonID.None)
					{
						friendSummonPage.gameObject.SetActiveRecursively(true);
						friendSummonPage.OnOpen();
					}
					else
					{
						warningpage.gameObject.SetActiveRecursively(true);
		        		warningpage.Set("alreadysummon_title_stageinfo","alreadysummon_desc_stageinfo",true);
				        return;
					}
				}
				else
				{
					warningpage.gameObject.SetActiveRecursively(true);
		        	warningpage.Set("cantsummon_title_stageinfo","cantsummon_desc_stageinfo",true);
			        return;
				}
			}
			else
			{
				warningpage.gameObject.SetActiveRecursively(true);
	        	warningpage.Set("summoncap_title_stageinfo","summoncap_desc_stageinfo",true);
		        return;
				
			}
		}
	}

    /// <summary>
    /// Adds the friend leader's strength to the player totals. For each leader item found in the
    /// item DB, the value for its star tier, Base to Star5, is summed by the stat it affects; items
    /// missing from the DB are skipped. HP, attack and defence then receive the leader's base stat,
    /// added stat and item bonus. Example: VITAL 100, VITAL_ADD 20 and an HP item worth 15 raise
    /// SUM_HP by 135.
    /// </summary>
    public void ApplyFriendSummon(FriendData _friendData , bool recommand_friend)
    {
		PlayerData.instance._currentSummonID = SummonID.Friend;
        PlayerData.instance.recommandFriend = recommand_friend;
        float tempItemBonusHP_Buff = 0;
        float tempItemBonusATK_Buff = 0;
        float tempItemBonusDEF_Buff = 0;
        float tempItemBonusDMG_Buff = 0;
        float tempItemBonusMOVE_Buff = 0;

        foreach (ItemUI tempitemUI in _friendData.LeaderChar.heroinven.item)
        {
        	ItemData tempDB = PlayerData.instance.itemDB.GetItemData(tempitemUI.itemID);
			if (tempDB == null)
			{
				continue;
			}
			if(tempDB.StatEffected == EUnitStatistic.USTAT_VITATLITY)
			{
				if(tempitemUI.star ==ItemStar.Base)
					tempItemBonusHP_Buff += tempDB.StatBase;
				else if(tempitemUI.star ==ItemStar.Star1)
					tempItemBonusHP_Buff += tempDB.Stat1Star;
				else if(tempitemUI.star ==ItemStar.Star2)
					tempItemBonusHP_Buff += tempDB.Stat2Star;
				else if(tempitemUI.star ==ItemStar.Star3)
					tempItemBonusHP_Buff += tempDB.Stat3Star;
				else if(tempitemUI.star ==ItemStar.Star4)
					tempItemBonusHP_Buff += tempDB.Stat4Star;
				else if(tempitemUI.star ==ItemStar.Star5)
					tempItemBonusHP_Buff += tempDB.Stat5Star;
			}
			if(tempDB.StatEffected == EUnitStatistic.USTAT_DAMAGE)
			{
				if(tempitemUI.star ==ItemStar.Base)
					tempItemBonusATK_Buff += tempDB.StatBase;
				else if(tempitemUI.star ==ItemStar.Star1)
					tempItemBonusATK_Buff += tempDB.Stat1Star;
				else if(tempitemUI.star ==ItemStar.Star2)
					tempItemBonusATK_Buff += tempDB.Stat2Star;
				else if(tempitemUI.star ==ItemStar.Star3)
					tempItemBonusATK_Buff += tempDB.Stat3Star;
				else if(tempitemUI.star ==ItemStar.Star4)
					tempItemBonusATK_Buff += tempDB.Stat4Star;
				else if(tempitemUI.star ==ItemStar.Star5)
					tempItemBonusATK_Buff += tempDB.Stat5Star;
			}
			if(tempDB.StatEffected == EUnitStatistic.USTAT_DEFENSE)
			{
				if(tempitemUI.star ==ItemStar.Base)
					tempItemBonusDEF_Buff += tempDB.StatBase;
				else if(tempitemUI.star ==ItemStar.Star1)
					tempItemBonusDEF_Buff += tempDB.Stat1Star;
				else if(tempitemUI.star ==ItemStar.Star2)
					tempItemBonusDEF_Buff += tempDB.Stat2Star;
				else if(tempitemUI.star ==ItemStar.Star3)
					tempItemBonusDEF_Buff += tempDB.Stat3Star;
				else if(tempitemUI.star ==ItemStar.Star4)
					tempItemBonusDEF_Buff += tempDB.Stat4Star;
				else if(tempitemUI.star ==ItemStar.Star5)
					tempItemBonusDEF_Buff += tempDB.Stat5Star;
			}
			if(tempDB.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
			{
				if(tempitemUI.star ==ItemStar.Base)
					tempItemBonusDMG_Buff += tempDB.StatBase;
				else if(tempitemUI.star ==ItemStar.Star1)
					tempItemBonusDMG_Buff += tempDB.Stat1Star;
				else if(tempitemUI.star ==ItemStar.Star2)
					tempItemBonusDMG_Buff += tempDB.Stat2Star;
				else if(tempitemUI.star ==ItemStar.Star3)
					tempItemBonusDMG_Buff += tempDB.Stat3Star;
				else if(tempitemUI.star ==ItemStar.Star4)
					tempItemBonusDMG_Buff += tempDB.Stat4Star;
				else if(tempitemUI.star ==ItemStar.Star5)
					tempItemBonusDMG_Buff += tempDB.Stat5Star;
			}
			if(tempDB.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
			{
				if(tempitemUI.star ==ItemStar.Base)
					tempItemBonusMOVE_Buff += tempDB.StatBase;
				else if(tempitemUI.star ==ItemStar.Star1)
					tempItemBonusMOVE_Buff += tempDB.Stat1Star;
				else if(tempitemUI.star ==ItemStar.Star2)
					tempItemBonusMOVE_Buff += tempDB.Stat2Star;
				else if(tempitemUI.star ==ItemStar.Star3)
					tempItemBonusMOVE_Buff += tempDB.Stat3Star;
				else if(tempitemUI.star ==ItemStar.Star4)
					tempItemBonusMOVE_Buff += tempDB.Stat4Star;
				else if(tempitemUI.star ==ItemStar.Star5)
					tempItemBonusMOVE_Buff += tempDB.Stat5Star;
			}
		}

		PlayerStat.SUM_HP += _friendData.LeaderChar.VITAL + _friendData.LeaderChar.VITAL_ADD+ tempItemBonusHP_Buff;
		PlayerStat.SUM_ATK += _friendData.LeaderChar.ATK + _friendData.LeaderChar.ATK_ADD+ tempItemBonusATK_Buff;
		PlayerStat.SUM_DEF += _friendData.LeaderChar.DEF + _friendData.LeaderChar.DEF_ADD+ tempItemBonusDEF_Buff;
		PlayerStat.Rebuild();

		Summonicon.alpha=1;
		Summonicon.spriteName = CharactorUI.ConvertUI(_friendData.LeaderChar.unitID);
        // Kept in PlayerData because Confirm_Yes reads the friend's name to report the summon and
        // the away match.
        PlayerData.instance._currentSummonFriend = _friendData;

    }

    /// <summary>
    /// Same reset as CancelSummon, without hiding the summon dialog.
    /// </summary>
    public void CancelFriendSummon()
    {
        selectSummonID = SummonID.None;
        PlayerData.instance._currentSummonID = SummonID.None;
        PlayerData.instance.currentStageOppLeagueItem.Clear();
    	PlayerData.instance._currentSummonFriend = null;
    }

    /// <summary>
    /// Opens the guardian page for the main party found in OnOpen.
    /// </summary>
    public void OnGuardian()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(StageInfo_Click_Sound,false);
        }
		
		GuardianManPage.gameObject.SetActiveRecursively(true);
		GuardianManPage.OnOpen();

	    GuardianManPage.Set_Partyindex(mainforceidx);

	}	


    /// <summary>
    /// Full teardown shared by the back button, the early exits of OnOpen, and the restore paths.
    /// It hides the loading bar, clears the tried stage, removes the reply handler and drops any
    /// summon or friend and opponent league items. It leaves stageinfo mode and deactivates the
    /// panel.
    /// </summary>
    public void OnClose()
    {
        PlayerData.instance.LoadingBar(false);
		PlayerData.instance.tryStart_StageID = StageID.None;
        Singleton<MDNetwork>.Instance.Stageinfo_LoadPass -= Stageinfo_LoadPass;
		PlayerData.instance._currentSummonID = SummonID.None;
        PlayerData.instance.currentStageOppLeagueItem.Clear();
		PlayerData.instance._currentSummonFriend = null;
        PlayerData.instance.stageinfoMode = false;
        gameObject.SetActiveRecursively(false);
    }

	
	/// <summary>
	/// Close entry point for outside code; it does the same as OnClose.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{			
		OnClose();
	}
	
	
	/// <summary>
	/// Returns this panel's game object to outside code.
	/// </summary>
	public GameObject GetGameobject() 
    {
        return gameObject;
    }

 }
