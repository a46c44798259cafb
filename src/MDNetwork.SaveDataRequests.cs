/*
 * Builds lobby save and load requests for player state and hands each one to pushWebRequest, one
 * public method per request type. Every method follows the same path. JsonCreate makes a
 * JsonParam, and JsonAdd appends a "req" packet kind, the session token, the method's own fields
 * and the client version. pushWebRequest then receives that JsonParam together with
 * APP_SERVER_URL. Apart from the members SESSION_TOKEN, version and APP_SERVER_URL, the only
 * shared state is PlayerData.instance in the stage EX pair, and each read happens at call time. No
 * method returns a value or reads a reply, so nothing here forces a Get call to come before its
 * matching Save call.
 */
using System.Collections.Generic;
using UnityEngine;


public partial class MDNetwork : Singleton<MDNetwork>
{
	#region Tribute

    /// <summary>
    /// Sends six party slot lists plus a separate PartyslotCount. Nothing here compares that count
    /// with the list lengths, or the lists with each other, so any pairing by index is up to the
    /// caller. The payload uses the key strings rather than the parameter names. Renaming a
    /// parameter therefore changes nothing sent, but editing a key string changes what the server
    /// receives.
    /// </summary>
    public void WebRequestSavePartySlot(int PartyslotCount, List<int> PartyslotStat, List<bool> PartyslotCanUse, List<bool> PartyslotbMain, List<string> party_name, List<string> party_talk, List<int> party_guardian)
    {
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_PARTYSLOT);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "PartyslotCount", PartyslotCount);
		JsonAdd(jsonParam, "PartyslotStat", PartyslotStat);
		JsonAdd(jsonParam, "PartyslotCanUse", PartyslotCanUse);
		JsonAdd(jsonParam, "PartyslotbMain", PartyslotbMain);
		JsonAdd(jsonParam, "party_name", party_name);
		JsonAdd(jsonParam, "party_talk", party_talk);
		JsonAdd(jsonParam, "party_guardian", party_guardian);
		JsonAdd(jsonParam, "version", version);
		// pushWebRequest gets the finished JsonParam and no JsonAdd follows it, so every field
		// must be added above this call.
		pushWebRequest(APP_SERVER_URL, jsonParam);
    }
	/// <summary>
	/// Carries nothing beyond req, session and version, so the packet kind alone distinguishes it.
	/// The other bare Get methods below share this exact shape and differ only in that kind.
	/// </summary>
	public void WebRequestGetStoreSlot()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_STORESLOT);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Takes no arguments, so the only payload value besides session and version is a literal
	/// rather than caller input.
	/// </summary>
	public void WebRequestStoreBuySlot()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_STORE_BUYSLOT);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		// Every call sends storeitemid 50. No parameter overrides it, so changing this literal
		// changes the request for every caller.
		JsonAdd(jsonParam, "storeitemid", 50);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
		
		
	/// <summary>
	/// Has the same bare shape as the store slot Get. Only the name links it to
	/// WebRequestSaveEssence.
	/// </summary>
	public void WebRequestGetEssence()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_ESSENCE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// amount goes out exactly as passed. A zero or negative value is sent unchanged, because
	/// nothing here limits its range.
	/// </summary>
	public void WebRequestSaveEssence(int amount)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_ESSENCE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "amount", amount);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Bare Get under NETPACKET_GET_TUTORIAL; it sends no tutorial data, only session and version.
	/// </summary>
	public void WebRequestGetTutorial()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_TUTORIAL);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends one list plus twenty-one separate int fields, each under its own key. The ints are
	/// sent as given, and nothing here limits their range. Adding a tutorial means a new parameter,
	/// a new JsonAdd line with its key, and an update to every caller, since the signature has no
	/// optional parameters.
	/// </summary>
	public void WebRequestSaveTutorial(List<int> Tutorial_doneIdx
									   ,int TaxTutorialDone, int TeamMateTutorialDone, int SalaryTutorialDone, int StoreTutorialDone
									   ,int TraningTutorialDone, int LeagueTutorialDone, int MachineTutorialDone, int Act1DungeonTutorialDone
									   ,int BanditTutorialDone, int StudyTutorialDone, int ExplorTutorialDone, int FriendTutorialDone
									   ,int SummonTutorialDone, int Guardian_1_TutorialDone, int Guardian_2_TutorialDone, int Guardian_3_TutorialDone
									   ,int Guardian_4_TutorialDone, int Guardian_5_TutorialDone, int Guardian_6_TutorialDone, int Guardian_7_TutorialDone
									   ,int Guardian_8_TutorialDone)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_TUTORIAL);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		// The list goes under one key ahead of the per-tutorial ints, which follow in parameter
		// order.
		JsonAdd(jsonParam, "Tutorial_doneIdx", Tutorial_doneIdx);
		JsonAdd(jsonParam, "TaxTutorialDone", TaxTutorialDone);
		JsonAdd(jsonParam, "TeamMateTutorialDone", TeamMateTutorialDone);
		JsonAdd(jsonParam, "SalaryTutorialDone", SalaryTutorialDone);
		JsonAdd(jsonParam, "StoreTutorialDone", StoreTutorialDone);
		JsonAdd(jsonParam, "TraningTutorialDone", TraningTutorialDone);
		JsonAdd(jsonParam, "LeagueTutorialDone", LeagueTutorialDone);
		JsonAdd(jsonParam, "MachineTutorialDone", MachineTutorialDone);
		JsonAdd(jsonParam, "Act1DungeonTutorialDone", Act1DungeonTutorialDone);
		JsonAdd(jsonParam, "BanditTutorialDone", BanditTutorialDone);
		JsonAdd(jsonParam, "StudyTutorialDone", StudyTutorialDone);
		JsonAdd(jsonParam, "ExplorTutorialDone", ExplorTutorialDone);
		JsonAdd(jsonParam, "FriendTutorialDone", FriendTutorialDone);
		JsonAdd(jsonParam, "SummonTutorialDone", SummonTutorialDone);
		JsonAdd(jsonParam, "Guardian_1_TutorialDone", Guardian_1_TutorialDone);
		JsonAdd(jsonParam, "Guardian_2_TutorialDone", Guardian_2_TutorialDone);
		JsonAdd(jsonParam, "Guardian_3_TutorialDone", Guardian_3_TutorialDone);
		JsonAdd(jsonParam, "Guardian_4_TutorialDone", Guardian_4_TutorialDone);
		JsonAdd(jsonParam, "Guardian_5_TutorialDone", Guardian_5_TutorialDone);
		JsonAdd(jsonParam, "Guardian_6_TutorialDone", Guardian_6_TutorialDone);
		JsonAdd(jsonParam, "Guardian_7_TutorialDone", Guardian_7_TutorialDone);
		JsonAdd(jsonParam, "Guardian_8_TutorialDone", Guardian_8_TutorialDone);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Bare Get under its own packet kind, matching the tutorial notice save by name only.
	/// </summary>
	public void WebRequestGetTutorialNotice()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_TUTORIALNOTICE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends Stack_TutorialNotice as one list with no count field. The exam and work-done notice
	/// saves below differ here, since each sends a count beside its lists.
	/// </summary>
	public void WebRequestSaveTutorialNotice(List<int> Stack_TutorialNotice)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_TUTORIALNOTICE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "Stack_TutorialNotice", Stack_TutorialNotice);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	
	/// <summary>
	/// Bare Get under NETPACKET_GET_EXAMNOTICE.
	/// </summary>
	public void WebRequestGetStackExamNotice()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_EXAMNOTICE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends a count plus three lists, and nothing here ties Stack_ExamNotice_Count to the list
	/// lengths. For example, a count of 2 with three entries in each list goes out as 2 with three
	/// entries. Seconds travel as floats, while the index and unit id lists are ints.
	/// </summary>
	public void WebRequestSaveStackExamNotice(int Stack_ExamNotice_Count, List<int> Stack_ExamNotice_WholeIdx
											  , List<int> Stack_ExamNotice_UnitID, List<float> Stack_ExamNotice_Seconds)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_EXAMNOTICE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "Stack_ExamNotice_Count", Stack_ExamNotice_Count);
		JsonAdd(jsonParam, "Stack_ExamNotice_WholeIdx", Stack_ExamNotice_WholeIdx);
		JsonAdd(jsonParam, "Stack_ExamNotice_UnitID", Stack_ExamNotice_UnitID);
		JsonAdd(jsonParam, "Stack_ExamNotice_Seconds", Stack_ExamNotice_Seconds);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}

	/// <summary>
	/// Bare Get under NETPACKET_GET_WORKDONENOTICE.
	/// </summary>
	public void WebRequestGetStackWorkDoneNotice()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_WORKDONENOTICE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Has the same shape as the exam notice save: one count and four lists, added in parameter
	/// order. The count is passed through rather than derived from the lists, and coolratio is the
	/// only float list.
	/// </summary>
	public void WebRequestSaveStackWorkDoneNotice(int Stack_WorkDoneNotice_Count, List<int> Stack_WorkDoneNotice_worklev, List<int> Stack_WorkDoneNotice_partyidx
												  , List<int> Stack_WorkDoneNotice_paryState, List<float> Stack_WorkDoneNotice_coolratio)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_WORKDONENOTICE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "Stack_WorkDoneNotice_Count", Stack_WorkDoneNotice_Count);
		JsonAdd(jsonParam, "Stack_WorkDoneNotice_worklev", Stack_WorkDoneNotice_worklev);
		JsonAdd(jsonParam, "Stack_WorkDoneNotice_partyidx", Stack_WorkDoneNotice_partyidx);
		JsonAdd(jsonParam, "Stack_WorkDoneNotice_paryState", Stack_WorkDoneNotice_paryState);
		JsonAdd(jsonParam, "Stack_WorkDoneNotice_coolratio", Stack_WorkDoneNotice_coolratio);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}

	/// <summary>
	/// Bare Get under NETPACKET_GET_LASTREALDATE.
	/// </summary>
	public void WebRequestGetLastRealDate()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_LASTREALDATE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends a date string and six separate time-part ints, and nothing here parses lastReal_date
	/// or checks it against them. For example, a set time of 14:05:09 arrives as Hour 14, Minute 5
	/// and Second 9 under three keys, not as one string. The chance flags are plain ints, sent as
	/// given.
	/// </summary>
	public void WebRequestSaveLastRealDate(string lastReal_date
										  , int bSelect_todayChance, int currentChanceCard, int currentChanceCard_Type, int bUse_todayChance
										  , int currentChanceCard_settime_Year, int currentChanceCard_settime_Month, int currentChanceCard_settime_Day
										  , int currentChanceCard_settime_Hour, int currentChanceCard_settime_Minute, int currentChanceCard_settime_Second)
	{
		JsonParam jsonParam = JsonCreate();
		// The req member here is NETPACHET_SAVE_LASTREALDATE. Renaming that member in
		// NetPacketKind_LOBBY requires changing this line too.
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACHET_SAVE_LASTREALDATE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "lastReal_date", lastReal_date);
		JsonAdd(jsonParam, "bSelect_todayChance", bSelect_todayChance);
		JsonAdd(jsonParam, "currentChanceCard", currentChanceCard);
		JsonAdd(jsonParam, "currentChanceCard_Type", currentChanceCard_Type);
		JsonAdd(jsonParam, "bUse_todayChance", bUse_todayChance);
		JsonAdd(jsonParam, "currentChanceCard_settime_Year", currentChanceCard_settime_Year);
		JsonAdd(jsonParam, "currentChanceCard_settime_Month", currentChanceCard_settime_Month);
		JsonAdd(jsonParam, "currentChanceCard_settime_Day", currentChanceCard_settime_Day);
		JsonAdd(jsonParam, "currentChanceCard_settime_Hour", currentChanceCard_settime_Hour);
		JsonAdd(jsonParam, "currentChanceCard_settime_Minute", currentChanceCard_settime_Minute);
		JsonAdd(jsonParam, "currentChanceCard_settime_Second", currentChanceCard_settime_Second);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
		
	/// <summary>
	/// Bare Get under NETPACKET_GET_CANRECIVE_DAILYREWARD, with the same shape as the other Get
	/// calls.
	/// </summary>
	public void WebRequestCanRECIVE_DAILYREWARD()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_CANRECIVE_DAILYREWARD);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}

	/// <summary>
	/// Bare Get under NETPACKET_GET_GOLD; it carries no amounts.
	/// </summary>
	public void WebRequestGetGold()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_GOLD);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
    /// <summary>
    /// Casts source to int, so the ERubySource member's numeric value is what gets sent. Reordering
    /// or inserting enum members changes what existing sources send, while renaming them changes
    /// nothing here. Unlike WebRequestSaveCash, it carries only source and amount, with no
    /// balances.
    /// </summary>
    public void WebRequestADDCash(ERubySource source, int amount)
    {
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_LOBBY_ADD_CASH);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "source", (int)source);
		JsonAdd(jsonParam, "amount", amount);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
    }
	/// <summary>
	/// Sends the gold and cash balances and four daily gold totals, then source and amount. The
	/// field set and key names match WebRequestSaveGold exactly. The two differ only in packet kind
	/// and in whether source is an ERubySource or an EGoldSource.
	/// </summary>
	public void WebRequestSaveCash(int gold
	                                      , int today_tax_addgold, int today_etc_addgold, int today_salary_subgold, int today_etc_subgold
	                                      , int cash, ERubySource source, int amount)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_CASH);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "gold", gold);
		JsonAdd(jsonParam, "today_tax_addgold", today_tax_addgold);
		JsonAdd(jsonParam, "today_etc_addgold", today_etc_addgold);
		JsonAdd(jsonParam, "today_salary_subgold", today_salary_subgold);
		JsonAdd(jsonParam, "today_etc_subgold", today_etc_subgold);
		JsonAdd(jsonParam, "cash", cash);
		JsonAdd(jsonParam, "source", (int)source);
		JsonAdd(jsonParam, "amount", amount);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Casts EGoldSource to int, as the cash save does with ERubySource. Both enums therefore go
	/// out as plain numbers under the same "source" key, and only the packet kind tells the two
	/// saves apart.
	/// </summary>
	public void WebRequestSaveGold(int gold
	                                      , int today_tax_addgold, int today_etc_addgold, int today_salary_subgold, int today_etc_subgold
	                                      , int cash, EGoldSource source, int amount)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_GOLD);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "gold", gold);
		JsonAdd(jsonParam, "today_tax_addgold", today_tax_addgold);
		JsonAdd(jsonParam, "today_etc_addgold", today_etc_addgold);
		JsonAdd(jsonParam, "today_salary_subgold", today_salary_subgold);
		JsonAdd(jsonParam, "today_etc_subgold", today_etc_subgold);
		JsonAdd(jsonParam, "cash", cash);
		JsonAdd(jsonParam, "source", (int)source);
		JsonAdd(jsonParam, "amount", amount);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Bare Get under NETPACKET_GET_TAXCOLLECTION.
	/// </summary>
	public void WebRequestGetTaxCollection()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_TAXCOLLECTION);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends CollectTax_Time as a float and CollectTax_Gold as an int, both as given.
	/// </summary>
	public void WebRequestSaveTaxCollection(float CollectTax_Time, int CollectTax_Gold)
	{
		
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_TAXCOLLECTION);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "CollectTax_Time", CollectTax_Time);
		JsonAdd(jsonParam, "CollectTax_Gold", CollectTax_Gold);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}



	/// <summary>
	/// Bare Get under NETPACKET_GET_PARTYWORK.
	/// </summary>
	public void WebRequestGetPartyWork()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_PARTYWORK);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends eight per-work lists plus WholeIdxs, a list of lists and the only nested value in this
	/// file. No count is sent, so the list lengths are the only size the payload carries. The level
	/// and seconds averages are floats; the other averages are ints.
	/// </summary>
	public void WebRequestSavePartyWork(List<int> WorkData_State, List<float> WorkData_AVG_Level, List<int> WorkData_AVG_Diligence, List<int> WorkData_AVG_Intelligence
	                                    , List<int> WorkData_AVG_Physical, List<int> WorkData_AVG_Courage, List<int> WorkData_AVG_Worklevel, List<float> WorkData_AVG_Seconds
	                                    , List<List<int>> WholeIdxs)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_PARTYWORK);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "WorkData_State", WorkData_State);
		JsonAdd(jsonParam, "WorkData_AVG_Level", WorkData_AVG_Level);

		JsonAdd(jsonParam, "WorkData_AVG_Diligence", WorkData_AVG_Diligence);
		JsonAdd(jsonParam, "WorkData_AVG_Intelligence", WorkData_AVG_Intelligence);

		JsonAdd(jsonParam, "WorkData_AVG_Physical", WorkData_AVG_Physical);
		JsonAdd(jsonParam, "WorkData_AVG_Courage", WorkData_AVG_Courage);

		JsonAdd(jsonParam, "WorkData_AVG_Worklevel", WorkData_AVG_Worklevel);
		JsonAdd(jsonParam, "WorkData_AVG_Seconds", WorkData_AVG_Seconds);

		// WholeIdxs passes through the same JsonAdd as the flat lists. How its inner lists are
		// written is up to JsonAdd.
		JsonAdd(jsonParam, "WholeIdxs", WholeIdxs);
		JsonAdd(jsonParam, "version", version);


		pushWebRequest(APP_SERVER_URL, jsonParam);		
	}
		
	/// <summary>
	/// Bare Get under NETPACKET_GET_UNITCOMADATAS.
	/// </summary>
	public void WebRequestGetUnitComaDatas()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_UNITCOMADATAS);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
		
	/// <summary>
	/// Sends a count with two lists, then two single ints under the DayChance keys, which sit
	/// outside the lists. The count is passed through rather than taken from the lists.
	/// </summary>
	public void WebRequestSaveUnitComaDatas(int unitComaData_Count, List<int> unitComaData_searchPlaceID
											, List<int> unitComaData_rarity
	                                        , int DayChance_unitComaDatas_searchPlaceID,int DayChance_unitComaDatas_rarity)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_UNITCOMADATAS);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "unitComaData_Count", unitComaData_Count);
		JsonAdd(jsonParam, "unitComaData_searchPlaceID", unitComaData_searchPlaceID);
		JsonAdd(jsonParam, "unitComaData_rarity", unitComaData_rarity);
		
		JsonAdd(jsonParam, "DayChance_unitComaDatas_searchPlaceID", DayChance_unitComaDatas_searchPlaceID);
		JsonAdd(jsonParam, "DayChance_unitComaDatas_rarity", DayChance_unitComaDatas_rarity);
		
		JsonAdd(jsonParam, "version", version);
		
		pushWebRequest(APP_SERVER_URL, jsonParam);		
	}

	/// <summary>
	/// Bare Get under NETPACKET_GET_DAYTIME. The matching save uses a different kind,
	/// NETPACKET_SAVE_DAYTIME_SECONDS.
	/// </summary>
	public void WebRequestGetDayTime()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_DAYTIME);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends only Daytime_Seconds, a float, besides session and version.
	/// </summary>
	public void WebRequestSaveDayTimeSeconds(float Daytime_Seconds)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_DAYTIME_SECONDS);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "Daytime_Seconds", Daytime_Seconds);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}



	/// <summary>
	/// Bare Get under NETPACKET_GET_STAGESTATE. It sends no player name, unlike the EX variant
	/// below.
	/// </summary>
	public void WebRequestGetStageState()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_STAGESTATE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// The largest request here, with over thirty fields in groups: invasion stages, their
	/// guardians, league items and parties, party items, stage HP, restore stages and auto restore
	/// stages. InvasionStage_Count, InvasionStage_party_itemCount, StageCount, RestoreStage_Count
	/// and AutoRestoreStage_Count are single ints sent beside flat lists.
	/// InvasionStage_LeagueItemCount and InvasionStage_partyCount are lists of counts. Nothing here
	/// checks any count against list lengths.
	/// </summary>
	public void WebRequestSaveStageState(int InvasionStage_Count, List<int> InvasionStage_ID, List<string> InvasionStage_AttackName
	                                     , List<float> InvasionStage_seconds, List<float> InvasionStage_deltaseconds
	                                     , List<int> InvasionStage_PartyGuardianID, List<int> InvasionStage_PartyGuardianLev
		                                 , List<int> InvasionStage_LeagueItemCount, List<int> InvasionStage_LeagueItemID, List<int> InvasionStage_LeagueItemLev
	                                     , List<int> InvasionStage_partyCount, List<int> InvasionStage_party_ID, List<int> InvasionStage_party_rarity
	                                     , List<string> InvasionStage_party_name, List<int> InvasionStage_party_lev
	                                     , List<int> InvasionStage_party_idx, List<float> InvasionStage_party_vital
	                                     , List<float> InvasionStage_party_vital_add, List<float> InvasionStage_party_atk, List<float> InvasionStage_party_atk_add
	                                     , List<float> InvasionStage_party_def, List<float> InvasionStage_party_def_add
	                                     , int InvasionStage_party_itemCount, List<int> InvasionStage_party_item_id
	                                     , List<int> InvasionStage_party_item_star, List<int> InvasionStage_party_item_idx
	                                     , int StageCount, List<float> StageCurrentHP
	                                     , int RestoreStage_Count, List<int> RestoreStage_ID
	                                     , List<float> RestoreStage_restore_seconds, List<float> RestoreStage_deltaseconds
	                                    , int AutoRestoreStage_Count, List<int> AutoRestoreStage_ID, List<float> AutoRestoreStage_seconds)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_STAGESTATE);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "InvasionStage_Count", InvasionStage_Count);
		JsonAdd(jsonParam, "InvasionStage_ID", InvasionStage_ID);
		JsonAdd(jsonParam, "InvasionStage_AttackName", InvasionStage_AttackName);

		JsonAdd(jsonParam, "InvasionStage_seconds", InvasionStage_seconds);
		JsonAdd(jsonParam, "InvasionStage_deltaseconds", InvasionStage_deltaseconds);

		JsonAdd(jsonParam, "InvasionStage_PartyGuardianID", InvasionStage_PartyGuardianID);
		JsonAdd(jsonParam, "InvasionStage_PartyGuardianLev", InvasionStage_PartyGuardianLev);

		// InvasionStage_LeagueItemCount is a list, so each entry is a count rather than one total.
		// The league item id and level lists that follow are flat.
		JsonAdd(jsonParam, "InvasionStage_LeagueItemCount", InvasionStage_LeagueItemCount);
		JsonAdd(jsonParam, "InvasionStage_LeagueItemID", InvasionStage_LeagueItemID);
		JsonAdd(jsonParam, "InvasionStage_LeagueItemLev", InvasionStage_LeagueItemLev);

		// InvasionStage_partyCount is also a list of counts. The party lists after it are flat
		// lists with no nesting.
		JsonAdd(jsonParam, "InvasionStage_partyCount", InvasionStage_partyCount);
		JsonAdd(jsonParam, "InvasionStage_party_ID", InvasionStage_party_ID);
		JsonAdd(jsonParam, "InvasionStage_party_rarity", InvasionStage_party_rarity);
		JsonAdd(jsonParam, "InvasionStage_party_name", InvasionStage_party_name);
		JsonAdd(jsonParam, "InvasionStage_party_lev", InvasionStage_party_lev);
		JsonAdd(jsonParam, "InvasionStage_party_idx", InvasionStage_party_idx);
		JsonAdd(jsonParam, "InvasionStage_party_vital", InvasionStage_party_vital);
		JsonAdd(jsonParam, "InvasionStage_party_vital_add", InvasionStage_party_vital_add);
		JsonAdd(jsonParam, "InvasionStage_party_atk", InvasionStage_party_atk);
		JsonAdd(jsonParam, "InvasionStage_party_atk_add", InvasionStage_party_atk_add);
		JsonAdd(jsonParam, "InvasionStage_party_def", InvasionStage_party_def);
		JsonAdd(jsonParam, "InvasionStage_party_def_add", InvasionStage_party_def_add);

		// InvasionStage_party_itemCount is a single int, unlike the list-valued party and league
		// item counts above.
		JsonAdd(jsonParam, "InvasionStage_party_itemCount", InvasionStage_party_itemCount);
		JsonAdd(jsonParam, "InvasionStage_party_item_id", InvasionStage_party_item_id);
		JsonAdd(jsonParam, "InvasionStage_party_item_star", InvasionStage_party_item_star);
		JsonAdd(jsonParam, "InvasionStage_party_item_idx", InvasionStage_party_item_idx);

		JsonAdd(jsonParam, "StageCount", StageCount);

		

		// StageCurrentHP is a float list sent right after StageCount; nothing here ties the two
		// together.
		JsonAdd(jsonParam, "StageCurrentHP", StageCurrentHP);
		JsonAdd(jsonParam, "RestoreStage_Count", RestoreStage_Count);
		

		JsonAdd(jsonParam, "RestoreStage_ID", RestoreStage_ID);
		JsonAdd(jsonParam, "RestoreStage_restore_seconds", RestoreStage_restore_seconds);
		JsonAdd(jsonParam, "RestoreStage_deltaseconds", RestoreStage_deltaseconds);

		// The auto restore group sends only ids and seconds, with no delta list, unlike the
		// restore group above.
		JsonAdd(jsonParam, "AutoRestoreStage_Count", AutoRestoreStage_Count);
		JsonAdd(jsonParam, "AutoRestoreStage_ID", AutoRestoreStage_ID);
		JsonAdd(jsonParam, "AutoRestoreStage_seconds", AutoRestoreStage_seconds);
		JsonAdd(jsonParam, "version", version);

		pushWebRequest(APP_SERVER_URL, jsonParam);
	}

	/// <summary>
	/// Besides the usual fields, it sends the player name, read from PlayerData.instance.Playername
	/// at call time. If PlayerData.instance is null, that access throws before anything is sent.
	/// </summary>
	public void WebRequestGetStageStateEX()
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_STAGESTATE_EX);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "name", PlayerData.instance.Playername);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends one stage's id as its int value and its state as _state.ToString(), the member name.
	/// Reordering StageState members therefore leaves the payload unchanged, but renaming one
	/// changes the string sent. StageID behaves the other way round.
	/// </summary>
	public void WebRequestSaveStageEX(StageID _stageID, StageState _state, string _attackerName)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_STAGESTATE_EX);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		// Reads the same Playername as the EX Get, so both requests carry whatever name PlayerData
		// holds at call time.
		JsonAdd(jsonParam, "name", PlayerData.instance.Playername);

		JsonAdd(jsonParam, "StageID", (int)_stageID);
		JsonAdd(jsonParam, "StageState", _state.ToString());
		JsonAdd(jsonParam, "AttackerName", _attackerName);
		JsonAdd(jsonParam, "version", version);

		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	

	/// <summary>
	/// Sends wholeIdx under the lowercase key "wholeidx", while the inventory save uses "WholeIdx".
	/// The keys differ only in case, and editing either changes its payload.
	/// </summary>
	public void WebRequestGetHeroInventory(int wholeIdx)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_HERO_INVENTORY);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "wholeidx", wholeIdx);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends InventoryCount beside five inventory lists, with the count passed through rather than
	/// derived. Two keys differ from their parameters: kInventoryLevel goes out as "InventoryLevel"
	/// and iInventoryXp as "skillXp".
	/// </summary>
	public void WebRequestSaveUnitInventory(int WholeIdx, int InventoryCount, List<int> InventoryID, List<int> InventoryIndex
                                               , List<int> InventoryStar, List<float> InventoryDurability,List<int> kInventoryLevel, int iInventoryXp)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_UNITINVENTORY);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "WholeIdx", WholeIdx);

		JsonAdd(jsonParam, "InventoryCount", InventoryCount);
		JsonAdd(jsonParam, "InventoryID", InventoryID);
		JsonAdd(jsonParam, "InventoryIndex", InventoryIndex);
		JsonAdd(jsonParam, "InventoryStar", InventoryStar);
		JsonAdd(jsonParam, "InventoryDurability", InventoryDurability);
		JsonAdd(jsonParam, "InventoryLevel", kInventoryLevel);
		JsonAdd(jsonParam, "skillXp", iInventoryXp);
		JsonAdd(jsonParam, "version", version);

		pushWebRequest(APP_SERVER_URL, jsonParam);
	}

	//보물지도
	public void WebRequestGetTreasureMap()
	{
		// Bare Get under NETPACKET_GET_TREASUREMAP.
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_TREASUREMAP);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Sends five level fields as separate ints under fixed keys. Nothing loops, so adding a level
	/// means a new parameter and a new JsonAdd line.
	/// </summary>
	public void WebRequestSaveTreasureMap(int lev1_treasuremap, int lev2_treasuremap, int lev3_treasuremap, int lev4_treasuremap, int lev5_treasuremap)
	{
		JsonParam jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_TREASUREMAP);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "lev1_treasuremap", lev1_treasuremap);
		JsonAdd(jsonParam, "lev2_treasuremap", lev2_treasuremap);
		JsonAdd(jsonParam, "lev3_treasuremap", lev3_treasuremap);
		JsonAdd(jsonParam, "lev4_treasuremap", lev4_treasuremap);
		JsonAdd(jsonParam, "lev5_treasuremap", lev5_treasuremap);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
		
	/// <summary>
	/// Bare Get under NETPACKET_GET_WRMNGR, written with var but building the same JsonParam.
	/// </summary>
	public void WebRequestGetWRMNGR()
	{
		var jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_WRMNGR);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Appends version before the value fields, unlike most saves above. Warmonger_value goes as
	/// one int and Warmonger_isrewards as a whole bool list with no count.
	/// </summary>
	public void WebRequestSaveWRMNGR(int Warmonger_value, List<bool> Warmonger_isrewards)
	{
		var jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_WRMNGR);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		JsonAdd(jsonParam, "Warmonger_value", Warmonger_value);
		JsonAdd(jsonParam, "Warmonger_isrewards", Warmonger_isrewards);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
		
	/// <summary>
	/// Bare Get under NETPACKET_GET_HDHNTR.
	/// </summary>
	public void WebRequestGetHDHNTR()
	{
		var jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_HDHNTR);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// Has the same shape as the WRMNGR save: one int and one bool list, with version added before
	/// them.
	/// </summary>
	public void WebRequestSaveHDHNTR(int HeadHunter_value, List<bool> HeadHunter_isrewards)
	{
		var jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_HDHNTR);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		JsonAdd(jsonParam, "HeadHunter_value", HeadHunter_value);
		JsonAdd(jsonParam, "HeadHunter_isrewards", HeadHunter_isrewards);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}

	/// <summary>
	/// Bare Get under NETPACKET_GET_DNGNMSTR.
	/// </summary>
	public void WebRequestGetDNGNMSTR()
	{
		var jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_GET_DNGNMSTR);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}
	/// <summary>
	/// The third save of this shape. The three differ only in packet kind and key prefix, so a
	/// shared change has to be made in each of them.
	/// </summary>
	public void WebRequestSaveDNGNMSTR(int DungeonMaster_value, List<bool> DungeonMaster_isrewards)
	{
		var jsonParam = JsonCreate();
		JsonAdd(jsonParam, "req", NetPacketKind_LOBBY.NETPACKET_SAVE_DNGNMSTR);
		JsonAdd(jsonParam, "session", SESSION_TOKEN);
		JsonAdd(jsonParam, "version", version);
		JsonAdd(jsonParam, "DungeonMaster_value", DungeonMaster_value);
		JsonAdd(jsonParam, "DungeonMaster_isrewards", DungeonMaster_isrewards);
		pushWebRequest(APP_SERVER_URL, jsonParam);
	}

	#endregion
}
