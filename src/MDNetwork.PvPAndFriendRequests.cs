/*
 * Builds and queues the client's requests to the app server for achievements, guardian experience,
 * PvP and invasion lookups, league ranks and items, bandit events, friends, gifts, server gifts,
 * vouchers, unit search, stage and dungeon rewards, search costs and account reset. Every method
 * follows one pattern. JsonCreate makes a parameter object, and JsonAdd fills it with a "req" code
 * taken from the REQ enum as an int, the current SESSION_TOKEN, the client version and the call's
 * own arguments. pushWebRequest then hands the object to APP_SERVER_URL. No method here reads a
 * reply or returns a value, and none keeps state of its own between calls.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class MDNetwork : Singleton<MDNetwork>
{
	/// <summary>
	/// Sends only the MasterRogue counter and reward flags, under AC_SAVE_MSTRRGE. Its two key
	/// names match the last pair sent by WebRequestSaveAchievements, so it sends that one pair
	/// alone rather than the full achievement set.
	/// </summary>
	public void WebRequestSaveMSTRRGE(int MasterRogue_value, List<bool> MasterRogue_isrewards)
	{
		// Each call gets its own parameter object from JsonCreate before any field is added, and
		// the calls below fill it in order.
		JsonParam jp = JsonCreate();
		// The REQ member is cast to int, so the server sees the enum's numeric value and not its
		// name. Changing REQ's numbering changes what every method here sends.
		JsonAdd(jp, "req", (int)REQ.AC_SAVE_MSTRRGE);
		// SESSION_TOKEN is read at the moment the request is built. A call made before the session
		// is set sends whatever the field holds then.
		JsonAdd(jp, "session", SESSION_TOKEN);
		JsonAdd(jp, "version", version);

		// Both values pass through as given: no range check on the counter and no length check on
		// the flag list, whose size and order are whatever the caller built.
		JsonAdd(jp, "MasterRogue_value", MasterRogue_value);
		JsonAdd(jp, "MasterRogue_isrewards", MasterRogue_isrewards);

		// pushWebRequest receives the finished object with the server URL; nothing after this call
		// looks at the outcome.
		pushWebRequest(APP_SERVER_URL, jp);
	}

	/// <summary>
	/// Asks for the stored achievement data. It carries only the three common fields, with no
	/// filter or index.
	/// </summary>
	public void WebRequestGetAchievements()
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_ACHIEVEMENTS);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Takes the overall total plus one counter and one reward-flag list for each achievement, and
    /// copies them into the payload pair by pair. The parameter list, the key strings and the
    /// JsonAdd calls must stay in step: adding an achievement means a new parameter pair, a new key
    /// pair and every caller updated with the extra arguments.
    /// </summary>
    public void WebRequestSaveAchievements(int Achievement_Count, int Warmonger_value, List<bool> Warmonger_isrewards, int HeadHunter_value, List<bool> HeadHunter_isrewards, int DungeonMaster_value, List<bool> DungeonMaster_isrewards, int MixMaster_value, List<bool> MixMaster_isrewards, int MasterOfSuppression_value, List<bool> MasterOfSuppression_isrewards, int GodOfExam_value, List<bool> GodOfExam_isrewards, int MostFailure_value, List<bool> MostFailure_isrewards, int BookWorm_value, List<bool> BookWorm_isrewards, int PracticeBug_value, List<bool> PracticeBug_isrewards, int Adventurer_value, List<bool> Adventurer_isrewards, int SpendThrift_value, List<bool> SpendThrift_isrewards, int TopCEO_value, List<bool> TopCEO_isrewards, int Champion_value, List<bool> Champion_isrewards, int Warlord_value, List<bool> Warlord_isrewards, int Challenger_value, List<bool> Challenger_isrewards, int EliteKnightage_value, List<bool> EliteKnightage_isrewards, int UniqueKnightage_value, List<bool> UniqueKnightage_isrewards, int ExpertKnightage_value, List<bool> ExpertKnightage_isrewards, int CompleteKnightage_value, List<bool> CompleteKnightage_isrewards, int WitchHunter_value, List<bool> WitchHunter_isrewards, int EssenceAddictive_value, List<bool> EssenceAddictive_isrewards, int BadBoss_value, List<bool> BadBoss_isrewards, int Slaughter_value, List<bool> Slaughter_isrewards, int Moneybag_value, List<bool> Moneybag_isrewards, int Diversity_value, List<bool> Diversity_isrewards, int Diplomatic_value, List<bool> Diplomatic_isrewards, int Goodjoe_value, List<bool> Goodjoe_isrewards, int HireToWin_value, List<bool> HireToWin_isrewards, int ManOfAction_value, List<bool> ManOfAction_isrewards, int MasterSoldier_value, List<bool> MasterSoldier_isrewards, int MasterSwordsman_value, List<bool> MasterSwordsman_isrewards, int MasterDefender_value, List<bool> MasterDefender_isrewards, int MasterMage_value, List<bool> MasterMage_isrewards, int MasterKnight_value, List<bool> MasterKnight_isrewards, int MasterArcher_value, List<bool> MasterArcher_isrewards, int MasterGoliath_value, List<bool> MasterGoliath_isrewards, int MasterSpearman_value, List<bool> MasterSpearman_isrewards, int MasterElementalist_value, List<bool> MasterElementalist_isrewards, int MasterRogue_value, List<bool> MasterRogue_isrewards)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.SAVE_ACHIEVEMENTS);
        JsonAdd(jp, "session", SESSION_TOKEN);

        //업적 총합
        JsonAdd(jp, "Achievement_Count", Achievement_Count);

		// Each achievement contributes a "_value" key for its count and an "_isrewards" key for
		// its flag list, both carrying the same prefix. Nothing here checks the key strings, so a
		// typo in one sends a field under an unexpected name.
		JsonAdd(jp, "Warmonger_value", Warmonger_value);
		JsonAdd(jp, "Warmonger_isrewards", Warmonger_isrewards);

		JsonAdd(jp, "HeadHunter_value", HeadHunter_value);
		JsonAdd(jp, "HeadHunter_isrewards", HeadHunter_isrewards);

		JsonAdd(jp, "DungeonMaster_value", DungeonMaster_value);
		JsonAdd(jp, "DungeonMaster_isrewards", DungeonMaster_isrewards);

		JsonAdd(jp, "MixMaster_value", MixMaster_value);
		JsonAdd(jp, "MixMaster_isrewards", MixMaster_isrewards);

		JsonAdd(jp, "MasterOfSuppression_value", MasterOfSuppression_value);
		JsonAdd(jp, "MasterOfSuppression_isrewards", MasterOfSuppression_isrewards);

		JsonAdd(jp, "GodOfExam_value", GodOfExam_value);
		JsonAdd(jp, "GodOfExam_isrewards", GodOfExam_isrewards);

		JsonAdd(jp, "MostFailure_value", MostFailure_value);
		JsonAdd(jp, "MostFailure_isrewards", MostFailure_isrewards);

		JsonAdd(jp, "BookWorm_value", BookWorm_value);
		JsonAdd(jp, "BookWorm_isrewards", BookWorm_isrewards);

		JsonAdd(jp, "PracticeBug_value", PracticeBug_value);
		JsonAdd(jp, "PracticeBug_isrewards", PracticeBug_isrewards);

		JsonAdd(jp, "Adventurer_value", Adventurer_value);
		JsonAdd(jp, "Adventurer_isrewards", Adventurer_isrewards);

		JsonAdd(jp, "SpendThrift_value", SpendThrift_value);
		JsonAdd(jp, "SpendThrift_isrewards", SpendThrift_isrewards);

		JsonAdd(jp, "TopCEO_value", TopCEO_value);
		JsonAdd(jp, "TopCEO_isrewards", TopCEO_isrewards);

		JsonAdd(jp, "Champion_value", Champion_value);
		JsonAdd(jp, "Champion_isrewards", Champion_isrewards);

		JsonAdd(jp, "Warlord_value", Warlord_value);
		JsonAdd(jp, "Warlord_isrewards", Warlord_isrewards);

		JsonAdd(jp, "Challenger_value", Challenger_value);
		JsonAdd(jp, "Challenger_isrewards", Challenger_isrewards);

		// The four Knightage pairs use the same naming; each value is forwarded unchanged, so a
		// negative or oversized count reaches the server as given.
		JsonAdd(jp, "EliteKnightage_value", EliteKnightage_value);
		JsonAdd(jp, "EliteKnightage_isrewards", EliteKnightage_isrewards);

		JsonAdd(jp, "UniqueKnightage_value", UniqueKnightage_value);
		JsonAdd(jp, "UniqueKnightage_isrewards", UniqueKnightage_isrewards);

		JsonAdd(jp, "ExpertKnightage_value", ExpertKnightage_value);
		JsonAdd(jp, "ExpertKnightage_isrewards", ExpertKnightage_isrewards);

		JsonAdd(jp, "CompleteKnightage_value", CompleteKnightage_value);
		JsonAdd(jp, "CompleteKnightage_isrewards", CompleteKnightage_isrewards);

		JsonAdd(jp, "WitchHunter_value", WitchHunter_value);
		JsonAdd(jp, "WitchHunter_isrewards", WitchHunter_isrewards);

		JsonAdd(jp, "EssenceAddictive_value", EssenceAddictive_value);
		JsonAdd(jp, "EssenceAddictive_isrewards", EssenceAddictive_isrewards);

		JsonAdd(jp, "BadBoss_value", BadBoss_value);
		JsonAdd(jp, "BadBoss_isrewards", BadBoss_isrewards);

		JsonAdd(jp, "Slaughter_value", Slaughter_value);
		JsonAdd(jp, "Slaughter_isrewards", Slaughter_isrewards);

		JsonAdd(jp, "Moneybag_value", Moneybag_value);
		JsonAdd(jp, "Moneybag_isrewards", Moneybag_isrewards);

		JsonAdd(jp, "Diversity_value", Diversity_value);
		JsonAdd(jp, "Diversity_isrewards", Diversity_isrewards);

		JsonAdd(jp, "Diplomatic_value", Diplomatic_value);
		JsonAdd(jp, "Diplomatic_isrewards", Diplomatic_isrewards);

		JsonAdd(jp, "Goodjoe_value", Goodjoe_value);
		JsonAdd(jp, "Goodjoe_isrewards", Goodjoe_isrewards);

		JsonAdd(jp, "HireToWin_value", HireToWin_value);
		JsonAdd(jp, "HireToWin_isrewards", HireToWin_isrewards);

		JsonAdd(jp, "ManOfAction_value", ManOfAction_value);
		JsonAdd(jp, "ManOfAction_isrewards", ManOfAction_isrewards);

		// The Master-prefixed pairs run from here to MasterRogue at the end. MasterRogue is also
		// the only pair that WebRequestSaveMSTRRGE sends on its own.
		JsonAdd(jp, "MasterSoldier_value", MasterSoldier_value);
		JsonAdd(jp, "MasterSoldier_isrewards", MasterSoldier_isrewards);

		JsonAdd(jp, "MasterSwordsman_value", MasterSwordsman_value);
		JsonAdd(jp, "MasterSwordsman_isrewards", MasterSwordsman_isrewards);

		JsonAdd(jp, "MasterDefender_value", MasterDefender_value);
		JsonAdd(jp, "MasterDefender_isrewards", MasterDefender_isrewards);

		JsonAdd(jp, "MasterMage_value", MasterMage_value);
		JsonAdd(jp, "MasterMage_isrewards", MasterMage_isrewards);

		JsonAdd(jp, "MasterKnight_value", MasterKnight_value);
		JsonAdd(jp, "MasterKnight_isrewards", MasterKnight_isrewards);

		JsonAdd(jp, "MasterArcher_value", MasterArcher_value);
		JsonAdd(jp, "MasterArcher_isrewards", MasterArcher_isrewards);

		JsonAdd(jp, "MasterGoliath_value", MasterGoliath_value);
		JsonAdd(jp, "MasterGoliath_isrewards", MasterGoliath_isrewards);

		JsonAdd(jp, "MasterSpearman_value", MasterSpearman_value);
		JsonAdd(jp, "MasterSpearman_isrewards", MasterSpearman_isrewards);

		JsonAdd(jp, "MasterElementalist_value", MasterElementalist_value);
		JsonAdd(jp, "MasterElementalist_isrewards", MasterElementalist_isrewards);

		JsonAdd(jp, "MasterRogue_value", MasterRogue_value);
		JsonAdd(jp, "MasterRogue_isrewards", MasterRogue_isrewards);

		// Here version is added after all the achievement fields rather than right after the
		// session; the payload still holds the same three common fields.
		JsonAdd(jp, "version", version);

		pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Counterpart of WebRequestSaveGuardianEXP below, sending only the common fields under
    /// GET_GUARDIAN.
    /// </summary>
    public void WebRequestGetGuardianEXP()
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_GUARDIAN);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Sends the whole guardian experience list in one GuardianEXP field. The caller decides how
    /// many floats it holds and in what order, and nothing here checks either.
    /// </summary>
    public void WebRequestSaveGuardianEXP(List<float> GuardianEXP)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.SAVE_GUARDIAN);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "GuardianEXP", GuardianEXP);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Requests this player's own PvP data; the session token is the only identifying field.
    /// </summary>
    public void WebRequestGetMyPVPData()
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_MYPVPDATA);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Reports a finished PvP match. The integer result is forwarded without mapping, along with
    /// both player names, so the result encoding is whatever the caller uses.
    /// </summary>
    public void WebRequestPVPResult(int result, string myName, string oppName)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.PVPRESULT);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "result", result);
        JsonAdd(jp, "myName", myName);
        JsonAdd(jp, "oppName", oppName);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Looks up a PvP opponent by name. The name goes in before the session field here, but all
    /// three common fields are still present.
    /// </summary>
    public void WebRequestGetPVPOpponent(string opponentName)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_OPPONENTNAME);
        JsonAdd(jp, "opponentName", opponentName);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Same shape as WebRequestGetPVPOpponent, so the invasion and PvP opponent lookups differ only
    /// in the request code.
    /// </summary>
    public void WebRequestGetInvasionOpponent(string opponentName)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_INVASION_OPPONENTNAME);
        JsonAdd(jp, "opponentName", opponentName);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }


    //쟁패, 정벌의 내 승리연속 데이터 수신
    public void WebRequestGetMyWinSteak()
    {
        // Takes no arguments; the only identifying field sent is the session token.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_MY_WIN_STREAK);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //쟁패 목록 수신
    public void WebRequestGetPVPList()
    {
        // Sends no paging index or count, unlike the friend, invite, gift and summon lists further
        // down.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_PVP_LIST);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //정벌 목록 수신
    public void WebRequestGetInvasionList()
    {
        // Same common-fields-only shape as the PvP list, differing by REQ code alone.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_INVASION_LIST);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Requests an opponent's hero inventory. The arguments go out under the lowercase keys
    /// "oppname" and "wholeidx", so those strings, not the C# parameter names, are what the server
    /// sees. wholeIdx has no range check.
    /// </summary>
    public void WebRequestGetHeroInventory(string oppName, int wholeIdx)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_HEROINVENTORY);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "oppname", oppName);
        JsonAdd(jp, "wholeidx", wholeIdx);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// The payload matches WebRequestGetHeroInventory except for the request code. The three hero
    /// inventory calls differ only in their REQ value.
    /// </summary>
    public void WebRequestGetHeroInventoryForChallenge(string oppName, int wholeIdx)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_HEROINVENTORY_FOR_CHALLENGE);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "oppname", oppName);
        JsonAdd(jp, "wholeidx", wholeIdx);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

	//시대 영웅 정보 수신. (쟁패 진입시 필요한 데이터)
	public void WebRequestGetHeroInventoryForPVP(string oppName, int wholeIdx)
    {
        // Third variant of the same oppname/wholeidx payload, this one under
        // GET_HEROINVENTORY_FOR_PVP.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_HEROINVENTORY_FOR_PVP);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "oppname", oppName);
        JsonAdd(jp, "wholeidx", wholeIdx);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    ///////////////////////////////////////////
    ///// ==>  리그			    ///////////////
    ///////////////////////////////////////////
    
    public void WebRequestGetMyRank() {
		// The first league requests carry only the common fields and differ only in their REQ
		// code.
		JsonParam jp = JsonCreate();
		JsonAdd(jp, "req", (int)REQ.GET_MY_LEAGUE_RANK);
		JsonAdd(jp, "session", SESSION_TOKEN);
		JsonAdd(jp, "version", version);

		pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Fetches rank data with no paging or range arguments.
    /// </summary>
    public void WebRequestGetRankData() {
		JsonParam jp = JsonCreate();
		JsonAdd(jp, "req", (int)REQ.GET_RANK_DATA);
		JsonAdd(jp, "session", SESSION_TOKEN);
		JsonAdd(jp, "version", version);

		pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Same payload as WebRequestGetRankData, under the around-me request code.
    /// </summary>
    public void WebRequestGetRankDataAroundMe() {
		JsonParam jp = JsonCreate();
		JsonAdd(jp, "req", (int)REQ.GET_RANK_DATA_AROUNDME);
		JsonAdd(jp, "session", SESSION_TOKEN);
		JsonAdd(jp, "version", version);

		pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Fetches league items with no item filter.
    /// </summary>
    public void WebRequestGetLeagueItems() {
		JsonParam jp = JsonCreate();
		JsonAdd(jp, "req", (int)REQ.GET_LEAGUE_ITEMS);
		JsonAdd(jp, "session", SESSION_TOKEN);
		JsonAdd(jp, "version", version);

		pushWebRequest(APP_SERVER_URL, jp);
    }
    
    /// <summary>
    /// LeagueItemID is sent as its int value, so the server sees the enum's number and not its
    /// name.
    /// </summary>
    public void WebRequestAddLeagueItem(LeagueItemID itemID) {
		JsonParam jp = JsonCreate();
		JsonAdd(jp, "req", (int)REQ.ADD_LEAGUE_ITEM);
		JsonAdd(jp, "session", SESSION_TOKEN);
		JsonAdd(jp, "itemID", (int)itemID);
		JsonAdd(jp, "version", version);

		pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// storeitemid is fixed at 100, so callers cannot choose the store item; changing it means
    /// editing this line.
    /// </summary>
    public void WebRequestStoreBuyLeagueTicket() {
		JsonParam jp = JsonCreate();
		JsonAdd(jp, "req", (int)REQ.STORE_BUY_LEAGUE_TICKET);
		JsonAdd(jp, "session", SESSION_TOKEN);
		JsonAdd(jp, "storeitemid", 100);
		JsonAdd(jp, "version", version);

		pushWebRequest(APP_SERVER_URL, jp);
    }


    ///////////////////////////////////////////
    ///// ==>  PVE			    ///////////////
    ///////////////////////////////////////////
    public void WebRequestGetBandit() {
        // Counterpart of WebRequestSaveBandit, sending only the common fields.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_BANDIT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

	/// <summary>
	/// Sends three bandit fields as given: an int location, a float count of seconds and an
	/// outbreak flag. Nothing is rounded or range-checked, so a negative time is forwarded
	/// unchanged.
	/// </summary>
	public void WebRequestSaveBandit(int Bandittime_Where, float Bandittime_Seconds, bool Bandit_Outbreak)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.SAVE_BANDIT);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "Bandittime_Where", Bandittime_Where);
        JsonAdd(jp, "Bandittime_Seconds", Bandittime_Seconds);
        JsonAdd(jp, "Bandit_Outbreak", Bandit_Outbreak);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //친구 목록 수신
    public void WebRequestGetFriendList(int index, int count)
    {
        // index and count are forwarded without checks or adjustment. For example, index 20 and
        // count 10 go out as 20 and 10, and a zero or negative count is still sent.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_FRIENDLIST);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "index", index);
        JsonAdd(jp, "count", count);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

	//친구 찾기
	public void WebRequestSearchFriend(string name)
    {
        // The search name is sent verbatim, with no trimming or empty-string check, so an empty
        // name still produces a request.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.SEARCH_FRIEND);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "name", name);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }


    //친구 추천하기
    public void WebRequestSearchRecommendFriend()
    {
        // Differs from WebRequestGetRecommendedFriends only in its REQ code; both send the common
        // fields alone.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.SEARCH_RECOMMEND_FRIEND);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //친구 초청
    public void WebRequestInviteFriend(string name)
    {
        // Invite, accept, reject, remove, send gift and open gift all name the other player under
        // the same "name" key. Only REQ tells these payloads apart, so a wrong REQ turns one
        // action into another.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.INVITE_FRIEND);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "name", name);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //친구 신청 목록 수신.
    public void WebRequestGetMyInvites(int index, int count)
    {
        // Uses the same unchecked index/count paging pair as the friend, gift and summon lists.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_MY_INVITES);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "index", index);
        JsonAdd(jp, "count", count);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //친구 신청 수락
    public void WebRequestInviteAccept(string name)
    {
        // Same "name" payload as the invite, sent under INVITE_ACCEPT.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.INVITE_ACCEPT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "name", name);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }


    //친구 신청 거절
    public void WebRequestInviteReject(string name)
    {
        // Same "name" payload, sent under INVITE_REJECT.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.INVITE_REJECT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "name", name);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //친구 삭제
    public void WebRequestRemoveFriend(string name)
    {
        // Same "name" payload, sent under REMOVE_FRIEND.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.REMOVE_FRIEND);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "name", name);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }


    //선물하기
    public void WebRequestSendGift(string name)
    {
        // Same "name" payload, sent under SEND_GIFT; no gift contents are chosen here.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.SEND_GIFT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "name", name);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //선물 목록 수신
    public void WebRequestGetMyGifts(int index, int count)
    {
        // Pages through received gifts with the same index and count pair, forwarded unchecked.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_MY_GIFTS);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "index", index);
        JsonAdd(jp, "count", count);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //선물 하나 개봉(보상 수신)
    public void WebRequestOpenGift(string name)
    {
        // Opens a single gift picked by the "name" key, whereas WebRequestOpenAllGift below sends
        // no identifier at all.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.OPEN_GIFT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "name", name);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //선물 모두 개봉(보상 수신)
    public void WebRequestOpenAllGift()
    {
        // Sends only the common fields; nothing here limits how many gifts the request covers.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.OPEN_ALL_GIFT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //추천 친구 목록 수신
    public void WebRequestGetRecommendedFriends()
    {
        // Common fields only, under GET_RECOMMENDED_FRIENDS.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_RECOMMENDED_FRIENDS);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //협력자 소환 명단
    public void WebRequestGetSummonFriends(int index, int count)
    {
        // Pages through the summon list with the same unchecked index and count pair.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_SUMMONFRIENDS);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "index", index);
        JsonAdd(jp, "count", count);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //친구를 협력자로 소환한 후에 emit
    public void WebRequestSummonedFriend(string friendName)
    {
        // Uses the key "friendName" rather than "name", as WebRequestCanInvite below also does.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.SUMMONED_FRIEND);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "friendName", friendName);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //CanInvite
    public void WebRequestCanInvite(string friendName)
    {
        // Sends the friend's name under "friendName" with the common fields.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.CAN_INVITE);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "friendName", friendName);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //HaveInvites
    public void WebRequestHaveInvites()
    {
        // HaveInvites and HaveGifts send only the common fields and differ only in REQ.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.HAVE_INVITES);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //HaveGifts
    public void WebRequestHaveGifts()
    {
        // Same shape as WebRequestHaveInvites under HAVE_GIFTS.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.HAVE_GIFTS);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    ///////////////////////////////////////////
    ///// <==  친구			    ///////////////
    ///////////////////////////////////////////

	//FriendCount
	public void WebRequestFriendCount()
    {
        // Common fields only, under WHAT_IS_FRIEND_COUNT.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.WHAT_IS_FRIEND_COUNT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    ///////////////////////////////////////////////////////////
    //////////////////////////====>서버 선물
    ////////////////////////////////////////////////////////////
    public void WebRequestGetServerGifts()
    {
        // Fetches server gifts with no arguments; WebRequestAcceptServerGifts below takes an index
        // and eight detail values.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_SERVER_GIFTS);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }
    /// <summary>
    /// Sends an index plus seven descriptive fields for one server gift. Every value comes from the
    /// caller and is forwarded unchanged, so nothing here checks that they belong together.
    /// </summary>
    public void WebRequestAcceptServerGifts(int index, int why_ID, int what_ID, int itemID, int itemStar, int charID, int rarity, int Amount)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.ACCEPT_SERVER_GIFTS);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "index", index);
        JsonAdd(jp, "why_ID", why_ID);
        JsonAdd(jp, "what_ID", what_ID);
        JsonAdd(jp, "itemID", itemID);
        JsonAdd(jp, "itemStar", itemStar);
        JsonAdd(jp, "charID", charID);
        JsonAdd(jp, "rarity", rarity);
        // The key strings here mix cases (why_ID, itemStar, Amount) and are sent exactly as
        // written.
        JsonAdd(jp, "Amount", Amount);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Requests the player's own code, with only the common fields.
    /// </summary>
    public void WebRequestGetMyRecommedCode()
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_MYCODE);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// The voucher code goes out exactly as passed, with no trimming, casing or length check.
    /// </summary>
    public void WebRequestRedeemVoucher(string code)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.REDEEM_VOUCHER);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "code", code);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    /// <summary>
    /// Four of the five filters are enums sent as ints, and price is the only plain number.
    /// SearchPlaceID goes out under the key "kingdom".
    /// </summary>
    public void WebRequestUnitSearch(SearchPlaceID kingdom, Buytype bType, int price, EUnitID unitID, Rarity rarity)
    {
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.UNIT_SEARCH);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "kingdom", (int)kingdom);
        JsonAdd(jp, "buytype", (int)bType);
        JsonAdd(jp, "price", price);
        JsonAdd(jp, "unitID", (int)unitID);
        JsonAdd(jp, "rarity", (int)rarity);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //토벌 결전과 토벌전, 성역 결전과 성역전 저장
    public void WebRequestStageResult(int stageID, int result)
    {
        // stageID and result are the only fields beyond the common three, and the integer result
        // is forwarded without mapping.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.STAGE_RESULT);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "stageID", stageID);

        JsonAdd(jp, "result", result);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //스테이지 보상 요청
    public void WebRequestGetStageReward(int stageID, Difficulty difficulty)
    {
        // Difficulty is cast to int, as in WebRequestGetDungeonReward and WebRequestStageinfo, so
        // all three send the same number for a given difficulty.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_STAGE_REWARD);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "stageID", stageID);
        JsonAdd(jp, "difficulty", (int)difficulty);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //쟁패 결과 보상을 요청
    public void WebRequestGetPvpReward()
    {
        // Sends no match details; the session token is the only identifying field.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_PVP_REWARD);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //던전 보상 요청
    public void WebRequestGetDungeonReward(int dungeonID, Difficulty difficulty)
    {
        // Same shape as the stage reward request, with dungeonID in place of stageID.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_DUNGEON_REWARD);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "dungeonID", dungeonID);
        JsonAdd(jp, "difficulty", (int)difficulty);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //루팅 보상을 요청
    public void WebRequestProcessSearch(SearchID searchID, SearchPlaceID searchPlaceID, bool istutorial)
    {
        // searchID goes out under "searchModeID" and searchPlaceID under "searchPlaceid" with a
        // lowercase id; istutorial is sent as a plain bool.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.PROCESS_SEARCH);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "searchModeID", (int)searchID);
        JsonAdd(jp, "searchPlaceid", (int)searchPlaceID);
        JsonAdd(jp, "istutorial", istutorial);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //루팅 비용 계산 요청
    public void WebRequestProcessSearchCost(SearchID searchID, SearchPlaceID searchPlaceID, bool istutorial)
    {
        // Uses the same three fields and key names as WebRequestProcessSearch and differs only in
        // REQ, so the cost request and the search itself can take identical arguments.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.PROCESS_SEARCH_COST);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "searchModeID", (int)searchID);
        JsonAdd(jp, "searchPlaceid", (int)searchPlaceID);
        JsonAdd(jp, "istutorial", istutorial);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    //아예 계정 리셋
    public void WebRequestAccountReset()
    {
        // Carries no confirmation field: one call sends the full reset request, and nothing here
        // asks before sending.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.RESET_ACCOUNT);
        JsonAdd(jp, "session", SESSION_TOKEN);
        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }

    public void WebRequestStageinfo(int stageID, Difficulty difficulty)
    {
        // Same stageID and difficulty pair as WebRequestGetStageReward, under GET_STAGEINFO.
        JsonParam jp = JsonCreate();
        JsonAdd(jp, "req", (int)REQ.GET_STAGEINFO);
        JsonAdd(jp, "session", SESSION_TOKEN);

        JsonAdd(jp, "stageID", stageID);
        JsonAdd(jp, "difficulty", (int)difficulty);

        JsonAdd(jp, "version", version);

        pushWebRequest(APP_SERVER_URL, jp);
    }
}
