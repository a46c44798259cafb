/*
 * Declares, inside the partial MDNetwork singleton, the public delegate types that fix the shape
 * of results the networking class hands back to callers. They cover login, friends and gifts, PvP
 * and invasion opponents, summoning, party work, honor, store, inventory, stages, timers,
 * tutorials and slot rosters. Nothing here holds state or runs: each type only fixes a parameter
 * list, and storing and invoking these callbacks happens in other parts of the class. Many
 * signatures pass a record as several Lists plus a separate int count, and no declaration ties
 * that count to any list's length. Being nested, each type is named from outside as
 * MDNetwork.Callback_..., and types with identical parameters remain distinct types.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MDNetwork : Singleton<MDNetwork> {

	#region Delegate Declarations
    //---------------- LOGIN DELEGATES----------------------
    public delegate void Callback_HandshakeResponse(EReturnCodes returnCode);
    /// <summary>
    /// Shares the single EReturnCodes parameter of Callback_HandshakeResponse, but as its own
    /// delegate type an instance of one cannot be assigned to a variable of the other without
    /// wrapping it in a new delegate; a plain method group converts to either.
    /// </summary>
    public delegate void Callback_LoginResponse(EReturnCodes returnCode);
    /// <summary>
    /// Carries no arguments, so a handler learns only that the event happened and must read any
    /// detail from other state.
    /// </summary>
    public delegate void Callback_ReAuthMsg();

    //---------------- MESSENGER DELEGATES----------------------
    public delegate void Callback_FriendCurrentInfo_Remove_Load(bool _canRemove);
    /// <summary>
    /// The list's own Count is the only size information here, and nothing in the signature rules
    /// out a null list, so a handler that iterates should check for null first; the gift, invite
    /// and summon friend callbacks below share this shape.
    /// </summary>
    public delegate void Callback_FriendCurrentList_Load(List<FriendData> _ListData);
    /// <summary>
    /// Pairs a name string with a bool, so the handler receives both in one call and needs no
    /// separate lookup by name.
    /// </summary>
    public delegate void Callback_FriendCurrentList_SendGift_Load(string _Name, bool CanSandGift);
    public delegate void Callback_FriendGiftList_Load(List<FriendData> _ListData);
    /// <summary>
    /// Inserts _GiftCount between the values that the single-gift callback below also carries, so
    /// bool, bool and int still appear in the same relative order (_canRemove, bOpenTen, leftCount)
    /// in both signatures.
    /// </summary>
    public delegate void Callback_FriendGiftList_ReciveAllGift_Load(bool _canRemove, int _GiftCount, bool bOpenTen, int leftCount);
    /// <summary>
    /// Same bool, bool, int order as the all-gifts callback minus its count; two adjacent bools
    /// mean a handler that swaps them still compiles.
    /// </summary>
    public delegate void Callback_FriendGiftList_ReciveGift_Load(bool _canRemove, bool bOpenTen, int leftCount);
    public delegate void Callback_FriendInviteList_Accept_Load(bool CanAdd);
    public delegate void Callback_FriendInviteList_Load(List<FriendData> _ListData);
    public delegate void Callback_FriendInviteList_Reject_Load(bool CanReject);
    public delegate void Callback_FriendSearch_Invite_Load(bool Can_sendinvite);
    /// <summary>
    /// already_myfriend and already_sendinvite are both bool and adjacent, so the argument order is
    /// the only thing that tells them apart.
    /// </summary>
    public delegate void Callback_FriendSearch_Load(FriendData _friendData, bool already_myfriend, bool already_sendinvite);
    /// <summary>
    /// Passes a bool alongside the list, so a handler gets the exist flag directly instead of
    /// inferring it from the list's Count.
    /// </summary>
    public delegate void Callback_FriendSearch_RecommendFriend_Load(bool exist, List<FriendData> _ListData);
    public delegate void Callback_FriendSummon_CurrentFriend_Load(List<FriendData> _ListData);
    /// <summary>
    /// Delivers plain name strings rather than FriendData, unlike the recommended-friend callback
    /// on the next line.
    /// </summary>
    public delegate void Callback_FriendSummon_RecommandFriendNameList_Load(List<string> _NameList);
    public delegate void Callback_FriendSummon_RecommandFriend_Load(List<FriendData> _ListData);
    /// <summary>
    /// Takes a List&lt;ServerGift&gt; with no separate count.
    /// </summary>
    public delegate void Callback_MyServerGift_Load(List<ServerGift> GiftList);

    //---------------- PVP DELEGATES----------------------
    public delegate void Callback_PVPOpponent_Load(string oppName, string oppPartyName, string oppPartyTalk, List<int> readyslotWholeidx, List<int> readyslot, List<int> readyslotlev, List<string> readyslotname, List<int> readyslotRarity, List<float> readyslotVITAL, List<float> readyslotATK, List<float> readyslotDEF, List<float> readyslotHP_ADD, List<float> readyslotATK_ADD, List<float> readyslotDEF_ADD, int GuardianID, float GuardianEXP, List<LeagueItem> leagueItems);

    /// <summary>
    /// Hands over one ReceiveUnit object instead of unpacked fields, so a handler reads whatever it
    /// needs from that object.
    /// </summary>
    public delegate void Callback_SearchProcess(ReceiveUnit kReceive);

    /// <summary>
    /// Has sixteen parameters, the PVPOpponent list minus oppPartyTalk, so a method matching one of
    /// the two opponent delegates cannot be converted to the other.
    /// </summary>
    public delegate void Callback_InvasionOpponent_Load(string oppName, string oppPartyName, List<int> readyslotWholeidx, List<int> readyslot, List<int> readyslotlev, List<string> readyslotname, List<int> readyslotRarity, List<float> readyslotVITAL, List<float> readyslotATK, List<float> readyslotDEF, List<float> readyslotHP_ADD, List<float> readyslotATK_ADD, List<float> readyslotDEF_ADD, int GuardianID, float GuardianEXP, List<LeagueItem> leagueItems);
    /// <summary>
    /// Four positional ints of the same type; only the order separates reward count, win point, win
    /// count and max win count.
    /// </summary>
    public delegate void Callback_SaveChallengeResult(int _rewordCount, int _winPoint, int _winCount, int _maxWinCount);
    /// <summary>
    /// Four List&lt;int&gt; parameters of the same type; swapping two in a handler still compiles.
    /// </summary>
    public delegate void Callback_GetAwayMatch(List<int> _leagueList, List<int> _invasionList, List<int> _helpList, List<int> _attackList);
    /// <summary>
    /// Elements arrive as object, so a handler must cast each one, and a cast to the wrong type
    /// throws InvalidCastException; TierTopList, LeaderNearList and HallOfHonor use the same
    /// List&lt;object&gt; shape.
    /// </summary>
    public delegate void Callback_GetChallengerList(List<object> _list);
    /// <summary>
    /// Fifteen parameters, the InvasionOpponent layout minus the party name, with its own parameter
    /// names for the same kinds of lists.
    /// </summary>
    public delegate void Callback_LeaderWarriors(string _name, List<int> _wholeIdx, List<int> _slot, List<int> _levels, List<string> _slotName, List<int> _rarity, List<float> _hp, List<float> _atk, List<float> _def, List<float> _addHp, List<float> _addAtk, List<float> _addDef, int _guardianID, float _guardianExp, List<LeagueItem> _items);
    public delegate void Callback_MyLeagueItem_Load(List<LeagueItem> _LeagueItems);
    /// <summary>
    /// Holds the same counters as MyPVPWINData on the next line but in a different order (eloRating
    /// and highRating come before dailyWins and winStreak here), so a handler written for one
    /// cannot be reused for the other.
    /// </summary>
    public delegate void Callback_MyPVPData_Load(string name, int gamesPlayed, int wins, int loses, float winRatio, float eloRating, float highRating, int rank, int tier, int lastLoginTier, int lastTier, LeagueTitle title, int dailyWins, int winStreak);
    /// <summary>
    /// In this order dailyWins, winStreak and lastLoginTier precede eloRating and highRating,
    /// unlike MyPVPData above.
    /// </summary>
    public delegate void Callback_MyPVPWINData_Load(string name, int gamesPlayed, int wins, int loses, int dailyWins, int winStreak, int lastLoginTier, float eloRating, float highRating);

    //---------------- SUMMON DELEGATES----------------------
    public delegate void Callback_Recive_DailyReward_Fail();
    /// <summary>
    /// Success and failure are two parameterless delegate types rather than one with a bool, so a
    /// caller needs one handler of each type to learn either outcome.
    /// </summary>
    public delegate void Callback_Recive_DailyReward_Success();
    /// <summary>
    /// Nineteen positional parameters mixing ints and List&lt;float&gt; in blocks; two ints or two
    /// ratio lists passed in swapped order still compile, so a handler's parameter order must match
    /// this declaration exactly.
    /// </summary>
    public delegate void Callback_RecivePrice_Load(int _NormalSearchPrice, int _NormalMoreSearchPrice, int _RareSearchPrice, int _RareMoreSearchPrice, int _KnightSearchPrice, int _HeroSearchPrice, int _PlayercurrentKnightSupportCount, int _PlayercurrentHeroSupportCount,List<float> NormalSearchRatios, List<float> NormalMoreSearchRatios, List<float> RareSearchRatios, List<float> RareMoreSearchRatios, List<float> KnightSearchRatios, List<float> HeroSearchRatios,
		int _honorNormalSearchPrice, int _honorMoreSearchPrice, List<float> _HonorNormalSearchRatiosList, List<float> _HonorMoreSearchRatiosList, int _currentHonorPoint);

    /// <summary>
    /// Add variants take an int amount while the USE variants below take nothing, so a USE handler
    /// receives no count.
    /// </summary>
    public delegate void Callback_KnightSupportCount_Add(int _amount);
    public delegate void Callback_KnightSupportCount_USE();
    public delegate void Callback_bigtalismanCount_Add(int _amount);
    public delegate void Callback_bigtalismanCount_USE();

    public delegate void Callback_HeroSupportCount_Add(int _amount);
    public delegate void Callback_HeroSupportCount_USE();
    /// <summary>
    /// Combines one count, two lists and two single ints.
    /// </summary>
    public delegate void Callback_UnitComaDatas_Load(int unitComaData_Count, List<int> unitComaData_searchPlaceID, List<int> unitComaData_rarity, int DayChance_unitComaDatas_searchPlaceID, int DayChance_unitComaDatas_rarity);

    //---------------- PARTY WORK DELEGATES----------------------
    public delegate void Callback_WorkPrice_Load(float _studyPrice_1,
        float _studyPrice_2,
        float _studyPrice_3,
        float _studyPrice_4,
        float _studyPrice_5,
        float _trainingPrice_1,
        float _trainingPrice_2,
        float _trainingPrice_3,
        float _trainingPrice_4,
		float _trainingPrice_5);
    /// <summary>
    /// Same as Callback_Inventory_Load but with a leading WholeIdx; kLevel defaults to null, so an
    /// invocation may omit it and the handler then receives null and must check before indexing it.
    /// </summary>
    public delegate void Callback_UnitInventoryInfo(int WholeIdx, int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability, List<int> kLevel = null);
    /// <summary>
    /// WholeIdxs is a list of lists, and each inner List&lt;int&gt; may have its own length.
    /// </summary>
    public delegate void Callback_PartyWork_Load(List<int> WorkData_State, List<float> WorkData_AVG_Level, List<int> WorkData_AVG_Diligence, List<int> WorkData_AVG_Intelligence, List<int> WorkData_AVG_Physical, List<int> WorkData_AVG_Courage, List<int> WorkData_AVG_Worklevel, List<float> WorkData_AVG_Seconds, List<List<int>> WholeIdxs);
    /// <summary>
    /// A count followed by three lists.
    /// </summary>
    public delegate void Callback_StackExamNotice_Load(int Stack_ExamNotice_Count, List<int> Stack_ExamNotice_WholeIdx, List<int> Stack_ExamNotice_UnitID, List<float> Stack_ExamNotice_Seconds);
    /// <summary>
    /// Same count-plus-lists form as the exam notice above, with four lists.
    /// </summary>
    public delegate void Callback_StackWorkDoneNotice_Load(int Stack_WorkDoneNotice_Count, List<int> Stack_WorkDoneNotice_worklev, List<int> Stack_WorkDoneNotice_partyidx, List<int> Stack_WorkDoneNotice_paryState, List<float> Stack_WorkDoneNotice_coolratio);

    //---------------- Hall Of Honor DELEGATES----------------------
    public delegate void Callback_HonorLoad(int _honorPoint);
    /// <summary>
    /// Takes no arguments, so only the fact that the event happened reaches the handler.
    /// </summary>
    public delegate void Callback_HonorSave();
	/// <summary>
	/// A single bool carries the purchase outcome.
	/// </summary>
	public delegate void Callback_HonorBuyItem(bool _isSuccess);
	/// <summary>
	/// Has the same parameter list as the three store product delegates, so one method converts to
	/// any of these types, though their delegate instances are not interchangeable.
	/// </summary>
	public delegate void Callback_HonorItemStore (List<StoreItemID> _ProductIDs,List<int> _ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype> _ProductBuyTypes, List<bool> _ProductbSales);
    /// <summary>
    /// Same List&lt;object&gt; shape as GetChallengerList; elements must be cast by the handler.
    /// </summary>
    public delegate void Callback_HallOfHonor(List<object> _list);

    //---------------- STORE DELEGATES----------------------
    public delegate void Callback_NotenoughCash();
    /// <summary>
    /// Two ints, gold then cash, unlike the three-int key variant below, which puts the key amount
    /// first.
    /// </summary>
    public delegate void Callback_StoreGoldBuy_Return(int newGoldAmount, int newCashAmount);
    /// <summary>
    /// Order is key, gold, cash.
    /// </summary>
    public delegate void Callback_StoreKeyBuy_Return(int newKeyAmount, int newGoldAmount, int newCashAmount);
    /// <summary>
    /// The gold not-enough case carries nothing, while the key variant below passes a Buytype.
    /// </summary>
    public delegate void Callback_StoreGoldBuy_ReturnNotEnough();
    /// <summary>
    /// Takes a Buytype.
    /// </summary>
    public delegate void Callback_StoreKeyBuy_ReturnNotEnough(Buytype buytype);
    public delegate void Callback_StoreInventoryBuy_Return();
    /// <summary>
    /// Passes the opened slot index together with the current cash amount.
    /// </summary>
    public delegate void Callback_StoreBuySlot(int _openSlotIdx, int _currentCash);
    /// <summary>
    /// One List&lt;int&gt; of slot prices.
    /// </summary>
    public delegate void Callback_GetStoreSlot(List<int> _slotPice);

    // IAP
    public delegate void Callback_StoreGoldProduct_Load(List<StoreItemID> _ProductIDs,List<int> _ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype> _ProductBuyTypes, List<bool> _ProductbSales);
    /// <summary>
    /// Same six parameters as the gold product delegate above.
    /// </summary>
    public delegate void Callback_StoreKeyProduct_Load(List<StoreItemID> _ProductIDs, List<int> _ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype> _ProductBuyTypes, List<bool> _ProductbSales);
    /// <summary>
    /// Same shape again.
    /// </summary>
    public delegate void Callback_StoreCashProduct_Load(List<StoreItemID> _ProductIDs, List<int> _ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype> _ProductBuyTypes, List<bool> _ProductbSales);

    //---------------- INVENTORY DELEGATES----------------------
    public delegate void Callback_Inventory_Load(int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability, List<int> kLevel = null);
    /// <summary>
    /// Has two optional parameters, kLevel = null and iXp = 0; an invocation that wants to pass iXp
    /// without kLevel must use a named argument, and an omitted iXp arrives as 0, indistinguishable
    /// from an explicit zero.
    /// </summary>
    public delegate void Callback_UnitInv_Load(int WholeIdx, int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability, List<int> kLevel = null, int iXp = 0);

    //---------------- UNIT DELEGATES----------------------
    public delegate void Callback_GuardianEXP_Load(List<float> GuardianEXP);

    //---------------- STAGEINFO DELEGATES----------------------
    public delegate void Callback_Stageinfo_Load(int keycost, int goldcost, int goldreward, int summonLeft);
    /// <summary>
    /// Thirty-five parameters in four groups, each starting with an int count: invasion stages,
    /// stage HP, restoring stages and auto-restoring stages. Besides its leading count, the
    /// invasion group holds List&lt;int&gt; counts (LeagueItemCount, partyCount) next to flat
    /// lists, and the signature marks no other per-stage boundaries.
    /// </summary>
    public delegate void Callback_StageState_Load(
        int InvasionStage_Count,
        List<int> InvasionStage_ID,
        List<string> InvasionStage_AttackName,
        List<float> InvasionStage_seconds,
        List<float> InvasionStage_deltaseconds,
        List<int> InvasionStage_PartyGuardianID,
        List<int> InvasionStage_PartyGuardianLev,
        List<int> InvasionStage_LeagueItemCount,
        List<int> InvasionStage_LeagueItemID,
        List<int> InvasionStage_LeagueItemLev,
        List<int> InvasionStage_partyCount,
        List<int> InvasionStage_party_ID,
        List<int> InvasionStage_party_rarity,
        List<string> InvasionStage_party_name,
        List<int> InvasionStage_party_lev,
        List<int> InvasionStage_party_idx,
        List<float> InvasionStage_party_vital,
        List<float> InvasionStage_party_vital_add,
        List<float> InvasionStage_party_atk,
        List<float> InvasionStage_party_atk_add,
        List<float> InvasionStage_party_def,
        List<float> InvasionStage_party_def_add,
        int InvasionStage_party_itemCount,
        List<int> InvasionStage_party_item_id,
        List<int> InvasionStage_party_item_star,
        List<int> InvasionStage_party_item_idx,
        int StageCount,
        List<float> StageCurrentHP,
        int RestoreStage_Count,
        List<int> RestoreStage_ID,
        List<float> RestoreStage_restore_seconds,
        List<float> RestoreStage_deltaseconds,
        int AutoRestoreStage_Count,
        List<int> AutoRestoreStage_ID,
        List<float> AutoRestoreStage_seconds);

    //---------------- STAGEREWARD DELEGATES----------------------
    public delegate void Callback_StageReward_Load(int stageID, int gold, List<int> itemIDs, List<int> itemStars, int special, int map);

    //---------------- KEYREWARD DELEGATES----------------------
    public delegate void Callback_Key_Load(int key);
	/// <summary>
	/// A single float in seconds.
	/// </summary>
	public delegate void Callback_KeyTime_Load(float Keytime_Seconds);
    /// <summary>
    /// Six ints in a row; gold comes first and cash last, with the four daily figures in between.
    /// </summary>
    public delegate void Callback_Gold_Load(int gold, int today_tax_addgold, int today_etc_addgold, int today_salary_subgold, int today_etc_subgold, int cash);

    //---------------- PVPREWARD DELEGATES----------------------
    public delegate void Callback_PvpReward_Load(int gold, int goldBonus, int cash);

    //---------------- TREASUREMAP DELEGATES----------------------
    public delegate void Callback_TreasureMap_Load(int lev1_treasuremap, int lev2_treasuremap, int lev3_treasuremap, int lev4_treasuremap, int lev5_treasuremap);

    //---------------- CHANCEMAP DELEGATES----------------------
    public delegate void Callback_LastRealDate_Load(string nowReal_date, string lastReal_date, int bSelect_todayChance, int currentChanceCard, int currentChanceCard_Type, int bUse_todayChance,
        int currentChanceCard_settime_Year, int currentChanceCard_settime_Month, int currentChanceCard_settime_Day, int currentChanceCard_settime_Hour, int currentChanceCard_settime_Minute, int currentChanceCard_settime_Second,
        bool canrecive_daily_stemp, int daily_stemp, List<int> _lastRewardList);
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    public delegate void Callback_MyLastLoginTier_Load();

    //---------------- RANKING DELEGATES----------------------
    public delegate void Callback_MyInviteCode_Load(string mycode, int mycount);
    /// <summary>
    /// One int count.
    /// </summary>
    public delegate void Callback_MyFriendCount_Load(int _Count);
    /// <summary>
    /// A single RankData rather than a list.
    /// </summary>
    public delegate void Callback_RankData_MyRank_Load(RankData _rankData);
    /// <summary>
    /// Two lists of RankData, one for entries above and one for entries below.
    /// </summary>
    public delegate void Callback_RankData_AroundME_Load(List<RankData> _UPListData,List<RankData> _DownListData);

    //---------------- SECURE BOX DELEGATES----------------------
    public delegate void Callback_Salary_Load(float _salary_ratio);
    /// <summary>
    /// Two adjacent floats; only the order separates them.
    /// </summary>
    public delegate void Callback_Machine_EssenceRatio_Load(float _canuse_essence, float  _essence_ratio);
    /// <summary>
    /// A float time and an int gold amount.
    /// </summary>
    public delegate void Callback_TaxCollection_Load(float CollectTax_Time, int CollectTax_Gold);

    //---------------- TIMER DELEGATES----------------------
    public delegate void Callback_GetRecoverTimer(Dictionary<int, long> _recoverTime);
    /// <summary>
    /// Six List&lt;long&gt; of the same type; the order alone separates the categories.
    /// </summary>
    public delegate void Callback_GetServerTime(List<long> _traningList, List<long> _adventure, List<long> _exam, List<long> _submission1, List<long> _submission2, List<long> _submission3);

    //---------------- POWER SKILL DELEGATES----------------------
    public delegate void Callback_PowerSkillCost_Return(List<int> kCost, List<int> kSkillXp);
    /// <summary>
    /// No arguments: success is signaled only by the call.
    /// </summary>
    public delegate void Callback_PowerSkillUpgrade_Return();

    //---------------- INVITE CODE DELEGATES----------------------
    public delegate void Callback_InviteCodeSend_Load(InviteCode_Result _result);

    //---------------- TUTORIAL DELEGATES----------------------
    public delegate void Callback_TutorialNotice_Load(List<int> Stack_TutorialNotice);
    /// <summary>
    /// Takes one List&lt;int&gt; followed by twenty-one int flags (thirteen named tutorials, then
    /// Guardian_1 through Guardian_8), twenty-two parameters in all.
    /// </summary>
    public delegate void Callback_Tutorial_Load(
        List<int> Tutorial_doneIdx,
        int TaxTutorialDone,
        int TeamMateTutorialDone,
        int SalaryTutorialDone,
        int StoreTutorialDone,
        int TraningTutorialDone,
        int LeagueTutorialDone,
        int MachineTutorialDone,
        int Act1DungeonTutorialDone,
        int BanditTutorialDone,
        int StudyTutorialDone,
        int ExplorTutorialDone,
        int FriendTutorialDone,
        int SummonTutorialDone,
        int Guardian_1_TutorialDone,
        int Guardian_2_TutorialDone,
        int Guardian_3_TutorialDone,
        int Guardian_4_TutorialDone,
        int Guardian_5_TutorialDone,
        int Guardian_6_TutorialDone,
        int Guardian_7_TutorialDone,
        int Guardian_8_TutorialDone);

    //---------------- HAVE SLOT DELEGATES----------------------
    public delegate void Callback_HaveSlot_LoadData(
        int    haveslotCount, 
        List<int>    haveslotWholeidx, 
        List<int>    haveslot, 
        List<int>    haveslotrarity,
        List<int>    haveslotlev,
        List<float>  haveslotexp, 
        List<string> haveslotname, 
        List<float>  haveslotVITAL,
        List<float>  haveslotATK,
        List<float>  haveslotDEF,
        List<int>    haveslotDiligence,
        List<int>    haveslotIntelligence,
        List<int>    haveslotPhysical,
        List<int>    haveslotCourage,
        List<int>    haveslotAddPoint,
        List<float>  haveslotHP_ADD,
        List<float>  haveslotATK_ADD,
        List<float>  haveslotDEF_ADD,
        List<float>  haveslotExam_ADD,
        List<int>    haveslotidx);
    //---------------- READY SLOT DELEGATES----------------------
    public delegate void Callback_ReadySlot_LoadData(
        int    readyslotCount,
        List<int> readyslotWholeidx,
        List<int>    readyslot,
        List<int>    readyslotrarity,
        List<int>    readyslotlev,
        List<float>  readyslotexp,
        List<string> readyslotname,
        List<float>  readyslotVITAL,
        List<float>  readyslotATK,
        List<float>  readyslotDEF,
        List<int>    readyslotDiligence,
        List<int>    readyslotIntelligence,
        List<int>    readyslotPhysical,
        List<int>    readyslotCourage,
        List<int>    readyslotAddPoint,
        List<float>  readyslotHP_ADD,
        List<float>  readyslotATK_ADD,
        List<float>  readyslotDEF_ADD,
        List<float>  readyslotExam_ADD,
        List<int>    readyslotidx
        );     
    //---------------- Init Have SLOT DELEGATES----------------------
    public delegate void Callback_InitHaveSlot_LoadData(int initHaveSlot);

    //---------------- PARTY SLOT DELEGATES----------------------
    public delegate void Callback_Partyslot_Load(
        int              PartyslotCount,
        List<int>       PartyslotStat,
        List<bool>      PartyslotCanUse,
        List<bool>      PartyslotbMain,
        List<string>    party_name,
        List<string>    party_talk,
        List<int>       party_guardian,
        List<bool>      partyLock);
    //---------------- Inventory Have SLOT DELEGATES----------------------
    public delegate void Callback_InventoryHave_Load(
        int              InventoryHaveCount,
        int InventoryPage,
        List<int>       InventoryHaveID,
        List<int>       InventoryHaveIndex,
        List<int>       InventoryHaveStar,
        List<float>     InventoryHaveDurability,
        List<int>       kHaveLevel);

	//--------------hall
	public delegate void Callback_TierTopList(List<object> _list);
	/// <summary>
	/// Same List&lt;object&gt; shape as TierTopList above.
	/// </summary>
	public delegate void Callback_LeaderNearList(List<object> _list);

	//--------------hall

	public delegate void Callback_WholeIdx_Load (int wholeIdx);

    //---------------SERVER MESSAGE----------------
    public delegate void Callback_Server_Message_Load(string _message);

    //---------------NEW SERVER MESSAGE----------------
    public delegate void Callback_NewCreateAccountResponse(string playerName, string uid,string platform, string email);

	#endregion

}
