/*
 * Loads saved game state from PlayerPrefs into the PlayerData singleton and the managers on
 * GameMain.instance, and writes player, party, unit, option and currency state back. Lists are
 * stored as a count key plus one key per entry, with the entry index (and sometimes a second
 * index) appended to the key name. A loader therefore reads the count first and then each indexed
 * key, falling back to a default when a key is missing. Keys prefixed with Playername keep data
 * apart per player, while unprefixed keys are shared on the device. Booleans are stored as 1 or 0,
 * enums as their int values, and several names as Base64 of their UTF-8 bytes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public partial class PlayerData : MonoBehaviour
{
    /// <summary>
    /// Restores each party's work state from keys suffixed with the party's Index, not the loop
    /// position i, so the keys stay tied to the party however _partyMan is ordered. Parties whose
    /// _workdata is null are skipped and keep their current values. Rebuild_PartySlot runs once,
    /// after every party has been updated.
    /// </summary>
    public void PartyWork_Load()
    {
        for (int i = 0; i < GameMain.instance._partyMan.Count; i++)
        {
            if (GameMain.instance._partyMan[i]._workdata != null)
            {
                int partyidx = GameMain.instance._partyMan[i].Index;
                
                // Enums are cast straight from the stored ints, so a missing key gives the enum
                // value 0.
                GameMain.instance._partyMan[i].State = (PartyState)PlayerPrefs.GetInt("WorkData_State_" + partyidx, 0);
                GameMain.instance._partyMan[i].AVG_Level = PlayerPrefs.GetFloat("WorkData_AVG_Level_" + partyidx, 0f);
                GameMain.instance._partyMan[i].AVG_Diligence = (Diligence)PlayerPrefs.GetInt("WorkData_AVG_Diligence_" + partyidx, 0);
                GameMain.instance._partyMan[i].AVG_Intelligence = (Intelligence)PlayerPrefs.GetInt("WorkData_AVG_Intelligence_" + partyidx, 0);
                GameMain.instance._partyMan[i].AVG_Physical = (Physical)PlayerPrefs.GetInt("WorkData_AVG_Physical_" + partyidx, 0);
                GameMain.instance._partyMan[i].AVG_Courage = (Courage)PlayerPrefs.GetInt("WorkData_AVG_Courage_" + partyidx, 0);
                GameMain.instance._partyMan[i].Worklevel = PlayerPrefs.GetInt("WorkData_AVG_Worklevel_" + partyidx, 0);
                GameMain.instance._partyMan[i].Seconds = PlayerPrefs.GetFloat("WorkData_AVG_Seconds_" + partyidx, 0f);
                GameMain.instance._partyMan[i].Wait_Seconds = PlayerPrefs.GetFloat("WorkData_Wait_Seconds_" + partyidx, 0f);
                // The count is read before the entries. For a party with Index 2 and a stored
                // count of 3, the keys WorkData_WholeIndex_2_0, WorkData_WholeIndex_2_1 and
                // WorkData_WholeIndex_2_2 are read.
                int worklistcount = PlayerPrefs.GetInt("WorkData_WholeIndexCount_" + partyidx, 0);
                // Clearing first stops a second load from appending to the entries already in
                // memory.
                GameMain.instance._partyMan[i]._workdata.WholindexList.Clear();
                for (int j = 0; j < worklistcount; j++)
                {
                    // A missing entry key adds -1 to the list rather than skipping the position,
                    // so the list length always equals the stored count.
                    GameMain.instance._partyMan[i]._workdata.WholindexList.Add(PlayerPrefs.GetInt("WorkData_WholeIndex_" + partyidx + "_" + j, -1));
                }
            }
        }
        PlayerData.instance.Rebuild_PartySlot();
    }

    public void DayTime_Load()
    {
        // With no saved value the day timer starts at 0 seconds.
        GameMain.instance._daytimeMan.Seconds = PlayerPrefs.GetFloat("Daytime_Seconds", 0f);
    }

    public void KeyTime_Load()
    {
        // With no saved value the key timer starts at 0 seconds.
        GameMain.instance._keytimeMan.Seconds = PlayerPrefs.GetFloat("Keytime_Seconds", 0f);
    }

    public void BanditTime_Load()
    {
        // A missing location gives DungeonID.None. A missing timer gives 300 seconds rather than
        // 0, so a fresh save starts the bandit timer at 300.
        GameMain.instance._banditTimerMan._WhereBandit = (DungeonID)PlayerPrefs.GetInt("Bandittime_Where", (int)DungeonID.None);
        GameMain.instance._banditTimerMan.Seconds = PlayerPrefs.GetFloat("Bandittime_Seconds", 300f);
        // Only a stored 1 counts as true; any other value, including a missing key, gives false.
        PlayerData.instance.BanditOutbreak = (PlayerPrefs.GetInt("Bandit_Outbreak", 0) == 1) ? true : false;
    }

    public void TaxCollectTime_Load()
    {
    }

    /// <summary>
    /// Restores the daily chance-card state: whether today's card was picked and used, which card
    /// it is, how it applies, and when it was set.
    /// </summary>
    public void lastRealDate_Load()
    {
        lastdate = PlayerPrefs.GetString("lastReal_date", "19990101");
        bSelect_todayChance = (PlayerPrefs.GetInt("bSelect_todayChance", 0) == 1) ? true : false;
        currentChanceCard = (ChanceCard)PlayerPrefs.GetInt("currentChanceCard", (int)ChanceCard.none);
        currentChanceCard_Type = (ChanceCardType)PlayerPrefs.GetInt("currentChanceCard_Type", (int)ChanceCardType.NowApply);
        bUse_todayChance = (PlayerPrefs.GetInt("bUse_todayChance", 0) == 1) ? true : false;

        // The six time parts are read separately and rebuilt with the DateTime constructor. That
        // constructor throws ArgumentOutOfRangeException if a stored part is out of range, for
        // example a month of 13 or a day of 31 in a 30-day month.
        currentChanceCard_settime = new System.DateTime
        (
            PlayerPrefs.GetInt("currentChanceCard_settime_Year", 1999),
            PlayerPrefs.GetInt("currentChanceCard_settime_Month", 1),
            PlayerPrefs.GetInt("currentChanceCard_settime_Day", 1),
            PlayerPrefs.GetInt("currentChanceCard_settime_Hour", 0),
            PlayerPrefs.GetInt("currentChanceCard_settime_Minute", 0),
            PlayerPrefs.GetInt("currentChanceCard_settime_Second", 0)
        );

        // The display string pads the year to four digits and every other part to two, so a set
        // time of 7:05:09 shows its clock part as 07:05:09.
        currentChanceCard_settime_str = string.Format("{0:0000}/{1:00}/{2:00}. {3:00}:{4:00}:{5:00}",
                                                       currentChanceCard_settime.Year,
                                                       currentChanceCard_settime.Month,
                                                       currentChanceCard_settime.Day,
                                                       currentChanceCard_settime.Hour,
                                                       currentChanceCard_settime.Minute,
                                                       currentChanceCard_settime.Second);
    }

    public void Stack_ExamNotice_Load()
    {
        // The fallback is the current Stack_ExamNotice_Count, so with no saved key the in-memory
        // count is kept. The list is still cleared and rebuilt with that many notices, each read
        // from default-valued keys.
        Stack_ExamNotice_Count = PlayerPrefs.GetInt("Stack_ExamNotice_Count", Stack_ExamNotice_Count);
        Stack_ExamNotice.Clear();
        
        for (int i = 0; i < Stack_ExamNotice_Count; i++)
        {
            Notice tempnotice = new Notice(NoticeType.ExamTimer);

            // A missing WholeIdx key gives -1 and a missing UnitID key gives UnitID.None. The
            // remaining seconds are set on the notice afterwards, defaulting to 0.
            tempnotice.Set_Load_ExamNotice(PlayerPrefs.GetInt("Stack_ExamNotice_WholeIdx_" + i, -1),
                                           (UnitID)PlayerPrefs.GetInt("Stack_ExamNotice_UnitID_" + i, (int)UnitID.None));
            tempnotice.ExamNotice_seconds = PlayerPrefs.GetFloat("Stack_ExamNotice_Seconds_" + i, 0f);

            Stack_ExamNotice.Add(tempnotice);
        }

        // With no stacked exam notices, NoticeListManagerMain is asked to check for units able to
        // take an exam. The null check lets this load run before that manager exists.
        if (Stack_ExamNotice_Count == 0)
        {
            if (NoticeListManagerMain.instance != null)
            {
                NoticeListManagerMain.instance.Check_AbleExamUnit();
            }
        }
    }

    public void Stack_WorkDoneNotice_Load()
    {
        // Unlike the exam loader, a missing count gives 0 here, which leaves the list empty.
        Stack_WorkDoneNotice_Count = PlayerPrefs.GetInt("Stack_WorkDoneNotice_Count", 0);
        Stack_WorkDoneNotice.Clear();

        for (int i = 0; i < Stack_WorkDoneNotice_Count; i++)
        {
            Notice tempnotice = new Notice(NoticeType.PartyWorkDone);

            // A new list is built for every notice, so no two notices share one WholeIndexList.
            List<int> WholeIndexList = new List<int>();
            WholeIndexList.Clear();
            // Each notice stores its own index count. Notice 1 with a count of 2 reads
            // Stack_WorkDoneNotice_WorkIndex_1_0 and Stack_WorkDoneNotice_WorkIndex_1_1.
            int listcount = PlayerPrefs.GetInt("Stack_WorkDoneNotice_WorkIndexCount_" + i, 0);
            for (int j = 0; j < listcount; j++)
            {
                WholeIndexList.Add(PlayerPrefs.GetInt("Stack_WorkDoneNotice_WorkIndex_" + i + "_" + j, -1));
            }

            // The party-state key is spelled paryState. A value written under any other spelling
            // would not be found here, and 0 would be used instead.
            tempnotice.Set_Load_WorkDoneNotice(PlayerPrefs.GetInt("Stack_WorkDoneNotice_worklev_" + i, 0),
                                               PlayerPrefs.GetInt("Stack_WorkDoneNotice_partyidx_" + i, -1),
                                               (PartyState)PlayerPrefs.GetInt("Stack_WorkDoneNotice_paryState_" + i, 0),
                                               PlayerPrefs.GetFloat("Stack_WorkDoneNotice_coolratio_" + i, 0f),
                                               WholeIndexList);

            Stack_WorkDoneNotice.Add(tempnotice);
        }
    }

    public void Stack_TutorialNotice_Load()
    {
        Stack_TutorialNotice.Clear();
        Stack_TutorialNotice_Count = PlayerPrefs.GetInt("Stack_TutorialNotice_Count", 0);

        for (int i = 0; i < Stack_TutorialNotice_Count; i++)
        {
            Notice tempnotice = new Notice(NoticeType.Base);
            // A missing ID key gives BaseNoticeID.None, so each stored count still yields that
            // many notices.
            tempnotice.Set_BaseNotice_ID((BaseNoticeID)PlayerPrefs.GetInt("Stack_TutorialNotice_ID_" + i, (int)BaseNoticeID.None));

            Stack_TutorialNotice.Add(tempnotice);
        }
    }

    public void unitComaDatas_Load()
    {
        unitComaData_Count = PlayerPrefs.GetInt("unitComaData_Count", 0);
        unitComaDatas.Clear();

        for (int i = 0; i < unitComaData_Count; i++)
        {
            // Each coma entry is a place and rarity pair. Missing keys give SearchPlaceID.None and
            // Rarity.Common.
            UnitComaData tempdata = new UnitComaData(( SearchPlaceID)PlayerPrefs.GetInt("unitComaData_searchPlaceID_" + i, (int)SearchPlaceID.None), ( Rarity)PlayerPrefs.GetInt("unitComaData_rarity_" + i, (int)Rarity.Common));
            unitComaDatas.Add(tempdata);
        }

        // DayChance_unitComaDatas is a single entry with its own unindexed keys. It is replaced
        // with a new object on every load, even when unitComaData_Count is 0.
        DayChance_unitComaDatas = new UnitComaData((SearchPlaceID)PlayerPrefs.GetInt("DayChance_unitComaDatas_searchPlaceID", (int)SearchPlaceID.None), (Rarity)PlayerPrefs.GetInt("DayChance_unitComaDatas_rarity", (int)Rarity.Common));
    }

    public void Str_Win_Load()
    {
        
    }

    /// <summary>
    /// Rebuilds achievement progress and per-milestone reward flags from keys named after each
    /// AchivementID, for example Moneybag_value and Moneybag_isrewards_0.
    /// </summary>
    public void Load_Achivement()
    {
        if (achivementDB != null)
        {
            AchivementIsRewardDataList.Clear();
            Achivement_value.Clear();

            // Entry i holds AchivementID i + 1. With max set to Count - 1, a DB list of 40 entries
            // loads IDs 1 through 39 into indexes 0 to 38, which is the range
            // Save_Achievements_NET reads.
            int max = achivementDB.list_AchivementDatas.Count - 1;
            for (int i = 0; i < max; i++)
            {
                int value = PlayerPrefs.GetInt(((AchivementID)(i + 1)).ToString() + "_value", 0);
                Achivement_value.Add(value);

                // The reward data is added before its milestones, so AchivementIsRewardDataList[i]
                // below is the entry just created.
                AchivementIsRewardDataList.Add(new AchivementIsRewardData((AchivementID)(i + 1)));

                for (int j = 0; j < achivementDB.GetAchivementData((AchivementID)(i + 1)).milestone_value.Count; j++)
                {
                    // There is one reward flag per milestone value in the DB, and a stored 1 means
                    // rewarded. The ready-reward flag always starts false on load; it is never
                    // read from storage.
                    AchivementIsRewardDataList[i].milestone_isrewards.Add(PlayerPrefs.GetInt(((AchivementID)(i + 1)).ToString() + "_isrewards_" + (j).ToString(), 0) == 1);
                    AchivementIsRewardDataList[i].milestone_readyrewards.Add(false);
                }
            }
        }

        // The done flag is set even when achivementDB is null and nothing was loaded.
        PlayerData.instance.Load_AchivementLoad_Done = true;
    }

    /// <summary>
    /// Playername itself is stored under a shared key, and the other three values under keys
    /// prefixed with the plain, unencoded Playername. Name and password go through Base64 of their
    /// UTF-8 bytes, while the GUID and session token are stored as given.
    /// </summary>
    public void SaveAuthData()
    {
        PlayerPrefs.SetString("Playername", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Playername)));
        PlayerPrefs.SetString(Playername + "Playerpassword", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Playerpassword)));
        PlayerPrefs.SetString(Playername + "account_guid", AccountGUID);  // 이렇게 하면 어차피 하나씩만 저장 가능해서 보호구간에 필요없는거아닐까
        PlayerPrefs.SetString(Playername + "sessionToken", Singleton<MDNetwork>.Instance.SESSION_TOKEN);
    }
    /// <summary>
    /// Saves PrevRank and the Up and Down ranking lists. Each list is written as a count followed
    /// by five fields per entry, all under Playername-prefixed keys.
    /// </summary>
    public void SavePrevRank()
    {
        PlayerPrefs.SetInt(Playername + "PrevRank", PrevRank);

        PlayerPrefs.SetInt(Playername + "PrevUpRankingList_Count", PrevUpRankingList.Count);
        for (int i = 0; i < PrevUpRankingList.Count; i++)
        {
            // Tier and LeaderID are enums stored as ints, and Name is stored as plain text,
            // without Base64.
            PlayerPrefs.SetInt(Playername + "PrevUpRankingList_Tier_" + i, (int)PrevUpRankingList[i].Tier);
            PlayerPrefs.SetInt(Playername + "PrevUpRankingList_Rank_" + i, PrevUpRankingList[i].Rank);
            PlayerPrefs.SetString(Playername + "PrevUpRankingList_Name_" + i, PrevUpRankingList[i].Name);
            PlayerPrefs.SetInt(Playername + "PrevUpRankingList_LeaderID_" + i, (int)PrevUpRankingList[i].LeaderID);
            PlayerPrefs.SetInt(Playername + "PrevUpRankingList_LeaderLev_" + i, PrevUpRankingList[i].LeaderLev);
        }

        PlayerPrefs.SetInt(Playername + "PrevDownRankingList_Count", PrevDownRankingList.Count);
        for (int i = 0; i < PrevDownRankingList.Count; i++)
        {
            PlayerPrefs.SetInt(Playername + "PrevDownRankingList_Tier_" + i, (int)PrevDownRankingList[i].Tier);
            PlayerPrefs.SetInt(Playername + "PrevDownRankingList_Rank_" + i, PrevDownRankingList[i].Rank);
            PlayerPrefs.SetString(Playername + "PrevDownRankingList_Name_" + i, PrevDownRankingList[i].Name);
            PlayerPrefs.SetInt(Playername + "PrevDownRankingList_LeaderID_" + i, (int)PrevDownRankingList[i].LeaderID);
            PlayerPrefs.SetInt(Playername + "PrevDownRankingList_LeaderLev_" + i, PrevDownRankingList[i].LeaderLev);
        }
    }
    public void SavePVPList()
    {
        // completetodayPVP is stored as 1 or 0 under a Playername-prefixed key.
        PlayerPrefs.SetInt(Playername + "completetodayPVP", (completetodayPVP) ? 1 : 0);

        int count = PlayerData.instance.Local_PVPList.Count;
        // NextPVPoppName and every opponent name are Base64 encoded, so a reader must decode them.
        // Levels, ranks, wins, losses and results are plain ints, and oppElo is a float.
        PlayerPrefs.SetString(Playername + "PVPList_NextPVPoppName", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(NextPVPoppName)));
        PlayerPrefs.SetInt(Playername + "PVPListCount", count);

        // Entry keys put the index in the middle of the name, after the Playername prefix. For
        // entry 2 that gives a key ending in PVPList_2_oppLev.
        for (int i = 0; i < count; i++)
        {
            PVPListData tempdat = PlayerData.instance.Local_PVPList[i];

            PlayerPrefs.SetString(Playername + "PVPList_" + i + "_oppName", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tempdat.oppName)));
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_oppHighestUnit", (int)tempdat.oppHighestUnit);
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_oppLev", tempdat.oppLev);
            PlayerPrefs.SetFloat(Playername + "PVPList_" + i + "_oppElo", tempdat.oppElo);
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_oppRank", tempdat.oppRank);
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_oppWins", tempdat.oppWins);
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_oppLoses", tempdat.oppLoses);
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_Result_1", (int)tempdat.Result_1);
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_Result_2", (int)tempdat.Result_2);
            PlayerPrefs.SetInt(Playername + "PVPList_" + i + "_Result_3", (int)tempdat.Result_3);
        }

    }
    public void SaveInvasionList()
    {
        int count = PlayerData.instance.Local_InvasionList.Count;
        PlayerPrefs.SetInt(Playername + "InvasionListCount", count);

        for (int i = 0; i < count; i++)
        {
            InvasionListData tempdat = PlayerData.instance.Local_InvasionList[i];

            // Opponent name and talk text are stored as Base64 of their UTF-8 bytes, and the
            // highest unit as its enum int.
            PlayerPrefs.SetString(Playername + "InvasionList_" + i + "_oppName", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tempdat.oppName)));
            PlayerPrefs.SetInt(Playername + "InvasionList_" + i + "_oppHighestUnit", (int)tempdat.oppHighestUnit);
            PlayerPrefs.SetInt(Playername + "InvasionList_" + i + "_oppLev", tempdat.oppLev);
            PlayerPrefs.SetString(Playername + "InvasionList_" + i + "_oppTalk", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tempdat.oppTalk)));
        }
    }
    public void SavePVPDATA()
    {
    }
    public void Save_Opening()
    {
        PlayerPrefs.SetInt(Playername + "isHaveseenOpening", (isHaveseenOpening) ? 1 : 0);
    }
    public void Save_Option()
    {
        PlayerPrefs.SetInt(Playername + "ingame_camera_iso_view", (ingame_camera_iso_view) ? 1 : 0);

        // The camera, league and speed settings are kept per player. isbgm is a shared key and
        // holds the int bgmCnt, not a 1/0 flag.
        PlayerPrefs.SetInt("isbgm", bgmCnt);
        PlayerPrefs.SetInt(Playername + "isAutoLeague", (isAutoLeague) ? 1 : 0);
        PlayerPrefs.SetInt(Playername + "isSTOPLeague", (isSTOPLeague) ? 1 : 0);
        PlayerPrefs.SetInt(Playername + "x2Fast", (x2Fast) ? 1 : 0);
        PlayerPrefs.SetInt(Playername + "battleDifficulty", (int)battleDifficulty);
    }
    public void Save_Collection()
    {
        // All nine Collect_*_Class collections are indexed 0 to 10 here, so each must hold at
        // least 11 entries or the indexing throws. Keys end in the index, for example
        // Collect_Mage_Class3.
        for (int i = 0; i < 11; i++)
        {
            PlayerPrefs.SetInt(Playername + "Collect_Swordsman_Class" + i, Collect_Swordsman_Class[i] ? 1 : 0);
            PlayerPrefs.SetInt(Playername + "Collect_Archer_Class" + i, Collect_Archer_Class[i] ? 1 : 0);
            PlayerPrefs.SetInt(Playername + "Collect_Mage_Class" + i, Collect_Mage_Class[i] ? 1 : 0);
            PlayerPrefs.SetInt(Playername + "Collect_Defender_Class" + i, Collect_Defender_Class[i] ? 1 : 0);
            // The Kngiht spelling is part of the key. Changing it would make saved entries
            // unreachable under the new name.
            PlayerPrefs.SetInt(Playername + "Collect_Kngiht_Class" + i, Collect_Kngiht_Class[i] ? 1 : 0);
            PlayerPrefs.SetInt(Playername + "Collect_Spearman_Class" + i, Collect_Spearman_Class[i] ? 1 : 0);

            PlayerPrefs.SetInt(Playername + "Collect_Goliath_Class" + i, Collect_Goliath_Class[i] ? 1 : 0);
            PlayerPrefs.SetInt(Playername + "Collect_Elementalist_Class" + i, Collect_Elementalist_Class[i] ? 1 : 0);
            PlayerPrefs.SetInt(Playername + "Collect_Rogue_Class" + i, Collect_Rogue_Class[i] ? 1 : 0);
        }
    }
    /// <summary>
    /// Both keys are shared rather than prefixed with Playername. The opponent name is stored as
    /// given, without the Base64 step used for other names.
    /// </summary>
    public void Save_NotNormalQuit_PVP()
    {
        PlayerPrefs.SetInt("NotNormalQuit_PVP", (PrevNotNormalQuit_PvP) ? 1 : 0);
        PlayerPrefs.SetString("NotNormalQuit_PVP_OppName", PrevNotNormalQuit_PvP_OppName);
    }
    /// <summary>
    /// WholeUnitIdx is saved under the key WholeUnitIndex. Save_ReadySlot and Save_HaveSlot walk
    /// the unit indexes below this value.
    /// </summary>
    public void SaveCampaignData()
    {
        Debug.Log("[SAVE/LOAD(LOCAL)] - SaveCampaignData");
        PlayerPrefs.SetInt("WholeUnitIndex", WholeUnitIdx);
        
        PlayerPrefs.SetInt("currentStageidx", currentStageidx);
        PlayerPrefs.SetInt("currentDungeonidx", currentDungeonidx);
    }
    public void Save_Essence()
    {
        PlayerPrefs.SetInt("current_Essence", current_Essence);
    }
    /// <summary>
    /// Each treasure map level has its own key. Save_TreasureMap_NET sends the same five values in
    /// the same order.
    /// </summary>
    public void Save_TreasureMap()
    {
        PlayerPrefs.SetInt("lev1_treasuremap", lev1_treasuremap);
        PlayerPrefs.SetInt("lev2_treasuremap", lev2_treasuremap);
        PlayerPrefs.SetInt("lev3_treasuremap", lev3_treasuremap);
        PlayerPrefs.SetInt("lev4_treasuremap", lev4_treasuremap);
        PlayerPrefs.SetInt("lev5_treasuremap", lev5_treasuremap);
    }

    private void Save_InitHaveSlot()
    {
        PlayerPrefs.SetInt("initHaveSlot", (initHaveSlot) ? 1 : 0);
    }

    /// <summary>
    /// Writes every unit marked isreadyslot to keys numbered by readyslotCount, not by the unit
    /// index i, so the saved entries are dense: if units 0, 2 and 5 are ready, they are stored as
    /// entries 0, 1 and 2. Indexes for which GetCharactorUI returns false are skipped.
    /// Save_HaveSlot writes the remaining units, so together the two methods cover each found unit
    /// once.
    /// </summary>
    public void Save_ReadySlot()
    {
        readyslotCount = 0;
        for (int i = 0; i < WholeUnitIdx; i++)
        {
            CharactorUI ui = null;
            if (GetCharactorUI(i, ref ui))
            {
                if (ui.isreadyslot)
                {
                    PlayerPrefs.SetInt("readyslotWholeidx" + readyslotCount.ToString(), ui.WholeIdx);
                    PlayerPrefs.SetInt("readyslot" + readyslotCount.ToString(), (int)ui.unitID);
                    PlayerPrefs.SetInt("readyslotrarity" + readyslotCount.ToString(), (int)ui.rarity);
                    PlayerPrefs.SetInt("readyslotlev" + readyslotCount.ToString(), ui.lev);
                    PlayerPrefs.SetFloat("readyslotexp" + readyslotCount.ToString(), ui.exp);

                    // A unit with no name gets one picked here and written back to ui, so later
                    // saves reuse it. Integer Random.Range excludes its upper bound, giving 1 to
                    // 175 for male units and 1 to 280 for female units. A unit of any other gender
                    // keeps its empty name.
                    if (string.IsNullOrEmpty(ui.nameidx))
                    {
                        if (instance.unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Male)
                        {
                            ui.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 176), UnitGender.Male);
                        }
                        else if (instance.unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Female)
                        {
                            ui.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 281), UnitGender.Female);
                        }
                    }

                    PlayerPrefs.SetString("readyslotnameidx" + readyslotCount.ToString(), ui.nameidx);

                    PlayerPrefs.SetFloat("readyslotVITAL" + readyslotCount.ToString(), ui.VITAL);
                    PlayerPrefs.SetFloat("readyslotATK" + readyslotCount.ToString(), ui.ATK);
                    PlayerPrefs.SetFloat("readyslotDEF" + readyslotCount.ToString(), ui.DEF);

                    PlayerPrefs.SetInt("readyslotDiligence" + readyslotCount.ToString(), (int)ui.diligence);
                    PlayerPrefs.SetInt("readyslotIntelligence" + readyslotCount.ToString(), (int)ui.intelligence);
                    PlayerPrefs.SetInt("readyslotPhysical" + readyslotCount.ToString(), (int)ui.physical);
                    PlayerPrefs.SetInt("readyslotCourage" + readyslotCount.ToString(), (int)ui.courages);
                    PlayerPrefs.SetInt("readyslotAddPoint" + readyslotCount.ToString(), ui.addPoint);

                    // VITAL_ADD is stored under the HP_ADD key.
                    PlayerPrefs.SetFloat("readyslotHP_ADD" + readyslotCount.ToString(), ui.VITAL_ADD);
                    PlayerPrefs.SetFloat("readyslotATK_ADD" + readyslotCount.ToString(), ui.ATK_ADD);
                    PlayerPrefs.SetFloat("readyslotDEF_ADD" + readyslotCount.ToString(), ui.DEF_ADD);
                    PlayerPrefs.SetFloat("readyslotExam_ADD" + readyslotCount.ToString(), ui.Exam_ratio_ADD);
                    PlayerPrefs.SetInt("readyslotidx" + readyslotCount.ToString(), ui.idx);
                    readyslotCount++;
                }
            }
        }
        // The count is written only after all entries, so it equals the number of entries this
        // pass just wrote.
        PlayerPrefs.SetInt("readyslotCount", readyslotCount);
    }

    /// <summary>
    /// Mirrors Save_ReadySlot for units that are not in the ready slot, with the same fields, the
    /// same name fill-in and the same dense numbering by haveslotCount.
    /// </summary>
    public void Save_HaveSlot()
    {
        haveslotCount = 0;

        for (int i = 0; i < WholeUnitIdx; i++)
        {
            CharactorUI ui = null;
            if (GetCharactorUI(i, ref ui))
            {
                if (!ui.isreadyslot)
                {
                    // The count is appended without ToString, which yields the same key text, for
                    // example haveslotlev3 for entry 3.
                    PlayerPrefs.SetInt("haveslotWholeidx" + haveslotCount, ui.WholeIdx);
                    PlayerPrefs.SetInt("haveslot" + haveslotCount, (int)ui.unitID);
                    PlayerPrefs.SetInt("haveslotrarity" + haveslotCount, (int)ui.rarity);
                    PlayerPrefs.SetInt("haveslotlev" + haveslotCount, ui.lev);
                    PlayerPrefs.SetFloat("haveslotexp" + haveslotCount, ui.exp);

                    if (string.IsNullOrEmpty(ui.nameidx))
                    {
                        if (instance.unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Male)
                        {
                            ui.nameidx = CharactorUI.Convert_Name(Random.Range(1, 176), UnitGender.Male);
                        }
                        else if (instance.unitpackDB.GetUnitGender((UnitID)ui.unitID) == UnitGender.Female)
                        {
                            ui.nameidx = CharactorUI.Convert_Name(Random.Range(1, 281), UnitGender.Female);
                        }
                    }

                    PlayerPrefs.SetString("haveslotnameidx" + haveslotCount, ui.nameidx);

                    PlayerPrefs.SetFloat("haveslotVITAL" + haveslotCount, ui.VITAL);
                    PlayerPrefs.SetFloat("haveslotATK" + haveslotCount, ui.ATK);
                    PlayerPrefs.SetFloat("haveslotDEF" + haveslotCount, ui.DEF);

                    PlayerPrefs.SetInt("haveslotDiligence" + haveslotCount, (int)ui.diligence);
                    PlayerPrefs.SetInt("haveslotIntelligence" + haveslotCount, (int)ui.intelligence);
                    PlayerPrefs.SetInt("haveslotPhysical" + haveslotCount, (int)ui.physical);
                    PlayerPrefs.SetInt("haveslotCourage" + haveslotCount, (int)ui.courages);
                    PlayerPrefs.SetInt("haveslotAddPoint" + haveslotCount, ui.addPoint);

                    PlayerPrefs.SetFloat("haveslotHP_ADD" + haveslotCount, ui.VITAL_ADD);
                    PlayerPrefs.SetFloat("haveslotATK_ADD" + haveslotCount, ui.ATK_ADD);
                    PlayerPrefs.SetFloat("haveslotDEF_ADD" + haveslotCount, ui.DEF_ADD);
                    PlayerPrefs.SetFloat("haveslotExam_ADD" + haveslotCount, ui.Exam_ratio_ADD);
                    PlayerPrefs.SetInt("haveslotidx" + haveslotCount, ui.idx);

                    haveslotCount++;
                }
            }
        }
        PlayerPrefs.SetInt("haveslotCount", haveslotCount);        
    }

    public void Save_Have_inventory()
    {
        Have_inventory.Save();
    }
    public void Save_Stack_rewardItem()
    {
        Stack_rewardItem.Save();
    }
    
    /// <summary>
    /// PartyslotCount is refreshed from PartyslotStat first, so the saved count always equals that
    /// list's length. PartyslotCanUse, PartyslotbMain, party_name, party_talk and PartyslotGuardian
    /// are read at the same indexes, so each must be at least as long.
    /// </summary>
    public void Save_PartySlot()
    {
        PartyslotCount = PartyslotStat.Count;
        PlayerPrefs.SetInt("PartyslotCount", PartyslotCount);

        for (int i = 0; i < PartyslotCount; i++)
        {
            PlayerPrefs.SetInt("PartyslotStat" + i, PartyslotStat[i]);
            PlayerPrefs.SetInt("PartyslotCanUse" + i, (PartyslotCanUse[i]) ? 1 : 0);
            PlayerPrefs.SetInt("PartyslotbMain" + i, (PartyslotbMain[i]) ? 1 : 0);
            // Party name and talk text are stored as Base64 of their UTF-8 bytes. The guardian is
            // stored as its enum int.
            PlayerPrefs.SetString("party_name" + i, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(party_name[i])));
            PlayerPrefs.SetString("party_talk" + i, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(party_talk[i])));

            PlayerPrefs.SetInt("party_guardian" + i, (int)PartyslotGuardian[i]);
        }
    }
    /// <summary>
    /// Writes the same keys as one pass of the Save_PartySlot loop but leaves PartyslotCount
    /// unchanged. It updates one existing slot and never adds a slot to the saved count.
    /// </summary>
    public void Save_One_PartySlot(int partyindex)
    {
        PlayerPrefs.SetInt("PartyslotStat" + partyindex, PartyslotStat[partyindex]);
        PlayerPrefs.SetInt("PartyslotCanUse" + partyindex, (PartyslotCanUse[partyindex]) ? 1 : 0);
        PlayerPrefs.SetInt("PartyslotbMain" + partyindex, (PartyslotbMain[partyindex]) ? 1 : 0);
        PlayerPrefs.SetString("party_name" + partyindex, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(party_name[partyindex])));
        PlayerPrefs.SetString("party_talk" + partyindex, System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(party_talk[partyindex])));
        PlayerPrefs.SetInt("party_guardian" + partyindex, (int)PartyslotGuardian[partyindex]);
    }
    
    /// <summary>
    /// Guardian EXP is keyed by list position, so entry i is saved as Guardian_EXP_i.
    /// </summary>
    public void Save_GuardianEXP()
    {
        for (int i = 0; i < Guardian_exp.Count; i++)
        {
            PlayerPrefs.SetFloat("Guardian_EXP_" + i, Guardian_exp[i]);
        }
    }
    /// <summary>
    /// The GuardianID value serves as both the list index and the key suffix. This matches
    /// Save_GuardianEXP only while Guardian_exp[i] belongs to the guardian whose ID is i.
    /// </summary>
    public void Save_One_GuardianEXP(GuardianID _guardianID)
    {
        int idx = (int)_guardianID;
        PlayerPrefs.SetFloat("Guardian_EXP_" + idx, Guardian_exp[idx]);
    }
    /// <summary>
    /// Besides saving gold, this copies gold into Achivement_value[23], the Moneybag slot in
    /// Save_Achievements_NET. It then saves that achievement locally or over the network depending
    /// on bNetworkPlayerData, writes the four daily gold tallies, and returns the saved gold.
    /// </summary>
    public int Gold_Save()
    {
        PlayerPrefs.SetInt("gold", gold);
        
        PlayerData.instance.Achivement_value[23] = gold;   // 재화 획득 업적 업데이트
        
        if (!GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.Moneybag);   // Consider Moneybag achivement
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_Moneybag_NET();
        }

        // The Moneybag check runs only in MainScene. Anywhere else, bCheckAchivement is cleared
        // instead.
        if(SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.MainScene)
            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.Moneybag); 
        else
            PlayerData.instance.bCheckAchivement = false;   // 업적 초기화 된 상태가 아닐 때 체크함수에서 오동작 나지 않게
         
        PlayerPrefs.SetInt("today_tax_addgold", today_tax_addgold);
        PlayerPrefs.SetInt("today_etc_addgold", today_etc_addgold);
        PlayerPrefs.SetInt("today_salary_subgold", today_salary_subgold);
        PlayerPrefs.SetInt("today_etc_subgold", today_etc_subgold);
        return gold;
    }
    public int Cash_Save()
    {
        PlayerPrefs.SetInt("cash", cash);
        return cash;
    }
    public int Key_Save()
    {
        Debug.Log("[Player Data] Key_Save()");
        
        return key;
    }

}
