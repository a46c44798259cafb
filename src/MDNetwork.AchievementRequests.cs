/*
 * Builds request messages for a set of per-feature counters and hands each one to pushWebRequest
 * with APP_SERVER_URL. Every method takes the same path: JsonCreate makes a JsonParam, JsonAdd
 * fills it field by field, and pushWebRequest receives the finished message. A Get method sends
 * only a numeric req code plus SESSION_TOKEN and version. The matching Save sends the next code up
 * with an int value and a List<bool> of flags. Codes run from 89 to 159, with Gets on odd codes
 * and Saves on the following even code, and only the ADVNTR save adds extra fields. No method
 * reads a reply, returns a value or keeps state of its own; each only reads the shared
 * SESSION_TOKEN, version and APP_SERVER_URL members.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class MDNetwork : Singleton<MDNetwork> {
    //<--- War Box --->
    // MXMSTR = mixmaster
    public void WebRequestGetMXMSTR() {
        // The message is held only in this local, and the same create, add, push sequence is
        // written out in every method with no shared helper, so a change to the common header
        // fields has to be repeated in each method.
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 89 is the lowest code in the block and pairs with 90 in WebRequestSaveMXMSTR; reusing a
        // number elsewhere would make two methods send the same operation.
        JsonAdd(paramMessage, "req", 89);
        // SESSION_TOKEN is read when the method runs, so a call made before the token is set sends
        // whatever value the field holds at that moment.
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        // Every request in the file adds version right after session, so all of them carry the
        // same header triple of req, session and version.
        JsonAdd(paramMessage, "version", version);
        // The method returns void and reads no reply, so a caller can only learn the outcome
        // through other code paths.
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// Both arguments go out as given: MixMaster_value has no range check, and MixMaster_isrewards
    /// is checked neither for null nor for length before JsonAdd receives it.
    /// </summary>
    public void WebRequestSaveMXMSTR(int MixMaster_value, List<bool> MixMaster_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 90 is one above the Get code 89; swapping the two numbers would make the fetch and the
        // save send each other's operation.
        JsonAdd(paramMessage, "req", 90);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        // The key strings are literals that copy the parameter names, so renaming a parameter
        // leaves what is sent unchanged, and a typo in a string changes the key without any
        // compile error.
        JsonAdd(paramMessage, "MixMaster_value", MixMaster_value);
        // In every Save here the flags list follows the value, and WebRequestSaveADVNTR is the
        // only one that puts another field, name, in front of them.
        JsonAdd(paramMessage, "MixMaster_isrewards", MixMaster_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTOSPRSN = masteroppression
    public void WebRequestGetMSTOSPRSN() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 91 pairs with 92 in WebRequestSaveMSTOSPRSN; like every Get here, the message carries
        // only the three common fields.
        JsonAdd(paramMessage, "req", 91);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// This has the same shape as the other Saves: one int counter and one List&lt;bool&gt; of
    /// flags, with no default values and no validation.
    /// </summary>
    public void WebRequestSaveMSTOSPRSN(int MasterOfSuppression_value, List<bool> MasterOfSuppression_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 92 = 91 + 1, which keeps the pattern of an odd Get and an even Save.
        JsonAdd(paramMessage, "req", 92);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        // Both keys use the MasterOfSuppression prefix rather than the MSTOSPRSN letters in the
        // method name; keys are string literals and are not derived from method names.
        JsonAdd(paramMessage, "MasterOfSuppression_value", MasterOfSuppression_value);
        JsonAdd(paramMessage, "MasterOfSuppression_isrewards", MasterOfSuppression_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // GDFEXM = godofexam
    public void WebRequestGetGDFEXM() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 93 is the GDFEXM fetch code; its save partner below uses 94.
        JsonAdd(paramMessage, "req", 93);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// An empty GodOfExam_isrewards list reaches JsonAdd like any other, because nothing here
    /// requires a particular count of flags.
    /// </summary>
    public void WebRequestSaveGDFEXM(int GodOfExam_value, List<bool> GodOfExam_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 94 is one above 93, and the save carries the same three header fields before its counter
        // fields.
        JsonAdd(paramMessage, "req", 94);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        // GodOfExam_value is a plain int, so a negative or very large number passes through
        // unchanged, and no limits are enforced in this method.
        JsonAdd(paramMessage, "GodOfExam_value", GodOfExam_value);
        JsonAdd(paramMessage, "GodOfExam_isrewards", GodOfExam_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTFLR = mostfailure
    public void WebRequestGetMSTFLR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 95 fetches MSTFLR, and 96 in the next method saves it.
        JsonAdd(paramMessage, "req", 95);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The int is added exactly as given, so whether it holds a running total or a step depends
    /// entirely on the caller.
    /// </summary>
    public void WebRequestSaveMSTFLR(int MostFailure_value, List<bool> MostFailure_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 96 = 95 + 1, which follows the same pairing as the entries above.
        JsonAdd(paramMessage, "req", 96);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        // The value key comes before the flags key, the same order used by every two-field save in
        // the file.
        JsonAdd(paramMessage, "MostFailure_value", MostFailure_value);
        JsonAdd(paramMessage, "MostFailure_isrewards", MostFailure_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // BKWRM = bookworm
    public void WebRequestGetBKWRM() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 97 is the BKWRM fetch; its partner save uses 98.
        JsonAdd(paramMessage, "req", 97);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// BookWorm_isrewards is added without a null check here, so a null list goes on to JsonAdd
    /// unchanged.
    /// </summary>
    public void WebRequestSaveBKWRM(int BookWorm_value, List<bool> BookWorm_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 98 sits one above the Get code 97.
        JsonAdd(paramMessage, "req", 98);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "BookWorm_value", BookWorm_value);
        JsonAdd(paramMessage, "BookWorm_isrewards", BookWorm_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // PRCTCEBG = practicebug
    public void WebRequestGetPRCTCEBG() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 99 is the PRCTCEBG fetch; the save that follows uses 100, the first three-digit code in
        // the block.
        JsonAdd(paramMessage, "req", 99);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// As with the other Saves, the counter and the flags are sent together in one message, so
    /// there is no call that updates only one of them.
    /// </summary>
    public void WebRequestSavePRCTCEBG(int PracticeBug_value, List<bool> PracticeBug_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 100 = 99 + 1; the odd/even pairing carries on unchanged past the two-digit codes.
        JsonAdd(paramMessage, "req", 100);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "PracticeBug_value", PracticeBug_value);
        JsonAdd(paramMessage, "PracticeBug_isrewards", PracticeBug_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // ADVNTR = adventurer
    public void WebRequestGetADVNTR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 101 is the ADVNTR fetch; unlike its save, it sends no player name and no map level.
        JsonAdd(paramMessage, "req", 101);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// _MapLevel is optional and defaults to -1, so WebRequestSaveADVNTR(3, flags) sends MapLevel
    /// -1, while WebRequestSaveADVNTR(3, flags, 7) sends 7; the key is added in both cases.
    /// </summary>
    public void WebRequestSaveADVNTR(int Adventurer_value, List<bool> Adventurer_isrewards, int _MapLevel = -1)
    {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 102 is the only Save code here whose message has more than the two counter fields after
        // the header.
        JsonAdd(paramMessage, "req", 102);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        // Playername is read from PlayerData.instance at call time, so this save depends on that
        // instance being set whenever it runs; if it is null, the member access throws before
        // pushWebRequest is reached.
        JsonAdd(paramMessage, "name", PlayerData.instance.Playername);
        JsonAdd(paramMessage, "Adventurer_value", Adventurer_value);
        JsonAdd(paramMessage, "Adventurer_isrewards", Adventurer_isrewards);
        // MapLevel is always added last, even when it is left at the -1 default, so the message
        // has the same set of keys whether or not the caller passes a level.
        JsonAdd(paramMessage, "MapLevel", _MapLevel);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // SPNDTHRFT = spendthrift
    public void WebRequestGetSPNDTHRFT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 103 fetches SPNDTHRFT, and 104 saves it.
        JsonAdd(paramMessage, "req", 103);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// SpendThrift_value and SpendThrift_isrewards go out unchecked, just as in the other two-field
    /// Saves.
    /// </summary>
    public void WebRequestSaveSPNDTHRFT(int SpendThrift_value, List<bool> SpendThrift_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 104 is one above 103.
        JsonAdd(paramMessage, "req", 104);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "SpendThrift_value", SpendThrift_value);
        JsonAdd(paramMessage, "SpendThrift_isrewards", SpendThrift_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // TPCEO = topceo
    public void WebRequestGetTPCEO() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 105 is the TPCEO fetch; its save partner is 106.
        JsonAdd(paramMessage, "req", 105);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The TopCEO keys use mixed case exactly as written in the string literals, and nothing in
    /// this method normalises them.
    /// </summary>
    public void WebRequestSaveTPCEO(int TopCEO_value, List<bool> TopCEO_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 106 = 105 + 1.
        JsonAdd(paramMessage, "req", 106);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "TopCEO_value", TopCEO_value);
        JsonAdd(paramMessage, "TopCEO_isrewards", TopCEO_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // CHPN = champion
    public void WebRequestGetCHPN() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 107 fetches CHPN, and the next method saves it with 108.
        JsonAdd(paramMessage, "req", 107);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// Champion_isrewards can hold any number of flags, because no count is enforced before
    /// sending.
    /// </summary>
    public void WebRequestSaveCHPN(int Champion_value, List<bool> Champion_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 108 follows 107 in the same pairing.
        JsonAdd(paramMessage, "req", 108);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Champion_value", Champion_value);
        JsonAdd(paramMessage, "Champion_isrewards", Champion_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // WRLRD = warlord
    public void WebRequestGetWRLRD() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 109 is the WRLRD fetch code, and 110 is its save.
        JsonAdd(paramMessage, "req", 109);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// Warlord_value is sent as given, with no check against a previous value.
    /// </summary>
    public void WebRequestSaveWRLRD(int Warlord_value, List<bool> Warlord_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 110 = 109 + 1.
        JsonAdd(paramMessage, "req", 110);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Warlord_value", Warlord_value);
        JsonAdd(paramMessage, "Warlord_isrewards", Warlord_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // CHLNGR = challenger
    public void WebRequestGetCHLNGR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 111 fetches CHLNGR; the following save uses 112.
        JsonAdd(paramMessage, "req", 111);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// Like the other Saves, this only builds and pushes the message and keeps nothing of its
    /// arguments on MDNetwork.
    /// </summary>
    public void WebRequestSaveCHLNGR(int Challenger_value, List<bool> Challenger_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 112 sits one above 111.
        JsonAdd(paramMessage, "req", 112);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Challenger_value", Challenger_value);
        JsonAdd(paramMessage, "Challenger_isrewards", Challenger_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // ELTKNGHT = eliteknightage
    public void WebRequestGetELTKNGHT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 113 is the ELTKNGHT fetch code; its save is 114.
        JsonAdd(paramMessage, "req", 113);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// EliteKnightage_value and the flags list are sent under keys spelled out in full, not under
    /// the ELTKNGHT letters.
    /// </summary>
    public void WebRequestSaveELTKNGHT(int EliteKnightage_value, List<bool> EliteKnightage_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 114 = 113 + 1.
        JsonAdd(paramMessage, "req", 114);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "EliteKnightage_value", EliteKnightage_value);
        JsonAdd(paramMessage, "EliteKnightage_isrewards", EliteKnightage_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }


    // UNQKNGHT = uniqueknightage
    public void WebRequestGetUNQKNGHT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 115 fetches UNQKNGHT; 116 below saves it.
        JsonAdd(paramMessage, "req", 115);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// No default parameters here, so callers must always pass both the counter and the flags list.
    /// </summary>
    public void WebRequestSaveUNQKNGHT(int UniqueKnightage_value, List<bool> UniqueKnightage_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 116 follows 115.
        JsonAdd(paramMessage, "req", 116);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "UniqueKnightage_value", UniqueKnightage_value);
        JsonAdd(paramMessage, "UniqueKnightage_isrewards", UniqueKnightage_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // EXPKNGHT = expertknightage
    public void WebRequestGetEXPKNGHT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 117 is the EXPKNGHT fetch; its save is 118.
        JsonAdd(paramMessage, "req", 117);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// ExpertKnightage_isrewards is handed on as given; an empty list is not rejected.
    /// </summary>
    public void WebRequestSaveEXPKNGHT(int ExpertKnightage_value, List<bool> ExpertKnightage_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 118 = 117 + 1.
        JsonAdd(paramMessage, "req", 118);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "ExpertKnightage_value", ExpertKnightage_value);
        JsonAdd(paramMessage, "ExpertKnightage_isrewards", ExpertKnightage_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // CPLTKNGHT = completeknightage
    public void WebRequestGetCPLTKNGHT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 119 fetches CPLTKNGHT, paired with 120.
        JsonAdd(paramMessage, "req", 119);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The CompleteKnightage keys are the only fields beyond the header in this message.
    /// </summary>
    public void WebRequestSaveCPLTKNGHT(int CompleteKnightage_value, List<bool> CompleteKnightage_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 120 sits one above 119.
        JsonAdd(paramMessage, "req", 120);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "CompleteKnightage_value", CompleteKnightage_value);
        JsonAdd(paramMessage, "CompleteKnightage_isrewards", CompleteKnightage_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // WCHHNTR = witchhunter
    public void WebRequestGetWCHHNTR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 121 is the WCHHNTR fetch; its save uses 122.
        JsonAdd(paramMessage, "req", 121);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// WitchHunter_value is an int and goes out unchanged, including zero or negative values.
    /// </summary>
    public void WebRequestSaveWCHHNTR(int WitchHunter_value, List<bool> WitchHunter_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 122 = 121 + 1.
        JsonAdd(paramMessage, "req", 122);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "WitchHunter_value", WitchHunter_value);
        JsonAdd(paramMessage, "WitchHunter_isrewards", WitchHunter_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // ESSADD = essenceaddictive
    public void WebRequestGetESSADD() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 123 fetches ESSADD; 124 saves it.
        JsonAdd(paramMessage, "req", 123);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// EssenceAddictive_isrewards is not checked for null in this method, so a null list is passed
    /// on to JsonAdd as is.
    /// </summary>
    public void WebRequestSaveESSADD(int EssenceAddictive_value, List<bool> EssenceAddictive_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 124 follows 123.
        JsonAdd(paramMessage, "req", 124);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "EssenceAddictive_value", EssenceAddictive_value);
        JsonAdd(paramMessage, "EssenceAddictive_isrewards", EssenceAddictive_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // BDBSS = badboss
    public void WebRequestGetBDBSS() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 125 is the BDBSS fetch code, with 126 as its save.
        JsonAdd(paramMessage, "req", 125);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// This save sends the same two-field shape as its neighbours, under keys prefixed BadBoss.
    /// </summary>
    public void WebRequestSaveBDBSS(int BadBoss_value, List<bool> BadBoss_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 126 = 125 + 1.
        JsonAdd(paramMessage, "req", 126);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "BadBoss_value", BadBoss_value);
        JsonAdd(paramMessage, "BadBoss_isrewards", BadBoss_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // SLGHTR = slaughter
    public void WebRequestGetSLGHTR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 127 fetches SLGHTR; the next method saves with 128.
        JsonAdd(paramMessage, "req", 127);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// Slaughter_value is added as given, so any bound on it is not enforced here.
    /// </summary>
    public void WebRequestSaveSLGHTR(int Slaughter_value, List<bool> Slaughter_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 128 sits one above 127.
        JsonAdd(paramMessage, "req", 128);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Slaughter_value", Slaughter_value);
        JsonAdd(paramMessage, "Slaughter_isrewards", Slaughter_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }


    // MNYBG = moneybag
    public void WebRequestGetMNYBG() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 129 is the MNYBG fetch; 130 is its save.
        JsonAdd(paramMessage, "req", 129);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The Moneybag keys use a lowercase b exactly as in the literals; changing that case changes
    /// the key sent.
    /// </summary>
    public void WebRequestSaveMNYBG(int Moneybag_value, List<bool> Moneybag_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 130 = 129 + 1.
        JsonAdd(paramMessage, "req", 130);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Moneybag_value", Moneybag_value);
        JsonAdd(paramMessage, "Moneybag_isrewards", Moneybag_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // DVRT = diversity
    public void WebRequestGetDVRT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 131 fetches DVRT, and 132 saves it.
        JsonAdd(paramMessage, "req", 131);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// Diversity_isrewards goes out with whatever number of entries the caller built.
    /// </summary>
    public void WebRequestSaveDVRT(int Diversity_value, List<bool> Diversity_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 132 follows 131.
        JsonAdd(paramMessage, "req", 132);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Diversity_value", Diversity_value);
        JsonAdd(paramMessage, "Diversity_isrewards", Diversity_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // DPLMT = diplomatic
    public void WebRequestGetDPLMT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 133 is the DPLMT fetch; the save below uses 134.
        JsonAdd(paramMessage, "req", 133);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// Diplomatic_value is sent without being compared to any stored value, so the caller decides
    /// what it holds.
    /// </summary>
    public void WebRequestSaveDPLMT(int Diplomatic_value, List<bool> Diplomatic_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 134 = 133 + 1.
        JsonAdd(paramMessage, "req", 134);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Diplomatic_value", Diplomatic_value);
        JsonAdd(paramMessage, "Diplomatic_isrewards", Diplomatic_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // GDJ = goodjoe
    public void WebRequestGetGDJ() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 135 fetches GDJ, and 136 saves it.
        JsonAdd(paramMessage, "req", 135);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The Goodjoe keys use a lowercase j in both literals, and the parameter names match them.
    /// </summary>
    public void WebRequestSaveGDJ(int Goodjoe_value, List<bool> Goodjoe_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 136 sits one above 135.
        JsonAdd(paramMessage, "req", 136);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "Goodjoe_value", Goodjoe_value);
        JsonAdd(paramMessage, "Goodjoe_isrewards", Goodjoe_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // HRTWN = hiretowin
    public void WebRequestGetHRTWN() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 137 is the HRTWN fetch code; its save is 138.
        JsonAdd(paramMessage, "req", 137);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// HireToWin_value and HireToWin_isrewards go out unchecked, like every other two-field Save.
    /// </summary>
    public void WebRequestSaveHRTWN(int HireToWin_value, List<bool> HireToWin_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 138 = 137 + 1.
        JsonAdd(paramMessage, "req", 138);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "HireToWin_value", HireToWin_value);
        JsonAdd(paramMessage, "HireToWin_isrewards", HireToWin_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MNFACTN = manofaction
    public void WebRequestGetMNFACTN() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 139 fetches MNFACTN; the next save uses 140.
        JsonAdd(paramMessage, "req", 139);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// ManOfAction_isrewards is passed on as is, with no length tied to ManOfAction_value.
    /// </summary>
    public void WebRequestSaveMNFACTN(int ManOfAction_value, List<bool> ManOfAction_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 140 follows 139.
        JsonAdd(paramMessage, "req", 140);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "ManOfAction_value", ManOfAction_value);
        JsonAdd(paramMessage, "ManOfAction_isrewards", ManOfAction_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRSLDR = mastersoldier
    public void WebRequestGetMSTRSLDR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 141 is the MSTRSLDR fetch, paired with 142.
        JsonAdd(paramMessage, "req", 141);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// This save and the Master* saves after it share the same two-field layout and differ only in
    /// key prefix and req code.
    /// </summary>
    public void WebRequestSaveMSTRSLDR(int MasterSoldier_value, List<bool> MasterSoldier_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 142 = 141 + 1.
        JsonAdd(paramMessage, "req", 142);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterSoldier_value", MasterSoldier_value);
        JsonAdd(paramMessage, "MasterSoldier_isrewards", MasterSoldier_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRSWRD = masterswordsman
    public void WebRequestGetMSTRSWRD() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 143 fetches MSTRSWRD, and 144 saves it.
        JsonAdd(paramMessage, "req", 143);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// MasterSwordsman_value is sent as given, so negative numbers are not filtered out.
    /// </summary>
    public void WebRequestSaveMSTRSWRD(int MasterSwordsman_value, List<bool> MasterSwordsman_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 144 sits one above 143.
        JsonAdd(paramMessage, "req", 144);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterSwordsman_value", MasterSwordsman_value);
        JsonAdd(paramMessage, "MasterSwordsman_isrewards", MasterSwordsman_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRDFNDR = masterdefender
    public void WebRequestGetMSTRDFNDR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 145 is the MSTRDFNDR fetch code; its save uses 146.
        JsonAdd(paramMessage, "req", 145);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// MasterDefender_isrewards is not checked for null before JsonAdd receives it.
    /// </summary>
    public void WebRequestSaveMSTRDFNDR(int MasterDefender_value, List<bool> MasterDefender_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 146 = 145 + 1.
        JsonAdd(paramMessage, "req", 146);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterDefender_value", MasterDefender_value);
        JsonAdd(paramMessage, "MasterDefender_isrewards", MasterDefender_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRMGE = mastermage
    public void WebRequestGetMSTRMGE() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 147 fetches MSTRMGE, and 148 saves it.
        JsonAdd(paramMessage, "req", 147);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The MasterMage keys are literals, so renaming the parameters leaves the keys that are sent
    /// unchanged.
    /// </summary>
    public void WebRequestSaveMSTRMGE(int MasterMage_value, List<bool> MasterMage_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 148 follows 147.
        JsonAdd(paramMessage, "req", 148);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterMage_value", MasterMage_value);
        JsonAdd(paramMessage, "MasterMage_isrewards", MasterMage_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRKNGHT = masterknight
    public void WebRequestGetMSTRKNGHT() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 149 is the MSTRKNGHT fetch; its save is 150.
        JsonAdd(paramMessage, "req", 149);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// MasterKnight_value and its flags are sent together in one message, as in all the other
    /// Saves.
    /// </summary>
    public void WebRequestSaveMSTRKNGHT(int MasterKnight_value, List<bool> MasterKnight_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 150 = 149 + 1.
        JsonAdd(paramMessage, "req", 150);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterKnight_value", MasterKnight_value);
        JsonAdd(paramMessage, "MasterKnight_isrewards", MasterKnight_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRRCHR = masterarcher
    public void WebRequestGetMSTRRCHR() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 151 fetches MSTRRCHR; the following save uses 152.
        JsonAdd(paramMessage, "req", 151);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// MasterArcher_isrewards may be empty, and the message is still built and pushed.
    /// </summary>
    public void WebRequestSaveMSTRRCHR(int MasterArcher_value, List<bool> MasterArcher_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 152 sits one above 151.
        JsonAdd(paramMessage, "req", 152);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterArcher_value", MasterArcher_value);
        JsonAdd(paramMessage, "MasterArcher_isrewards", MasterArcher_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRGLTH = mastergoliath
    public void WebRequestGetMSTRGLTH() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 153 is the MSTRGLTH fetch code; its save is 154.
        JsonAdd(paramMessage, "req", 153);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// MasterGoliath_value goes out as given, without a range check.
    /// </summary>
    public void WebRequestSaveMSTRGLTH(int MasterGoliath_value, List<bool> MasterGoliath_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 154 = 153 + 1.
        JsonAdd(paramMessage, "req", 154);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterGoliath_value", MasterGoliath_value);
        JsonAdd(paramMessage, "MasterGoliath_isrewards", MasterGoliath_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRSPRMN = masterspearman
    public void WebRequestGetMSTRSPRMN() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 155 fetches MSTRSPRMN, and 156 saves it.
        JsonAdd(paramMessage, "req", 155);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The MasterSpearman keys are spelled out in full rather than using the method's letter code.
    /// </summary>
    public void WebRequestSaveMSTRSPRMN(int MasterSpearman_value, List<bool> MasterSpearman_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 156 follows 155.
        JsonAdd(paramMessage, "req", 156);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterSpearman_value", MasterSpearman_value);
        JsonAdd(paramMessage, "MasterSpearman_isrewards", MasterSpearman_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRLMN = masterelementalist
    public void WebRequestGetMSTRLMN() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 157 is the MSTRLMN fetch; the save below uses 158.
        JsonAdd(paramMessage, "req", 157);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    /// <summary>
    /// The MasterElementalist keys are literals and do not follow the MSTRLMN letters in the method
    /// name.
    /// </summary>
    public void WebRequestSaveMSTRLMN(int MasterElementalist_value, List<bool> MasterElementalist_isrewards) {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 158 = 157 + 1, the highest even code in the block.
        JsonAdd(paramMessage, "req", 158);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        JsonAdd(paramMessage, "MasterElementalist_value", MasterElementalist_value);
        JsonAdd(paramMessage, "MasterElementalist_isrewards", MasterElementalist_isrewards);
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }

    // MSTRRGE = masterrange
    public void WebRequestGetMSTRRGE() {
        MDNetwork.JsonParam paramMessage = JsonCreate();
        // 159 is the highest code in this block, and this Get is the last method in this part of
        // the class.
        JsonAdd(paramMessage, "req", 159);
        JsonAdd(paramMessage, "session", SESSION_TOKEN);
        JsonAdd(paramMessage, "version", version);
        // As everywhere in the file, the message is pushed and the method returns without reading
        // any reply.
        pushWebRequest(APP_SERVER_URL, paramMessage);
    }
    //<--- War Box --->
}
