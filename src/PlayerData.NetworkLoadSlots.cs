/*
 * Loads the player's saved state into PlayerData through request and apply pairs. Each ..._NET
 * method optionally logs and starts one MDNetwork.Instance web request. Each ..._LoadPass method,
 * or a similar one, takes values already split into parallel lists and writes them into PlayerData
 * fields, GameMain.instance or helper objects, and most end by setting a Load_..._Done flag. The
 * two slot loaders rebuild the CharactorUI roster, one for ready units and one for owned units,
 * and the party loaders create the shared PartyWorkManager list on GameMain once and then fill it.
 * PartyWork_LoadPass reads GameMain.instance._partyGetServerTime by position, so
 * PartyWorkGetServerTime must fill it first.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PlayerData : MonoBehaviour
{
	void MyPVPWINData_LoadPass(string name, int gamesPlayed, int wins, int loses, int dailyWins, int winStreak, int lastLoginTier, float eloRating, float highRating)
	{
		PVPwin = wins;
		PVPlose = loses;
		// Prevelo must be copied before elo is overwritten on the next line, so it keeps the
		// rating from the previous load; swapping the two lines would make old and new equal.
		Prevelo = elo;
		elo = eloRating;
		highestelo = highRating;
		straight_win_Count = winStreak;
		day_win_Count = dailyWins;
		PVPlastLoginTier = lastLoginTier;
		// In challenge mode the values above are still stored, but no rating change is shown.
		if(instance.GetSetChallengeModeBattleFalg == true )
			return;

		// Both ratings are cast to int, which drops the fraction: 1523.8 and 1540.2 are shown as
		// 1523 and 1540.
		if(EloChangeUIManager.instance != null)
			EloChangeUIManager.instance.OnSet( (int)Prevelo, (int)elo );

	}


#region 리그 Item
	void Load_MyLeagueItem_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - LeagueItem] - Load_MyLeagueItem_NET");
		
		// Only starts the request; nothing in PlayerData changes here, and Load_LeagueItem_Done is
		// set only in MyLeagueItem_LoadPass.
		MDNetwork.Instance.WebRequestGetLeagueItems();
	}
	
	void MyLeagueItem_LoadPass(List<LeagueItem> _LeagueItems)
	{
		// Clear empties the list object the field held until now, so any other reference to that
		// old list also sees it empty; the field then points at the received list itself, not a
		// copy.
		LeagueInventory.LeagueItems.Clear();
		LeagueInventory.LeagueItems = _LeagueItems;
			
		Load_LeagueItem_Done = true;
	}

#endregion

#region SlotReady
	void Load_ReadySlot_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - READYSLOT] - Load_ReadySlot_NET");
		
		MDNetwork.Instance.WebRequestGetReadySlot();
	}

	/// <summary>
	/// The lists are parallel, one entry per ready unit at the same position, and each needs at
	/// least _readyslotCount entries or indexing throws ArgumentOutOfRangeException.
	/// </summary>
	void ReadySlot_LoadPass(int _readyslotCount, 
	                        List<int> _readyslotWholeidx,
	                        List<int> _readyslot, 
	                       List<int> _readyslotrarity, 
	                       List<int> _readyslotlev,
	                       List<float> _readyslotexp,
								  List<string> _readyslotname,
	                        List<float> _readyslotVITAL,
	                        List<float> _readyslotATK,
	                        List<float> _readyslotDEF,
	                        List<int> _readyslotDiligence,
	                        List<int> _readyslotIntelligence,
	                        List<int> _readyslotPhysical,
	                        List<int> _readyslotCourage,
	                        List<int> _readyslotAddPoint,
	                        List<float> _readyslotHP_ADD,
	                        List<float> _readyslotATK_ADD,
	                        List<float> _readyslotDEF_ADD,
	                        List<float> _readyslotExam_ADD,
	                        List<int> _readyslotidx)
	{
		Debug.Log("임시로 막아둔 데이타.");
		// When ReadySlotGet on the network singleton is non-null, the method returns before
		// changing anything, so the roster keeps its previous ready units and Load_ReadySlot_Done
		// is not set by this call.
		if(MDNetwork.Instance.ReadySlotGet != null)
			return;

		readyslotCount = _readyslotCount;

		// Removes only ready-slot units by probing every index from 0 to WholeUnitIdx-1; indices
		// GetCharactorUI cannot resolve are skipped, and owned units stay, so the results of
		// HaveSlot_LoadPass are kept.
		for(int i=0;i<WholeUnitIdx;i++)
		{
			CharactorUI _BB = null;
			if(GetCharactorUI(i, ref _BB) == true)
			{
				if(_BB.isreadyslot == true)
					RemoveCharactorUI(_BB.WholeIdx);
			}
		}

		for(int i=0;i<readyslotCount;i++)
		{
			int kWholeIdx = _readyslotWholeidx[i];
			EUnitID kUnitID = (EUnitID)_readyslot[i];
			Rarity kRarity = (Rarity)_readyslotrarity[i];
			int kLevel = _readyslotlev[i];
			float kExp = _readyslotexp[i];
			int kIdx = _readyslotidx[i];
			
			// The sixth argument is true here and false in HaveSlot_LoadPass, the only difference
			// between the two constructions.
			CharactorUI _a = new CharactorUI( kWholeIdx, kUnitID, kRarity, kLevel, kExp, true , kIdx);
			
			string _name = _readyslotname[i];

			// An empty name from the server is replaced by a random one chosen by gender;
			// Random.Range with int bounds excludes the upper bound, so males draw 1 to 175 and
			// females 1 to 280. A unit of neither gender keeps the empty value.
			if(string.IsNullOrEmpty(_name) == true)
			{
				if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Male)
				{
					_name = CharactorUI.Convert_Name(Random.Range(1,176), UnitGender.Male);
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Male);
				}
				else
					if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Female)
				{
					_name = CharactorUI.Convert_Name(Random.Range(1,281), UnitGender.Female);
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Female);
				}
			}
			// Whichever branch ran, the received or generated value is stored as nameidx.
			_a.nameidx = _name;

			// If Name is still empty, it is looked up from the nameidx just stored, which is how a
			// unit that arrived with a server name gets its display name.
			if(string.IsNullOrEmpty(_a.Name) == true)
			{
				if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Male)
				{
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Male);
				}
				else
					if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Female)
				{
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Female);
				}
			}


			float kVITAL = _readyslotVITAL[i];
			float kATK = _readyslotATK[i];
			float kDEF = _readyslotDEF[i];
			Diligence kDiligence = (Diligence)_readyslotDiligence[i];
			Intelligence kIntelligence = (Intelligence)_readyslotIntelligence[i];
			Physical kPhysical = (Physical)_readyslotPhysical[i];
			Courage kCourage = (Courage)_readyslotCourage[i];
			int kAddpoint = _readyslotAddPoint[i];
			float kHP_ADD = _readyslotHP_ADD[i];
			float kATK_ADD = _readyslotATK_ADD[i];
			float kDEF_ADD = _readyslotDEF_ADD[i];
			float kExam_ADD = _readyslotExam_ADD[i];
			
			
			// Values go in as base stats and traits, then addPoint, then the added stats, and
			// Set_Skill runs last, after all of them are set.
			_a.Set_Stat(kVITAL, kATK, kDEF, kDiligence, kIntelligence, kPhysical, kCourage);
			_a.addPoint = kAddpoint;
			_a.Set_ADDStat(kHP_ADD, kATK_ADD, kDEF_ADD, kExam_ADD);
			_a.Set_Skill();

			// CheckCollection runs for each loaded unit type before the unit is added to the
			// roster under its WholeIdx.
			CheckCollection((UnitID)kUnitID);
			AddCharactorUI(_a.WholeIdx, _a);
		}
		
		// Set only after every unit in the loop has been added.
		Load_ReadySlot_Done = true;
	}

#endregion SlotReady

#region SlotHave

	
	void Load_HaveSlot_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - HAVESLOT] - Load_HaveSlot_NET");
		
		MDNetwork.Instance.WebRequestGetHaveSlot();
	}
	
	void HaveSlot_LoadPass(int _haveslotCount, 
	                       List<int> _haveslotWholeidx,
	                       List<int> _haveslot, 
	                       List<int> _haveslotrarity, 
	                       List<int> _haveslotlev,
	                       List<float> _haveslotexp,
	                       List<string> _haveslotname,
	                       List<float> _haveslotVITAL,
	                       List<float> _haveslotATK,
	                       List<float> _haveslotDEF,
	                       List<int> _haveslotDiligence,
	                       List<int> _haveslotIntelligence,
	                       List<int> _haveslotPhysical,
	                       List<int> _haveslotCourage,
	                       List<int> _haveslotAddPoint,
	                       List<float> _haveslotHP_ADD,
	                       List<float> _haveslotATK_ADD,
	                       List<float> _haveslotDEF_ADD,
	                       List<float> _haveslotExam_ADD,
	                       List<int> _haveslotidx)
	{

		// Same steps as ReadySlot_LoadPass, but for owned units and without the early return on
		// ReadySlotGet.
		haveslotCount = _haveslotCount;
		
		// Removes only units whose isreadyslot is false, so the ready units from
		// ReadySlot_LoadPass survive; running the two loaders in either order leaves both sets in
		// the roster.
		for(int i=0;i<WholeUnitIdx;i++)
		{
			CharactorUI _BB = null;
			if(GetCharactorUI(i, ref _BB) == true)
			{
				if(_BB.isreadyslot == false)
					RemoveCharactorUI(_BB.WholeIdx);
			}
		}

		for(int i=0;i<haveslotCount;i++)
		{
			int kWholeIdx = _haveslotWholeidx[i];
			EUnitID kUnitID = (EUnitID)_haveslot[i];
			Rarity kRarity = (Rarity)_haveslotrarity[i];
			int kLevel = _haveslotlev[i];
			float kExp = _haveslotexp[i];
			int kIdx = _haveslotidx[i];
			
			CharactorUI _a = new CharactorUI( kWholeIdx, kUnitID, kRarity, kLevel, kExp, false, kIdx);
			
			string _name = _haveslotname[i];

			// Same random draw as for ready units: 1 to 175 for males, 1 to 280 for females, and
			// no name for a unit of neither gender.
			if(string.IsNullOrEmpty(_name) == true)
			{
				if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Male)
				{
					_name = CharactorUI.Convert_Name(Random.Range(1,176), UnitGender.Male);
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Male);
				}
				else
					if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Female)
				{
					_name = CharactorUI.Convert_Name(Random.Range(1,281), UnitGender.Female);
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Female);
				}
			}


			_a.nameidx = _name;


			if(string.IsNullOrEmpty(_a.Name) == true)
			{
				if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Male)
				{
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Male);
				}
				else
					if(unitpackDB.GetUnitGender((UnitID)kUnitID) == UnitGender.Female)
				{
					_a.Name = CharactorUI.Find_Name(_a.nameidx, UnitGender.Female);
				}
			}


			float kVITAL = _haveslotVITAL[i];
			float kATK = _haveslotATK[i];
			float kDEF = _haveslotDEF[i];
			Diligence kDiligence = (Diligence)_haveslotDiligence[i];
			Intelligence kIntelligence = (Intelligence)_haveslotIntelligence[i];
			Physical kPhysical = (Physical)_haveslotPhysical[i];
			Courage kCourage = (Courage)_haveslotCourage[i];
			int kAddpoint = _haveslotAddPoint[i];
			float kHP_ADD = _haveslotHP_ADD[i];
			float kATK_ADD = _haveslotATK_ADD[i];
			float kDEF_ADD = _haveslotDEF_ADD[i];
			float kExam_ADD = _haveslotExam_ADD[i];


			
			_a.Set_Stat(kVITAL, kATK, kDEF, kDiligence, kIntelligence, kPhysical, kCourage);
			_a.addPoint = kAddpoint;
			_a.Set_ADDStat(kHP_ADD, kATK_ADD, kDEF_ADD, kExam_ADD);
			_a.Set_Skill();
			
			CheckCollection((UnitID)kUnitID);
			AddCharactorUI(_a.WholeIdx, _a);
		}
		
		Load_HaveSlot_Done = true;
	}
#endregion SlotHave
	
#region Inventory Have per 60
	
	void Load_HaveInventory_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - HAVEINVENTORY] - Load_HaveInventory_NET");
		
		MDNetwork.Instance.WebRequestGetHaveInventory();
	}
	
	void InventoryHave_LoadPass(int InventoryHaveCount, int InventoryPage, List<int> InventoryHaveID, List<int> InventoryHaveIndex, List<int> InventoryHaveStar, List<float> InventoryHaveDurability, List<int> kHaveLevel)
	{
		// The page number is passed on with the lists; Have_inventory does the actual filling.
		Have_inventory.Load_Inventory_NET(InventoryHaveCount, InventoryHaveID, InventoryHaveIndex, InventoryHaveStar, InventoryHaveDurability, kHaveLevel, InventoryPage);

		Load_Have_inventory_Done = true;
	}
	

#endregion
	

#region StackReward Item

	void Load_StackRewardItem_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - STACKREWARD] - Load_StackRewardItem_NET");

		MDNetwork.Instance.WebRequestGetInventory();
	}

	void StackRewardItem_LoadPass(int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability, List<int> kLevel = null)
	{
		// Uses the same inventory loader with the page fixed at 0; kLevel is null when the caller
		// omits it and is passed on as is.
		Stack_rewardItem.Load_Inventory_NET(InventoryCount, InventoryID, InventoryIndex, InventoryStar, InventoryDurability,kLevel,0);
		
		Load_Stack_rewardItem_Done = true;
	}

#endregion StackReward Item

#region Party

	public void Load_PartySlot_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - PARTYSLOLT] - Load_PartySlot_NET");
		
		MDNetwork.Instance.WebRequestGetPartySlot();
	}

	/// <summary>
	/// Only starts the store slot request; no state changes here.
	/// </summary>
	public void Load_GetStorSlot_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - STORESLOT ] - Load_GetStorSlot_NET");

		MDNetwork.Instance.WebRequestGetStoreSlot();
	}

	void Partyslot_LoadPass(int _PartyslotCount, List<int> _PartyslotStat, List<bool> _PartyslotCanUse, List<bool> _PartyslotbMain, List<string> _party_name, List<string> _party_talk, List<int> _party_guardian, List<bool> _partyLock)
	{
		PartyslotCount = _PartyslotCount;
		// Managers are created only while GameMain.instance.bPartyInitCalled is false, so a later
		// load neither clears _partyMan nor subscribes PartyWorkTimerEvent a second time. With
		// PartyslotCount 3 on the first load, three managers with Index 0, 1 and 2 are made; a
		// count of 0 skips creation and leaves the flag false.
		if(PartyslotCount != 0)
		{
			if(GameMain.instance.bPartyInitCalled == false)
			{
				GameMain.instance.bPartyInitCalled = true;

				GameMain.instance._partyMan.Clear();

				for(int i=0 ; i<PartyslotCount ; i++)
				{
					GameMain.instance._partyMan.Add(new PartyWorkManager());
					GameMain.instance._partyMan[i].Init();
					GameMain.instance._partyMan[i].Index = i;
					GameMain.instance._partyMan[i].PartyWorkTimerEvent += GameMain.instance.PartyWorkTimerEvent;
				}
			}
		}

		// The Clear calls empty the old list objects before the fields get fresh copies, so other
		// holders of the old lists see them emptied, and later changes to the received lists do
		// not reach these fields. PartyslotGuardian is refilled in place instead.
		PartyslotStat.Clear();
		PartyslotCanUse.Clear();
		PartyslotbMain.Clear();
		party_name.Clear();
		party_talk.Clear();
		PartyslotGuardian.Clear();
		PartySlotLock.Clear();
		PartyslotStat = new List<int>(_PartyslotStat);
		PartyslotCanUse = new List<bool>(_PartyslotCanUse);
		PartyslotbMain = new List<bool>(_PartyslotbMain);
		party_name = new List<string>(_party_name);
		party_talk = new List<string>(_party_talk);

		PartySlotLock = new List<bool>(_partyLock);



		// Each raw guardian value is cast to GuardianID one by one.
		for(int i=0;i<_party_guardian.Count;i++)
			PartyslotGuardian.Add((GuardianID)_party_guardian[i]);

		// The party UI is rebuilt only when a SceneChangeManager exists and the main scene is
		// current; elsewhere the data is only stored.
		if(SceneChangeManager.instance != null) {
			if(SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene) {
				Rebuild_PartySlot();
			}
		}

		Load_PartySlot_Done = true;
	}

#endregion

#region Essence
	public void Load_Essence_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - ESSENCE] - Load_Essence_NET");

		MDNetwork.Instance.WebRequestGetEssence();
	}
	
	
	void Essence_LoadPass(int _current_essence)
	{
		current_Essence = _current_essence;
		Load_Essence_Done = true;
	}

	/// <summary>
	/// Sets honor only; unlike the other loaders it sets no done flag.
	/// </summary>
	void HonorPointLoad(int _currentHonor)
	{
		honor = _currentHonor;
	}
	#endregion
	
#region Tutorial

	public void Load_Tutorial_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - TUTORIAL] - Load_Tutorial_NET");
		
		MDNetwork.Instance.WebRequestGetTutorial();
	}
	
	void Tutorial_LoadPass(List<int> _Tutorial_doneIdx,
	                 int _TaxTutorialDone,
	                 int _TeamMateTutorialDone,
	                 int _SalaryTutorialDone,
	                 int _StoreTutorialDone,
	                 int _TraningTutorialDone,
	                 int _LeagueTutorialDone,
	                 int _MachineTutorialDone,
	                 int _Act1DungeonTutorialDone,
	                 int _BanditTutorialDone,
	                 int _StudyTutorialDone,
	                 int _ExplorTutorialDone,
	                 int _FriendTutorialDone,
	                 int _SummonTutorialDone,
	                 int _Guardian_1_TutorialDone,
	                 int _Guardian_2_TutorialDone,
	                 int _Guardian_3_TutorialDone,
	                 int _Guardian_4_TutorialDone,
	                 int _Guardian_5_TutorialDone,
	                 int _Guardian_6_TutorialDone,
	                 int _Guardian_7_TutorialDone,
	                 int _Guardian_8_TutorialDone)
	{
		// The count is taken from the received list, and the copy keeps later changes to that list
		// out of tutorial_doneIdx.
		tutorial_doneIdxCount = _Tutorial_doneIdx.Count;
		tutorial_doneIdx = new List<int>(_Tutorial_doneIdx);
		// Each flag is true only for exactly 1; 0, 2 or -1 all give false.
		TaxTutorialDone = (_TaxTutorialDone == 1 ? true : false);
		TeamMateTutorialDone = (_TeamMateTutorialDone == 1 ? true : false);
		SalaryTutorialDone = (_SalaryTutorialDone == 1 ? true : false);
		StoreTutorialDone = (_StoreTutorialDone == 1 ? true : false);
		TraningTutorialDone = (_TraningTutorialDone == 1 ? true : false);
		LeagueTutorialDone = (_LeagueTutorialDone == 1 ? true : false);
		MachineTutorialDone = (_MachineTutorialDone == 1 ? true : false);
		Act1DungeonTutorialDone = (_Act1DungeonTutorialDone == 1 ? true : false);
		BanditTutorialDone = (_BanditTutorialDone == 1 ? true : false);
		StudyTutorialDone = (_StudyTutorialDone == 1 ? true : false);
		ExplorTutorialDone = (_ExplorTutorialDone == 1 ? true : false);
		FriendTutorialDone = (_FriendTutorialDone == 1 ? true : false);
		SummonTutorialDone = (_SummonTutorialDone == 1 ? true : false);
		Guardian_1_TutorialDone = (_Guardian_1_TutorialDone == 1 ? true : false);
		Guardian_2_TutorialDone = (_Guardian_2_TutorialDone == 1 ? true : false);
		Guardian_3_TutorialDone = (_Guardian_3_TutorialDone == 1 ? true : false);
		Guardian_4_TutorialDone = (_Guardian_4_TutorialDone == 1 ? true : false);
		Guardian_5_TutorialDone = (_Guardian_5_TutorialDone == 1 ? true : false);
		Guardian_6_TutorialDone = (_Guardian_6_TutorialDone == 1 ? true : false);
		Guardian_7_TutorialDone = (_Guardian_7_TutorialDone == 1 ? true : false);
		Guardian_8_TutorialDone = (_Guardian_8_TutorialDone == 1 ? true : false);

		Load_Tutorial_Done = true;
	}

	public void Load_TutorialNotice_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - TUTORIALNOTICE] - Load_TutorialNotice_NET");
		
		MDNetwork.Instance.WebRequestGetTutorialNotice();
	}
	
	void TutorialNotice_LoadPass( List<int> _Stack_TutorialNotice )
	{
		// The stack is rebuilt from scratch on each load, and each received id becomes a Base-type
		// Notice.
		Stack_TutorialNotice.Clear();
		
		for(int i=0;i<_Stack_TutorialNotice.Count;i++)
		{
			Notice nn = new Notice( NoticeType.Base );
			nn.Set_BaseNotice_ID( (BaseNoticeID)_Stack_TutorialNotice[i] );
			Stack_TutorialNotice.Add(nn);
		}
		
		Load_TutorialNotice_Done = true;
	}
	
#endregion

#region ExamNotice

	public void Load_Stack_ExamNotice_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - STACKEXAM] - Load_Stack_ExamNotice_NET");
		
		MDNetwork.Instance.WebRequestGetStackExamNotice();
	}
	
	void Stack_ExamNotice_LoadPass(int _Stack_ExamNotice_Count,
	                           List<int> _Stack_ExamNotice_WholeIdx,
	                           List<int> _Stack_ExamNotice_UnitID,
	                           List<float> _Stack_ExamNotice_Seconds)
	{
		// The count argument drives the loop, so each list needs at least that many entries.
		Stack_ExamNotice_Count = _Stack_ExamNotice_Count;
		Stack_ExamNotice.Clear();
		
		for(int i=0;i<Stack_ExamNotice_Count;i++)
		{
			Notice nn = new Notice( NoticeType.ExamTimer );
			
			nn.ExamNotice_WholeIdx = _Stack_ExamNotice_WholeIdx[i];
			nn.ExamNotice_unitID = (UnitID)_Stack_ExamNotice_UnitID[i];
			nn.ExamNotice_seconds = _Stack_ExamNotice_Seconds[i];
			
			Stack_ExamNotice.Add(nn);
		}
		
		
		// With no pending exam timers, NoticeListManagerMain, if it exists, is asked to check for
		// units that can take an exam.
		if(Stack_ExamNotice_Count == 0)
		{
			if(NoticeListManagerMain.instance != null)
			{
				NoticeListManagerMain.instance.Check_AbleExamUnit();
			}
		}
		
		Load_StackExamNotice_Done = true;
	}
#endregion

#region WorkDoneNotice
	public void Load_StackWorkDoneNotice_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - STACKWORK] - Load_StackWorkDoneNotice_NET");
		
		MDNetwork.Instance.WebRequestGetStackWorkDoneNotice();
	}
	
	void StackWorkDoneNotice_LoadPass(int _Stack_WorkDoneNotice_Count,
	                              List<int> _Stack_WorkDoneNotice_worklev,
	                              List<int> _Stack_WorkDoneNotice_partyidx,
	                              List<int> _Stack_WorkDoneNotice_paryState,
	                              List<float> _Stack_WorkDoneNotice_coolratio)
	{
		// The count argument drives the loop, and the stack is rebuilt from scratch.
		Stack_WorkDoneNotice_Count = _Stack_WorkDoneNotice_Count;
		Stack_WorkDoneNotice.Clear();
		
		for(int i=0;i<Stack_WorkDoneNotice_Count;i++)
		{
			Notice nn = new Notice( NoticeType.PartyWorkDone );
			
			nn.worklev = _Stack_WorkDoneNotice_worklev[i];
			nn.partyindex = _Stack_WorkDoneNotice_partyidx[i];
			nn.State = (PartyState)_Stack_WorkDoneNotice_paryState[i];
			nn._cool_ratio = _Stack_WorkDoneNotice_coolratio[i];
			List<int> kTempList = new List<int>();
			kTempList.Clear();
			// Each notice's unit list comes from PlayerPrefs on the device, keyed by the notice's
			// position i. The count key defaults to 0, which gives an empty list, and a missing
			// entry key yields -1. Notice 2 with a stored count of 3 reads the keys ending _2_0,
			// _2_1 and _2_2.
			int _tempCount = PlayerPrefs.GetInt("Stack_WorkDoneNotice_WorkIndexCount_" + i, 0);
			for(int j=0 ; j<_tempCount ; j++)
			{
				int _tempValue = PlayerPrefs.GetInt("Stack_WorkDoneNotice_WorkIndex_" + i + "_" + j, -1);
				kTempList.Add(_tempValue);
			}
			nn.WholindexList = kTempList;
			
			Stack_WorkDoneNotice.Add(nn);
		}
		
		Load_StackWorkDoneNotice_Done = true;
	}
#endregion
	
#region ChanceCard

	public void Load_LastRealDate_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - LASTREALDATE] - Load_LastRealDate_NET");
		
		MDNetwork.Instance.WebRequestGetLastRealDate();
	}
	
	void LastRealDate_LoadPass( string _NowReal_date, 
	                           			  string _lastReal_date,
	                          				int _bSelect_todayChance, 
	                          			    int _currentChanceCard, 
	                           			   int _currentChanceCard_Type,
	                           			    int _bUse_todayChance,
	                           			     int _currentChanceCard_settime_Year,
	                           			      int _currentChanceCard_settime_Month, 
	                           			      int _currentChanceCard_settime_Day,
	                           			      int _currentChanceCard_settime_Hour,
	                           			      int _currentChanceCard_settime_Minute,
	                           			      int _currentChanceCard_settime_Second,
		                                      bool _canrecive_daily_stemp,
		                                      int _daily_stemp,
		List<int> _lastLeagueReward)
	{
		// The daily stamp values are stored as received.
		canrecive_daily_stemp = _canrecive_daily_stemp;
		daily_stemp = _daily_stemp;

		// The field points at the received list itself, not a copy.
		m_lastLeagueReward = _lastLeagueReward;

		m_canLastLeagueReward = false;
		// The flag ends true if any entry is above 0; an empty list or all zeros leave it false.
		for(int i=0; i<m_lastLeagueReward.Count; i++)
		{
			if(m_lastLeagueReward[i] > 0)
				m_canLastLeagueReward = true;
		}

		nowdate = _NowReal_date;
		lastdate = _lastReal_date;
		
		bSelect_todayChance = (_bSelect_todayChance == 1 ? true : false);
		currentChanceCard = (ChanceCard)_currentChanceCard;
		currentChanceCard_Type = (ChanceCardType)_currentChanceCard_Type;
		bUse_todayChance = (_bUse_todayChance == 1 ? true : false);
		
		// The DateTime constructor throws ArgumentOutOfRangeException for an impossible part, such
		// as month 0.
		currentChanceCard_settime = new System.DateTime(_currentChanceCard_settime_Year,
		                                                _currentChanceCard_settime_Month,
		                                                _currentChanceCard_settime_Day,
		                                                _currentChanceCard_settime_Hour,
		                                                _currentChanceCard_settime_Minute,
		                                                _currentChanceCard_settime_Second);
		
		// The year is padded to four digits and the other parts to two, so month 3 shows as 03 and
		// hour 9 as 09.
		currentChanceCard_settime_str = string.Format("{0:0000}/{1:00}/{2:00}. {3:00}:{4:00}:{5:00}",
		                                              currentChanceCard_settime.Year,
		                                              currentChanceCard_settime.Month,
		                                              currentChanceCard_settime.Day,
		                                              currentChanceCard_settime.Hour,
		                                              currentChanceCard_settime.Minute,
		                                              currentChanceCard_settime.Second);
		
		// This check uses the card as received, before the new-day reset below, so a uniqueUnit
		// card that is then reset to none does not clear unitComaDatas in this call.
		// bNetworkPlayerData picks the save path, server or local.
		if(currentChanceCard != ChanceCard.uniqueUnit_chancecard)
		{
			instance.unitComaDatas.Clear();
			
			if(GameMain.instance.bNetworkPlayerData == true)
				instance.Save_UnitComaDatas_NET();
			else
				instance.unitComaDatas_Save();
		}
		
		// nowdate is split by position as yyyyMMddHHmmss: characters 0-3 are the year, 4-5 the
		// month, 6-7 the day, 8-9 the hour, 10-11 the minute and 12-13 the second. Characters past
		// 14 are ignored, and a shorter string leaves a part empty, so int.Parse throws
		// FormatException.
		char[] nowdateToCharArray = nowdate.ToCharArray();
		string kTempyear = string.Empty;
		string kTempmonth = string.Empty;
		string kTempday = string.Empty;
		string kTemphour = string.Empty;
		string kTempminute = string.Empty;
		string kTempseconds = string.Empty;
		
		for(int i=0;i<nowdateToCharArray.Length;i++)
		{
			if(i >= 0 && i < 4)
			{
				kTempyear += nowdateToCharArray[i];
				
			}
			else if(i >= 4 && i < 6)
			{
				kTempmonth += nowdateToCharArray[i];
			}
			else if(i >= 6 && i < 8)
			{
				kTempday += nowdateToCharArray[i];
			}
			else if(i >= 8 && i < 10)
			{
				kTemphour += nowdateToCharArray[i];
			}
			else if(i >= 10 && i < 12)
			{
				kTempminute += nowdateToCharArray[i];
			}
			else if(i >= 12 && i < 14)
			{
				kTempseconds += nowdateToCharArray[i];
			}
		}
		
		current_nowtime = new System.DateTime(int.Parse(kTempyear),
		                                      int.Parse(kTempmonth),
		                                      int.Parse(kTempday),
		                                      int.Parse(kTemphour),
		                                      int.Parse(kTempminute),
		                                      int.Parse(kTempseconds));
		
		
		string _Tempvalue = string.Empty;
		// An eight-digit yyyyMMdd day key built from the parsed parts.
		_Tempvalue = kTempyear + kTempmonth + kTempday;
		
		// Both values are eight-digit yyyyMMdd numbers and fit in an int, so a later day always
		// compares larger. On a new day the daily chance state resets and lastdate moves forward,
		// so a second load on the same day leaves it untouched.
		if(int.Parse(lastdate) < int.Parse(_Tempvalue))
		{
			bSelect_todayChance = false;
			currentChanceCard = ChanceCard.none;
			currentChanceCard_Type = ChanceCardType.NowApply;
			bUse_todayChance = false;
			lastdate = _Tempvalue;
		}
		
		// Both completion flags are set together, after the reset check.
		Load_LastRealDate_Done = true;
		Load_LastRealDateInitial_Done = true;
	}
	

#endregion ChanceCard
	
#region Gold / Cash / Key / Stack... ...

	public void Load_Gold_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - GOLD] - Load_Gold_NET");
		
		MDNetwork.Instance.WebRequestGetGold();
	}
	
	void Gold_LoadPass(int _gold, 
	                   int _today_tax_addgold, 
	                   int _today_etc_addgold, 
	                   int _today_salary_subgold, 
	                   int _today_etc_subgold, 
	                   int _cash)
	{
		// All six values are stored as received, with no range checks.
		gold = _gold;
		today_tax_addgold = _today_tax_addgold;
		today_etc_addgold = _today_etc_addgold;
		today_salary_subgold = _today_salary_subgold;
		today_etc_subgold = _today_etc_subgold;
		cash = _cash;
		
		Load_Gold_Done = true;
	}

	

	public void Load_Key_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - KEY] - Load_Key_NET");
		
		MDNetwork.Instance.WebRequestGetKey();
	}
	
	void Key_LoadPass(int _key)
	{
		key = _key;

		// A key change is passed to KeyManager through its bRebuild flag rather than a direct
		// call, and nothing happens when no KeyManager exists.
		if(KeyManager.instance != null)
			KeyManager.instance.bRebuild = true;

		Load_Key_Done = true;
	}

#endregion


#region Mission

	public void Load_PartyWork_NET()
	{
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - PARTYWORK] - Load_PartyWork_NET");
		
		MDNetwork.Instance.WebRequestGetPartyWork();
	}

	/// <summary>
	/// Starts the mission timer request and, unlike the other requests, never logs.
	/// PartyWork_LoadPass depends on GameMain.instance._partyGetServerTime, which
	/// PartyWorkGetServerTime fills.
	/// </summary>
	public void LoadPartyWorkServerTime_NET()
	{
		MDNetwork.Instance.WebRequestGetMissionTimer();
	}

	void PartyWork_LoadPass(List<int> _WorkData_State
	                        , List<float> _WorkData_AVG_Level
	                        , List<int> _WorkData_AVG_Diligence
	                        , List<int> _WorkData_AVG_Intelligence
	                        , List<int> _WorkData_AVG_Physical
	                        , List<int> _WorkData_AVG_Courage
	                        , List<int> _WorkData_AVG_Worklevel
	                        , List<float> _WorkData_AVG_Seconds
	                        , List<List<int>> _WholeIdxs)
	{
		// Same one-time manager creation as in Partyslot_LoadPass, so either loader can run first.
		if(PartyslotCount != 0)
		{
			if(GameMain.instance.bPartyInitCalled == false)
			{
				GameMain.instance.bPartyInitCalled = true;
				
				GameMain.instance._partyMan.Clear();
				
				for(int i=0 ; i<PartyslotCount ; i++)
				{
					GameMain.instance._partyMan.Add(new PartyWorkManager());
					GameMain.instance._partyMan[i].Init();
					GameMain.instance._partyMan[i].Index = i;
					GameMain.instance._partyMan[i].PartyWorkTimerEvent += GameMain.instance.PartyWorkTimerEvent;
				}
			}
		}

		// Every list is read at the manager's position i, so each list, and _partyGetServerTime,
		// needs at least _partyMan.Count entries. A manager with null _workdata is skipped, but
		// its entries still take up index i.
		for(int i=0 ; i<GameMain.instance._partyMan.Count ; i++)
		{
			if(GameMain.instance._partyMan[i]._workdata != null)
			{
				// pIndex is the manager's own Index and is used only for the PlayerPrefs key; for
				// managers created above it equals i.
				int pIndex = GameMain.instance._partyMan[i].Index;
				
				GameMain.instance._partyMan[i].State = (PartyState)_WorkData_State[i];
				GameMain.instance._partyMan[i].AVG_Level = _WorkData_AVG_Level[i];
				GameMain.instance._partyMan[i].AVG_Diligence = (Diligence)_WorkData_AVG_Diligence[i];
				GameMain.instance._partyMan[i].AVG_Intelligence = (Intelligence)_WorkData_AVG_Intelligence[i];
				GameMain.instance._partyMan[i].AVG_Physical = (Physical)_WorkData_AVG_Physical[i];
				GameMain.instance._partyMan[i].AVG_Courage = (Courage)_WorkData_AVG_Courage[i];
				GameMain.instance._partyMan[i].Worklevel = _WorkData_AVG_Worklevel[i];
				
				// Seconds come from ResetWorkTime, using the party's state, its work level and its
				// entry in the stored server times.
				GameMain.instance._partyMan[i].Seconds = ResetWorkTime((PartyState)_WorkData_State[i],
				                                                       _WorkData_AVG_Worklevel[i],
				                                                       GameMain.instance._partyGetServerTime[i]);
				
				// Wait_Seconds comes from device PlayerPrefs under WorkData_Wait_Seconds_ plus
				// pIndex, and defaults to 0.
				GameMain.instance._partyMan[i].Wait_Seconds = PlayerPrefs.GetFloat("WorkData_Wait_Seconds_" + pIndex, 0f);
				int tempWholeIdxCount = _WholeIdxs[i].Count;

				// The list is cleared and refilled in place, so the list object held by _workdata
				// stays the same.
				GameMain.instance._partyMan[i]._workdata.WholindexList.Clear();
				for(int j=0 ; j<tempWholeIdxCount ; j++)
				{
					GameMain.instance._partyMan[i]._workdata.WholindexList.Add(_WholeIdxs[i][j]);
				}
			}
		}
		// Rebuilt whatever scene is current, unlike in Partyslot_LoadPass.
		Rebuild_PartySlot();
		
		Load_PartyWork_Done = true;
	}

	/// <summary>
	/// Combines six parallel lists into one WorkDataGetServerTime per party position, each holding
	/// the training, adventure, exam and three sub-mission values for that party.
	/// </summary>
	public void PartyWorkGetServerTime(List<long> _traningList, List<long> _adventureList, List<long> _examList, List<long> _submission1List, List<long> _submission2List, List<long> _submission3List)
	{
		// The list is rebuilt on each call, so lookups by party position use the latest set. All
		// six lists must be at least as long as the training list.
		GameMain.instance._partyGetServerTime.Clear();
		for(int i=0 ; i<_traningList.Count ; i++)
		{
			WorkDataGetServerTime pWorkTimer = new WorkDataGetServerTime();
			pWorkTimer.GetServer_Training = _traningList[i];
			pWorkTimer.GetServer_Adventure = _adventureList[i];
			pWorkTimer.GetServer_Exam = _examList[i];
			pWorkTimer.GetServerSubMission1 = _submission1List[i];
			pWorkTimer.GetServerSubMission2 = _submission2List[i];
			pWorkTimer.GetServerSubMission3 = _submission3List[i];
			GameMain.instance._partyGetServerTime.Add(pWorkTimer);
		}
	}

#endregion Mission
}
