/*
 * Builds the client's requests to the app server and declares the callback signatures that carry
 * the replies. Every WebRequest method follows the same path: it creates a JsonParam through
 * JsonCreate, adds an integer "req" code, the SESSION_TOKEN under "session" and its own fields
 * through JsonAdd, and most also add "version". It then passes the finished JsonParam with
 * APP_SERVER_URL to pushWebRequest. All requests go to one URL, so the "req" code is the only
 * thing that tells them apart. None of the methods return a value, and none of the delegates
 * declared here are invoked by these methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MDNetwork : Singleton<MDNetwork>
{
    /// <summary>
    /// Handlers receive four ints by position: key cost, gold cost, gold reward, then summons left.
    /// Swapping two of them in a handler still compiles, so the order is a contract that has to be
    /// kept by hand.
    /// </summary>
    public delegate void Callback_Dungeoninfo_Load(int keycost, int goldcost, int goldreward, int summonLeft);
    /// <summary>
    /// Both item lists are reference types, so a handler that stores them shares the same List
    /// instances with whoever invoked it rather than holding copies.
    /// </summary>
    public delegate void Callback_DungeonReward_Load(int dungeonID, int gold, List<int> itemIDs, List<int> itemStars, int special, int map);
    public delegate void Callback_Essence_Load(int current_essence);
    public delegate void Callback_CouponCodeSend_Load(CouponCode_Result _result);
    /// <summary>
    /// Three coupon counts arrive as separate ints in a fixed order. A handler that reads
    /// HeroSupportCount in the KnightSupportCount slot would compile without error.
    /// </summary>
    public delegate void Callback_Coupon_Load(int bigtalismanCount, int KnightSupportCount, int HeroSupportCount);

    /// <summary>
    /// The exam ratio arrives as a float, unlike most counts in this file, which are ints.
    /// </summary>
    public delegate void Callback_Exam_Load(float _exam_ratio);
    public delegate void Callback_Exam_Ready(int _BigtalismanCount);
    public delegate void Callback_Exam_Run_UseBigtalismanCoupon(bool _isCheat);
    /// <summary>
    /// The challenge mode game setup hands its handler a System.DateTime rather than a raw number.
    /// </summary>
    public delegate void Callback_ChallengeModeSetGame(System.DateTime _dt);
    /// <summary>
    /// Many adjacent parameters share the type List&lt;int&gt;, and the times are plain ints
    /// between them. A handler or invoker that shifts one argument still compiles but mixes build,
    /// key, essence, honor and tax data. Only _itemList is List&lt;string&gt;.
    /// </summary>
    public delegate void Callback_BuildConfiguration(List<int> _buildTimeList, List<int> _buildCostList,
        int _keyTime, List<int> _keyList, int _essenceTime, List<int> _essenceList, int _honorTime, List<int> _honorList,
        List<int> _trainList, int _itemTime, List<string> _itemList, List<int> _invasionList, List<int> _starList,
        List<int> _normalBuildTimeList, List<int> _normalBuildCostList, List<int> _normalTaxRateList);
    /// <summary>
    /// Building levels are ints, but both timer lists hold longs, so a handler has to keep them as
    /// long to avoid narrowing.
    /// </summary>
    public delegate void Callback_BuildInfomation(List<int> _buildingLevel, List<long> _upgradeTimer, List<long> _harvestTimer);
    public delegate void Callback_ChallengeModeCashResult(int _cash);


    #region network sending
    /// <summary>
    /// Pairs a target URL with its parameter object. Both fields are public and mutable, so code
    /// holding an instance can retarget or change it before it is sent.
    /// </summary>
    class PendingWebRequest
    {
        public string url;
        public JsonParam param;
    }

    /// <summary>
    /// Wraps a string-to-object dictionary that is created with the instance, so dict is non-null
    /// unless it is reassigned. Values are typed object, so ints, floats and bools added here are
    /// boxed.
    /// </summary>
    class JsonParam
    {
        public Dictionary<string, object> dict = new Dictionary<string, object>();
    }

#region dungeoninfo
    /// <summary>
    /// Casts difficulty to int, so the server receives the enum's underlying number. Reordering or
    /// renumbering Difficulty values changes what is sent without any compile error.
    /// </summary>
    public void WebRequestDungeoninfo(int dungeonID, Difficulty difficulty) {
        MDNetwork.JsonParam json = JsonCreate();
		// All requests share APP_SERVER_URL, so this code is what separates the dungeon info
		// request from every other request in this file.
		JsonAdd(json, "req", 189);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "dungeonID", dungeonID);
        JsonAdd(json, "difficulty", (int)difficulty);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion

#region
    /// <summary>
    /// Sends only the request code, session and version, with no player or dungeon argument.
    /// </summary>
    public void WebRequestUseSummon()
    {
        MDNetwork.JsonParam json = JsonCreate();
		JsonAdd(json, "req", 190);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        this.pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Sends the given name together with session and version under request code 420.
    /// </summary>
    public void WebRequestNewCouponLoad(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 420);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        this.pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Carries the same name as the coupon load request plus an integer coupon type, under a
    /// separate request code (421 vs 420).
    /// </summary>
    public void WebRequestNewCouponUse(string _name, int _type)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 421);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "coupontype", _type);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        this.pushWebRequest(APP_SERVER_URL, json);
    }
    
    /// <summary>
    /// Sends no payload beyond session and version. The reply shape is declared by
    /// Callback_Coupon_Load above.
    /// </summary>
    public void WebRequestCouponLoad(){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 191);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        this.pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Adds _amount exactly as given. There is no check here, so zero or negative values are sent
    /// unchanged.
    /// </summary>
    public void WebRequestBigtalismanCountADD(int _amount){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 192);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "amount", _amount);
        JsonAdd(json, "version", version);
        this.pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Same layout as the talisman count request (session, amount, version); only the req code 193
    /// differs.
    /// </summary>
    public void WebRequestKnightSupportCountADD(int _amount){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 193);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "amount", _amount);
        JsonAdd(json, "version", version);
        this.pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Same layout again under req code 194. Mixing up the three ADD methods would send the amount
    /// to the wrong counter, because the payload is identical.
    /// </summary>
    public void WebRequestHeroSupportCountADD(int _amount){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 194);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "amount", _amount);
        JsonAdd(json, "version", version);
        this.pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// The voucher code string is forwarded unchanged, with no trimming or empty check at this
    /// point.
    /// </summary>
    public void WebRequestCouponVoucher(string code) {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 198);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "code", code);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion


    #region Exam
    /// <summary>
    /// Handler for a server gift reply, taking a single bool named NotCheat.
    /// </summary>
    public delegate void Callback_AcceptSeverGift_Load(bool NotCheat);

    /// <summary>
    /// Sends only session and version under request 199. It takes no arguments.
    /// </summary>
    public void WebRequestSalaryRatio()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 199);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Parameterless like the salary request but uses code 200. The reply type matching it by name
    /// is Callback_Exam_Load.
    /// </summary>
    public void WebRequestExamRatio()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 200);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Exam ready request (204). Its name pairs with Callback_Exam_Ready, which carries a talisman
    /// count.
    /// </summary>
    public void WebRequestExamReady()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 204);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Exam run with the big talisman coupon (205). It takes no arguments, so anything about which
    /// coupon is used is settled by the server from the session.
    /// </summary>
    public void WebRequestExamRun_UseBigtalismancoupon()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 205);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    

    /// <summary>
    /// Sends request 201 with only session and version.
    /// </summary>
    public void WebRequestWorkPrice()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 201);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// The float and bool go into the dictionary boxed as object. How they are written out depends
    /// on JsonAdd and pushWebRequest, not on this method.
    /// </summary>
    public void WebRequestMachineEssenceRatio(float usewant_essence, bool mixMode)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 202);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "usewant_essence", usewant_essence);
        JsonAdd(json, "mixMode", mixMode);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Parameterless price request under code 203.
    /// </summary>
    public void WebRequestSearchPrice()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 203);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region store
    /// <summary>
    /// Requests 206, 207 and 208 share one layout, session plus version, and differ only in the req
    /// value.
    /// </summary>
    public void WebRequestGoldProduct()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 206);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    public void WebRequestKeyProduct()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 207);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    public void WebRequestCashProduct()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 208);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Casts the StoreItemID to int for "storeitemid". The gold purchase uses req 181, while the
    /// key purchase below uses 180 with otherwise identical fields.
    /// </summary>
    public void WebRequestStoreBuyGold(StoreItemID storeItemID)
    {
        MDNetwork.JsonParam json = JsonCreate();
		JsonAdd(json, "req", 181);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "storeitemid", (int)storeItemID);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Same fields as the gold purchase; only the req code 180 distinguishes it.
    /// </summary>
    public void WebRequestStoreBuyKey(StoreItemID storeItemID)
    {
        MDNetwork.JsonParam json = JsonCreate();
		JsonAdd(json, "req", 180);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "storeitemid", (int)storeItemID);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Sends request 220 with just session and version.
    /// </summary>
    public void WebRequestStoreLeagueCashItem(){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 220);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }


    /// <summary>
    /// Inventory pack purchase; sends the item id as an int under req 306.
    /// </summary>
    public void WebRequestStoryBuyInventoryPack(StoreItemID _itemID)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 306);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "storeitemid", (int)_itemID);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region powerskill
    /// <summary>
    /// Fetches power skill costs with request 400 and no arguments.
    /// </summary>
    public void WebRequestGetPowerSkillCost() {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 400);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Sends three ints, with eID cast to its underlying number under "skill_index". For example,
    /// WholeIdx 3 with level 2 sends whole_index=3 and current_skill_level=2, plus the enum value.
    /// </summary>
    public void WebRequestPowerSkillUpgrade(int WholeIdx, PowerSkillID eID, int iLevel) {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 401);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "whole_index", WholeIdx);
        JsonAdd(json, "skill_index", (int)eID);
        JsonAdd(json, "current_skill_level", iLevel);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion

    #region exammaster
    /// <summary>
    /// Stores an exam success under the given wholeidx (req 217). The load counterpart below takes
    /// no index.
    /// </summary>
    public void WebRequestSaveExamSuccessResult(int wholeidx){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 217);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "wholeidx", wholeidx);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Loads exam success results with request 218 and no arguments.
    /// </summary>
    public void WebRequestLoadExamSuccessResult(){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 218);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    #endregion
    
    #region logSave
    /// <summary>
    /// Forwards the four log fields unchanged. Strings may be null or empty here, since nothing
    /// checks them before JsonAdd.
    /// </summary>
    public void WebRequestSaveLog(string docType, string itemName, string action, int iCount){
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 219);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "docType", docType);
        JsonAdd(json, "itemName", itemName);
        JsonAdd(json, "action", action);
        JsonAdd(json, "iCount", iCount);
        
        pushWebRequest(APP_SERVER_URL, json);
    }
  
    #endregion

    #region ChallengeMode
    /// <summary>
    /// Requests the top ranker list (235) with no paging arguments, unlike the tier and name list
    /// requests that follow.
    /// </summary>
    public void WebRequestGetTopLankerList()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 235);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);

        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Paging values are passed unchecked. For example, tier 2, start 0, count 10 sends iTier=2,
    /// iStartRank=0, iCount=10.
    /// </summary>
    public void WebRequestGetLeaderTierTopList(int _tier, int _startRank, int _count)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 230);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "iTier", _tier);
        JsonAdd(json, "iStartRank", _startRank);
        JsonAdd(json, "iCount", _count);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Pages by player name instead of tier, using the same iStartRank and iCount keys.
    /// </summary>
    public void WebRequestGetLeaderMyTopList(string _name, int _startRank, int _count)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 231);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "iStartRank", _startRank);
        JsonAdd(json, "iCount", _count);

        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Takes a name and count with no start rank, under req 232.
    /// </summary>
    public void WebRequestGetLeaderNearList(string _name, int _count)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 232);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "iCount", _count);

        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Asks for warrior slot info of the named player (233).
    /// </summary>
    public void WebRequestGetWarriorSlotInfo(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 233);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "name", _name);

        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// The player name goes under "playername", not "name" as in the leader list requests.
    /// </summary>
    public void WebRequestGetChallengerList(string _nickName, int _count)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 350);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "playername", _nickName);
        JsonAdd(json, "iCount", _count);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Field layout is identical to WebRequestGetChallengerList; only req 352 versus 350 separates
    /// the two.
    /// </summary>
    public void WebRequestGetChallengerListEx(string _nickName, int _count)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 352);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "playername", _nickName);
        JsonAdd(json, "iCount", _count);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Sends only the target player name under request 353.
    /// </summary>
    public void WebRequestGetChallengerStart(string _nickName)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 353);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "playername", _nickName);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// The result is an int sent as given under request 351. This file does not define what the
    /// values mean.
    /// </summary>
    public void WebRequestSaveChallengeResult(string _nickName, int _result)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 351);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "playername", _nickName);
        JsonAdd(json, "result", _result);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region challengeTicket
    /// <summary>
    /// Sends request 302 with just session and version.
    /// </summary>
    public void WebRequestGetChallengeSlot()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 302);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Always sends StoreItemID.ChallengeCash as the item, so callers cannot choose which store
    /// item this request buys.
    /// </summary>
    public void WebRequestStoreBuyChallenge()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 303);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "storeitemid", (int)StoreItemID.ChallengeCash);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region honor
    /// <summary>
    /// Loads honor with request 360 and no arguments.
    /// </summary>
    public void WebRequestHonorLoad()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 360);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Sends both the honor total and the delta, so the server receives both values together.
    /// </summary>
    public void WebRequestHonorSave(int _honor, int _honorDelta)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 361);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "honor", _honor);
        JsonAdd(json, "honordelta", _honorDelta);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region AwayMatch
    /// <summary>
    /// Mode and result enums are sent as their underlying ints. Callers that omit _point send 1.
    /// </summary>
    public void WebRequestSaveAwayMath(string _name, CONSTANT.E_AWAYMATCH _mode, CONSTANT.E_AWAYMATCH_RESULT _result, int _point = 1)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 380);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "mode", (int)_mode);
        JsonAdd(json, "result", (int)_result);
        JsonAdd(json, "point", _point);
        pushWebRequest(APP_SERVER_URL, json);
    }
    /// <summary>
    /// Reads away match data for the given name under request 381.
    /// </summary>
    public void WebRequestGetAwayMath(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 381);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region Achievement

    /// <summary>
    /// Each achievement contributes a value int followed by a List&lt;bool&gt; of reward flags, in
    /// a long fixed order. A handler has to match this order exactly, because neighbouring pairs
    /// share types and a shift compiles without error.
    /// </summary>
    public delegate void Callback_Achievement_Load(int Achievement_Count, int Warmonger_value, List<bool> Warmonger_isrewards, int HeadHunter_value, List<bool> HeadHunter_isrewards, int DungeonMaster_value, List<bool> DungeonMaster_isrewards, int MixMaster_value, List<bool> MixMaster_isrewards, int MasterOfSuppression_value, List<bool> MasterOfSuppression_isrewards, int GodOfExam_value, List<bool> GodOfExam_isrewards, int MostFailure_value, List<bool> MostFailure_isrewards, int BookWorm_value, List<bool> BookWorm_isrewards, int PracticeBug_value, List<bool> PracticeBug_isrewards, int Adventurer_value, List<bool> Adventurer_isrewards, int SpendThrift_value, List<bool> SpendThrift_isrewards, int TopCEO_value, List<bool> TopCEO_isrewards, int Champion_value, List<bool> Champion_isrewards, int Warlord_value, List<bool> Warlord_isrewards, int Challenger_value, List<bool> Challenger_isrewards, int EliteKnightage_value, List<bool> EliteKnightage_isrewards, int UniqueKnightage_value, List<bool> UniqueKnightage_isrewards, int ExpertKnightage_value, List<bool> ExpertKnightage_isrewards, int CompleteKnightage_value, List<bool> CompleteKnightage_isrewards, int WitchHunter_value, List<bool> WitchHunter_isrewards, int EssenceAddictive_value, List<bool> EssenceAddictive_isrewards, int BadBoss_value, List<bool> BadBoss_isrewards, int Slaughter_value, List<bool> Slaughter_isrewards, int Moneybag_value, List<bool> Moneybag_isrewards, int Diversity_value, List<bool> Diversity_isrewards, int Diplomatic_value, List<bool> Diplomatic_isrewards, int Goodjoe_value, List<bool> Goodjoe_isrewards, int HireToWin_value, List<bool> HireToWin_isrewards, int ManOfAction_value, List<bool> ManOfAction_isrewards, int MasterSoldier_value, List<bool> MasterSoldier_isrewards, int MasterSwordsman_value, List<bool> MasterSwordsman_isrewards, int MasterDefender_value, List<bool> MasterDefender_isrewards, int MasterMage_value, List<bool> MasterMage_isrewards, int MasterKnight_value, List<bool> MasterKnight_isrewards, int MasterArcher_value, List<bool> MasterArcher_isrewards, int MasterGoliath_value, List<bool> MasterGoliath_isrewards, int MasterSpearman_value, List<bool> MasterSpearman_isrewards, int MasterElementalist_value, List<bool> MasterElementalist_isrewards, int MasterRogue_value, List<bool> MasterRogue_isrewards);
    #endregion
    #region GoldEX
    /// <summary>
    /// Sends the gold total, four daily add and subtract figures, cash, and the change's source,
    /// amount and index. EGoldSource is cast to int, and sourceIdx goes out under the key
    /// "source_index".
    /// </summary>
    public void WebRequestSaveGoldEX(int gold, int today_tax_addgold, int today_etc_addgold, int today_salary_subgold, int today_etc_subgold, int cash, EGoldSource source, int amount, int sourceIdx)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 370);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "gold", gold);
        JsonAdd(json, "today_tax_addgold", today_tax_addgold);
        JsonAdd(json, "today_etc_addgold", today_etc_addgold);
        JsonAdd(json, "today_salary_subgold", today_salary_subgold);
        JsonAdd(json, "today_etc_subgold", today_etc_subgold);
        JsonAdd(json, "cash", cash);
        JsonAdd(json, "source", (int)source);
        JsonAdd(json, "amount", amount);
        JsonAdd(json, "source_index", sourceIdx);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region Time Value
    /// <summary>
    /// Requests mission timers (371) with no arguments.
    /// </summary>
    public void WebRequestGetMissionTimer()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 371);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Sets a recover timer by name and index under request 372.
    /// </summary>
    public void WebRequestSetRecoverTimer(string _name, int _index)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 372);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "index", _index);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

	/// <summary>
	/// Reads recover timers for the named player with request 373.
	/// </summary>
	public void WebRequestGetRecoverTimer(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 373);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Sends only the name, plus session and version, under request 999.
    /// </summary>
    public void WebRequestClearCampaign(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 999);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region building
    /// <summary>
    /// Requests the building configuration for a name (390). The signature of
    /// Callback_BuildConfiguration describes the reply it pairs with by name.
    /// </summary>
    public void WebRequestGET_BuildingConfig(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 390);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Build timer set by name and building index (391).
    /// </summary>
    public void WebRequestSET_BuildTimer(string _name, int _index)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 391);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "index", _index);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Harvest timer set; the int goes under "type", not "index" as in the build timer request.
    /// </summary>
    public void WebRequestSET_HarvestTimer(string _name, int _type)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 392);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "type", _type);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Reads build and harvest timers together for the named player (393).
    /// </summary>
    public void WebRequestGET_BuildHarvestTimer(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 393);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Fetches the build ticket store with request 394 and no arguments.
    /// </summary>
    public void WebRequestGET_StoreBuildTicket()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 394);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Sends the store item id as an int and the index under request 395.
    /// </summary>
    public void WebRequest_StoreBuyBuildTicket(string _name, StoreItemID _itemID, int _index)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 395);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "storeitemid", (int)_itemID);
        JsonAdd(json, "index", (int)_index);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    
    /// <summary>
    /// Level-up request for one building index of the named player (396).
    /// </summary>
    public void WebRequestSet_BuildingLevelUp(string _name, int _index)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 396);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "index", _index);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region honorStore
    /// <summary>
    /// Loads the honor item store with request 362.
    /// </summary>
    public void WebRequestHonorItemStore()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 362);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Buys an honor store item. The item id is added after "version", and key order here does not
    /// change which fields are sent.
    /// </summary>
    public void WebRequestHonorStoryBuyItem(StoreItemID _itemID)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 363);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "storeitemid", (int)_itemID);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region StarPig
    /// <summary>
    /// Loads star pig info for the given name under request 410.
    /// </summary>
    public void WebRequestStarPigInfoLoad(string _name)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 410);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "name", _name);
        pushWebRequest(APP_SERVER_URL, json);
    }
    
    /// <summary>
    /// Adding a star and using the pig (below) send the same name and actindex fields; only 411
    /// versus 412 tells them apart.
    /// </summary>
    public void WebRequestStarPigAddStar(string _name, int _actIdx)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 411);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "actindex", _actIdx);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Same payload as the add-star request, under req 412.
    /// </summary>
    public void WebRequestStarPigUsing(string _name, int _actIdx)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 412);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "actindex", _actIdx);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region InApp
    /// <summary>
    /// Passes the purchase signature, receipt and market strings through unchanged, with the cash
    /// pack enum cast to int under "CashPackId".
    /// </summary>
    public void WebRequestGooglePurchaseReciept(string _name, StoreItemID _cashPackID, string _signature, string _receipt, string _market)
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 430);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        JsonAdd(json, "name", _name);
        JsonAdd(json, "CashPackId", (int)_cashPackID);
        JsonAdd(json, "signature", _signature);
        JsonAdd(json, "receipt", _receipt);
        JsonAdd(json, "market", _market);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion
    #region TimeEvent
    /// <summary>
    /// Requests time events (423) with only session and version.
    /// </summary>
    public void WebRequestTimeEvent()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 423);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }

    /// <summary>
    /// Reads the name from PlayerData.instance when called instead of taking a parameter. If
    /// instance is null, reading Playername throws before anything is sent.
    /// </summary>
    public void WebRequestTimeEventCheck()
    {
        MDNetwork.JsonParam json = JsonCreate();
        JsonAdd(json, "req", 424);
        JsonAdd(json, "name", PlayerData.instance.Playername);
        JsonAdd(json, "session", SESSION_TOKEN);
        JsonAdd(json, "version", version);
        pushWebRequest(APP_SERVER_URL, json);
    }
    #endregion

    /// <summary>
    /// Handler receiving the email string as a reply.
    /// </summary>
    public delegate void Callback_AccountSetEmailResponse(string _email);
    /// <summary>
    /// Receives a location int, a time in seconds as float, and an outbreak flag, in that order.
    /// </summary>
    public delegate void Callback_Bandit_Load(int Bandittime_Where, float Bandittime_Seconds, bool Bandit_Outbreak);
    public delegate void Callback_DayTime_Load(float seconds);
    /// <summary>
    /// Receives a guid string then an email string. Both are strings, so swapping them in a handler
    /// compiles silently.
    /// </summary>
    public delegate void Callback_CreateAccountResponse(string guid, string email);
    /// <summary>
    /// Two ints, stage index then dungeon index.
    /// </summary>
    public delegate void Callback_CampaignData_Load(int currentStageidx, int currentDungeonidx);
    /// <summary>
    /// Carries an EReturnCodes value with a message string.
    /// </summary>
    public delegate void Callback_CheatingDelegate(EReturnCodes code, string msg);
    /// <summary>
    /// Three single-bool handlers for friend gift, friend invite and invite checks follow. They
    /// share one shape, so any one of them fits where another is expected only if the delegate type
    /// matches.
    /// </summary>
    public delegate void Callback_Check_FriendGift_Load(bool _isGift);
    public delegate void Callback_Check_FriendInvite_Load(bool _isInvite);
    public delegate void Callback_CheckCanInvite_Load(bool _canInvite);
    #endregion
}
