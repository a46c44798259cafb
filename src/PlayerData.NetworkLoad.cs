using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PlayerData : MonoBehaviour
{    
    
    public void Tutorial_Save()
    {
		Debug.Log("[Player Data] Tutorial_Save()");
        // The count field is refreshed from the list before writing, so the stored count always
        // matches the number of indexed keys written below.
        tutorial_doneIdxCount = tutorial_doneIdx.Count;
        PlayerPrefs.SetInt("tutorial_doneIdxCount", tutorial_doneIdxCount);
        // Keys are "Tutorial_doneIdx_0" up to count minus one; an empty list writes only the count
        // of 0.
        for (int idx = 0; idx < tutorial_doneIdxCount; idx++)
        {
            PlayerPrefs.SetInt("Tutorial_doneIdx_" + idx, tutorial_doneIdx[idx]);
        }
        
        // Booleans are stored as ints, 1 for true and 0 for false, because PlayerPrefs has no bool
        // type.
        PlayerPrefs.SetInt("TaxTutorialDone", TaxTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("TeamMateTutorialDone", TeamMateTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("SalaryTutorialDone", SalaryTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("StoreTutorialDone", StoreTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("TraningTutorialDone", TraningTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("LeagueTutorialDone", LeagueTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("MachineTutorialDone", MachineTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("Act1DungeonTutorialDone", Act1DungeonTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("BanditTutorialDone", BanditTutorialDone ? 1 : 0);
        PlayerPrefs.SetInt("StudyTutorialDone", StudyTutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("ExplorTutorialDone", ExplorTutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("FriendTutorialDone", FriendTutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("SummonTutorialDone", SummonTutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_1_TutorialDone", Guardian_1_TutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_2_TutorialDone", Guardian_2_TutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_3_TutorialDone", Guardian_3_TutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_4_TutorialDone", Guardian_4_TutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_5_TutorialDone", Guardian_5_TutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_6_TutorialDone", Guardian_6_TutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_7_TutorialDone", Guardian_7_TutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("Guardian_8_TutorialDone", Guardian_8_TutorialDone ? 1 : 0);
    }

    public void PartyWork_Save()
    {
        // Only party members whose _workdata is non-null are written; the others are skipped
        // entirely, so no keys are touched for them.
        for (int i = 0; i < GameMain.instance._partyMan.Count; i++)
		{
            if (GameMain.instance._partyMan[i]._workdata != null)
            {
                // Keys are suffixed with the member's Index, not the loop position, so a member
                // keeps the same keys even if the order of _partyMan changes.
                int p_index = GameMain.instance._partyMan[i].Index;
                PlayerPrefs.SetInt("WorkData_State_" + p_index, (int)GameMain.instance._partyMan[i].State);
                // AVG_Level is stored as a float, while the other averages are cast to int,
                // dropping any fraction they carry.
                PlayerPrefs.SetFloat("WorkData_AVG_Level_" + p_index, (float)GameMain.instance._partyMan[i].AVG_Level);
                PlayerPrefs.SetInt("WorkData_AVG_Diligence_" + p_index, (int)GameMain.instance._partyMan[i].AVG_Diligence);
                PlayerPrefs.SetInt("WorkData_AVG_Intelligence_" + p_index, (int)GameMain.instance._partyMan[i].AVG_Intelligence);
                PlayerPrefs.SetInt("WorkData_AVG_Physical_" + p_index, (int)GameMain.instance._partyMan[i].AVG_Physical);
                PlayerPrefs.SetInt("WorkData_AVG_Courage_" + p_index, (int)GameMain.instance._partyMan[i].AVG_Courage);
                PlayerPrefs.SetInt("WorkData_AVG_Worklevel_" + p_index, GameMain.instance._partyMan[i].Worklevel);
                PlayerPrefs.SetFloat("WorkData_AVG_Seconds_" + p_index, GameMain.instance._partyMan[i].Seconds);
                PlayerPrefs.SetFloat("WorkData_Wait_Seconds_" + p_index, GameMain.instance._partyMan[i].Wait_Seconds);

                // The list length is written first so the entries
                // "WorkData_WholeIndex_<index>_<n>" can be read back by count.
                PlayerPrefs.SetInt("WorkData_WholeIndexCount_" + p_index, GameMain.instance._partyMan[i]._workdata.WholindexList.Count);
                for (int idx = 0; idx < GameMain.instance._partyMan[i]._workdata.WholindexList.Count; idx++)
                {
                    PlayerPrefs.SetInt("WorkData_WholeIndex_" + p_index + "_" + idx, GameMain.instance._partyMan[i]._workdata.WholindexList[idx]);
                }
            }
        }
        Debug.Log("SaveLocal PartyWork_Save");
    }

    public void DayTime_Save()
    {
        PlayerPrefs.SetFloat("Daytime_Seconds", GameMain.instance._daytimeMan.Seconds);
    }
    public void KeyTime_Save()
    {
        PlayerPrefs.SetFloat("Keytime_Seconds", GameMain.instance._keytimeMan.Seconds);
    }
    public void BanditTime_Save()
    {
        // The bandit location enum is stored as its int value and must be cast back to the same
        // enum on load.
        PlayerPrefs.SetInt("Bandittime_Where", (int)GameMain.instance._banditTimerMan._WhereBandit);
        PlayerPrefs.SetFloat("Bandittime_Seconds", GameMain.instance._banditTimerMan.Seconds);
        PlayerPrefs.SetInt("Bandit_Outbreak", instance.BanditOutbreak ? 1 : 0);
    }
    public void TaxCollectTime_Save()
    {
        PlayerPrefs.SetFloat("CollectTax_Time", GameMain.instance._collectTaxTimeMan.Seconds);
        PlayerPrefs.SetInt("CollectTax_Gold", instance.collect_tax_gold);
    }

    public void lastRealDate_Save()
    {
        // lastdate is written as a string as it stands, with no parsing or checks.
        PlayerPrefs.SetString("lastReal_date", lastdate);
        PlayerPrefs.SetInt("bSelect_todayChance", bSelect_todayChance ? 1 : 0);
        PlayerPrefs.SetInt("currentChanceCard", (int)currentChanceCard);
        PlayerPrefs.SetInt("currentChanceCard_Type", (int)currentChanceCard_Type);
        PlayerPrefs.SetInt("bUse_todayChance", bUse_todayChance ? 1 : 0);

        // The set time is split into six int keys, one per component, so it can be rebuilt without
        // any string parsing.
        PlayerPrefs.SetInt("currentChanceCard_settime_Year", currentChanceCard_settime.Year);
        PlayerPrefs.SetInt("currentChanceCard_settime_Month", currentChanceCard_settime.Month);
        PlayerPrefs.SetInt("currentChanceCard_settime_Day", currentChanceCard_settime.Day);
        PlayerPrefs.SetInt("currentChanceCard_settime_Hour", currentChanceCard_settime.Hour);
        PlayerPrefs.SetInt("currentChanceCard_settime_Minute", currentChanceCard_settime.Minute);
        PlayerPrefs.SetInt("currentChanceCard_settime_Second", currentChanceCard_settime.Second);
        // Besides saving, this refreshes the display string; the year is padded to four digits and
        // the other parts to two, so month 3 and minute 7 appear as "03" and "07".
        currentChanceCard_settime_str = string.Format("{0:0000}/{1:00}/{2:00}. {3:00}:{4:00}:{5:00}", currentChanceCard_settime.Year, currentChanceCard_settime.Month, currentChanceCard_settime.Day, currentChanceCard_settime.Hour, currentChanceCard_settime.Minute, currentChanceCard_settime.Second);
	}

	public void Stack_ExamNotice_Save()
	{
		// The count is taken from the list at call time, so the notices must already be in
		// Stack_ExamNotice before this runs, as LeftExamNotice_Save arranges.
		Stack_ExamNotice_Count = Stack_ExamNotice.Count;
		PlayerPrefs.SetInt("Stack_ExamNotice_Count", Stack_ExamNotice_Count);
		for (int i = 0; i < Stack_ExamNotice_Count; i++)
		{
			// Each notice takes three keys with the same index i: its whole index, its unit ID as
			// an int, and its remaining seconds as a float.
			PlayerPrefs.SetInt("Stack_ExamNotice_WholeIdx_" + i, Stack_ExamNotice[i].ExamNotice_WholeIdx);
			PlayerPrefs.SetInt("Stack_ExamNotice_UnitID_" + i,(int) Stack_ExamNotice[i].ExamNotice_unitID);
			PlayerPrefs.SetFloat("Stack_ExamNotice_Seconds_" + i, Stack_ExamNotice[i].ExamNotice_seconds);
		}

	}

	public void Stack_WorkDoneNotice_Save()
	{
		Stack_WorkDoneNotice_Count = Stack_WorkDoneNotice.Count;
		PlayerPrefs.SetInt("Stack_WorkDoneNotice_Count", Stack_WorkDoneNotice_Count);
		for (int i = 0; i < Stack_WorkDoneNotice_Count; i++)
		{
			PlayerPrefs.SetInt("Stack_WorkDoneNotice_worklev_" + i, Stack_WorkDoneNotice[i].worklev);
			PlayerPrefs.SetInt("Stack_WorkDoneNotice_partyidx_" + i, Stack_WorkDoneNotice[i].partyindex);
			// The enum field is written under the key spelled "paryState", and a loader must use
			// exactly that spelling.
			PlayerPrefs.SetInt("Stack_WorkDoneNotice_paryState_" + i,(int)Stack_WorkDoneNotice[i].State);
			PlayerPrefs.SetFloat("Stack_WorkDoneNotice_coolratio_" + i, Stack_WorkDoneNotice[i]._cool_ratio);

			// Every notice also stores its own index-list length, so the inner keys are
			// "Stack_WorkDoneNotice_WorkIndex_<i>_<idx>".
			PlayerPrefs.SetInt("Stack_WorkDoneNotice_WorkIndexCount_" + i, Stack_WorkDoneNotice[i].WholindexList.Count);

			for (int idx = 0; idx < Stack_WorkDoneNotice[i].WholindexList.Count; idx++)
			{
				PlayerPrefs.SetInt("Stack_WorkDoneNotice_WorkIndex_" + i + "_" + idx, Stack_WorkDoneNotice[i].WholindexList[idx]);
			}
		}

	}

	public void Left_WorkDoneNotice_Save()
	{
		// With no NoticeLists instance, nothing happens and Stack_WorkDoneNotice keeps whatever it
		// held before.
		if (NoticeLists.instance != null)
		{
			// The current list is emptied before the field is pointed at the list returned by
			// NoticeLists, and the save then works on that new list.
			Stack_WorkDoneNotice.Clear();
			Stack_WorkDoneNotice = NoticeLists.instance.Get_LeftWorkDoneNotice();
			// Only one store is written per call: the server when bNetworkPlayerData is set,
			// otherwise PlayerPrefs.
			if (GameMain.instance.bNetworkPlayerData)
			{
				instance.Save_StackWorkDoneNotice_NET();
			}
			else
			{
				Stack_WorkDoneNotice_Save();
			}


		}

	}

	public void LeftExamNotice_Save()
	{
		if (NoticeLists.instance != null)
		{
			// Same flow as the work-done notices: replace the stack with NoticeLists' leftover
			// exam notices, then save to the network or locally.
			Stack_ExamNotice.Clear();
			Stack_ExamNotice = NoticeLists.instance.Get_LeftExamNotice();
			if (GameMain.instance.bNetworkPlayerData)
			{
				instance.Save_StackExamNotice_NET();
			}
			else
			{
				Stack_ExamNotice_Save();
			}
		}
	}

	public void Stack_TutorialNotice_Save()
	{
		Debug.Log("Stack_TutorialNotice_Save");
		// Clearing first means that without a NoticeLists instance the count written is 0, which
		// wipes the saved notice count.
		Stack_TutorialNotice.Clear();

		if (NoticeLists.instance != null)
		{
			Stack_TutorialNotice = NoticeLists.instance.Get_LeftQuestNotice();
		}
		

		Stack_TutorialNotice_Count = Stack_TutorialNotice.Count;
		PlayerPrefs.SetInt("Stack_TutorialNotice_Count", Stack_TutorialNotice_Count);

		for (int i = 0; i < Stack_TutorialNotice_Count; i++)
		{
			// Only the notice ID is kept, stored as an int.
			PlayerPrefs.SetInt("Stack_TutorialNotice_ID_" + i, (int)Stack_TutorialNotice[i].ID);
		}
		// The list is emptied again after writing, so these notices stay only in PlayerPrefs and
		// not in memory.
		Stack_TutorialNotice.Clear();
	}

	public void LeftTutorialNotice_Save()
	{
		// Unlike Stack_TutorialNotice_Save, nothing at all is saved when NoticeLists is absent.
		if (NoticeLists.instance != null)
		{
			if (GameMain.instance.bNetworkPlayerData)
			{
				Save_TutorialNotice_NET();
			}
			else
			{
				Stack_TutorialNotice_Save();
			}

		}

	}

	public void unitComaDatas_Save()
	{
		// Each coma entry stores its search place and rarity as ints under the same index i.
		unitComaData_Count = unitComaDatas.Count;
		PlayerPrefs.SetInt("unitComaData_Count", unitComaData_Count);
		for (int i = 0; i < unitComaData_Count; i++)
		{
			PlayerPrefs.SetInt("unitComaData_searchPlaceID_" + i,(int) unitComaDatas[i].searchPlaceID);
			PlayerPrefs.SetInt("unitComaData_rarity_" + i, (int)unitComaDatas[i].rarity);			
		}

		// The day-chance entry is a single optional record; when it is null its keys are left as
		// they were.
		if(DayChance_unitComaDatas != null)
		{
			PlayerPrefs.SetInt("DayChance_unitComaDatas_searchPlaceID", (int)DayChance_unitComaDatas.searchPlaceID);
			PlayerPrefs.SetInt("DayChance_unitComaDatas_rarity", (int)DayChance_unitComaDatas.rarity);
		}
	}

	public void StageState_Save()
	{
		// Invasion stages are nested three levels deep: stage i, party member j, item k, giving
		// keys such as "InvasionStage_party_0_1_item_2_id".
		InvasionStage_Count = InvasionStage_List.Count;
		PlayerPrefs.SetInt("InvasionStage_Count", InvasionStage_Count);

		for (int i = 0; i < InvasionStage_Count; i++)
		{
			PlayerPrefs.SetInt("InvasionStage_ID_" + i, (int)InvasionStage_List[i].stageID);
			PlayerPrefs.SetString("InvasionStage_AttackName_" + i, InvasionStage_List[i].AttackerName);
			
			PlayerPrefs.SetFloat("InvasionStage_seconds_" + i, InvasionStage_List[i].Seconds);
			PlayerPrefs.SetFloat("InvasionStage_deltaseconds_" + i, InvasionStage_List[i].Deltaseconds);

			// Each level stores its own count before its entries, so a loader reads party count,
			// then per member the item count, in the same order.
			PlayerPrefs.SetInt("InvasionStage_partyCount_" + i, InvasionStage_List[i].party.Count);

			for(int j=0; j < InvasionStage_List[i].party.Count; j++)
			{
				PlayerPrefs.SetInt("InvasionStage_party_" + i + "_" + j + "_ID", (int)InvasionStage_List[i].party[j].unitID);
				PlayerPrefs.SetString("InvasionStage_party_" + i + "_" + j + "_name", InvasionStage_List[i].party[j].Name);
				PlayerPrefs.SetInt("InvasionStage_party_" + i + "_" + j + "_lev", InvasionStage_List[i].party[j].lev);
				PlayerPrefs.SetInt("InvasionStage_party_" + i + "_" + j + "_idx", InvasionStage_List[i].party[j].idx);

				// Base stats and their add-on parts are saved separately, so the bonus can be
				// rebuilt apart from the base value.
				PlayerPrefs.SetFloat("InvasionStage_party_" + i + "_" + j + "_vital", InvasionStage_List[i].party[j].VITAL);
				PlayerPrefs.SetFloat("InvasionStage_party_" + i + "_" + j + "_vital_add", InvasionStage_List[i].party[j].VITAL_ADD);
				PlayerPrefs.SetFloat("InvasionStage_party_" + i + "_" + j + "_atk", InvasionStage_List[i].party[j].ATK);
				PlayerPrefs.SetFloat("InvasionStage_party_" + i + "_" + j + "_atk_add", InvasionStage_List[i].party[j].ATK_ADD);
				PlayerPrefs.SetFloat("InvasionStage_party_" + i + "_" + j + "_def", InvasionStage_List[i].party[j].DEF);
				PlayerPrefs.SetFloat("InvasionStage_party_" + i + "_" + j + "_def_add", InvasionStage_List[i].party[j].DEF_ADD);

				PlayerPrefs.SetInt("InvasionStage_party_" + i + "_" + j + "_itemCount", InvasionStage_List[i].party[j].heroinven.item.Count);

				for(int k=0; k < InvasionStage_List[i].party[j].heroinven.item.Count; k++)
				{
					PlayerPrefs.SetInt("InvasionStage_party_" + i + "_" + j + "_item_" + k + "_id", (int)InvasionStage_List[i].party[j].heroinven.item[k].itemID);
					PlayerPrefs.SetInt("InvasionStage_party_" + i + "_" + j + "_item_" + k + "_star", (int)InvasionStage_List[i].party[j].heroinven.item[k].star);
					PlayerPrefs.SetInt("InvasionStage_party_" + i + "_" + j + "_item_" + k + "_idx", InvasionStage_List[i].party[j].heroinven.item[k].idx);
				}
			}

			PlayerPrefs.SetInt("InvasionStage_PartyGuardianID_" + i, (int)InvasionStage_List[i].PartyGuardianID);
			PlayerPrefs.SetInt("InvasionStage_PartyGuardianLev_" + i, InvasionStage_List[i].PartyGuardian_Lev);


			// League items of the opponent are stored per stage with their ID and level under
			// "<i>_<j>" suffixes.
			PlayerPrefs.SetInt("InvasionStage_LeagueItemCount_" + i, InvasionStage_List[i].oppLeagueItem.Count);
			for (int j = 0; j < InvasionStage_List[i].oppLeagueItem.Count; j++)
			{
				PlayerPrefs.SetInt("InvasionStage_LeagueItemID_" + i + "_" + j, (int)InvasionStage_List[i].oppLeagueItem[j].leagueitemID);
				PlayerPrefs.SetInt("InvasionStage_LeagueItemLev_" + i + "_" + j, InvasionStage_List[i].oppLeagueItem[j].lev);
			}
		}

		// StageCurrentHP is saved by position only, so index 0 here must line up with stage 0
		// wherever the list is rebuilt.
		StageCount = StageCurrentHP.Count;
		PlayerPrefs.SetInt("StageCount", StageCount);
		for (int i = 0; i < StageCount; i++)
		{
			PlayerPrefs.SetFloat("StageCurrentHP_" + i, StageCurrentHP[i]);
		}

		
		RestoreStage_Count = RestoreStage_List.Count;
		PlayerPrefs.SetInt("RestoreStage_Count", RestoreStage_Count);

		for (int i = 0; i < RestoreStage_Count; i++)
		{
			PlayerPrefs.SetInt("RestoreStage_ID_" + i, (int)RestoreStage_List[i].stageID);

			// Restore stages keep both Seconds and Deltaseconds under separate keys.
			PlayerPrefs.SetFloat("RestoreStage_restore_seconds_" + i, RestoreStage_List[i].Seconds);
            PlayerPrefs.SetFloat("RestoreStage_deltaseconds_" + i, RestoreStage_List[i].Deltaseconds);
        }

        AutoRestoreStage_Count = AutoRestoreStage_List.Count;
        PlayerPrefs.SetInt("AutoRestoreStage_Count", AutoRestoreStage_Count);

        for (int i = 0; i < AutoRestoreStage_Count; i++)
        {
            PlayerPrefs.SetInt("AutoRestoreStage_ID_" + i, (int)AutoRestoreStage_List[i].stageID);

            // Auto-restore stages save only Deltaseconds, under a key named "_seconds".
            PlayerPrefs.SetFloat("AutoRestoreStage_seconds_" + i, AutoRestoreStage_List[i].Deltaseconds);
        }

    }

    public void Str_Win_Save()
    {
    }

    public void Save_One_Achivement(AchivementID _achivementID)
    {
        if (achivementDB != null)
        {
            // Achivement_value is indexed by the enum value minus one, so ID 1 reads slot 0 and ID
            // 5 reads slot 4.
            int achivement_value = Achivement_value[(int)_achivementID - 1];

            // The enum's name is used as the key prefix, so renaming an AchivementID member
            // changes its saved keys.
            PlayerPrefs.SetInt(_achivementID.ToString() + "_value", achivement_value);

            AchivementIsRewardData ach_isReward = instance.GetAchivementIsRewardData(_achivementID);
            // One flag is saved per milestone, as "<name>_isrewards_<i>" with 1 for rewarded and 0
            // otherwise.
            int achivementRewrardList_Count = ach_isReward.milestone_isrewards.Count;

            for (int i = 0; i < achivementRewrardList_Count; i++)
            {
                int isReward = ach_isReward.milestone_isrewards[i] ? 1 : 0;
                PlayerPrefs.SetInt(_achivementID.ToString() + "_isrewards_" + i.ToString(), isReward);
            }
        }
    }

    public void Save_Achivement()
    {
        if (achivementDB != null)
        {
            // The loop runs for i from 0 to Count minus 2 and maps i to ID i + 1; with 10 entries
            // in the DB it writes IDs 1 through 9.
            int idx_length = achivementDB.list_AchivementDatas.Count - 1;
            for (int i = 0; i < idx_length; i++)
            {
                int achivement_value = Achivement_value[i];

                PlayerPrefs.SetInt(((AchivementID)( i + 1)).ToString() + "_value", achivement_value);
                
                // Reads the same data as Save_One_Achivement, so both methods produce identical
                // keys for a given ID.
                AchivementIsRewardData ach_isReward = instance.GetAchivementIsRewardData((AchivementID)(i + 1));
                int achivementRewrardList_Count = ach_isReward.milestone_isrewards.Count;

                for(int j=0; j < achivementRewrardList_Count; j++)
                {
                    int isReward = ach_isReward.milestone_isrewards[j] ? 1 : 0;
                    PlayerPrefs.SetInt(((AchivementID)(i + 1)).ToString() + "_isrewards_" + j.ToString(), isReward);
                }
                
            }
        }
    }

    // 네트워크 버젼 로드
    public void Load_NET()
    {
        // All requests are issued one after another in this method; results arrive later through
        // the LoadPass methods and callbacks, and each sets its own Done flag, so callers should
        // wait on those flags rather than on this call returning.
        Load_BuildConfig_NET();
        Load_BuildInfo_NET();
        // Option and collection data are loaded by their non-network loaders even on the network
        // path.
        Load_Option();
        Load_Collection();
        Load_CampaignData_NET();
        Load_WholeIdx_NET();
        Load_StackWorkDoneNotice_NET();
        Load_GuardianEXP_NET();
        Load_InitHaveSlot_NET();
        Load_ReadySlot_NET();
        Load_HaveSlot_NET();
        Load_HaveInventory_NET();
        Load_StackRewardItem_NET();
        Load_PartySlot_NET();
        Load_GetStorSlot_NET();
        Load_Essence_NET();
        Load_TreasureMap_NET();
        Load_Tutorial_NET();
        Load_TutorialNotice_NET();
        Load_GetRestoreServerTime_NET();
        Load_StageState_NET();
        Load_UnitComaDatas_NET();
        Load_DayTime_NET();
        Load_BanditTime_NET();
        TaxCollectTime_Load_NET();
        Load_Key_NET();
        Load_KeyTime_NET();
        Load_Gold_NET();
        Load_Stack_ExamNotice_NET();
        Load_Coupon_NET();
        Load_LastRealDate_NET();
        Load_MyLeagueItem_NET();
        Load_Achievements_NET();
        LoadPartyWorkServerTime_NET();
        Load_PartyWork_NET();
        Load_HonorPoint_NET();
        Load_StageInfo_NET();
        Load_StarPigInfo_NET();
        LoadTimeEventCheck();
        Load_PurchaseRefresh();
    }
    public void LoadTimeEventCheck()
    {
        // Only sends the request; any reply is handled inside MDNetwork.
        Singleton<MDNetwork>.Instance.WebRequestTimeEventCheck();
    }
    // 구글 결재 성공 후 미지급 건이 있는경우 전송.
    public void Load_PurchaseRefresh()
    {
        // The three receipt parts are stored under keys prefixed with the player name, and the
        // resend runs only when all three exist.
        if(PlayerPrefs.HasKey(instance.Playername + "localReciept_productID") &&
            PlayerPrefs.HasKey(instance.Playername + "localReciept_signature") &&
            PlayerPrefs.HasKey(instance.Playername + "localReciept_originalJson"))
        {
            // Turns text into Base64 of its UTF-8 bytes; for example "ab" becomes bytes 0x61 0x62
            // and then "YWI=".
            Func<string, string> encode = e =>
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(e);
                return System.Convert.ToBase64String(bytes);
            };
            Debug.Log("Access Load_PurchaseRefresh()!");
            var productId = PlayerPrefs.GetString(instance.Playername + "localReciept_productID");
            var signature = PlayerPrefs.GetString(instance.Playername + "localReciept_signature");
            var originalJson = PlayerPrefs.GetString(instance.Playername + "localReciept_originalJson");
            // The stored product ID is mapped to a store item ID before sending, and only the
            // original JSON is Base64-encoded; the signature is sent as stored.
            Singleton<MDNetwork>.Instance.WebRequestGooglePurchaseReciept(instance.Playername,
                StoreManager.instance.GoogleProductIdToStoreItemID(productId),
                signature, encode(originalJson), "google");
        }
    }

    public void Load_TimeEvent()
    {
        Singleton<MDNetwork>.Instance.WebRequestTimeEvent();     
    }

    public void Load_StarPigInfo_NET()
    {
        Singleton<MDNetwork>.Instance.WebRequestStarPigInfoLoad(instance.Playername);
    }

    // Stage Info
    public void Load_StageInfo_NET()
    {
        // Requests stage info with the fixed arguments 1 and Difficulty.easy whatever the current
        // campaign state is.
        Singleton<MDNetwork>.Instance.WebRequestStageinfo(1, Difficulty.easy);
    }

    //BuildInfo
    public void Load_BuildInfo_NET()
    {
        if (bDebugLogNetwork)
        {
            Debug.Log("[NETWORK - BuildInfo] - Load_BuildConfig_NET");
        }        
        Singleton<MDNetwork>.Instance.WebRequestGET_BuildHarvestTimer(instance.Playername);
        // The callback is set right after the request call, and when it fires
        // Load_BuildingInfomation stores the returned lists.
        Singleton<MDNetwork>.Instance.CallbackBuildingInfomation = Load_BuildingInfomation;
    }

    public void Load_BuildingInfomation(List<int> _buildingLevel, List<long> _upgradeTimer, List<long> _harvestTimer)
    {
        // The lists are stored by reference, not copied, so later changes to them by the caller
        // show up in these fields.
        m_GSbuildingLevel = _buildingLevel;
        m_GSbuildingTimer = _upgradeTimer;
        m_GSharvestTimer = _harvestTimer;
    }
    //BuildConfig
    public void Load_BuildConfig_NET()
    {
        if (bDebugLogNetwork)
        {
            Debug.Log("[NETWORK - BuildConfig] - Load_BuildConfig_NET");
        }
        Singleton<MDNetwork>.Instance.WebRequestGET_BuildingConfig(instance.Playername);
        // Registers Load_BuildingConfig so the configuration reply is copied into the m_GS fields.
        Singleton<MDNetwork>.Instance.CallbackBuildConfiguration = Load_BuildingConfig;
    }
    public void Load_BuildingConfig(List<int> _buildTimeList, List<int> _buildCostList, int _keyTime, List<int> _keyList, int _essenceTime, List<int> _essenceList, int _honorTime, List<int> _honorList, List<int> _trainList, int _itemTime, List<string> _itemList, List<int> _invasionList, List<int> _starList, List<int> _normalBuildTimeList, List<int> _normalBuildCostList, List<int> _normalTaxRateList)
    {
        // Every server value is assigned as it arrives, with no checks on list lengths or values.
        m_GSbuildTimeList = _buildTimeList;
        m_GSbuildCostList = _buildCostList;
        m_GSkeyTime = _keyTime;
        m_GSbuildKeyList = _keyList;
        m_GSessenceTime = _essenceTime;
        m_GSessenceList = _essenceList;
        m_GShonorTime = _honorTime;
        m_GShonorList = _honorList;
        m_GStrainList = _trainList;
        m_GSitemTime = _itemTime;
        m_GSitemList = _itemList;
        m_GSinvasionList = _invasionList;
        m_GSstarList = _starList;
        m_GSnormalBuildTimeList = _normalBuildTimeList;
        m_GSnormalBuildCostList = _normalBuildCostList;
        m_GSnormalTaxRateList = _normalTaxRateList;
    }


    private void Load_HonorPoint_NET()
    {
        Singleton<MDNetwork>.Instance.WebRequestHonorLoad();
    }

    // Load StartLoadNET
    private void LoadAuthData_NET()
    {
        // Runs only until the start load is marked done, so stored credentials are read from
        // PlayerPrefs once.
        if (!Load_StartLoadNET_Done)
        {
			// Name and password are kept in PlayerPrefs as Base64 of UTF-8 text and are decoded
			// back here.
			Playername = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString("Playername", string.Empty)));
			Playerpassword = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString("Playerpassword", string.Empty)));
            AccountGUID = PlayerPrefs.GetString("account_guid");
            // The saved session token is handed straight to MDNetwork so later requests can use
            // it.
            Singleton<MDNetwork>.Instance.SESSION_TOKEN = PlayerPrefs.GetString("sessionToken");            
        }
    }

	// Coupon Count
	private void Load_Coupon_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - COUPON] - Load_Coupon_NET");
		}
		Singleton<MDNetwork>.Instance.WebRequestCouponLoad();
	}
	private void Coupon_LoadPass(
		int _bigtalismanCount, 
		int _KnightSupportCount, 
		int _HeroSupportCount
		)
	{
		bigtalismanCount         = _bigtalismanCount;
		KnightSupportCount = _KnightSupportCount;
		HeroSupportCount = _HeroSupportCount;
	
		// The Done flag is raised only after all three counts are stored, so a reader that sees it
		// true also sees the new counts.
		Load_Coupon_Done = true;
	}

    // Load CurrnetStage;
    private void Load_CampaignData_NET()
    {
        if (bDebugLogNetwork)
        {
            Debug.Log("[NETWORK - CAMPAIGN] - Load_CampaignData_NET");
        }
        Singleton<MDNetwork>.Instance.WebRequestGetCampaignData();
    }

    // Restore Time;
    private void Load_GetRestoreServerTime_NET()
    {
        Singleton<MDNetwork>.Instance.WebRequestGetRecoverTimer(instance.Playername);
    }

    public void Load_CampaignData_NET_ForDifficultyChange()
    {
        // Sends the same campaign request as Load_CampaignData_NET but without the debug log, so
        // that data can be fetched again after a difficulty change.
        Singleton<MDNetwork>.Instance.WebRequestGetCampaignData();
    }

    private void CampaignData_LoadPass(int _currentStageidx, int _currentDungeonidx)
    {
        // Stage and dungeon indices are both stored before the Done flag is raised.
        currentStageidx = _currentStageidx;
        currentDungeonidx = _currentDungeonidx;

        Load_CampaignData_Done = true;
    }

    // WholeIdx
    private void Load_WholeIdx_NET()
    {
        if (bDebugLogNetwork)
        {
            Debug.Log("[NETWORK - WHOLEIDX] - Load_WholeIdx_NET");
        }
        Singleton<MDNetwork>.Instance.WebRequestGetWholeIdx();
    }

    private void WholeIdx_LoadPass(int _wholeIdx)
    {
        WholeUnitIdx = _wholeIdx;

        Load_WholeUnitIdx_Done = true;
    }

    // InitHaveSlot
    private void Load_InitHaveSlot_NET()
    {
        if (bDebugLogNetwork)
        {
            Debug.Log("[NETWORK - INITHAVESLOT] - Load_InitHaveSlot_NET");
        }
        Singleton<MDNetwork>.Instance.WebRequestGetInitHaveSlot();
    }

    private void InitHaveSlot_LoadPass(int _initHaveSlot)
    {
        // Only 0 and 1 are mapped; any other value leaves initHaveSlot unchanged, yet the Done
        // flag is still raised.
        if(_initHaveSlot == 0)
        {
            initHaveSlot = false;
        }
        else if (_initHaveSlot == 1)
        {
            initHaveSlot = true;
        }        

        Load_InitHaveSlot_Done = true;
    }


    //PVPData
    public void Load_MyPvPData_NET()
    {
        if (bDebugLogNetwork)
        {
            Debug.Log("[NETWORK - PVP] - Load_MyPvPData_NET");
        }
        Singleton<MDNetwork>.Instance.WebRequestGetMyPVPData();
    }

    private void MyPVPData_LoadPass(string name,
                                        int gamesPlayed,
                                        int wins,
                                        int loses,
                                        float winRatio,
                                        float eloRating,
                                        float highRating,
                                        int rank,
                                        int tier,
                                        int lastLoginTier,
                                        int lastTier,
                                        LeagueTitle title,
                                        int dailyWins,
                                        int winStreak)
    {
        // Only some of the received values are stored; the others passed in are not kept by this
        // method.
        PVPwin = wins;
        PVPlose = loses;

        // The previous elo and rank are saved before being overwritten, so Prevelo and PrevRank
        // always hold the values from before this reply; reordering these lines would lose them.
        Prevelo = elo;
        elo = eloRating;
        highestelo = highRating;
        PrevRank = ranking;
        ranking = rank;
        PVPtier = tier;
        PVPlastLoginTier = lastLoginTier;
        PVPlastTier = lastTier;
        PVPtitle = title;
        straight_win_Count = winStreak;
        day_win_Count = dailyWins;
        // The last-login-tier callback on MDNetwork is invoked only when it has been set.
        if (Singleton<MDNetwork>.Instance.MyLastLoginTier_LoadPass != null)
        {
            Singleton<MDNetwork>.Instance.MyLastLoginTier_LoadPass();
        }

        // The menu object is looked up by name, and the rank check runs only while that object is
        // in the scene.
        GameObject main = GameObject.Find("01 - Menu");
        if (main != null)
        {
            Main m = main.GetComponent<Main>();
            m.Check_MyCurrentRank((LeagueTier) tier, rank);
        }
    }
}
