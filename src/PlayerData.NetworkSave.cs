/*
 * Sends the player's saved state to the game server through MDNetwork and applies a few values the
 * server returns. The Load_*_NET methods only start a request; the matching *_LoadPass and
 * *_Load_Pass methods take the returned values, store them on PlayerData or the GameMain managers,
 * and for guardian EXP and key time set a Done flag. The Save_* methods read fields of PlayerData,
 * the CharactorUI objects and the GameMain managers, flatten them into parallel lists or 1/0 ints,
 * and hand them to one MDNetwork request each. Save_NET runs most of these saves in a fixed
 * sequence, and a few also write PlayerPrefs directly. The Save_*_NET methods for the ready slots,
 * owned slots, exam notices, work-done notices, tutorial notices and unit coma data also rewrite
 * count fields or notice stacks on PlayerData.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class PlayerData : MonoBehaviour
{
	public void Load_GuardianEXP_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - GUARDIANEXP] - Load_GuardianEXP_NET");			
		}
		MDNetwork.Instance.WebRequestGetGuardianEXP();
	}


	/// <summary>
	/// Clears the old list before replacing it with a copy of the incoming one, so any other holder
	/// of the old list object also sees it emptied. The new list is independent of the caller's
	/// list. Setting Load_GuardianEXP_Done marks this load as complete.
	/// </summary>
	void GuardianEXP_LoadPass(List<float> _Guardian_EXP)
	{
		Guardian_exp.Clear();
		Guardian_exp = new List<float>(_Guardian_EXP);
		
		Load_GuardianEXP_Done = true;
	}


	public void Load_KeyTime_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - KEYTIME] - Load_KeyTime_NET");			
		}
		MDNetwork.Instance.WebRequestGetKeyTime();
	}


	void KeyTime_LoadPass(float _Keytime_Seconds)
	{
		// Writes the received key timer straight into the key time manager before raising the done
		// flag, so the flag is only seen once the timer holds the loaded value.
		GameMain.instance._keytimeMan.Seconds = _Keytime_Seconds;
		
		Load_KeyTime_Done = true;
	}
	
	public void Load_SalaryRatio_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - SalaryRatio] - Load_SalaryRatio_NET");			
		}
		MDNetwork.Instance.WebRequestSalaryRatio();
	}

	void Salary_Load_Pass(float _salary_ratio)
	{
		// Only a changed ratio clears SalaryCheck on the singleton; receiving the same ratio again
		// leaves the check state as it was. There is no done flag for this load.
		if(Salary_ratio != _salary_ratio)
		{
			Salary_ratio = _salary_ratio;
			
			PlayerData.instance.SalaryCheck = false;
		}
	}

	public void Load_WorkPrice_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - WorkPrice] - Load_WorkPrice_NET");			
		}
		MDNetwork.Instance.WebRequestWorkPrice();
	}

	void WorkPrice_Load_Pass(float _studyPrice_1, float _studyPrice_2, float _studyPrice_3, float _studyPrice_4, float _studyPrice_5, float _trainingPrice_1, float _trainingPrice_2, float _trainingPrice_3, float _trainingPrice_4, float _trainingPrice_5)
	{
		// The ten prices go through positionally: five study prices, then five training prices.
		WorkData.SetPrice(_studyPrice_1, _studyPrice_2, _studyPrice_3, _studyPrice_4, _studyPrice_5, _trainingPrice_1, _trainingPrice_2, _trainingPrice_3, _trainingPrice_4, _trainingPrice_5);
	}


    public void Save_NET()
    {
		// Local PlayerPrefs auth data is written first, then one web request per category follows
		// in this order. Gold is sent with GS_NOTSET and amount 0, so Save_Gold_NET logs nothing
		// but still refreshes the Moneybag achievement and sends the current totals.
		Debug.Log("[SaveData] Save_NET()");

		Save_AuthData_NET();

		Save_LastRealDate_NET();
		
		Save_CampaignData_NET();

		Save_StackRewardItem_NET();

		Save_Tutorial_NET();

		Save_StackExamNotice_NET();

		Save_TutorialNotice_NET();

		Save_StackWorkDoneNotice_NET();
		
		Save_Gold_NET(EGoldSource.GS_NOTSET, 0);
		
		// The key count is sent directly with the current key field rather than through a wrapper
		// method.
		MDNetwork.Instance.WebRequestSaveKey(key);

		Save_DayTime_NET();

		Save_UnitComaDatas_NET();

		Save_StageState_NET();

		Save_TreasureMap_NET();

		Save_Achievements_NET();

		Save_GuardianEXP_NET();

		Save_KeyTime_NET();

		TaxCollectTime_Save_NET();

		BanditTime_Save_NET();
    }

    public void Save_AuthData_NET()
    {
		Debug.Log("[SaveData] Save_AuthData_NET()");

		PlayerPrefs.SetString("Playername", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Playername)));
		PlayerPrefs.SetString("Playerpassword", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Playerpassword)));
		// Only the account GUID is stored as is; the name and password above are stored as Base64
		// of their UTF-8 bytes.
		PlayerPrefs.SetString("account_guid", AccountGUID);
    }

    public void Save_Session_NET()
    {
		PlayerPrefs.SetString("sessionToken", MDNetwork.Instance.SESSION_TOKEN);
    }
    
    public void Save_CampaignData_NET()
    {
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - CAMPAIGN] - Save_CampaignData_NET");			
		}
		// A stage index of 0 is rewritten to -1 on the field itself before sending, so after this
		// call currentStageidx no longer reads 0. Difficulty is always sent as 0 here.
		if(currentStageidx == 0)
		{
			currentStageidx = -1;
		}
		MDNetwork.Instance.WebRequestSaveCampaign(currentStageidx, currentDungeonidx, 0);
	}

	public void Save_CampaignData_NET_ForDifficultyChange(int _stageIdx, int _stageDifficulty)
	{
		// Unlike Save_CampaignData_NET, the stage index and difficulty come from the caller and
		// the stage-0 rewrite is not applied.
		MDNetwork.Instance.WebRequestSaveCampaign(_stageIdx, currentDungeonidx, _stageDifficulty);
	}
	
	
    public void AddUnit_NET()
    {
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - WHOLEIDX] - AddUnit_NET");			
		}
		MDNetwork.Instance.WebRequestAddUnit();
	}

	public void Save_Essence_NET(int amount)
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - ESSENCE] - Save_Essence_NET");			
		}
		MDNetwork.Instance.WebRequestSaveEssence(amount);
	}

	void Save_InitHaveSlot_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - INITHAVESLOT] - Save_InitHaveSlot_NET");			
		}
		// The flag is sent as 1 for true and 0 for false.
		MDNetwork.Instance.WebRequestSaveInitHaveSlot( (initHaveSlot == true) ? (1) : (0) );
	}
	void Save_InitHaveSlot_NET_TEST()
	{
	}

	public void Save_ReadySlot_NET()
    {
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - READYSLOT] - Save_ReadySlot_NET");			
		}
		// The count is rebuilt from zero on each call and ends equal to the length of every list
		// below.
		readyslotCount = 0;

		// Parallel lists: element k of each list describes the same ready-slot unit, so every
		// branch that adds to one list must add to all of them in the same pass.
		List<int> charactor_wholeIdx = new List<int>();
        List<int> charactor_unitIdx = new List<int>();
        List<int> charactor_runnerIdx = new List<int>();
        List<int> charactor_levIdx = new List<int>(); 
        List<float> charactor_levExpIdx = new List<float>(); 
		List<string> charactor_nameIdx = new List<string>();
        List<float> charactor_vitalIdx = new List<float>(); 
        List<float> charactor_atkIdx = new List<float>(); 
        List<float> charactor_defIdx = new List<float>(); 
		List<int> charactor_diligenceIdx = new List<int>();
        List<int> charactor_intelligenceIdx = new List<int>(); 
		List<int> charactor_physicalIdx = new List<int>();
        List<int> charactor_couragesIdx = new List<int>();
        List<int> charactor_addPointIdx = new List<int>();
        List<float> charactor_VITAL_ADDIdx = new List<float>();
        List<float> charactor_ATK_ADDIdx = new List<float>();
        List<float> charactor_DEF_ADDIdx = new List<float>();
		List<float> charactor_Exam_ratio_ADDIdx = new List<float>();
		List<int> charactor_idxIdx = new List<int>();

		// Walks every whole index from 0 to WholeUnitIdx - 1; indices for which GetCharactorUI
		// returns false are skipped without adding anything.
		for(int i=0 ;i<WholeUnitIdx ;i++)
		{
			CharactorUI ui = null;
			if(GetCharactorUI(i, ref ui))
			{
				if(ui.isreadyslot == true)
				{
			        charactor_wholeIdx.Add(ui.WholeIdx);
			        charactor_unitIdx.Add((int)ui.unitID);
			        charactor_runnerIdx.Add((int)ui.rarity);
			        charactor_levIdx.Add(ui.lev);
			        charactor_levExpIdx.Add(ui.exp);
					
					// The generated name is written back to the CharactorUI, so later saves send
					// the same name instead of rolling a new one. Random.Range with ints excludes
					// the upper bound, so male picks come from 1 to 175 and female picks from 1 to
					// 280. A unit whose gender is neither keeps its empty name and it is sent as
					// is.
					if (string.IsNullOrEmpty(ui.nameidx))
					{
						// 캐릭터 UI의 이름이 비어 있으면 이미 갖고있는 유닛 ID가 어떤성별인지 판단 후 그 성별에 맍은 이름을 부여 한다. 
						if(unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Male)
						{
							ui.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1,176), UnitGender.Male);
						}
						else if(unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Female)
						{
							ui.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1,281), UnitGender.Female);
						}
					}
					
					charactor_nameIdx.Add(ui.nameidx);
			        charactor_vitalIdx.Add(ui.VITAL); //HP
			        charactor_atkIdx.Add(ui.ATK); //DAM
			        charactor_defIdx.Add(ui.DEF); //DEF
			        charactor_diligenceIdx.Add((int)ui.diligence);
			        charactor_intelligenceIdx.Add((int)ui.intelligence);
			        charactor_physicalIdx.Add((int)ui.physical);
			        charactor_couragesIdx.Add((int)ui.courages);
			        charactor_addPointIdx.Add(ui.addPoint);
			        charactor_VITAL_ADDIdx.Add(ui.VITAL_ADD); //HP
			        charactor_ATK_ADDIdx.Add(ui.ATK_ADD); //DAM
			        charactor_DEF_ADDIdx.Add(ui.DEF_ADD); //DEF
					charactor_Exam_ratio_ADDIdx.Add(ui.Exam_ratio_ADD);
					charactor_idxIdx.Add(ui.idx);
					
					readyslotCount++;
				}
			}
		}
		
		// An empty ready set still sends a request with a count of 0 and empty lists.
		MDNetwork.Instance.WebRequestSaveReadySlot(readyslotCount, charactor_wholeIdx, charactor_unitIdx, charactor_runnerIdx, charactor_levIdx, charactor_levExpIdx, charactor_nameIdx,
													charactor_vitalIdx, charactor_atkIdx, charactor_defIdx,
													charactor_diligenceIdx, charactor_intelligenceIdx, charactor_physicalIdx, charactor_couragesIdx, charactor_addPointIdx,
													charactor_VITAL_ADDIdx, charactor_ATK_ADDIdx, charactor_DEF_ADDIdx, charactor_Exam_ratio_ADDIdx,
													charactor_idxIdx);
	}
    
    /// <summary>
    /// Mirrors Save_ReadySlot_NET for units whose isreadyslot is false, so the two saves together
    /// cover each unit GetCharactorUI returns, each in exactly one of the two.
    /// </summary>
    public void Save_HaveSlot_NET()
    {
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - HAVESLOT] - Save_HaveSlot_NET");			
		}
		// Rebuilt from zero on each call and ends equal to the length of every parallel list
		// below.
		haveslotCount = 0;

		List<int> charactor_wholeIdx = new List<int>();
        List<int> charactor_unitIdx = new List<int>();
        List<int> charactor_runnerIdx = new List<int>();
        List<int> charactor_levIdx = new List<int>(); 
        List<float> charactor_levExpIdx = new List<float>();
		List<string> charactor_nameIdx = new List<string>();
        List<float> charactor_vitalIdx = new List<float>(); 
        List<float> charactor_atkIdx = new List<float>(); 
        List<float> charactor_defIdx = new List<float>(); 
		List<int> charactor_diligenceIdx = new List<int>();
        List<int> charactor_intelligenceIdx = new List<int>(); 
		List<int> charactor_physicalIdx = new List<int>();
        List<int> charactor_couragesIdx = new List<int>();
        List<int> charactor_addPointIdx = new List<int>();
        List<float> charactor_VITAL_ADDIdx = new List<float>();
        List<float> charactor_ATK_ADDIdx = new List<float>();
        List<float> charactor_DEF_ADDIdx = new List<float>();
		List<float> charactor_Exam_ratio_ADDIdx = new List<float>();
		List<int> charactor_idxIdx = new List<int>();

		for(int i=0 ;i<WholeUnitIdx ;i++)
		{
			CharactorUI ui = null;
			if(GetCharactorUI(i, ref ui))
			{
				if(ui.isreadyslot == false)
				{
			        charactor_wholeIdx.Add(ui.WholeIdx);
			        charactor_unitIdx.Add((int)ui.unitID);
			        charactor_runnerIdx.Add((int)ui.rarity);
			        charactor_levIdx.Add(ui.lev);
			        charactor_levExpIdx.Add(ui.exp);

					// Same name generation as for ready slots: males 1 to 175, females 1 to 280,
					// other genders stay empty; the name is stored back on the UI.
					if (string.IsNullOrEmpty(ui.nameidx))
					{
						// 캐릭터 UI의 이름이 비어 있으면 이미 갖고있는 유닛 ID가 어떤성별인지 판단 후 그 성별에 맍은 이름을 부여 한다. 
						if(unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Male)
						{
							ui.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1,176), UnitGender.Male);
						}
						else if(unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Female)
						{
							ui.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1,281), UnitGender.Female);
						}
					}
										
					charactor_nameIdx.Add(ui.nameidx);
			        charactor_vitalIdx.Add(ui.VITAL); //HP
			        charactor_atkIdx.Add(ui.ATK); //DAM
			        charactor_defIdx.Add(ui.DEF); //DEF
			        charactor_diligenceIdx.Add((int)ui.diligence);
			        charactor_intelligenceIdx.Add((int)ui.intelligence);
			        charactor_physicalIdx.Add((int)ui.physical);
			        charactor_couragesIdx.Add((int)ui.courages);
			        charactor_addPointIdx.Add(ui.addPoint);
			        charactor_VITAL_ADDIdx.Add(ui.VITAL_ADD); //HP
			        charactor_ATK_ADDIdx.Add(ui.ATK_ADD); //DAM
			        charactor_DEF_ADDIdx.Add(ui.DEF_ADD); //DEF
					charactor_Exam_ratio_ADDIdx.Add(ui.Exam_ratio_ADD);
					charactor_idxIdx.Add(ui.idx);
					
					haveslotCount++;
				}
			}
		}
		
		
		
		MDNetwork.Instance.WebRequestSaveHaveSlot(haveslotCount, charactor_wholeIdx, charactor_unitIdx, charactor_runnerIdx, charactor_levIdx, charactor_levExpIdx, charactor_nameIdx,
													charactor_vitalIdx, charactor_atkIdx, charactor_defIdx,
													charactor_diligenceIdx, charactor_intelligenceIdx, charactor_physicalIdx, charactor_couragesIdx, charactor_addPointIdx,
													charactor_VITAL_ADDIdx, charactor_ATK_ADDIdx, charactor_DEF_ADDIdx, charactor_Exam_ratio_ADDIdx,
													charactor_idxIdx);
	}

	public void Save_PartySlot_NET()
    {
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - PARTYSLOT] - Save_PartySlot_NET");			
		}
		// The party count is taken from PartyslotStat, not from the guardian or name lists sent
		// alongside it.
		PartyslotCount = PartyslotStat.Count;
		
		List<int> temp = new List<int>();
		// Guardian enum values are converted to their ints one by one because the request takes a
		// List<int>.
		for(int i=0;i<PartyslotGuardian.Count;i++)
		{
			temp.Add((int)PartyslotGuardian[i]);
		}

		MDNetwork.Instance.WebRequestSavePartySlot(PartyslotCount, PartyslotStat, PartyslotCanUse, PartyslotbMain, party_name, party_talk, temp);
	}
	
	public void Add_Cash_NET(ERubySource source, int amount)
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - GOLD] - Save_Gold_NET");			
		}
		MDNetwork.Instance.WebRequestADDCash(source, amount);
	}
	
	public void Save_Cash_NET(ERubySource source, int amount)
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - GOLD] - Save_Gold_NET");			
		}
		MDNetwork.Instance.WebRequestSaveCash(gold, today_tax_addgold, today_etc_addgold, today_salary_subgold, today_etc_subgold, cash, source, amount);
	}
	

	public void Save_GoldEX_NET(EGoldSource source, int amount, int _index)
	{
		// Logging happens only for a positive amount; both branches print the same message.
		if (amount > 0) {
			if ((int)source > 0 && (int)source < 50) {
				Debug.Log( "*** [NETWORK - " + source.ToString() + "] - Save_Gold_NET(" + amount + ") -> " + gold );
			}
			else {
				Debug.Log( "*** [NETWORK - " + source.ToString() + "] - Save_Gold_NET(" + amount + ") -> " + gold );
			}
		}
		
		// The current gold total is copied into Achivement_value before the Moneybag achievement
		// is saved, locally when bNetworkPlayerData is false and over the network otherwise.
		Achivement_value[23] = gold;

		if (GameMain.instance.bNetworkPlayerData == false) {
			Save_One_Achivement(AchivementID.Moneybag);
		}
		else {
			Save_Achvmnt_Moneybag_NET();
		}
	
		// Sends the same totals as Save_Gold_NET plus the caller's _index.
		MDNetwork.Instance.WebRequestSaveGoldEX(gold, today_tax_addgold, today_etc_addgold, today_salary_subgold, today_etc_subgold, cash, source, amount, _index);
	}
	
	public void Save_Gold_NET(EGoldSource source, int amount)
	{
		// Nothing is logged for zero or negative amounts, which includes the GS_NOTSET, 0 call
		// made by Save_NET.
		if (amount > 0) {
			if ((int)source > 0 && (int)source < 50) {
				Debug.Log( "*** [NETWORK - " + source.ToString() + "] - Save_Gold_NET(" + amount + ") -> " + gold );
			}
			else {
				Debug.Log( "*** [NETWORK - " + source.ToString() + "] - Save_Gold_NET(" + amount + ") -> " + gold );
			}
		}
		
		// Same achievement refresh as Save_GoldEX_NET: gold is copied into Achivement_value, then
		// Moneybag is saved locally or over the network depending on bNetworkPlayerData.
		Achivement_value[23] = gold;
		
		if (GameMain.instance.bNetworkPlayerData == false) {
			Save_One_Achivement(AchivementID.Moneybag);
		}
		else {
			Save_Achvmnt_Moneybag_NET();
		}
	
		MDNetwork.Instance.WebRequestSaveGold(gold, today_tax_addgold, today_etc_addgold, today_salary_subgold, today_etc_subgold, cash, source, amount);
	}

	public void AddKey_NET(int amount)
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - KEYS] AddKey_NET()");			
		}
		MDNetwork.Instance.WebRequestAddKey(amount);
	}

	public void UseKey_NET(int numKeys, int howMany)
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - KEYS] UseKey_NET()");			
		}
		MDNetwork.Instance.WebRequestUseKey(key, howMany);
	}

	public void KeyTimerEvent_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - KEYS] KeyTimerEvent_NET()");			
		}
		MDNetwork.Instance.WebRequestKeyTimerEvent();
	}
	
	public void Save_Tutorial_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - TUTORIAL] Save_Tutorial_NET()");			
		}
		// Each tutorial flag becomes 1 or 0 and is passed by position after tutorial_doneIdx, 21
		// flags in all, so adding or reordering a flag means changing the matching parameter order
		// in the request.
		MDNetwork.Instance.WebRequestSaveTutorial(tutorial_doneIdx, (TaxTutorialDone)?(1):(0),(TeamMateTutorialDone)?(1):(0),(SalaryTutorialDone)?(1):(0),(StoreTutorialDone)?(1):(0),
												 (TraningTutorialDone)?(1):(0),(LeagueTutorialDone)?(1):(0),(MachineTutorialDone)?(1):(0),(Act1DungeonTutorialDone)?(1):(0),
												 (BanditTutorialDone)?(1):(0), (StudyTutorialDone)?(1):(0),(ExplorTutorialDone)?(1):(0),(FriendTutorialDone)?(1):(0),(SummonTutorialDone)?(1):(0),
												 (Guardian_1_TutorialDone)?(1):(0),(Guardian_2_TutorialDone)?(1):(0),(Guardian_3_TutorialDone)?(1):(0),(Guardian_4_TutorialDone)?(1):(0),
												 (Guardian_5_TutorialDone)?(1):(0),(Guardian_6_TutorialDone)?(1):(0),(Guardian_7_TutorialDone)?(1):(0),(Guardian_8_TutorialDone)?(1):(0)
												 );
	}
	public void Save_TutorialNotice_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - TUTORIALNOTICE] Save_TutorialNotice_NET()");			
		}
		
		List<int> temp_IDs = new List<int>();

		// The stack is refilled from NoticeLists when it exists; without it the request still goes
		// out with an empty ID list.
		Stack_TutorialNotice.Clear();
		if(NoticeLists.instance != null)
		{
			Stack_TutorialNotice = NoticeLists.instance.Get_LeftQuestNotice();
		}

		for(int i=0 ;i<Stack_TutorialNotice.Count ;i++)
		{
			temp_IDs.Add((int)Stack_TutorialNotice[i].ID);
		}
		
		MDNetwork.Instance.WebRequestSaveTutorialNotice(temp_IDs);
		
		// The stack is emptied again after sending, so it holds nothing between saves.
		Stack_TutorialNotice.Clear();
	}

	public void Save_PartyWork_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - PARTYWORK] Save_PartyWork_NET()");			
		}

		List<int> temp_states = new List<int>();
		List<float> temp_averageLevels = new List<float>();
		List<int> temp_averageDiligence = new List<int>();
		List<int> temp_averageIntelligence = new List<int>();
		List<int> temp_averagePhysical = new List<int>();
		List<int> temp_averageCourage = new List<int>();
		List<int> temp_worklevels = new List<int>();
		List<float> temp_totalSeconds = new List<float>();

		List<int> temp_chunk0 = new List<int>();
		List<int> temp_chunk1 = new List<int>();
		List<int> temp_chunk2 = new List<int>();
		List<int> temp_chunk3 = new List<int>();
		List<int> temp_chunk4 = new List<int>();
		// Five index lists to start, addressed by the order of working parties, matching the flat
		// lists. More are added if there are more working parties.
		List<List<int>> temp_workIndices = new List<List<int>>();
		temp_workIndices.Add(temp_chunk0);
		temp_workIndices.Add(temp_chunk1);
		temp_workIndices.Add(temp_chunk2);
		temp_workIndices.Add(temp_chunk3);
		temp_workIndices.Add(temp_chunk4);

		// Only parties with _workdata are recorded, so position k in the flat lists is the k-th
		// working party, not party k. With parties 0 and 2 working, party 2 lands at position 1.
		for(int ISLOOP=0; ISLOOP<GameMain.instance._partyMan.Count; ISLOOP++)
		{
			if(GameMain.instance._partyMan[ISLOOP]._workdata != null)
			{
				temp_states.Add((int)GameMain.instance._partyMan[ISLOOP].State);
				temp_averageLevels.Add(GameMain.instance._partyMan[ISLOOP].AVG_Level);			
				temp_averageDiligence.Add((int)GameMain.instance._partyMan[ISLOOP].AVG_Diligence);
				temp_averageIntelligence.Add((int)GameMain.instance._partyMan[ISLOOP].AVG_Intelligence);
				temp_averagePhysical.Add((int)GameMain.instance._partyMan[ISLOOP].AVG_Physical);
				temp_averageCourage.Add((int)GameMain.instance._partyMan[ISLOOP].AVG_Courage);
				temp_worklevels.Add(GameMain.instance._partyMan[ISLOOP].Worklevel);
				temp_totalSeconds.Add(GameMain.instance._partyMan[ISLOOP].Seconds);
				
				int Index = GameMain.instance._partyMan[ISLOOP].Index;
				// The wait time is kept only in PlayerPrefs, keyed by the party's Index, and is
				// not part of the request.
				PlayerPrefs.SetFloat("WorkData_Wait_Seconds_" + Index, GameMain.instance._partyMan[ISLOOP].Wait_Seconds);

				// workPos is the position the current party just took in the flat lists. With
				// seven working parties, positions 5 and 6 get new lists here; with two, lists 2
				// to 4 stay empty but are still sent.
				int workPos = temp_states.Count - 1;
				if(workPos >= temp_workIndices.Count)
				{
					temp_workIndices.Add(new List<int>());
				}

				for(int ISLOOP2=0; ISLOOP2<GameMain.instance._partyMan[ISLOOP]._workdata.WholindexList.Count; ISLOOP2++)
				{
					temp_workIndices[workPos].Add(GameMain.instance._partyMan[ISLOOP]._workdata.WholindexList[ISLOOP2]);
				}

			}
		}
		
		MDNetwork.Instance.WebRequestSavePartyWork(temp_states, temp_averageLevels, temp_averageDiligence, temp_averageIntelligence, temp_averagePhysical, temp_averageCourage, temp_worklevels, temp_totalSeconds, temp_workIndices);
	}

	public void Save_DayTime_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - DAYTIME] Save_DayTime_NET()");			
		}
		MDNetwork.Instance.WebRequestSaveDayTimeSeconds(GameMain.instance._daytimeMan.Seconds);
	}

	public void Save_KeyTime_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - KEYTIME] Save_KeyTime_NET()");			
		}
		MDNetwork.Instance.WebRequestSaveKeyTimeSeconds(GameMain.instance._keytimeMan.Seconds);
	}

	public void BanditTime_Save_NET()
	{
		Debug.Log("[NETWORK - BANDIT] BanditTime_Save_NET()");	
		// The bandit location is sent as its enum int along with the timer seconds and the
		// outbreak state.
		MDNetwork.Instance.WebRequestSaveBandit((int)GameMain.instance._banditTimerMan._WhereBandit, GameMain.instance._banditTimerMan.Seconds, instance.BanditOutbreak);
	}

	public void TaxCollectTime_Save_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - TAXCOLLECT] TaxCollectTime_Save_NET()");			
		}
		MDNetwork.Instance.WebRequestSaveTaxCollection(GameMain.instance._collectTaxTimeMan.Seconds, instance.collect_tax_gold);
	}

	public void Save_LastRealDate_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - LASTREALDATE] Save_LastRealDate_NET()");			
		}
		// The booleans go as 1/0 and the chance card set time is split into six int fields, from
		// year down to second.
		MDNetwork.Instance.WebRequestSaveLastRealDate(lastdate, (bSelect_todayChance)?(1):(0), (int)currentChanceCard, 
													  (int)currentChanceCard_Type, (bUse_todayChance)?(1):(0),
													  currentChanceCard_settime.Year, currentChanceCard_settime.Month, currentChanceCard_settime.Day,
													  currentChanceCard_settime.Hour, currentChanceCard_settime.Minute, currentChanceCard_settime.Second
													 );
	}




	public void Save_StackExamNotice_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - STACKEXAM] Save_StackExamNotice_NET()");			
		}
		// The count field is refreshed from the stack, and each notice is split into three
		// parallel lists of whole index, unit ID and seconds.
		Stack_ExamNotice_Count = Stack_ExamNotice.Count;
		
		List<int> temp_idx = new List<int>();
		List<int> temp_unitid = new List<int>();
		List<float> temp_seconds = new List<float>();
		
		for(int i=0 ;i<Stack_ExamNotice_Count ;i++)
		{
			temp_idx.Add(Stack_ExamNotice[i].ExamNotice_WholeIdx);
			temp_unitid.Add((int)Stack_ExamNotice[i].ExamNotice_unitID);
			temp_seconds.Add(Stack_ExamNotice[i].ExamNotice_seconds);
		}

		MDNetwork.Instance.WebRequestSaveStackExamNotice(Stack_ExamNotice_Count, temp_idx, temp_unitid, temp_seconds);
	}

	public void Save_StackWorkDoneNotice_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - STACKWORK] Save_StackWorkDoneNotice_NET()");			
		}
		// Each notice's whole index list is stored only in PlayerPrefs, keyed by the notice's
		// position i. A notice at position 0 with three indices writes a count of 3 under the _0
		// key and values under _0_0, _0_1 and _0_2.
		Stack_WorkDoneNotice_Count = Stack_WorkDoneNotice.Count;
		
		List<int> temp_worklev = new List<int>();
		List<int> temp_partyindex = new List<int>();
		List<int> temp_state = new List<int>();
		List<float> temp_ratio = new List<float>();

		for(int i=0 ;i<Stack_WorkDoneNotice_Count ;i++)
		{
			temp_worklev.Add(Stack_WorkDoneNotice[i].worklev);
			temp_partyindex.Add(Stack_WorkDoneNotice[i].partyindex);
			temp_state.Add((int)Stack_WorkDoneNotice[i].State);
			temp_ratio.Add(Stack_WorkDoneNotice[i]._cool_ratio);

			PlayerPrefs.SetInt("Stack_WorkDoneNotice_WorkIndexCount_" + i, Stack_WorkDoneNotice[i].WholindexList.Count);

			for(int DBIDX=0 ;DBIDX<Stack_WorkDoneNotice[i].WholindexList.Count ;DBIDX++)
			{
				PlayerPrefs.SetInt("Stack_WorkDoneNotice_WorkIndex_" + i + "_" + DBIDX, Stack_WorkDoneNotice[i].WholindexList[DBIDX]);
			}
		}

		MDNetwork.Instance.WebRequestSaveStackWorkDoneNotice(Stack_WorkDoneNotice_Count, temp_worklev, temp_partyindex, temp_state, temp_ratio);
		
		// The stack is cleared after sending, so a second call before new notices arrive sends a
		// count of 0. Stack_WorkDoneNotice_Count keeps the number that was sent.
		Stack_WorkDoneNotice.Clear();
	}

	public void Save_LeftExamNotice_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - EXAMNOTICE] Save_LeftExamNotice_NET()");
		}
		// The exam stack is replaced by the notices still left in NoticeLists and saved through
		// Save_StackExamNotice_NET; without NoticeLists nothing is sent. The stack is not cleared
		// afterwards.
		if(NoticeLists.instance != null)
		{
			Stack_ExamNotice.Clear();
			Stack_ExamNotice = NoticeLists.instance.Get_LeftExamNotice();
			Save_StackExamNotice_NET();
		}
		else
		{
		}
	}
	
	public void Save_UnitComaDatas_NET()
	{
		if (bDebugLogNetwork == true) {
			Debug.Log("[NETWORK - UNITCOMADATA] Save_UnitComaDatas_NET()");			
		}
		List<int> temp_searchPlaceID = new List<int>();
		List<int> temp_rarity = new List<int>();
		
		// The count field is refreshed from the list, and each entry is split into place ID and
		// rarity ints.
		unitComaData_Count = unitComaDatas.Count;
		for(int i=0; i<unitComaData_Count; i++)
		{
			temp_searchPlaceID.Add((int)unitComaDatas[i].searchPlaceID);
			temp_rarity.Add((int)unitComaDatas[i].rarity);
		}
		
		// When there is no day-chance entry, 0 is sent for both its place ID and its rarity.
		if(DayChance_unitComaDatas != null)
		{
			MDNetwork.Instance.WebRequestSaveUnitComaDatas(unitComaData_Count, temp_searchPlaceID, temp_rarity, (int)DayChance_unitComaDatas.searchPlaceID, (int)DayChance_unitComaDatas.rarity);		
		}
		else
		{
			MDNetwork.Instance.WebRequestSaveUnitComaDatas(unitComaData_Count, temp_searchPlaceID, temp_rarity, 0, 0);		
		}
	}
}
