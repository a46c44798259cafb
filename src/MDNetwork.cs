/*
 * Queues JSON requests to game web servers and sends them one at a time, then hands each reply to
 * the message dispatcher. Callers build a parameter dictionary with JsonCreate and JsonAdd and
 * pass it to pushWebRequest, which appends it to mListPendingRequest. Update starts
 * RequestWebCommand for the head of the queue only while send_newRequest is false, and the
 * coroutine clears that flag when the exchange ends, so at most one request is in flight. Replies
 * that parse as JSON arrays go through ProcessWebResult to ProcessWebMessage, one dictionary at a
 * time. The session cookie caught from reply headers is kept in mHashSession and sent as a header
 * with every later request.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using MiniJSON;

public partial class MDNetwork : Singleton<MDNetwork>
{

    /// <summary>
    /// While this, bPausing or bReset is true, pushWebRequest sends at once instead of queuing, and
    /// nothing reads that reply.
    /// </summary>
    public bool bExiting = false;
    public bool bPausing = false;
    public bool bReset = false;
    /// <summary>
    /// True from the moment Update dequeues a request until RequestWebCommand finishes with it; it
    /// is the only gate that keeps requests strictly one after another.
    /// </summary>
    private bool send_newRequest = false;

    public Callback_CreateAccountResponse CreateAccountPass;
    public Callback_CreateAccountResponse CreateAccountFail;
    public Callback_NewCreateAccountResponse CreatNewAccountPass;
    public Callback_LoginResponse     LoginPass;
    public Callback_LoginResponse     LoginFail;
    public Callback_HandshakeResponse HandshakePass;
    public Callback_HandshakeResponse HandshakeFail;
    public Callback_ReAuthMsg         ReAuthMsg;
    public Callback_AccountSetEmailResponse AccountSetEmail_Response;

    public Callback_CampaignData_Load CampaignData_LoadPass;
    public Callback_WholeIdx_Load WholeIdx_LoadPass;
    public Callback_InitHaveSlot_LoadData InitHaveSlotData_LoadPass;

    public Callback_ReadySlot_LoadData ReadySlot_LoadPass;
    public Callback_ReadySlot_LoadData ReadySlotGet;
    public Callback_HaveSlot_LoadData HaveSlot_LoadPass;
    public Callback_HaveSlot_LoadData HaveSlotGet;

    public Callback_InventoryHave_Load InventoryHave_LoadPass;
    public Callback_Inventory_Load Inventory_LoadPass;
    public Callback_Partyslot_Load Partyslot_LoadPass;
    public Callback_Essence_Load Essence_LoadPass;
    public Callback_HonorLoad HonorPointLoad;

    public Callback_Tutorial_Load Tutorial_LoadPass;

    public Callback_TutorialNotice_Load TutorialNotice_LoadPass;

    public Callback_StackExamNotice_Load StackExamNotice_LoadPass;
    public Callback_StackWorkDoneNotice_Load StackWorkDoneNotice_LoadPass;

    public Callback_LastRealDate_Load LastRealDate_LoadPass;
    public Callback_Gold_Load Gold_LoadPass;
    public Callback_TaxCollection_Load TaxCollection_Load;
    public Callback_Key_Load Key_LoadPass;
    public Callback_PartyWork_Load PartyWork_LoadPass;
    public Callback_DayTime_Load DayTime_LoadPass;
    public Callback_UnitComaDatas_Load UnitComaDatas_LoadPass;
    public Callback_StageState_Load StageState_LoadPass;
    public Callback_UnitInv_Load UnitInv_LoadPass;
    public Callback_UnitInv_Load UnitInv_LoadOppPass;
    public Callback_UnitInv_Load UnitInv_LoadForLeague;
    public Callback_UnitInventoryInfo UnitInventoryInfo;
    public Callback_PVPOpponent_Load PVPOpponent_LoadPass;
    public Callback_InvasionOpponent_Load InvasionOpponent_LoadPass;
    public Callback_TreasureMap_Load TreasureMap_LoadPass;
    public Callback_Achievement_Load Achievement_LoadPass;
    public Callback_GuardianEXP_Load GuardianEXP_LoadPass;
    public Callback_KeyTime_Load KeyTime_LoadPass;
    public Callback_MyPVPData_Load MyPVPData_LoadPass;
    public Callback_MyPVPWINData_Load MyPVPWINData_LoadPass;

    public Callback_Bandit_Load Bandit_Load;
    
    public Callback_StageReward_Load StageReward_Load;
    public Callback_PvpReward_Load PvpReward_Load;
    public Callback_DungeonReward_Load DungeonReward_Load;

    public Callback_SearchProcess SearchProcess;
    public Callback_FriendSearch_Load FriendSearch_LoadPass;
    public Callback_FriendSearch_Invite_Load FriendSearch_Invite_LoadPass;

    public Callback_FriendInviteList_Load FriendInviteList_LoadPass;
    public Callback_FriendInviteList_Accept_Load FriendInviteList_Accept_LoadPass;
    public Callback_FriendInviteList_Reject_Load FriendInviteList_Reject_LoadPass;
    public Callback_FriendCurrentInfo_Remove_Load FriendCurrentInfo_Remove_LoadPass;

    public Callback_FriendCurrentList_Load FriendCurrentList_LoadPass;
    public Callback_FriendCurrentList_SendGift_Load FriendCurrentList_SendGift_LoadPass;

    public Callback_FriendGiftList_Load FriendGiftList_LoadPass;
    public Callback_FriendGiftList_ReciveGift_Load FriendGiftList_ReciveGift_LoadPass;
    public Callback_FriendGiftList_ReciveAllGift_Load FriendGiftList_ReciveAllGift_LoadPass;

    public Callback_FriendSummon_CurrentFriend_Load FriendSummon_CurrentFriend_LoadPass;
    public Callback_FriendSummon_RecommandFriend_Load FriendSummon_RecommandFriend_LoadPass;
    public Callback_FriendSummon_RecommandFriendNameList_Load FriendSummon_RecommandFriendNameList_LoadPass;

    public Callback_CheckCanInvite_Load CheckCanInvite_LoadPass;
    public Callback_Check_FriendInvite_Load Check_FriendInvite_LoadPass;
    public Callback_Check_FriendGift_Load Check_FriendGift_LoadPass;
    public Callback_MyFriendCount_Load MyFriendCount_LoadPass;
    public Callback_MyLastLoginTier_Load MyLastLoginTier_LoadPass;

    public Callback_RankData_MyRank_Load RankData_MyRank_LoadPass;
    public Callback_RankData_AroundME_Load RankData_AroundME_LoadPass;
    public Callback_MyLeagueItem_Load MyLeagueItem_LoadPass;

    public Callback_MyServerGift_Load MyServerGift_LoadPass;
    public Callback_AcceptSeverGift_Load AcceptSeverGift_LoadPass;

    public Callback_MyInviteCode_Load MyInviteCode_LoadPass;
    public Callback_InviteCodeSend_Load InviteCodeSend_LoadPass;

    public Callback_Recive_DailyReward_Success Recive_DailyReward_Success;
    public Callback_Recive_DailyReward_Fail Recive_DailyReward_Fail;

    public Callback_Stageinfo_Load Stageinfo_LoadPass;
    public Callback_Dungeoninfo_Load Dungeoninfo_LoadPass;

    public Callback_Coupon_Load Coupon_LoadPass;
    public Callback_bigtalismanCount_Add bigtalismanCount_Add;
    public Callback_bigtalismanCount_USE bigtalismanCount_USE;

    public Callback_KnightSupportCount_Add KnightSupportCount_Add;
    public Callback_KnightSupportCount_USE KnightSupportCount_USE;
    public Callback_HeroSupportCount_Add HeroSupportCount_Add;
    public Callback_HeroSupportCount_USE HeroSupportCount_USE;


    public Callback_CouponCodeSend_Load CouponCodeSend_LoadPass;

    public Callback_Salary_Load Salary_Load_Pass;

    public Callback_Exam_Load Exam_Load_Pass;
    public Callback_Exam_Ready Exam_Ready_Pass;
    public Callback_Exam_Run_UseBigtalismanCoupon Exam_Run_UseBigtalismanCoupon_Pass;

    public Callback_WorkPrice_Load WorkPrice_Load_Pass;
    public Callback_Machine_EssenceRatio_Load Machine_EssenceRatio_Load_Pass;
    public Callback_RecivePrice_Load RecivePrice_Load_Pass;

    public Callback_StoreGoldProduct_Load StoreGoldProduct_Load_Pass;
    public Callback_StoreKeyProduct_Load StoreKeyProduct_Load_Pass;
    public Callback_StoreCashProduct_Load StoreCashProduct_Load_Pass;
    public Callback_StoreGoldBuy_Return StoreGoldBuy_Return;
    public Callback_StoreGoldBuy_ReturnNotEnough StoreGoldBuy_ReturnNotEnough;
    public Callback_StoreKeyBuy_Return StoreKeyBuy_Return;
    public Callback_StoreKeyBuy_ReturnNotEnough StoreKeyBuy_ReturnNotEnough;
    public Callback_StoreInventoryBuy_Return StoreInventoryBuy_Return;

    public Callback_PowerSkillCost_Return PowerSkillCost_Return;
    public Callback_PowerSkillUpgrade_Return PowerSkillUpgrade_Return;

    public Callback_GetStoreSlot GetStoreSlot;
    public Callback_StoreBuySlot StoreBuySlot;
    public Callback_NotenoughCash StoreSlotNotEnoughCash;

    public Callback_HallOfHonor HallOfHonor;
    public Callback_TierTopList TierTopList;

    public Callback_LeaderNearList NearList;
    public Callback_LeaderWarriors CallBackChallengeWarriors;
    public Callback_LeaderWarriors CallBackPlayerUnitInfo;
    public Callback_GetChallengerList CallbackGetChallengerList;

    public Callback_SaveChallengeResult CallbackSaveChallengeResult;
    public Callback_ChallengeModeCashResult CallbackChallengeModeCashResult;
    public Callback_ChallengeModeSetGame CallbackSetGame;
    public Callback_GetAwayMatch CallbackGetAwayMatch;

    public Callback_BuildConfiguration CallbackBuildConfiguration;
    public Callback_BuildInfomation CallbackBuildingInfomation;
    public Callback_BuildInfomation CAllbackBuildingInfomationForPlayerData;
    public Callback_GetServerTime CallbackGetServerTime;
    public Callback_GetRecoverTimer CallbackGetRecoverTimer;

    public Callback_HonorSave HonorSave;
    public Callback_Server_Message_Load Server_Message_Load_Pass;

    public Callback_FriendSearch_RecommendFriend_Load Search_RecommendFriend_LoadPass;
    public Callback_HonorItemStore CallbackHonorItemStore;
    public Callback_HonorBuyItem CallbackHonorBuyItem;
    public Callback_CheatingDelegate CheatingDelegate;

    private bool cansend_servermessage = true;

    /// <summary>
    /// Returned as is by GetServerUrl.
    /// </summary>
    private string ACCOUNT_SERVER_URL = "http://account-server.example/api/account.php";
    public float version = 12.4f;
    private string APP_SERVER_URL = string.Empty;
    public string SESSION_TOKEN = string.Empty;

    /// <summary>
    /// First-in, first-out queue: pushWebRequest appends at the end and Update removes from index
    /// 0.
    /// </summary>
    private List<PendingWebRequest> mListPendingRequest = new List<PendingWebRequest>();
    private MD5CryptoServiceProvider mCryptoMD5 = new MD5CryptoServiceProvider();
    /// <summary>
    /// Passed as the request headers to every WWW call; findSessionCookie fills its "Cookie" entry,
    /// so the session sticks once the server has set it.
    /// </summary>
    private Hashtable mHashSession = new Hashtable();

    /// Msg body에 보낼 Key 값.
    static string       RETURN          = "R";

    // ECampaignSynInfo
    static string       ECF_CurStgIdx   = "B";
    /// <summary>
    /// The same letter is used as a key in more than one group below, so each key only has meaning
    /// within the reply it is read from.
    /// </summary>
    static string       ECF_CurDngIdx   = "C";
    
    // EWorkInfo_WholeIndex
    static string       EWIF_WholeIdx   = "B";

    // EKeyInfo
    static string       EKF_Key         = "B";
    static string       EKF_KeyMax      = "C";
    static string       EKF_KeyTime     = "D";

    /// <summary>
    /// Nulls a fixed subset of the delegate fields; the ones not listed here, such as the store,
    /// challenge, building and daily-reward callbacks, keep whatever handler was set.
    /// </summary>
    public void ClearCallbacks()
    {
        CreateAccountPass             = null;
        CreateAccountFail             = null;
        LoginPass                     = null;
        LoginFail                     = null;
        HandshakePass                 = null;
        HandshakeFail                 = null;
        ReAuthMsg                     = null;

        CampaignData_LoadPass         = null;
        WholeIdx_LoadPass             = null;
        InitHaveSlotData_LoadPass     = null;
        ReadySlot_LoadPass            = null;
        HaveSlot_LoadPass             = null;
        InventoryHave_LoadPass        = null;
        Inventory_LoadPass            = null;
        Partyslot_LoadPass            = null;
        Essence_LoadPass              = null;
        Tutorial_LoadPass             = null;
        TutorialNotice_LoadPass       = null;
        StackExamNotice_LoadPass      = null;
        StackWorkDoneNotice_LoadPass  = null;
        LastRealDate_LoadPass         = null;
        Gold_LoadPass                 = null;
        Key_LoadPass                  = null;
        PartyWork_LoadPass            = null;
        DayTime_LoadPass              = null;
        UnitComaDatas_LoadPass        = null;
        StageState_LoadPass           = null;
        UnitInv_LoadPass              = null;
        UnitInv_LoadOppPass          = null;
        PVPOpponent_LoadPass          = null;
        InvasionOpponent_LoadPass     = null;
        TreasureMap_LoadPass          = null;
        Achievement_LoadPass          = null;
        GuardianEXP_LoadPass          = null;
        MyPVPData_LoadPass            = null;

        FriendSearch_LoadPass = null;
        FriendSearch_Invite_LoadPass = null;

        FriendInviteList_LoadPass = null;
        FriendInviteList_Accept_LoadPass = null;
        FriendInviteList_Reject_LoadPass = null;

        FriendCurrentInfo_Remove_LoadPass = null;

        FriendCurrentList_LoadPass = null;
        FriendCurrentList_SendGift_LoadPass = null;

        FriendGiftList_LoadPass = null;
        FriendGiftList_ReciveGift_LoadPass = null;
        FriendGiftList_ReciveAllGift_LoadPass = null;

        FriendSummon_CurrentFriend_LoadPass = null;
        FriendSummon_RecommandFriend_LoadPass = null;

        CheckCanInvite_LoadPass = null;
        Check_FriendInvite_LoadPass = null;
        Check_FriendGift_LoadPass = null;

        MyFriendCount_LoadPass = null;

        RankData_MyRank_LoadPass = null;
        RankData_AroundME_LoadPass = null;
        MyLeagueItem_LoadPass = null;

        MyServerGift_LoadPass = null;
        AcceptSeverGift_LoadPass = null;

        MyInviteCode_LoadPass = null;
        InviteCodeSend_LoadPass = null;

        CheatingDelegate = null;

        SearchProcess = null;
    }

    /// Application loop.
    void Update()
    {

        // Starts a new exchange only when the previous coroutine has reset send_newRequest; with
        // several items queued, one is sent per finished exchange, not one per frame.
        if (mListPendingRequest.Count > 0 && send_newRequest == false)
        {
            send_newRequest = true;
            // The item is removed before the coroutine starts, so a failed or timed-out request is
            // not sent again by this loop.
            var pending = mListPendingRequest[0];
            mListPendingRequest.RemoveAt(0);

            StartCoroutine(RequestWebCommand(pending));
        }
    }
    /// Web Msg 보내기. 공용.
    JsonParam JsonCreate()
    {
        // Every request starts with a random whole number under "message_timestamp"; Random.Range
        // with int bounds excludes the upper bound, so the value lies in 1390512..453243399.
        JsonParam param = new JsonParam();
        param.dict.Add("message_timestamp", UnityEngine.Random.Range(1390512, 453243400));

        return param;
    }
    void JsonAdd(JsonParam param,string key,object value)
    {
        // Dictionary.Add throws if the key is already present, so each key can be added only once
        // per request.
        param.dict.Add(key, value);
    }
    /// Msg 받기 공용.
    public List<object> JsonGetList(Dictionary<string, object> dict,string key)
    {
        object value;
        // Returns null when the key is missing or holds anything other than a JSON array, so
        // callers must check before iterating.
        if (dict.TryGetValue(key, out value) && value is List<object>)
        {
            return (List<object>)value;
        }
        return null;
    }
    public Dictionary<string, object> JsonGetObjToDic(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict.TryGetValue(key, out value) && value is Dictionary<string, object>)
        {
            return (Dictionary<string, object>)value;
        }
        return null;
    }
	  //for general list
    public List<object> JsonGetObjToList(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict.TryGetValue(key, out value) && value is List<object>)
        {
            return (List<object>)value;
        }
        return null;
    }

    /// <summary>
    /// Only a JSON string is returned; a number under the key gives null, not its text.
    /// </summary>
    public string JsonGetString(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict.TryGetValue(key, out value) && value is string)
        {
            return (string)value;
        }
        return null;
    }
    public int JsonGetInt(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict.TryGetValue(key, out value))
        {
            // A long is cast down to int, keeping only the low 32 bits; for example 4294967297
            // becomes 1.
            if (value is long )
            {
                return (int)(long)value;
            }
            else if (value is string)
            {
                int ret = 0;
                // A string such as "42" is parsed to 42; a string that does not parse, a double
                // such as 3.5, a bool, null or a missing key all give 0.
                if (Int32.TryParse((string)value, out ret))
                    return ret;
            }
        }

        return 0;
    }
    public bool JsonGetBool(Dictionary<string, object> dict, string key)
    {
        // Only a real JSON boolean counts; the string "true" or the number 1 gives false.
        object value;
        if (dict.TryGetValue(key, out value) && value is bool)
        {
            return (bool)value;
        }
        return false;
    }
    public long JsonGetLong(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict.TryGetValue(key, out value))
        {
            if (value is long )
            {
                return (long)value;
            }
            else if (value is string)
            {
                long ret = 0;
                // Same rules as JsonGetInt without the narrowing: a long is returned whole and a
                // numeric string is parsed, anything else gives 0.
                if (Int64.TryParse((string)value, out ret))
                    return ret;
            }
        }
        return 0;
    }
    public float JsonGetFloat(Dictionary<string, object> dict, string key)
    {
        object value;
        if (dict.TryGetValue(key, out value))
        {
            // A JSON null under an existing key gives 0 rather than reaching the type checks.
            if (value == null)
            return 0.0f;

            if (value is double)
                return System.Convert.ToSingle(value);

            if (value is long)
                return System.Convert.ToSingle(value);

            if (value is int)
                return System.Convert.ToSingle(value);

            // Numeric types are converted directly; a string is parsed with Single.TryParse under
            // the current culture and gives 0 when parsing fails.
            if (value is string)
            {
                float ret = 0.0f;
                if (Single.TryParse((string)value, out ret))
                    return ret;
            }
        }
        return 0.0f;
    }

    void findSessionCookie(WWW webResult)
    {
        // find session cookie
        if (webResult.responseHeaders != null && webResult.responseHeaders.ContainsKey("SET-COOKIE"))
        {
            // The header is split on ';' and each piece is tested on its own, so only a piece
            // whose first nine characters are exactly "PHPSESSID" is kept; a piece that starts
            // with a space does not match.
            string setCookie = webResult.responseHeaders["SET-COOKIE"];
            char[] sep = { ';' };
            string[] setCookieTokens = setCookie.Split(sep);
            foreach (var token in setCookieTokens)
            {
                // The length test, above 9, means a bare "PHPSESSID" without a value is skipped;
                // if several pieces match, the last one wins.
                if (token != null && token.Length > 9 && token.Substring(0, 9) == "PHPSESSID")
                {
                    mHashSession["Cookie"] = token;
                }
            }
        }
    }

    string convertToBase64ForWeb(string text)
    {
        // Null or empty input gives an empty string rather than an encoding of nothing.
        if (string.IsNullOrEmpty(text))
            return string.Empty;

        string base64 = text;
        // Encoded as ASCII, so any character outside ASCII turns into '?' before Base64.
        var rawData = ASCIIEncoding.ASCII.GetBytes(text);
        base64 = Convert.ToBase64String(rawData);
        if (text.Length > 5)
            base64 = base64.Substring(2, 1) + text.Substring(4, 1) + base64;
        return base64;
    }

    IEnumerator RequestWebCommand(PendingWebRequest pending)
    {
        object req_string;
        // The "req" entry holds the boxed int put there by JsonAdd; the cast in the log line below
        // needs it to be an int.
        pending.param.dict.TryGetValue("req", out req_string);

        Debug.Log("[NETWORK] Sending WebRequest: " + (ESendCodes)(int)req_string);

        var form        = new WWWForm();
        var paramText   = Json.Serialize(pending.param.dict);
        var timestamp   = 12345678;
        
        byte[] arrayByte = System.Text.Encoding.UTF8.GetBytes(paramText);
        byte[] md5Result = mCryptoMD5.ComputeHash(arrayByte);

        // The timestamp field is built from three MD5 bytes of the exact JSON text sent, so any
        // change to the text changes it; for bytes 3, 9 and 11 of 0x12, 0x34 and 0x56 it is
        // 0x123456, which is 1193046.
        timestamp = (md5Result[3] << 16) + (md5Result[9] << 8) + md5Result[11];

        form.AddField("param", paramText);
        form.AddField("timestamp", timestamp);

        // Posting form.data with mHashSession as headers carries the session cookie caught from
        // earlier replies.
        var webResult   = new WWW(pending.url, form.data, mHashSession);

        int resendingCount = 0;

        // Time limit in seconds, counted down by the frame time, so it is measured in game time;
        // the loop checks once per frame.
        float waitTime = 30;
        while (!webResult.isDone)
        {
            yield return 0;

            waitTime -= Time.deltaTime;
            if (waitTime <= 0)
                break;
        }

        // isDone is false here only when the loop left through the time limit.
        if (webResult.isDone)
        {
            // The cookie is read before the error check, so even a reply reported as failed can
            // update the session.
            findSessionCookie(webResult);
            if (webResult.error != null)
            {
                ProcessWebRequestFailed(webResult.error);
            }
            else
            {
                ProcessWebResult(webResult.text);
                send_newRequest = false;
            }

        }
        else
        {
            ProcessWebRequestFailed("TimeOut");
        }

        // Cleared on every path, including errors and time-outs, so the next queued request can go
        // out on a later frame.
        send_newRequest = false;
        yield return null;
    }

    void pushWebRequest(string url, JsonParam param)
    {
        var pending = new PendingWebRequest();

        pending.url = url;
        pending.param = param;

        // Only the normal state queues; in any exit, pause or reset state the request is posted at
        // once on this call, bypassing the one-at-a-time queue.
        if (bExiting == false && bPausing == false && bReset == false)
        {
            mListPendingRequest.Add(pending);
        }
        else
        {

            // Builds the same form and timestamp as RequestWebCommand; the two must stay identical
            // or the server would see different fields.
            var form = new WWWForm();
            var paramText = Json.Serialize(pending.param.dict);
            var timestamp = 12345678;

            byte[] arrayByte = System.Text.Encoding.UTF8.GetBytes(paramText);
            byte[] md5Result = mCryptoMD5.ComputeHash(arrayByte);

            timestamp = (md5Result[3] << 16) + (md5Result[9] << 8) + md5Result[11];

            form.AddField("param", paramText);
            form.AddField("timestamp", timestamp);
           
            var webResult = new WWW(pending.url, form.data, mHashSession);

            Debug.Log(paramText);
        }
    }

    /// <summary>
    /// Builds its own server-message request carrying the current client version, then queues or
    /// sends it by the same rules as pushWebRequest.
    /// </summary>
    void pushWebRequest_ServerMessage(string url)
    {
        JsonParam param = JsonCreate();
        JsonAdd(param, "req", (int)ESendCodes.ESC_SERVER_MESSAGE);
        JsonAdd(param, "version", Singleton<MobileCreateAccount>.Instance.m_currentClientVersion);
        var pending   = new PendingWebRequest();
        pending.url   = url;
        pending.param = param;

        if (bExiting == false && bPausing == false && bReset == false)
        {
            mListPendingRequest.Add(pending);
        }
        else
        {
            var form = new WWWForm();
            var paramText = Json.Serialize(pending.param.dict);
            var timestamp = 12345678;

            byte[] arrayByte = System.Text.Encoding.UTF8.GetBytes(paramText);
            byte[] md5Result = mCryptoMD5.ComputeHash(arrayByte);

            timestamp = (md5Result[3] << 16) + (md5Result[9] << 8) + md5Result[11];

            form.AddField("param", paramText);
            form.AddField("timestamp", timestamp);
            var webResult = new WWW(pending.url, form.data, mHashSession);
        }

    }

    // result format could be { hamster } or [hamster, ..., hamster]
    void ProcessWebResult(string textRaw)
    {
        // An empty reply is dropped silently, without the failure warning.
        if (string.IsNullOrEmpty(textRaw))
            return;

        Debug.Log(textRaw);

        object result = Json.Deserialize(textRaw);
        if (result == null)
        {
            ProcessWebRequestFailed(textRaw);
            return;
        }

        // Only a top-level JSON array is dispatched; a reply that parses to a single object is
        // accepted but nothing is done with it.
        if (result is List<object>)
        {
            List<object> listMessage = (List<object>)result;
            foreach (object item in listMessage)
            {
                // Array entries that are not JSON objects are skipped; each object goes to
                // ProcessWebMessage in array order.
                if (!(item is Dictionary<string, object>))
                    continue;

                ProcessWebMessage((Dictionary<string, object>)item);
            }
        }
    }

    void ProcessWebRequestFailed(string textRaw)
    {
        // No reply will come for this request (network error, time-out or a reply that is no JSON): the player is told.
        PlayerData.instance.warning.Set("NETWORKFAIL_title", "CLOASE_APP_AND_RETRY_AGAIN", true);
        // The raw text is not shown; only the fixed title and message keys reach the warning.
        PlayerData.instance.warning.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the MD5 hash of the UTF-8 bytes as lowercase hex; PadLeft(2, '0') keeps each byte at
    /// two digits, so 0x0A becomes "0a" and the result is always 32 characters.
    /// </summary>
    public string Md5Encrypt(string strToEncrypt)
    {
        System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // encrypt bytes
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        string result = string.Empty;

        for (int i = 0; i < hashBytes.Length; i++)
        {
            result += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return result.PadLeft(32, '0');
    }

    /// <summary>
    /// Encrypts the UTF-8 bytes with the default symmetric algorithm and returns the cipher bytes
    /// as Base64; DecryptString reverses this and can only read text made with the same algorithm
    /// and byte arrays.
    /// </summary>
    public string EncryptString(string ClearText)
    {
        byte[] ClearByte = System.Text.Encoding.UTF8.GetBytes(ClearText);

        SymmetricAlgorithm algTmp = SymmetricAlgorithm.Create();
        System.IO.MemoryStream encryptedStream = new System.IO.MemoryStream();
        byte[] rgbKey_Tmp = System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_SEC1");
        byte[] rgbIV_Tmp = System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_SECRET_0000000000032");
         CryptoStream CsTmp = 
             new CryptoStream(encryptedStream, algTmp.CreateEncryptor(rgbIV_Tmp, rgbKey_Tmp),
                 CryptoStreamMode.Write);
        CsTmp.Write(ClearByte, 0, ClearByte.Length);
        // Closing the CryptoStream flushes the final padded block, so ToArray must come after this
        // call.
        CsTmp.Close();

        return Convert.ToBase64String(encryptedStream.ToArray());
    }

    public string DecryptString(string EncryptedText)
    {

        // Input that is not valid Base64 throws here before any decryption starts.
        byte[] EncryptedByte = Convert.FromBase64String(EncryptedText);
         System.IO.MemoryStream decryptedStream = new System.IO.MemoryStream();
        SymmetricAlgorithm algTmp = SymmetricAlgorithm.Create();
        byte[] rgbKey_Tmp = System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_SEC1");
        byte[] rgbIV_Tmp = System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_SECRET_0000000000032");
        CryptoStream CsTmp = 
            new CryptoStream(decryptedStream, algTmp.CreateDecryptor(rgbIV_Tmp, rgbKey_Tmp), 
                CryptoStreamMode.Write);
        CsTmp.Write(EncryptedByte, 0, EncryptedByte.Length);
        // The final block is checked and its padding removed on Close, so text made with different
        // byte arrays fails here or decodes to garbage.
        CsTmp.Close();
        return System.Text.Encoding.UTF8.GetString(decryptedStream.ToArray());
    }

    public string GetServerUrl()
    {
        return ACCOUNT_SERVER_URL;
    }

    void DataError_Null(ESendCodes code, string msg)
    {
        // Only logs the send code and message; no callback is fired and the player is not warned.
        Debug.Log("Network Data Error [" + code + "] - " + msg);
    }

}
