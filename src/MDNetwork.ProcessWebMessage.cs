/*
 * Turns each decoded server reply into local state and screen notifications. ProcessWebMessage is
 * the single entry point: it sets cansend_servermessage, reads the request code and the return
 * code, sends a server-off reply to the server-message callback, and then switches on the request
 * code. Most cases convert JSON arrays of boxed values into typed lists, test the return code, and
 * pass the lists to one delegate or method of this class. A few cases write straight into
 * PlayerData, PlayerPrefs or the store's receipt list. Several cases also start follow-up
 * WebRequest calls or coroutines.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class MDNetwork : Singleton<MDNetwork>
{
	/// <summary>
	/// Handles one decoded server reply, dispatched on its send code ("msg") and its return code.
	/// Every case ends in either return or break, and nothing runs after the switch, so the two
	/// have the same effect here. A case that breaks without matching a return code leaves local
	/// state untouched. Several cases parse their arrays before they check the return code. In
	/// those cases a malformed entry throws even on a failure reply, and the exception leaves this
	/// method before any screen is notified.
	/// </summary>
	private void ProcessWebMessage(Dictionary<string, object> dict)
	{
		// The flag is raised before any check that can return early. A reply with a missing send
		// code, a missing return code, or a parse error further down has therefore still set it.
		this.cansend_servermessage = true;
		// The request code arrives under the key msg and is cast straight to ESendCodes. A number
		// with no matching enum member still passes this cast and the zero check below. It then
		// matches no case in the switch, so the method ends without any effect beyond the flag set
		// above.
		ESendCodes sendCode = (ESendCodes)this.JsonGetInt(dict, "msg");
		// A send code of 0 is rejected outright, so no request numbered 0 can ever reach the
		// switch.
		if ((int)sendCode == 0)
		{
			Debug.Log("[NetworkError] - msg not set in return packet");
			return;
		}
		// A return code of 0 is rejected in the same way, so 0 never reaches any case.
		EReturnCodes returnCode = (EReturnCodes)this.JsonGetInt(dict, RETURN);
		// RETURN is a key constant of this class, not a literal. A nonzero number that is not a
		// known EReturnCodes member also passes this test. Each case compares it with its own
		// expected codes, finds no match, and breaks.
		if ((int)returnCode == 0)
		{
			// The send code is joined into the text by its enum name, so a login reply missing its
			// return code logs ESC_LOGIN rather than a bare number.
			Debug.Log("[NetworkError]: " + sendCode + "- return code not set in return packet");
			return;
		}
		// ERC_SERVEROFF is tested before the switch, so it overrides every request's own handling.
		// Whatever was sent, the reply only passes its "message" to Server_Message_Load_Pass, the
		// same callback that ESC_SERVER_MESSAGE uses.
		if (returnCode == EReturnCodes.ERC_SERVEROFF)
		{
			// Every other key in a server-off reply is ignored, including arrays that a case such
			// as ESC_RDYSLOT_LOAD would normally parse. None of the parsing exceptions those cases
			// can raise are possible on this path.
			string message = this.JsonGetString(dict, "message");
			this.Server_Message_Load_Pass(message);
			return;
		}
		// C# switch sections share one scope. Cases that declare locals directly in their section,
		// such as gold or itemIDs, wrap their body in braces so the same names can be used again
		// in other cases.
		switch (sendCode)
		{
		// The two test requests only log. They change no state and call no delegate, and any
		// return code other than the two logged ones breaks silently.
		case ESendCodes.ESC_TEST1:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				Debug.Log("[NetworkSwitch] ESC_TEST1 - ERC_SUCCESS");
				return;
			}
			if (returnCode == EReturnCodes.ERC_FALSE)
			{
				Debug.Log("[NetworkSwitch] ESC_TEST1 - ERC_FALSE");
				return;
			}
			break;
		case ESendCodes.ESC_TEST2:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				Debug.Log("[NetworkSwitch] ESC_TEST2 - ERC_SUCCESS");
				return;
			}
			if (returnCode == EReturnCodes.ERC_FALSE)
			{
				Debug.Log("[NetworkSwitch] ESC_TEST2 - ERC_FALSE");
				return;
			}
			break;
		case ESendCodes.ESC_STAGEREWARD_LOAD:
		{
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// All six values are read inside the success branch. A failure reply is never
				// parsed here, so malformed arrays cannot throw in this case, unlike the load
				// cases further down that parse before testing the code.
				int stageid = this.JsonGetInt(dict, "stageID");
				int gold = this.JsonGetInt(dict, "gold");
				// itemIDs and itemStars are parallel: the star at position i belongs to the item
				// at position i.
				List<int> itemIDs = new List<int>();
				List<int> itemStars = new List<int>();
				// special and map are read as plain integers and passed through unchanged as the
				// last two arguments, after the two lists.
				int additional = this.JsonGetInt(dict, "special");
				int sound = this.JsonGetInt(dict, "map");
				List<object> rawItemIDs = this.JsonGetList(dict, "itemIDs");
				foreach (object entry in rawItemIDs)
				{
					// Convert.ToInt32 accepts boxed ints, longs and numeric strings. A boxed
					// double is rounded to the nearest integer, with ties going to the even
					// number, so 2.5 becomes 2 and 3.5 becomes 4. A null entry becomes 0.
					itemIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawItemStars = this.JsonGetList(dict, "itemStars");
				foreach (object entry in rawItemStars)
				{
					itemStars.Add(Convert.ToInt32(entry));
				}
				Debug.Log("[NETWORK] Stage ESC_STAGEREWARD_LOAD - EReturnCodes.ERC_SUCCESS - Return Switch");
				// Both lists are passed exactly as built. Nothing here compares their lengths, so
				// the reply itself has to keep itemIDs and itemStars the same length.
				this.StageReward_Load(stageid, gold, itemIDs, itemStars, additional, sound);
				return;
			}
			break;
		}
		// Same reply shape and parsing as the stage reward, with dungeonID in place of stageID.
		// Only the receiving method differs, and this case writes no log line before the call.
		case ESendCodes.ESC_DUNGEONREWARD_LOAD:
		{
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int dungeonid = this.JsonGetInt(dict, "dungeonID");
				int gold = this.JsonGetInt(dict, "gold");
				List<int> itemIDs = new List<int>();
				List<int> itemStars = new List<int>();
				int additional = this.JsonGetInt(dict, "special");
				int sound = this.JsonGetInt(dict, "map");
				List<object> rawItemIDs = this.JsonGetList(dict, "itemIDs");
				foreach (object entry in rawItemIDs)
				{
					itemIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawItemStars = this.JsonGetList(dict, "itemStars");
				foreach (object entry in rawItemStars)
				{
					itemStars.Add(Convert.ToInt32(entry));
				}
				this.DungeonReward_Load(dungeonid, gold, itemIDs, itemStars, additional, sound);
				return;
			}
			break;
		}
		case ESendCodes.ESC_PVPREWARD_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The three amounts are read only on success and passed separately. gold and
				// goldBonus are not added together here, so a gold of 100 with goldBonus 20
				// reaches PvpReward_Load as 100 and 20.
				int gold = this.JsonGetInt(dict, "gold");
				int goldBonus = this.JsonGetInt(dict, "goldBonus");
				int cash = this.JsonGetInt(dict, "cash");
				this.PvpReward_Load(gold, goldBonus, cash);
				return;
			}
			break;
		case ESendCodes.ESC_SEARCH_RUN:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				ReceiveUnit unitData = default(ReceiveUnit);
				// Each field of the unit comes from its own key. The enum fields eBuytype, eUnitID
				// and eRarity are plain casts, so a number outside those enums is stored as it is.
				unitData.eBuytype = (Buytype)this.JsonGetInt(dict, "buytype");
				unitData.iPrice = this.JsonGetInt(dict, "price");
				unitData.iWholeIndex = this.JsonGetInt(dict, "wholeIdx");
				unitData.eUnitID = (EUnitID)this.JsonGetInt(dict, "unitID");
				unitData.eRarity = (Rarity)this.JsonGetInt(dict, "rarity");
				unitData.iLevel = this.JsonGetInt(dict, "level");
				// exp is the only fractional field and goes through JsonGetFloat. The three flags
				// that follow go through JsonGetBool, each under its own key; bUseChanceCard keeps
				// its prefix in the key and istutorial is all lower case.
				unitData.fExp = this.JsonGetFloat(dict, "exp");
				unitData.bIsReadySlot = this.JsonGetBool(dict, "isReadySlot");
				unitData.bUseChanceCard = this.JsonGetBool(dict, "bUseChanceCard");
				unitData.bIsTutorial = this.JsonGetBool(dict, "istutorial");
				// SearchProcess receives the filled unit only on success. On any other return code
				// nothing is built and the case breaks.
				this.SearchProcess(unitData);
				return;
			}
			break;
		case ESendCodes.ESC_CREATEACCOUNT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				string accountGuid = null;
				accountGuid = this.JsonGetString(dict, "account_guid");
				string accountEmail = this.JsonGetString(dict, "account_email");
				// CreateAccountPass gets the guid and email exactly as JsonGetString returned
				// them. No check is made here that either is non-empty.
				this.CreateAccountPass(accountGuid, accountEmail);
				return;
			}
			// ERC_ACCOUNTDIFFDEVICE is handled as a successful creation, using the guid and email
			// from the reply.
			if (returnCode == EReturnCodes.ERC_ACCOUNTDIFFDEVICE)
			{
				string accountGuid = null;
				accountGuid = this.JsonGetString(dict, "account_guid");
				string accountEmail = this.JsonGetString(dict, "account_email");
				// Because both codes read the same keys and make the same call, CreateAccountPass
				// cannot tell a new account from one reported on a different device.
				this.CreateAccountPass(accountGuid, accountEmail);
				return;
			}
			if (returnCode == EReturnCodes.ERC_ACCOUNTNAMEEXISTS)
			{
				// A taken name, an invalid name, and a wrong version all call CreateAccountFail
				// with the same empty strings.
				this.CreateAccountFail(string.Empty, string.Empty);
				return;
			}
			if (returnCode == EReturnCodes.ERC_INVALIDNAME)
			{
				this.CreateAccountFail(string.Empty, string.Empty);
				return;
			}
			if (returnCode == EReturnCodes.ERC_WRONGVERSION)
			{
				this.CreateAccountFail(string.Empty, string.Empty);
				return;
			}
			// A return code other than the five handled above breaks without calling either
			// create-account method.
			break;
		case ESendCodes.ESC_LOGIN:
		{
			// Both values are read for every return code but are stored only on success.
			string sessionToken = this.JsonGetString(dict, "sessiontoken");
			string appServer = this.JsonGetString(dict, "appserver");
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Token and server URL are assigned before LoginPass runs, so they are already in
				// place when it is called.
				this.SESSION_TOKEN = sessionToken;
				this.APP_SERVER_URL = appServer;
				// LoginPass is passed the return code itself, which on this path is always
				// ERC_SUCCESS.
				this.LoginPass(returnCode);
			}
			else if (returnCode == EReturnCodes.ERC_LOGINWRONGCRED)
			{
				// Each failure passes its own code to LoginFail, so the receiver can tell wrong
				// credentials, a missing database entry and a session conflict apart.
				this.LoginFail(returnCode);
			}
			else if (returnCode == EReturnCodes.ERC_NODBENTRY)
			{
				this.LoginFail(returnCode);
			}
			else if (returnCode == EReturnCodes.ERC_SESSIONCONFLICT)
			{
				this.LoginFail(returnCode);
			}
			// This runs after every login reply, not only a successful one. A failed login does
			// not reassign SESSION_TOKEN, so any earlier non-empty token is saved again.
			if (this.SESSION_TOKEN != string.Empty)
			{
				// A return code outside the four handled ones calls neither LoginPass nor
				// LoginFail, yet still reaches this save whenever a token is already stored.
				PlayerData.instance.Save_Session_NET();
			}
			break;
		}
		case ESendCodes.ESC_HANDSHAKE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The flag is saved before HandshakePass runs.
				PlayerPrefs.SetInt("GoogleLoginStart", 1);
				// HandshakePass and HandshakeFail both receive the return code. Any other code
				// breaks with no callback and leaves the stored preference as it was.
				this.HandshakePass(returnCode);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NODBENTRY)
			{
				this.HandshakeFail(returnCode);
				return;
			}
			break;
		case ESendCodes.ESC_MYRECOMMENDCODE_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// code and count are read on success before the listener test. With no
				// MyInviteCode_LoadPass listener they are read, discarded, and the case breaks.
				string code = this.JsonGetString(dict, "code");
				int count = this.JsonGetInt(dict, "count");
				// Without a listener the reply is dropped.
				if (this.MyInviteCode_LoadPass != null)
				{
					this.MyInviteCode_LoadPass(code, count);
					return;
				}
			}
			break;
		case ESendCodes.ESC_REDEEMVOUCHER:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// ERC_FALSE here means the code does not exist.
				this.InviteCodeSend_LoadPass(InviteCode_Result.Success);
				return;
			}
			if (returnCode == EReturnCodes.ERC_ALREADYUSECODE)
			{
				// Each handled code maps to its own InviteCode_Result value. A return code outside
				// these three produces no result at all.
				this.InviteCodeSend_LoadPass(InviteCode_Result.Fail_AlreadyUseCode);
				return;
			}
			if (returnCode == EReturnCodes.ERC_FALSE)
			{
				this.InviteCodeSend_LoadPass(InviteCode_Result.Fail_NotExistCode);
				return;
			}
			break;
		case ESendCodes.ESC_CAMPAIGN_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The two keys are the ECF_ constants of this class. The zero tests below run in
				// order, so a reply with both indexes at 0 reports only the stage error and
				// returns before the dungeon index is checked.
				int currentStageIdx = this.JsonGetInt(dict, ECF_CurStgIdx);
				int currentDungeonIdx = this.JsonGetInt(dict, ECF_CurDngIdx);
				// A stage or dungeon index of 0 is reported as missing data, so 0 is never passed
				// on to CampaignData_LoadPass.
				if (currentStageIdx == 0)
				{
					this.DataError_Null(ESendCodes.ESC_CAMPAIGN_LOAD, "cuurentStageidx is NULL");
					return;
				}
				if (currentDungeonIdx == 0)
				{
					this.DataError_Null(ESendCodes.ESC_CAMPAIGN_LOAD, "currentDungeonidx is NULL");
					return;
				}
				this.CampaignData_LoadPass(currentStageIdx, currentDungeonIdx);
				return;
			}
			break;
		case ESendCodes.ESC_CAMPAIGN_SAVE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// A successful save is followed by reloading the campaign data.
				PlayerData.instance.Load_CampaignData_NET_ForDifficultyChange();
				return;
			}
			// Without a CheatingDelegate, ERC_CHEATING is ignored.
			if (returnCode == EReturnCodes.ERC_CHEATING && this.CheatingDelegate != null)
			{
				// The delegate receives the cheating code and the fixed tag campaign_save, which
				// identifies the request it arrived on. Any other failure code breaks without a
				// call.
				this.CheatingDelegate(returnCode, "campaign_save");
				return;
			}
			break;
		case ESendCodes.ESC_WHOLEIDX_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// EWIF_WholeIdx is a key constant of this class. The value reaches
				// WholeIdx_LoadPass only on success, and no range check is made on it.
				int wholeIdx = this.JsonGetInt(dict, EWIF_WholeIdx);
				this.WholeIdx_LoadPass(wholeIdx);
				return;
			}
			break;
		case ESendCodes.ESC_ADDNEWUNIT:
			// The reply is accepted and dropped: this case breaks at once for every return code,
			// so nothing local changes when the server answers this request.
			break;
		case ESendCodes.ESC_KEY_ADD:	// the harvest's and gifts' added keys: their reply had no case, so the count never showed
		case ESendCodes.ESC_KEY_LOAD:
		{
			// The key requests share one reply shape. The key count from the reply goes to
			// Key_LoadPass as a total, not a change.
			int keys = this.JsonGetInt(dict, EKF_Key);
			// The key count is read before the return code is tested, so a failed reply is still
			// read here, but the value only reaches Key_LoadPass on success.
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.Key_LoadPass(keys);
				return;
			}
			break;
		}
		case ESendCodes.ESC_KEY_USE:
		{
			// Using keys returns the server's remaining total the same way, so the local count is
			// set to that total rather than lowered by the amount spent.
			int keys = this.JsonGetInt(dict, EKF_Key);
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.Key_LoadPass(keys);
				return;
			}
			break;
		}
		case ESendCodes.ESC_KEY_SAVE:
		{
			// Saving keys echoes the stored count back through Key_LoadPass in the same way as a
			// load.
			int keys = this.JsonGetInt(dict, EKF_Key);
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.Key_LoadPass(keys);
				return;
			}
			break;
		}
		case ESendCodes.ESC_KEY_TIMEREVENT:
		{
			// Besides success, this is the only key case that handles ERC_NORECORD and
			// ERC_CHEATING. Both are logged and end the case without calling Key_LoadPass, so the
			// local count stays as it was.
			int keys = this.JsonGetInt(dict, EKF_Key);
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.Key_LoadPass(keys);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				Debug.Log("[NETWORK RETURN] ERC_NORECORD - key_timerevent");
				return;
			}
			if (returnCode == EReturnCodes.ERC_CHEATING)
			{
				Debug.Log("[NETWORK RETURN] ERC_CHEATING - key_timerevent");
				return;
			}
			break;
		}
		case ESendCodes.ESC_KEYTIME_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Keytime_Seconds is read as a float only on success and passed to
				// KeyTime_LoadPass unchanged.
				float keytimeSeconds = this.JsonGetFloat(dict, "Keytime_Seconds");
				this.KeyTime_LoadPass(keytimeSeconds);
				return;
			}
			break;
		case ESendCodes.ESC_KEYTIME_SAVE:
			// Replies to the save request are dropped for every return code.
			break;
		case ESendCodes.ESC_INITHAVE_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// initHaveSlot is a single integer, read only on success.
				int initHaveSlot = this.JsonGetInt(dict, "initHaveSlot");
				this.InitHaveSlotData_LoadPass(initHaveSlot);
				return;
			}
			break;
		case ESendCodes.ESC_INITHAVE_SAVE:
			break;
		case ESendCodes.ESC_RDYSLOT_LOAD:
		{
			// All ready-slot arrays are parallel: position i of each describes the same unit. They
			// are parsed before the return code is checked, so a malformed entry throws even on a
			// failure reply.
			int readyslotCount = this.JsonGetInt(dict, "readyslotCount");
			// readyslotCount comes from its own key and is passed on as read. The lists below are
			// sized only by their arrays, so the count and the list lengths can differ.
			List<int> wholeIdxs = new List<int>();
			List<int> unitIDs = new List<int>();
			List<int> rarities = new List<int>();
			List<int> levels = new List<int>();
			List<float> exps = new List<float>();
			List<string> names = new List<string>();
			List<float> vitals = new List<float>();
			List<float> atks = new List<float>();
			List<float> defs = new List<float>();
			List<int> readySlotDiligence = new List<int>();
			List<int> readySlotIntelligence = new List<int>();
			List<int> readySlotPhysical = new List<int>();
			List<int> readySlotCourage = new List<int>();
			List<int> readySlotAddPoint = new List<int>();
			List<float> readySlotHP_ADD = new List<float>();
			List<float> readySlotATK_ADD = new List<float>();
			List<float> readySlotDEF_ADD = new List<float>();
			List<float> readySlotExam_ADD = new List<float>();
			List<int> slotIdxs = new List<int>();
			List<object> rawWholeIdxs = this.JsonGetList(dict, "readyslotWholeidx");
			foreach (object entry in rawWholeIdxs)
			{
				// Each array is read with its own key and converted entry by entry. Every list is
				// filled on its own, so the order of these loops does not affect the result.
				wholeIdxs.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitIDs = this.JsonGetList(dict, "readyslot");
			foreach (object entry in rawUnitIDs)
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawRarities = this.JsonGetList(dict, "readyslotrarity");
			foreach (object entry in rawRarities)
			{
				rarities.Add(Convert.ToInt32(entry));
			}
			List<object> rawLevels = this.JsonGetList(dict, "readyslotlev");
			foreach (object entry in rawLevels)
			{
				levels.Add(Convert.ToInt32(entry));
			}
			List<object> rawExps = this.JsonGetList(dict, "readyslotexp");
			foreach (object entry in rawExps)
			{
				// A null exp entry becomes 0, which keeps the exps list aligned by position with
				// the other ready-slot lists.
				if (entry != null)
				{
					// Each entry is turned to text and parsed back with float.Parse, so both a
					// boxed number and a numeric string are accepted. The text is read with the
					// current culture's number format.
					exps.Add(float.Parse(entry.ToString()));
				}
				else
				{
					exps.Add(0f);
				}
			}
			List<object> rawNames = this.JsonGetList(dict, "readyslotname");
			foreach (object entry in rawNames)
			{
				// Names have no null guard, unlike exps: a null name entry makes ToString throw,
				// which ends the method before any listener is called.
				names.Add(entry.ToString());
			}
			List<object> rawVitals = this.JsonGetList(dict, "readyslotVITAL");
			foreach (object entry in rawVitals)
			{
				// VITAL, ATK and DEF are floats. The four attribute lists and AddPoint that follow
				// are whole numbers.
				vitals.Add(float.Parse(entry.ToString()));
			}
			List<object> rawAtks = this.JsonGetList(dict, "readyslotATK");
			foreach (object entry in rawAtks)
			{
				atks.Add(float.Parse(entry.ToString()));
			}
			List<object> rawDefs = this.JsonGetList(dict, "readyslotDEF");
			foreach (object entry in rawDefs)
			{
				defs.Add(float.Parse(entry.ToString()));
			}
			List<object> rawDiligence = this.JsonGetList(dict, "readyslotDiligence");
			foreach (object entry in rawDiligence)
			{
				readySlotDiligence.Add(Convert.ToInt32(entry));
			}
			List<object> rawIntelligence = this.JsonGetList(dict, "readyslotIntelligence");
			foreach (object entry in rawIntelligence)
			{
				readySlotIntelligence.Add(Convert.ToInt32(entry));
			}
			List<object> rawPhysical = this.JsonGetList(dict, "readyslotPhysical");
			foreach (object entry in rawPhysical)
			{
				readySlotPhysical.Add(Convert.ToInt32(entry));
			}
			List<object> rawCourage = this.JsonGetList(dict, "readyslotCourage");
			foreach (object entry in rawCourage)
			{
				readySlotCourage.Add(Convert.ToInt32(entry));
			}
			List<object> rawAddPoint = this.JsonGetList(dict, "readyslotAddPoint");
			foreach (object entry in rawAddPoint)
			{
				readySlotAddPoint.Add(Convert.ToInt32(entry));
			}
			List<object> rawHpAdd = this.JsonGetList(dict, "readyslotHP_ADD");
			foreach (object entry in rawHpAdd)
			{
				// The four *_ADD lists are floats parsed the same way as VITAL; their entries are
				// not added to the base values here.
				readySlotHP_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawAtkAdd = this.JsonGetList(dict, "readyslotATK_ADD");
			foreach (object entry in rawAtkAdd)
			{
				readySlotATK_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawDefAdd = this.JsonGetList(dict, "readyslotDEF_ADD");
			foreach (object entry in rawDefAdd)
			{
				readySlotDEF_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawExamAdd = this.JsonGetList(dict, "readyslotExam_ADD");
			foreach (object entry in rawExamAdd)
			{
				readySlotExam_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawSlotIdxs = this.JsonGetList(dict, "readyslotidx");
			foreach (object entry in rawSlotIdxs)
			{
				// readyslotidx is the last array and fills slotIdxs, passed as the final argument.
				slotIdxs.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Both listeners receive the same list instances. Any change made by
				// ReadySlot_LoadPass is visible to ReadySlotGet, which runs second.
				if (this.ReadySlot_LoadPass != null)
				{
					this.ReadySlot_LoadPass(readyslotCount, wholeIdxs, unitIDs, rarities, levels, exps, names, vitals, atks, defs, readySlotDiligence, readySlotIntelligence, readySlotPhysical, readySlotCourage, readySlotAddPoint, readySlotHP_ADD, readySlotATK_ADD, readySlotDEF_ADD, readySlotExam_ADD, slotIdxs);
				}
				// The two listeners are tested separately, so either may be absent. Only when
				// ReadySlotGet exists does the case return rather than break, which has the same
				// effect here.
				if (this.ReadySlotGet != null)
				{
					this.ReadySlotGet(readyslotCount, wholeIdxs, unitIDs, rarities, levels, exps, names, vitals, atks, defs, readySlotDiligence, readySlotIntelligence, readySlotPhysical, readySlotCourage, readySlotAddPoint, readySlotHP_ADD, readySlotATK_ADD, readySlotDEF_ADD, readySlotExam_ADD, slotIdxs);
					return;
				}
			}
			break;
		}
		case ESendCodes.ESC_RDYSLOT_SAVE:
			break;
		case ESendCodes.ESC_HAVESLOT_LOAD:
		{
			// The owned-slot reply uses the same parallel layout as the ready-slot reply, with
			// haveslot in place of readyslot in every key.
			int havesloCount = this.JsonGetInt(dict, "haveslotCount");
			List<int> wholeIdxs = new List<int>();
			List<int> unitIDs = new List<int>();
			List<int> rarities = new List<int>();
			List<int> levels = new List<int>();
			List<float> exps = new List<float>();
			List<string> names = new List<string>();
			List<float> vitals = new List<float>();
			List<float> atks = new List<float>();
			List<float> defs = new List<float>();
			List<int> havesloDiligence = new List<int>();
			List<int> havesloIntelligence = new List<int>();
			List<int> havesloPhysical = new List<int>();
			List<int> havesloCourage = new List<int>();
			List<int> havesloAddPoint = new List<int>();
			List<float> havesloHP_ADD = new List<float>();
			List<float> havesloATK_ADD = new List<float>();
			List<float> havesloDEF_ADD = new List<float>();
			List<float> havesloExam_ADD = new List<float>();
			List<int> slotIdxs = new List<int>();
			List<object> rawWholeIdxs = this.JsonGetList(dict, "haveslotWholeidx");
			foreach (object entry in rawWholeIdxs)
			{
				wholeIdxs.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitIDs = this.JsonGetList(dict, "haveslot");
			foreach (object entry in rawUnitIDs)
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawRarities = this.JsonGetList(dict, "haveslotrarity");
			foreach (object entry in rawRarities)
			{
				rarities.Add(Convert.ToInt32(entry));
			}
			List<object> rawLevels = this.JsonGetList(dict, "haveslotlev");
			foreach (object entry in rawLevels)
			{
				levels.Add(Convert.ToInt32(entry));
			}
			List<object> rawExps = this.JsonGetList(dict, "haveslotexp");
			foreach (object entry in rawExps)
			{
				// Unlike readyslotexp, a null haveslotexp entry is not replaced by 0: ToString on
				// it throws.
				exps.Add(float.Parse(entry.ToString()));
			}
			List<object> rawNames = this.JsonGetList(dict, "haveslotname");
			foreach (object entry in rawNames)
			{
				names.Add(entry.ToString());
			}
			List<object> rawVitals = this.JsonGetList(dict, "haveslotVITAL");
			foreach (object entry in rawVitals)
			{
				vitals.Add(float.Parse(entry.ToString()));
			}
			List<object> rawAtks = this.JsonGetList(dict, "haveslotATK");
			foreach (object entry in rawAtks)
			{
				atks.Add(float.Parse(entry.ToString()));
			}
			List<object> rawDefs = this.JsonGetList(dict, "haveslotDEF");
			foreach (object entry in rawDefs)
			{
				defs.Add(float.Parse(entry.ToString()));
			}
			List<object> rawDiligence = this.JsonGetList(dict, "haveslotDiligence");
			foreach (object entry in rawDiligence)
			{
				havesloDiligence.Add(Convert.ToInt32(entry));
			}
			List<object> rawIntelligence = this.JsonGetList(dict, "haveslotIntelligence");
			foreach (object entry in rawIntelligence)
			{
				havesloIntelligence.Add(Convert.ToInt32(entry));
			}
			List<object> rawPhysical = this.JsonGetList(dict, "haveslotPhysical");
			foreach (object entry in rawPhysical)
			{
				havesloPhysical.Add(Convert.ToInt32(entry));
			}
			List<object> rawCourage = this.JsonGetList(dict, "haveslotCourage");
			foreach (object entry in rawCourage)
			{
				havesloCourage.Add(Convert.ToInt32(entry));
			}
			List<object> rawAddPoint = this.JsonGetList(dict, "haveslotAddPoint");
			foreach (object entry in rawAddPoint)
			{
				havesloAddPoint.Add(Convert.ToInt32(entry));
			}
			List<object> rawHpAdd = this.JsonGetList(dict, "haveslotHP_ADD");
			foreach (object entry in rawHpAdd)
			{
				havesloHP_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawAtkAdd = this.JsonGetList(dict, "haveslotATK_ADD");
			foreach (object entry in rawAtkAdd)
			{
				havesloATK_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawDefAdd = this.JsonGetList(dict, "haveslotDEF_ADD");
			foreach (object entry in rawDefAdd)
			{
				havesloDEF_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawExamAdd = this.JsonGetList(dict, "haveslotExam_ADD");
			foreach (object entry in rawExamAdd)
			{
				havesloExam_ADD.Add(float.Parse(entry.ToString()));
			}
			List<object> rawSlotIdxs = this.JsonGetList(dict, "haveslotidx");
			foreach (object entry in rawSlotIdxs)
			{
				slotIdxs.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// In challenge mode only HaveSlotGet is notified, and HaveSlot_LoadPass is
				// skipped.
				if (!PlayerData.instance.ChallengeMode && this.HaveSlot_LoadPass != null)
				{
					this.HaveSlot_LoadPass(havesloCount, wholeIdxs, unitIDs, rarities, levels, exps, names, vitals, atks, defs, havesloDiligence, havesloIntelligence, havesloPhysical, havesloCourage, havesloAddPoint, havesloHP_ADD, havesloATK_ADD, havesloDEF_ADD, havesloExam_ADD, slotIdxs);
				}
				// HaveSlotGet runs after HaveSlot_LoadPass, with the same list instances. It is
				// called in challenge mode and outside it alike.
				if (this.HaveSlotGet != null)
				{
					this.HaveSlotGet(havesloCount, wholeIdxs, unitIDs, rarities, levels, exps, names, vitals, atks, defs, havesloDiligence, havesloIntelligence, havesloPhysical, havesloCourage, havesloAddPoint, havesloHP_ADD, havesloATK_ADD, havesloDEF_ADD, havesloExam_ADD, slotIdxs);
				}
			}
			break;
		}
		case ESendCodes.ESC_HAVESLOT_SAVE:
			break;
		case ESendCodes.ESC_HAVEINV_LOAD:
		{
			int inventoryHaveCount = this.JsonGetInt(dict, "InventoryHaveCount");
			List<int> itemIDs = new List<int>();
			List<int> itemIndexes = new List<int>();
			List<int> itemStars = new List<int>();
			List<float> durabilities = new List<float>();
			List<int> itemLevels = new List<int>();
			int inventorySlotCount = this.JsonGetInt(dict, "InventorySlotCount");
			// A slot count of 0 is raised to 1, so the callback always receives at least one slot.
			if (inventorySlotCount == 0)
			{
				inventorySlotCount = 1;
			}
			// The item arrays are parallel: ID, index, star, durability and level at position i
			// describe one item.
			List<object> rawIDs = this.JsonGetList(dict, "InventoryHaveID");
			foreach (object entry in rawIDs)
			{
				itemIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawIndexes = this.JsonGetList(dict, "InventoryHaveIndex");
			foreach (object entry in rawIndexes)
			{
				itemIndexes.Add(Convert.ToInt32(entry));
			}
			List<object> rawStars = this.JsonGetList(dict, "InventoryHaveStar");
			foreach (object entry in rawStars)
			{
				itemStars.Add(Convert.ToInt32(entry));
			}
			List<object> rawDurabilities = this.JsonGetList(dict, "InventoryHaveDurability");
			foreach (object entry in rawDurabilities)
			{
				// Durabilities are floats; the other item fields are whole numbers.
				durabilities.Add(float.Parse(entry.ToString()));
			}
			List<object> rawLevels = this.JsonGetList(dict, "InventoryHaveLevel");
			// When JsonGetList gives null for the level array, one level 0 is added per reported
			// item. The list length then follows InventoryHaveCount rather than the ID array; a
			// count of 3 gives [0, 0, 0].
			if (rawLevels == null)
			{
				for (int i = 0; i < inventoryHaveCount; i++)
				{
					itemLevels.Add(0);
				}
			}
			else
			{
				foreach (object entry in rawLevels)
				{
					itemLevels.Add(Convert.ToInt32(entry));
				}
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// InventoryHave_LoadPass gets the item count as read and the slot count after the
				// 0-to-1 change. A reply with InventoryHaveCount 2 and InventorySlotCount 0 passes
				// 2 and 1.
				this.InventoryHave_LoadPass(inventoryHaveCount, inventorySlotCount, itemIDs, itemIndexes, itemStars, durabilities, itemLevels);
				return;
			}
			break;
		}
		case ESendCodes.ESC_HAVEINV_SAVE:
			break;
		case ESendCodes.ESC_INV_LOAD:
		{
			// The general inventory uses the Inventory* keys without Have and carries no slot
			// count. Otherwise it follows the owned-inventory layout.
			int inventoryCount = this.JsonGetInt(dict, "InventoryCount");
			List<int> itemIDs = new List<int>();
			List<int> itemIndexes = new List<int>();
			List<int> itemStars = new List<int>();
			List<float> durabilities = new List<float>();
			List<object> rawIDs = this.JsonGetList(dict, "InventoryID");
			foreach (object entry in rawIDs)
			{
				itemIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawIndexes = this.JsonGetList(dict, "InventoryIndex");
			foreach (object entry in rawIndexes)
			{
				itemIndexes.Add(Convert.ToInt32(entry));
			}
			List<object> rawStars = this.JsonGetList(dict, "InventoryStar");
			foreach (object entry in rawStars)
			{
				itemStars.Add(Convert.ToInt32(entry));
			}
			List<object> rawDurabilities = this.JsonGetList(dict, "InventoryDurability");
			foreach (object entry in rawDurabilities)
			{
				durabilities.Add(float.Parse(entry.ToString()));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// This reply has no level array, so null is passed in its place.
				this.Inventory_LoadPass(inventoryCount, itemIDs, itemIndexes, itemStars, durabilities, null);
				return;
			}
			break;
		}
		case ESendCodes.ESC_INV_SAVE:
			break;
		case ESendCodes.ESC_PARTYSLOT_LOAD:
		{
			// PartyslotCount is passed on as read, together with seven parallel lists. Stat and
			// guardian are numbers; CanUse, bMain and lock are booleans.
			int partyslotCount = this.JsonGetInt(dict, "PartyslotCount");
			List<int> states = new List<int>();
			List<bool> canUse = new List<bool>();
			List<bool> isMain = new List<bool>();
			List<string> partyNames = new List<string>();
			List<string> partyTalks = new List<string>();
			List<int> guardians = new List<int>();
			List<bool> locks = new List<bool>();
			List<object> rawStates = this.JsonGetList(dict, "PartyslotStat");
			foreach (object entry in rawStates)
			{
				states.Add(Convert.ToInt32(entry));
			}
			List<object> rawCanUse = this.JsonGetList(dict, "PartyslotCanUse");
			foreach (object entry in rawCanUse)
			{
				// Convert.ToBoolean returns a boxed bool as it is and turns a boxed number into
				// true when nonzero, so 0 gives false and 1 or 2 give true. A null entry gives
				// false, and a string entry must read true or false.
				canUse.Add(Convert.ToBoolean(entry));
			}
			List<object> rawIsMain = this.JsonGetList(dict, "PartyslotbMain");
			foreach (object entry in rawIsMain)
			{
				isMain.Add(Convert.ToBoolean(entry));
			}
			List<object> rawNames = this.JsonGetList(dict, "party_name");
			foreach (object entry in rawNames)
			{
				// Null names and talks become empty strings, so these lists stay aligned with the
				// other party-slot lists.
				if (entry == null)
				{
					partyNames.Add(string.Empty);
				}
				else
				{
					partyNames.Add(entry.ToString());
				}
			}
			List<object> rawTalks = this.JsonGetList(dict, "party_talk");
			foreach (object entry in rawTalks)
			{
				if (entry == null)
				{
					partyTalks.Add(string.Empty);
				}
				else
				{
					partyTalks.Add(entry.ToString());
				}
			}
			List<object> rawGuardians = this.JsonGetList(dict, "party_guardian");
			foreach (object entry in rawGuardians)
			{
				// Guardian entries are whole numbers converted with Convert.ToInt32; null becomes
				// 0.
				guardians.Add(Convert.ToInt32(entry));
			}
			List<object> rawLocks = this.JsonGetList(dict, "party_lock");
			foreach (object entry in rawLocks)
			{
				locks.Add(Convert.ToBoolean(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Partyslot_LoadPass receives the eight values in the order they were declared,
				// only on success.
				this.Partyslot_LoadPass(partyslotCount, states, canUse, isMain, partyNames, partyTalks, guardians, locks);
				return;
			}
			break;
		}
		case ESendCodes.ESC_PARTYSLOT_SAVE:
			break;
		case ESendCodes.ESC_ESSENCE_LOAD:
		{
			int currentEssence = this.JsonGetInt(dict, "current_essence");
			// Stored before the return code is checked, so a failed reply still overwrites
			// m_ScrollGuardTime.
			PlayerData.instance.m_ScrollGuardTime = this.JsonGetLong(dict, "guard_time");
			// The protection flag is only ever set to 1 here. A guard time of 0 or less leaves
			// whatever value it had before.
			if (PlayerData.instance.m_ScrollGuardTime > 0L)
			{
				PlayerData.instance.isHonorItemProtection = 1;
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Essence_LoadPass gets current_essence only on success. By then the guard time,
				// and possibly the protection flag, have already been written, whatever the code.
				this.Essence_LoadPass(currentEssence);
				return;
			}
			break;
		}
		case ESendCodes.ESC_ESSENCE_SAVE:
			break;
		case ESendCodes.ESC_TUT_LOAD:
		{
			List<int> doneIdxs = new List<int>();
			// Each tutorial flag is read from its own key and passed to Tutorial_LoadPass in the
			// order read, after the done-index list. The flags are plain integers and are not
			// turned into booleans here.
			int tax = this.JsonGetInt(dict, "TaxTutorialDone");
			int teammate = this.JsonGetInt(dict, "TeamMateTutorialDone");
			int salary = this.JsonGetInt(dict, "SalaryTutorialDone");
			int store = this.JsonGetInt(dict, "StoreTutorialDone");
			int traning = this.JsonGetInt(dict, "TraningTutorialDone");
			int league = this.JsonGetInt(dict, "LeagueTutorialDone");
			int machine = this.JsonGetInt(dict, "MachineTutorialDone");
			int act1dungeon = this.JsonGetInt(dict, "Act1DungeonTutorialDone");
			int bandit = this.JsonGetInt(dict, "BanditTutorialDone");
			int sutdy = this.JsonGetInt(dict, "StudyTutorialDone");
			int explor = this.JsonGetInt(dict, "ExplorTutorialDone");
			int friend = this.JsonGetInt(dict, "FriendTutorialDone");
			int summon = this.JsonGetInt(dict, "SummonTutorialDone");
			int guardian_1 = this.JsonGetInt(dict, "Guardian_1_TutorialDone");
			int guardian_2 = this.JsonGetInt(dict, "Guardian_2_TutorialDone");
			int guardian_3 = this.JsonGetInt(dict, "Guardian_3_TutorialDone");
			int guardian_4 = this.JsonGetInt(dict, "Guardian_4_TutorialDone");
			int guardian_5 = this.JsonGetInt(dict, "Guardian_5_TutorialDone");
			int guardian_6 = this.JsonGetInt(dict, "Guardian_6_TutorialDone");
			int guardian_7 = this.JsonGetInt(dict, "Guardian_7_TutorialDone");
			int guardian_8 = this.JsonGetInt(dict, "Guardian_8_TutorialDone");
			// Tutorial_doneIdx is the only array in this reply. It is parsed before the return
			// code is tested.
			List<object> rawDoneIdxs = this.JsonGetList(dict, "Tutorial_doneIdx");
			foreach (object entry in rawDoneIdxs)
			{
				doneIdxs.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Tutorial_LoadPass receives 22 values: the list followed by the 21 flags.
				this.Tutorial_LoadPass(doneIdxs, tax, teammate, salary, store, traning, league, machine, act1dungeon, bandit, sutdy, explor, friend, summon, guardian_1, guardian_2, guardian_3, guardian_4, guardian_5, guardian_6, guardian_7, guardian_8);
				return;
			}
			break;
		}
		case ESendCodes.ESC_TUT_SAVE:
			break;
		case ESendCodes.ESC_TUTNOTICE_LOAD:
		{
			List<int> notices = new List<int>();
			// foreach over a null list throws NullReferenceException. Unlike the level-array
			// fallback in the inventory cases, this loop has no null path.
			foreach (object entry in this.JsonGetList(dict, "Stack_TutorialNotice"))
			{
				notices.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.TutorialNotice_LoadPass(notices);
				return;
			}
			break;
		}
		case ESendCodes.ESC_TUTNOTICE_SAVE:
			break;
		case ESendCodes.ESC_EXAMNOTICE_LOAD:
		{
			// Three parallel lists, whole index, unit ID and a seconds value, describe each
			// notice. Stack_ExamNotice_Count is passed alongside without being compared with them.
			int noticeCount = this.JsonGetInt(dict, "Stack_ExamNotice_Count");
			List<int> wholeIdxs = new List<int>();
			List<int> unitIDs = new List<int>();
			List<float> seconds = new List<float>();
			foreach (object entry in this.JsonGetList(dict, "Stack_ExamNotice_WholeIdx"))
			{
				wholeIdxs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Stack_ExamNotice_UnitID"))
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Stack_ExamNotice_Seconds"))
			{
				seconds.Add(float.Parse(entry.ToString()));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.StackExamNotice_LoadPass(noticeCount, wholeIdxs, unitIDs, seconds);
				return;
			}
			break;
		}
		case ESendCodes.ESC_EXAMNOTICE_SAVE:
			break;
		case ESendCodes.ESC_WRKDNENOTICE_LOAD:
		{
			// Four parallel lists describe each work-done notice; the count is passed beside them
			// as read.
			int noticeCount = this.JsonGetInt(dict, "Stack_WorkDoneNotice_Count");
			List<int> workLevs = new List<int>();
			List<int> partyIdxs = new List<int>();
			List<int> partyStates = new List<int>();
			List<float> coolRatios = new List<float>();
			foreach (object entry in this.JsonGetList(dict, "Stack_WorkDoneNotice_worklev"))
			{
				workLevs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Stack_WorkDoneNotice_partyidx"))
			{
				partyIdxs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Stack_WorkDoneNotice_paryState"))
			{
				partyStates.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Stack_WorkDoneNotice_coolratio"))
			{
				// coolratio is fractional and parsed through text like the other floats.
				coolRatios.Add(float.Parse(entry.ToString()));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.StackWorkDoneNotice_LoadPass(noticeCount, workLevs, partyIdxs, partyStates, coolRatios);
				return;
			}
			break;
		}
		case ESendCodes.ESC_WRKDNENOTICE_SAVE:
			break;
		case ESendCodes.ESC_LASTREALDATE_LOAD:
		{
			List<int> lastLeagueRewards = new List<int>();
			string lastRealDate = this.JsonGetString(dict, "lastReal_date");
			string nowRealDate = this.JsonGetString(dict, "NowReal_date");
			int chanceCard = this.JsonGetInt(dict, "bSelect_todayChance");
			int curSelectChanceCard = this.JsonGetInt(dict, "currentChanceCard");
			int curSelectChanceCard_Type = this.JsonGetInt(dict, "currentChanceCard_Type");
			int chanceCard_todayUse = this.JsonGetInt(dict, "bUse_todayChance");
			// The chance card's set time arrives split into six integer fields, year through
			// second. They are passed as six separate arguments and no date is built from them
			// here.
			int card_settime_Year = this.JsonGetInt(dict, "currentChanceCard_settime_Year");
			int card_settime_Month = this.JsonGetInt(dict, "currentChanceCard_settime_Month");
			int card_settime_Day = this.JsonGetInt(dict, "currentChanceCard_settime_Day");
			int card_settime_Hour = this.JsonGetInt(dict, "currentChanceCard_settime_Hour");
			int card_settime_Minute = this.JsonGetInt(dict, "currentChanceCard_settime_Minute");
			int card_settime_Second = this.JsonGetInt(dict, "currentChanceCard_settime_Second");
			// Only the value 1 counts as receivable; 0 and every other value mean false.
			bool canReceiveDailyStamp = this.JsonGetInt(dict, "canrecive_daily_stemp") == 1;
			// daily_stemp is passed as an integer step, beside the boolean derived from the other
			// key.
			int daily_step = this.JsonGetInt(dict, "daily_stemp");
			foreach (object entry in this.JsonGetList(dict, "lastLeagueReward"))
			{
				// lastLeagueReward is the only array in the reply and goes last in the call.
				lastLeagueRewards.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The callback takes the current date before the last one, the reverse of the
				// order in which they were read.
				this.LastRealDate_LoadPass(nowRealDate, lastRealDate, chanceCard, curSelectChanceCard, curSelectChanceCard_Type, chanceCard_todayUse, card_settime_Year, card_settime_Month, card_settime_Day, card_settime_Hour, card_settime_Minute, card_settime_Second, canReceiveDailyStamp, daily_step, lastLeagueRewards);
				return;
			}
			break;
		}
		case ESendCodes.ESC_LASTREALDATE_SAVE:
			break;
		case ESendCodes.ESC_RECIVE_DAILYREWARD:
			// Each delegate is tested inside its own condition. A success with no
			// Recive_DailyReward_Success listener falls to the cheating test, fails it, and
			// breaks.
			if (returnCode == EReturnCodes.ERC_SUCCESS && this.Recive_DailyReward_Success != null)
			{
				this.Recive_DailyReward_Success();
				return;
			}
			if (returnCode == EReturnCodes.ERC_CHEATING && this.Recive_DailyReward_Fail != null)
			{
				this.Recive_DailyReward_Fail();
				return;
			}
			break;
		case ESendCodes.ESC_GOLD_LOAD:
		{
			// Six integers are read for every return code but passed on only on success. The four
			// today_* values arrive as separate additions and subtractions and are not combined
			// here.
			int gold = this.JsonGetInt(dict, "gold");
			int todayTaxAddGold = this.JsonGetInt(dict, "today_tax_addgold");
			int todayEtcAddGold = this.JsonGetInt(dict, "today_etc_addgold");
			int todaySalarySubGold = this.JsonGetInt(dict, "today_salary_subgold");
			int todayEtcSubGold = this.JsonGetInt(dict, "today_etc_subgold");
			int cash = this.JsonGetInt(dict, "cash");
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.Gold_LoadPass(gold, todayTaxAddGold, todayEtcAddGold, todaySalarySubGold, todayEtcSubGold, cash);
				return;
			}
			break;
		}
		case ESendCodes.ESC_GOLD_SAVE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int gold = this.JsonGetInt(dict, "gold");
				// The server's gold total replaces the local value; it is not added as a delta.
				PlayerData.instance.gold = gold;
				// m_bBuildingUpgradePopupOpen is a static flag on BuildingUpgradePopup. When it is
				// false, a successful save ends after updating gold.
				if (BuildingUpgradePopup.m_bBuildingUpgradePopupOpen)
				{
					// The build timer is sent stage_idx minus 1, so stage_idx 3 sends 2.
					Singleton<MDNetwork>.Instance.WebRequestSET_BuildTimer(PlayerData.instance.Playername, (int)BuildingUpgradePopup.m_StGSstageUI.stage_idx - 1);
					// GetUpgradeBuildingInfo is requested right after the build-timer request is
					// sent; this code does not wait for the timer reply first.
					PlayerData.instance.GetUpgradeBuildingInfo();
					// Cleared after the request, so a later gold save does not send the build
					// timer again.
					BuildingUpgradePopup.m_bBuildingUpgradePopupOpen = false;
					return;
				}
			}
			else if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				// A missing record or a cheating reply also clears the popup flag, so a failed
				// save does not leave it set for the next one. Gold is left unchanged in both.
				BuildingUpgradePopup.m_bBuildingUpgradePopupOpen = false;
				return;
			}
			else if (returnCode == EReturnCodes.ERC_CHEATING)
			{
				BuildingUpgradePopup.m_bBuildingUpgradePopupOpen = false;
			}
			break;
		case ESendCodes.ESC_CASH_SAVE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int cash = this.JsonGetInt(dict, "cash");
				// cash from the reply replaces PlayerData.instance.cash. No CashManager rebuild
				// happens here, unlike the slot purchase and cash-add cases.
				PlayerData.instance.cash = cash;
				return;
			}
			break;
		case ESendCodes.ESC_TAXCOLLECTION_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// CollectTax_Time is fractional and CollectTax_Gold whole; both go to
				// TaxCollection_Load only on success.
				float collectTime = this.JsonGetFloat(dict, "CollectTax_Time");
				int collectGold = this.JsonGetInt(dict, "CollectTax_Gold");
				this.TaxCollection_Load(collectTime, collectGold);
				return;
			}
			break;
		case ESendCodes.ESC_TAXCOLLECTION_SAVE:
			break;
		case ESendCodes.ESC_PARTYWRK_LOAD:
		{
			List<int> states = new List<int>();
			List<float> avgLevels = new List<float>();
			List<int> avgDiligence = new List<int>();
			List<int> avgIntelligence = new List<int>();
			List<int> avgPhysical = new List<int>();
			List<int> avgCourage = new List<int>();
			List<int> avgWorkLevels = new List<int>();
			List<float> avgSeconds = new List<float>();
			List<int> party1WholeIdxs = new List<int>();
			List<int> party2WholeIdxs = new List<int>();
			List<int> party3WholeIdxs = new List<int>();
			List<int> party4WholeIdxs = new List<int>();
			List<int> party5WholeIdxs = new List<int>();
			// The number of parties is fixed at five. Bucket k collects the whole indexes of party
			// k+1.
			List<List<int>> wholeIdxsByParty = new List<List<int>>();
			wholeIdxsByParty.Add(party1WholeIdxs);
			wholeIdxsByParty.Add(party2WholeIdxs);
			wholeIdxsByParty.Add(party3WholeIdxs);
			wholeIdxsByParty.Add(party4WholeIdxs);
			wholeIdxsByParty.Add(party5WholeIdxs);
			foreach (object entry in this.JsonGetList(dict, "WorkData_State"))
			{
				// The eight WorkData_* lists are passed as the first eight arguments in the order
				// read; the per-party buckets follow as the ninth.
				states.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "WorkData_AVG_Level"))
			{
				avgLevels.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "WorkData_AVG_Diligence"))
			{
				avgDiligence.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "WorkData_AVG_Intelligence"))
			{
				avgIntelligence.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "WorkData_AVG_Physical"))
			{
				avgPhysical.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "WorkData_AVG_Courage"))
			{
				avgCourage.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "WorkData_AVG_Worklevel"))
			{
				avgWorkLevels.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "WorkData_AVG_Seconds"))
			{
				avgSeconds.Add(float.Parse(entry.ToString()));
			}
			List<object> rawWholeIdxs = this.JsonGetList(dict, "WholeIdxs");
			int partyIndex = 0;
			// Each row of WholeIdxs is one party's unit list, in party order. Only five buckets
			// exist, so a sixth row throws ArgumentOutOfRangeException. Every row must be a JSON
			// array, or the List<object> cast throws.
			foreach (object row in rawWholeIdxs)
			{
				foreach (object entry in (List<object>)row)
				{
					// partyIndex advances once per row, even for an empty row, so row k always
					// fills bucket k.
					wholeIdxsByParty[partyIndex].Add(Convert.ToInt32(entry));
				}
				partyIndex++;
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The callback always receives all five buckets. A reply with three rows gives
				// five buckets, the last two empty.
				this.PartyWork_LoadPass(states, avgLevels, avgDiligence, avgIntelligence, avgPhysical, avgCourage, avgWorkLevels, avgSeconds, wholeIdxsByParty);
				return;
			}
			break;
		}
		case ESendCodes.ESC_PARTYWRK_SAVE:
			break;
		case ESendCodes.ESC_UNITCOMA_LOAD:
		{
			int count = this.JsonGetInt(dict, "unitComaData_Count");
			List<int> searchPlaceIDs = new List<int>();
			List<int> comaRarities = new List<int>();
			// The two DayChance values are single integers passed beside the two per-entry lists.
			int dayChance_unitComaDatas_searchPlaceID = this.JsonGetInt(dict, "DayChance_unitComaDatas_searchPlaceID");
			int dayChance_unitComaDatas_rarity = this.JsonGetInt(dict, "DayChance_unitComaDatas_rarity");
			foreach (object entry in this.JsonGetList(dict, "unitComaData_searchPlaceID"))
			{
				searchPlaceIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "unitComaData_rarity"))
			{
				comaRarities.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// UnitComaDatas_LoadPass receives the count, the two lists and then the two
				// DayChance values.
				this.UnitComaDatas_LoadPass(count, searchPlaceIDs, comaRarities, dayChance_unitComaDatas_searchPlaceID, dayChance_unitComaDatas_rarity);
				return;
			}
			break;
		}
		case ESendCodes.ESC_UNITCOMA_SAVE:
			break;
		case ESendCodes.ESC_DAYTIME_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Daytime_Seconds is read as a float only on success.
				float daytimeSeconds = this.JsonGetFloat(dict, "Daytime_Seconds");
				this.DayTime_LoadPass(daytimeSeconds);
				return;
			}
			break;
		case ESendCodes.ESC_DAYTIME_SAVE:
			break;
		case ESendCodes.ESC_STAGESTATE_LOAD:
		{
			// Each *_Count is passed along with its arrays exactly as read. Nothing here compares
			// a count with the length of its arrays.
			int invasionCount = this.JsonGetInt(dict, "InvasionStage_Count");
			List<int> invasionIDs = new List<int>();
			List<string> attackNames = new List<string>();
			List<float> invasionSeconds = new List<float>();
			List<float> invasionDeltaSeconds = new List<float>();
			List<int> guardianIDs = new List<int>();
			List<int> guardianLevs = new List<int>();
			List<int> leagueItemCounts = new List<int>();
			List<int> leagueItemIDs = new List<int>();
			List<int> leagueItemLevs = new List<int>();
			List<int> partyCounts = new List<int>();
			List<int> partyIDs = new List<int>();
			List<int> partyRarities = new List<int>();
			List<string> partyNames = new List<string>();
			List<int> partyLevs = new List<int>();
			List<int> partyIdxs = new List<int>();
			List<float> partyVitals = new List<float>();
			List<float> partyVitalAdds = new List<float>();
			List<float> partyAtks = new List<float>();
			List<float> partyAtkAdds = new List<float>();
			List<float> partyDefs = new List<float>();
			List<float> partyDefAdds = new List<float>();
			// party_itemCount, StageCount, RestoreStage_Count and AutoRestoreStage_Count are
			// single integers read up front. Each group's arrays are filled afterwards, in key
			// order.
			int party_itemCount = this.JsonGetInt(dict, "InvasionStage_party_itemCount");
			List<int> partyItemIDs = new List<int>();
			List<int> partyItemStars = new List<int>();
			List<int> partyItemIdxs = new List<int>();
			int stageCount = this.JsonGetInt(dict, "StageCount");
			List<float> stageCurrentHPs = new List<float>();
			int restoreCount = this.JsonGetInt(dict, "RestoreStage_Count");
			List<int> restoreIDs = new List<int>();
			List<float> restoreSeconds = new List<float>();
			List<float> restoreDeltaSeconds = new List<float>();
			int autoRestoreCount = this.JsonGetInt(dict, "AutoRestoreStage_Count");
			List<int> autoRestoreIDs = new List<int>();
			List<float> autoRestoreSeconds = new List<float>();
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_ID"))
			{
				invasionIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_AttackName"))
			{
				// Attack names have no null guard, unlike party names further down; a null entry
				// throws on ToString.
				attackNames.Add(entry.ToString());
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_seconds"))
			{
				invasionSeconds.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_deltaseconds"))
			{
				invasionDeltaSeconds.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_PartyGuardianID"))
			{
				guardianIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_PartyGuardianLev"))
			{
				guardianLevs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_LeagueItemCount"))
			{
				// LeagueItemCount is itself an array, one count per entry, while the item ID and
				// level arrays are flat. Nothing here splits the flat arrays by those counts.
				leagueItemCounts.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_LeagueItemID"))
			{
				leagueItemIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_LeagueItemLev"))
			{
				leagueItemLevs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_partyCount"))
			{
				// partyCount is also per entry, and the party_* arrays are flat. The receiver has
				// to walk them using these counts.
				partyCounts.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_ID"))
			{
				partyIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_rarity"))
			{
				partyRarities.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_name"))
			{
				// A null party name becomes an empty string, which keeps the position aligned with
				// the other party arrays.
				if (entry == null)
				{
					partyNames.Add(string.Empty);
				}
				else
				{
					partyNames.Add(entry.ToString());
				}
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_lev"))
			{
				partyLevs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_idx"))
			{
				partyIdxs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_vital"))
			{
				partyVitals.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_vital_add"))
			{
				partyVitalAdds.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_atk"))
			{
				partyAtks.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_atk_add"))
			{
				partyAtkAdds.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_def"))
			{
				partyDefs.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_def_add"))
			{
				partyDefAdds.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_item_id"))
			{
				partyItemIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_item_star"))
			{
				partyItemStars.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InvasionStage_party_item_idx"))
			{
				partyItemIdxs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "StageCurrentHP"))
			{
				// StageCurrentHP becomes one float per stage; StageCount is passed beside it as
				// read.
				stageCurrentHPs.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "RestoreStage_ID"))
			{
				restoreIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "RestoreStage_restore_seconds"))
			{
				restoreSeconds.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "RestoreStage_deltaseconds"))
			{
				restoreDeltaSeconds.Add(float.Parse(entry.ToString()));
			}
			foreach (object entry in this.JsonGetList(dict, "AutoRestoreStage_ID"))
			{
				autoRestoreIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "AutoRestoreStage_seconds"))
			{
				autoRestoreSeconds.Add(float.Parse(entry.ToString()));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// All 35 values go to StageState_LoadPass in one call, in the order their
				// variables were declared.
				this.StageState_LoadPass(invasionCount, invasionIDs, attackNames, invasionSeconds, invasionDeltaSeconds, guardianIDs, guardianLevs, leagueItemCounts, leagueItemIDs, leagueItemLevs, partyCounts, partyIDs, partyRarities, partyNames, partyLevs, partyIdxs, partyVitals, partyVitalAdds, partyAtks, partyAtkAdds, partyDefs, partyDefAdds, party_itemCount, partyItemIDs, partyItemStars, partyItemIdxs, stageCount, stageCurrentHPs, restoreCount, restoreIDs, restoreSeconds, restoreDeltaSeconds, autoRestoreCount, autoRestoreIDs, autoRestoreSeconds);
				return;
			}
			break;
		}
		case ESendCodes.ESC_UNITINV_LOAD:
		{
			// WholeIdx names the unit whose inventory this is; it is read before the return code
			// is tested.
			int wholeIdx = this.JsonGetInt(dict, "WholeIdx");
			int inventoryCount = this.JsonGetInt(dict, "InventoryCount");
			List<int> itemIDs = new List<int>();
			List<int> itemIndexes = new List<int>();
			List<int> itemStars = new List<int>();
			List<float> durabilities = new List<float>();
			List<int> itemLevels = new List<int>();
			foreach (object entry in this.JsonGetList(dict, "InventoryID"))
			{
				itemIDs.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InventoryIndex"))
			{
				itemIndexes.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InventoryStar"))
			{
				itemStars.Add(Convert.ToInt32(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "InventoryDurability"))
			{
				durabilities.Add(float.Parse(entry.ToString()));
			}
			List<object> rawLevels = this.JsonGetList(dict, "InventoryLevel");
			// Same fallback as the owned inventory: a null level array becomes one 0 per
			// InventoryCount.
			if (rawLevels == null)
			{
				for (int j = 0; j < inventoryCount; j++)
				{
					itemLevels.Add(0);
				}
			}
			else
			{
				foreach (object entry in rawLevels)
				{
					// Levels here go through int.Parse on the entry's text rather than
					// Convert.ToInt32. A whole number is accepted, but text such as 3.5 throws
					// FormatException.
					itemLevels.Add(int.Parse(entry.ToString()));
				}
			}
			// skillXp is read after the lists and passed last. Among the inventory replies in this
			// switch, only this one reads it.
			int skillXp = this.JsonGetInt(dict, "skillXp");
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.UnitInv_LoadPass(wholeIdx, inventoryCount, itemIDs, itemIndexes, itemStars, durabilities, itemLevels, skillXp);
				return;
			}
			break;
		}
		case ESendCodes.ESC_UNITINV_SAVE:
			break;
		case ESendCodes.ESC_TRSRMAP_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Five counts, one per map level, are read only on success and passed in level
				// order.
				int map1 = this.JsonGetInt(dict, "lev1_treasuremap");
				int map2 = this.JsonGetInt(dict, "lev2_treasuremap");
				int map3 = this.JsonGetInt(dict, "lev3_treasuremap");
				int map4 = this.JsonGetInt(dict, "lev4_treasuremap");
				int map5 = this.JsonGetInt(dict, "lev5_treasuremap");
				this.TreasureMap_LoadPass(map1, map2, map3, map4, map5);
				return;
			}
			break;
		case ESendCodes.ESC_TRSRMAP_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_WRMNGR_LOAD:
			// Each per-achievement load and save request has an empty case: every return code
			// breaks, so their replies change nothing. ESC_ACHVMNT_LOAD further down is the case
			// that reads achievement data.
			break;
		case ESendCodes.ESC_ACHVMNT_WRMNGR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_HDHNTR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_HDHNTR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_DNGNMSTR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_DNGNMSTR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MXMSTR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MXMSTR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTOSPRSN_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTOSPRSN_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_GDFEXM_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_GDFEXM_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTFLR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTFLR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_BKWRM_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_BKWRM_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_PRCTCEBG_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_PRCTCEBG_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_ADVNTR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_ADVNTR_SAVE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The flag is only ever set here, under the player name plus "starpig". A false
				// value does not clear it.
				bool isStarPig = this.JsonGetBool(dict, "isStarPig");
				if (isStarPig)
				{
					// The key is prefixed with the player name, so each name on the device keeps
					// its own flag.
					PlayerPrefs.SetInt(PlayerData.instance.Playername + "starpig", 1);
				}
				// The case returns on success whether or not the flag was set.
				return;
			}
			break;
		case ESendCodes.ESC_ACHVMNT_SPNDTHRFT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_SPNDTHRFT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_TPCEO_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_TPCEO_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_CHPN_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_CHPN_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_WRLRD_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_WRLRD_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_CHLNGR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_CHLNGR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_ELTKNGHT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_ELTKNGHT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_UNQKNGHT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_UNQKNGHT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_EXPKNGHT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_EXPKNGHT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_CPLTKNGHT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_CPLTKNGHT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_WCHHNTR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_WCHHNTR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_ESSADD_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_ESSADD_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_BDBSS_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_BDBSS_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_SLGHTR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_SLGHTR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MNYBG_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MNYBG_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_DVRT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_DVRT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_DPLMT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_DPLMT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_GDJ_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_GDJ_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_HRTWN_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_HRTWN_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MNFACTN_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MNFACTN_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRSLDR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRSLDR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRSWRD_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRSWRD_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRDFNDR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRDFNDR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRMGE_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRMGE_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRKNGHT_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRKNGHT_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRRCHR_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRRCHR_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRGLTH_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRGLTH_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRSPRMN_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRSPRMN_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRLMN_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRLMN_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRRGE_LOAD:
			break;
		case ESendCodes.ESC_ACHVMNT_MSTRRGE_SAVE:
			break;
		case ESendCodes.ESC_ACHVMNT_LOAD:
		{
			// Each *_value is paired with its *_isrewards list, and the pairs are passed to
			// Achievement_LoadPass in the order they are read.
			int achvCount = this.JsonGetInt(dict, "Achievement_Count");
			int warmongervalue = this.JsonGetInt(dict, "Warmonger_value");
			List<bool> warmongerRewards = new List<bool>();
			int headhuntervalue = this.JsonGetInt(dict, "HeadHunter_value");
			List<bool> headHunterRewards = new List<bool>();
			int dungeonmastervalue = this.JsonGetInt(dict, "DungeonMaster_value");
			List<bool> dungeonMasterRewards = new List<bool>();
			int mixmastervalue = this.JsonGetInt(dict, "MixMaster_value");
			List<bool> mixMasterRewards = new List<bool>();
			int masterofsuppressionvalue = this.JsonGetInt(dict, "MasterOfSuppression_value");
			List<bool> masterOfSuppressionRewards = new List<bool>();
			int godofexamvalue = this.JsonGetInt(dict, "GodOfExam_value");
			List<bool> godOfExamRewards = new List<bool>();
			int mostfailurevalue = this.JsonGetInt(dict, "MostFailure_value");
			List<bool> mostFailureRewards = new List<bool>();
			int bookwormvalue = this.JsonGetInt(dict, "BookWorm_value");
			List<bool> bookWormRewards = new List<bool>();
			int practicebugvalue = this.JsonGetInt(dict, "PracticeBug_value");
			List<bool> practiceBugRewards = new List<bool>();
			int adventurervalue = this.JsonGetInt(dict, "Adventurer_value");
			List<bool> adventurerRewards = new List<bool>();
			int spendthriftvalue = this.JsonGetInt(dict, "SpendThrift_value");
			List<bool> spendThriftRewards = new List<bool>();
			int topceovalue = this.JsonGetInt(dict, "TopCEO_value");
			List<bool> topCeoRewards = new List<bool>();
			int championvalue = this.JsonGetInt(dict, "Champion_value");
			List<bool> championRewards = new List<bool>();
			int warlordvalue = this.JsonGetInt(dict, "Warlord_value");
			List<bool> warlordRewards = new List<bool>();
			int challengervalue = this.JsonGetInt(dict, "Challenger_value");
			List<bool> challengerRewards = new List<bool>();
			int eliteknightagevalue = this.JsonGetInt(dict, "EliteKnightage_value");
			List<bool> eliteKnightageRewards = new List<bool>();
			int uniqueknightagevalue = this.JsonGetInt(dict, "UniqueKnightage_value");
			List<bool> uniqueKnightageRewards = new List<bool>();
			int expertknightagevalue = this.JsonGetInt(dict, "ExpertKnightage_value");
			List<bool> expertKnightageRewards = new List<bool>();
			int completeknightagevalue = this.JsonGetInt(dict, "CompleteKnightage_value");
			List<bool> completeKnightageRewards = new List<bool>();
			int witchhuntervalue = this.JsonGetInt(dict, "WitchHunter_value");
			List<bool> witchHunterRewards = new List<bool>();
			int essenceaddictivevalue = this.JsonGetInt(dict, "EssenceAddictive_value");
			List<bool> essenceAddictiveRewards = new List<bool>();
			int badbossvalue = this.JsonGetInt(dict, "BadBoss_value");
			List<bool> badBossRewards = new List<bool>();
			int slaughtervalue = this.JsonGetInt(dict, "Slaughter_value");
			List<bool> slaughterRewards = new List<bool>();
			int moneybagvalue = this.JsonGetInt(dict, "Moneybag_value");
			List<bool> moneybagRewards = new List<bool>();
			int diversityvalue = this.JsonGetInt(dict, "Diversity_value");
			List<bool> diversityRewards = new List<bool>();
			int diplomaticvalue = this.JsonGetInt(dict, "Diplomatic_value");
			List<bool> diplomaticRewards = new List<bool>();
			int goodjoevalue = this.JsonGetInt(dict, "Goodjoe_value");
			List<bool> goodjoeRewards = new List<bool>();
			int hiretowinvalue = this.JsonGetInt(dict, "HireToWin_value");
			List<bool> hireToWinRewards = new List<bool>();
			int manofactionvalue = this.JsonGetInt(dict, "ManOfAction_value");
			List<bool> manOfActionRewards = new List<bool>();
			int mastersoldiervalue = this.JsonGetInt(dict, "MasterSoldier_value");
			List<bool> masterSoldierRewards = new List<bool>();
			int masterswordsmanvalue = this.JsonGetInt(dict, "MasterSwordsman_value");
			List<bool> masterSwordsmanRewards = new List<bool>();
			int masterdefendervalue = this.JsonGetInt(dict, "MasterDefender_value");
			List<bool> masterDefenderRewards = new List<bool>();
			int mastermagevalue = this.JsonGetInt(dict, "MasterMage_value");
			List<bool> masterMageRewards = new List<bool>();
			int masterknightvalue = this.JsonGetInt(dict, "MasterKnight_value");
			List<bool> masterKnightRewards = new List<bool>();
			int masterarchervalue = this.JsonGetInt(dict, "MasterArcher_value");
			List<bool> masterArcherRewards = new List<bool>();
			int mastergoliathvalue = this.JsonGetInt(dict, "MasterGoliath_value");
			List<bool> masterGoliathRewards = new List<bool>();
			int masterspearmanvalue = this.JsonGetInt(dict, "MasterSpearman_value");
			List<bool> masterSpearmanRewards = new List<bool>();
			int masterelementalistvalue = this.JsonGetInt(dict, "MasterElementalist_value");
			List<bool> masterElementalistRewards = new List<bool>();
			int masterroguevalue = this.JsonGetInt(dict, "MasterRogue_value");
			List<bool> masterRogueRewards = new List<bool>();
			foreach (object entry in this.JsonGetList(dict, "Warmonger_isrewards"))
			{
				// Each *_isrewards array becomes a list of booleans, one per entry sent; an empty
				// array gives an empty list.
				warmongerRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "HeadHunter_isrewards"))
			{
				headHunterRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "DungeonMaster_isrewards"))
			{
				dungeonMasterRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MixMaster_isrewards"))
			{
				mixMasterRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterOfSuppression_isrewards"))
			{
				masterOfSuppressionRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "GodOfExam_isrewards"))
			{
				godOfExamRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MostFailure_isrewards"))
			{
				mostFailureRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "BookWorm_isrewards"))
			{
				bookWormRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "PracticeBug_isrewards"))
			{
				practiceBugRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Adventurer_isrewards"))
			{
				adventurerRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "SpendThrift_isrewards"))
			{
				spendThriftRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "TopCEO_isrewards"))
			{
				topCeoRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Champion_isrewards"))
			{
				championRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Warlord_isrewards"))
			{
				warlordRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Challenger_isrewards"))
			{
				challengerRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "EliteKnightage_isrewards"))
			{
				eliteKnightageRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "UniqueKnightage_isrewards"))
			{
				uniqueKnightageRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "ExpertKnightage_isrewards"))
			{
				expertKnightageRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "CompleteKnightage_isrewards"))
			{
				completeKnightageRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "WitchHunter_isrewards"))
			{
				witchHunterRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "EssenceAddictive_isrewards"))
			{
				essenceAddictiveRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "BadBoss_isrewards"))
			{
				badBossRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Slaughter_isrewards"))
			{
				slaughterRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Moneybag_isrewards"))
			{
				moneybagRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Diversity_isrewards"))
			{
				diversityRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Diplomatic_isrewards"))
			{
				diplomaticRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "Goodjoe_isrewards"))
			{
				goodjoeRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "HireToWin_isrewards"))
			{
				hireToWinRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "ManOfAction_isrewards"))
			{
				manOfActionRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterSoldier_isrewards"))
			{
				masterSoldierRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterSwordsman_isrewards"))
			{
				masterSwordsmanRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterDefender_isrewards"))
			{
				masterDefenderRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterMage_isrewards"))
			{
				masterMageRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterKnight_isrewards"))
			{
				masterKnightRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterArcher_isrewards"))
			{
				masterArcherRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterGoliath_isrewards"))
			{
				masterGoliathRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterSpearman_isrewards"))
			{
				masterSpearmanRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterElementalist_isrewards"))
			{
				masterElementalistRewards.Add(Convert.ToBoolean(entry));
			}
			foreach (object entry in this.JsonGetList(dict, "MasterRogue_isrewards"))
			{
				masterRogueRewards.Add(Convert.ToBoolean(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Achievement_LoadPass takes 79 arguments: the count followed by 39 value-and-list
				// pairs.
				this.Achievement_LoadPass(achvCount, warmongervalue, warmongerRewards, headhuntervalue, headHunterRewards, dungeonmastervalue, dungeonMasterRewards, mixmastervalue, mixMasterRewards, masterofsuppressionvalue, masterOfSuppressionRewards, godofexamvalue, godOfExamRewards, mostfailurevalue, mostFailureRewards, bookwormvalue, bookWormRewards, practicebugvalue, practiceBugRewards, adventurervalue, adventurerRewards, spendthriftvalue, spendThriftRewards, topceovalue, topCeoRewards, championvalue, championRewards, warlordvalue, warlordRewards, challengervalue, challengerRewards, eliteknightagevalue, eliteKnightageRewards, uniqueknightagevalue, uniqueKnightageRewards, expertknightagevalue, expertKnightageRewards, completeknightagevalue, completeKnightageRewards, witchhuntervalue, witchHunterRewards, essenceaddictivevalue, essenceAddictiveRewards, badbossvalue, badBossRewards, slaughtervalue, slaughterRewards, moneybagvalue, moneybagRewards, diversityvalue, diversityRewards, diplomaticvalue, diplomaticRewards, goodjoevalue, goodjoeRewards, hiretowinvalue, hireToWinRewards, manofactionvalue, manOfActionRewards, mastersoldiervalue, masterSoldierRewards, masterswordsmanvalue, masterSwordsmanRewards, masterdefendervalue, masterDefenderRewards, mastermagevalue, masterMageRewards, masterknightvalue, masterKnightRewards, masterarchervalue, masterArcherRewards, mastergoliathvalue, masterGoliathRewards, masterspearmanvalue, masterSpearmanRewards, masterelementalistvalue, masterElementalistRewards, masterroguevalue, masterRogueRewards);
				return;
			}
			break;
		}
		case ESendCodes.ESC_ACHVMNT_SAVE:
			break;
		case ESendCodes.ESC_GRDNEXP_LOAD:
		{
			List<float> guardianExps = new List<float>();
			foreach (object entry in this.JsonGetList(dict, "Guardian_EXP"))
			{
				// Guardian_EXP becomes one float per position, parsed through text with
				// float.Parse.
				guardianExps.Add(float.Parse(entry.ToString()));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.GuardianEXP_LoadPass(guardianExps);
				return;
			}
			break;
		}
		case ESendCodes.ESC_GRDNEXP_SAVE:
			break;
		case ESendCodes.ESC_MYPVPWINDATA_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				string name = this.JsonGetString(dict, "name");
				int gamesPlayed = this.JsonGetInt(dict, "gamesPlayed");
				int wins = this.JsonGetInt(dict, "wins");
				int loses = this.JsonGetInt(dict, "loses");
				int dailyWins = this.JsonGetInt(dict, "dailyWins");
				int winStreak = this.JsonGetInt(dict, "winStreak");
				int lastLoginTier = this.JsonGetInt(dict, "lastLoginTier");
				float eloRating = this.JsonGetFloat(dict, "eloRating");
				float highRating = this.JsonGetFloat(dict, "highRating");
				// MyPVPWINData_LoadPass runs before the leaderboard score is set. A throw inside
				// the callback therefore skips the submission.
				this.MyPVPWINData_LoadPass(name, gamesPlayed, wins, loses, dailyWins, winStreak, lastLoginTier, eloRating, highRating);
				// The rating is truncated toward zero for the leaderboard, so 1523.8 submits 1523.
				PlayerData.instance.m_GPG.SetLeaderBoardScore("LEADERBOARD_ID_PLACEHOLDER", (int)eloRating);
				return;
			}
			break;
		case ESendCodes.ESC_MYPVPDATA_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				string name = this.JsonGetString(dict, "name");
				int gamesPlayed = this.JsonGetInt(dict, "gamesPlayed");
				int wins = this.JsonGetInt(dict, "wins");
				int loses = this.JsonGetInt(dict, "loses");
				float winRatio = this.JsonGetFloat(dict, "winRatio");
				float eloRating = this.JsonGetFloat(dict, "eloRating");
				float highRating = this.JsonGetFloat(dict, "highRating");
				int rank = this.JsonGetInt(dict, "rank");
				int tier = this.JsonGetInt(dict, "tier");
				int lastLoginTier = this.JsonGetInt(dict, "lastLoginTier");
				int lastTier = this.JsonGetInt(dict, "lastTier");
				// title is cast to LeagueTitle without a range check. winRatio, eloRating and
				// highRating are the only fractional fields.
				LeagueTitle myTitle = (LeagueTitle)this.JsonGetInt(dict, "title");
				int dailyWins = this.JsonGetInt(dict, "dailyWins");
				int winStreak = this.JsonGetInt(dict, "winStreak");
				// MyPVPData_LoadPass receives 14 values in the order they were read.
				this.MyPVPData_LoadPass(name, gamesPlayed, wins, loses, winRatio, eloRating, highRating, rank, tier, lastLoginTier, lastTier, myTitle, dailyWins, winStreak);
				return;
			}
			break;
		case ESendCodes.ESC_PVPRESULT_SAVE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				string targetName = this.JsonGetString(dict, "oppName");
				int result = this.JsonGetInt(dict, "result");
				// Cleared on success, and set again below when the PvP server is off.
				PlayerData.instance.Check_PVPList = false;
				// Only a result of exactly 1 is recorded as a win. Every other value is recorded
				// as a loss.
				if (result == 1)
				{
					PlayerData.instance.SetResult_SetNext(targetName, PVPResult.WIN);
					return;
				}
				PlayerData.instance.SetResult_SetNext(targetName, PVPResult.LOSE);
				return;
			}
			else if (returnCode == EReturnCodes.ERC_PVPSERVEROFF)
			{
				// A server-off reply marks the PvP list for checking and breaks. SetResult_SetNext
				// is not called, so no result is recorded for that match.
				PlayerData.instance.Check_PVPList = true;
			}
			break;
		case ESendCodes.ESC_GETMYRANK:
			// Replies to this request are dropped for every return code.
			break;
		case ESendCodes.ESC_GETRANKDATA:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				RankData myRank = new RankData();
				// RankData is built only on success. Without a RankData_MyRank_LoadPass listener,
				// the object is discarded.
				myRank.Tier = (LeagueTier)this.JsonGetInt(dict, "tier");
				myRank.Rank = this.JsonGetInt(dict, "rank");
				myRank.Name = this.JsonGetString(dict, "name");
				myRank.LeaderID = (EUnitID)this.JsonGetInt(dict, "unitID");
				myRank.LeaderLev = this.JsonGetInt(dict, "level");
				if (this.RankData_MyRank_LoadPass != null)
				{
					this.RankData_MyRank_LoadPass(myRank);
					return;
				}
			}
			break;
		case ESendCodes.ESC_LEAGUEITEMS_LOAD:
		{
			List<LeagueItem> leagueItems = new List<LeagueItem>();
			// The five LeagueItem objects are created before the return code is tested, but their
			// levels are filled and the list is sent only on success.
			LeagueItem moreTax = new LeagueItem(LeagueItemID.MoreTax);
			LeagueItem orderCloak = new LeagueItem(LeagueItemID.OrderCloak);
			LeagueItem orderSwords = new LeagueItem(LeagueItemID.OrderSwords);
			LeagueItem orderNecklace = new LeagueItem(LeagueItemID.OrderNecklace);
			LeagueItem moreKey = new LeagueItem(LeagueItemID.MoreKey);
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				moreTax.lev = this.JsonGetInt(dict, "moreTax");
				orderCloak.lev = this.JsonGetInt(dict, "OrderCloak");
				orderSwords.lev = this.JsonGetInt(dict, "OrderSwords");
				orderNecklace.lev = this.JsonGetInt(dict, "OrderNecklace");
				moreKey.lev = this.JsonGetInt(dict, "MoreKey");
				// itemCount goes straight into PlayerData rather than to MyLeagueItem_LoadPass.
				PlayerData.instance.m_leagueItemCount = this.JsonGetInt(dict, "itemCount");
				// Unlike the opponent replies, all five items are always passed in the fixed
				// order, including those at level 0.
				leagueItems.Add(moreTax);
				leagueItems.Add(orderCloak);
				leagueItems.Add(orderSwords);
				leagueItems.Add(orderNecklace);
				leagueItems.Add(moreKey);
				this.MyLeagueItem_LoadPass(leagueItems);
				return;
			}
			break;
		}
		case ESendCodes.ESC_LEAGUEITEM_ADD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// All three handled codes only log. Success and ERC_NORECORD share one log text;
				// the server-off code logs a different one.
				Debug.Log("ESC_LEAGUEITEM_ADD RETURN");
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				Debug.Log("ESC_LEAGUEITEM_ADD RETURN");
				return;
			}
			if (returnCode == EReturnCodes.ERC_PVPSERVEROFF)
			{
				Debug.Log("ESC_LEAGUEITEM_ADD RETURN WITH ERROR");
				return;
			}
			break;
		case ESendCodes.ESC_GETRANKDATAAROUNDME:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int aboveCount = 0;
				int belowCount = 0;
				List<RankData> upper = new List<RankData>();
				List<RankData> lower = new List<RankData>();
				// rankData is only a temporary for each new row; the rows themselves are held by
				// upper and lower.
				RankData rankData = null;
				List<object> rawAboveNames = this.JsonGetList(dict, "aboveNames");
				// The names array decides how many rank rows exist. Every other above* array is
				// written into these rows by position, so none of them may be longer than
				// aboveNames.
				aboveCount = rawAboveNames.Count;
				for (int i = 0; i < aboveCount; i++)
				{
					rankData = new RankData();
					upper.Add(rankData);
				}
				int index = 0;
				foreach (object entry in rawAboveNames)
				{
					// Names are written first, into rows that already exist. index is reset to 0
					// before each array, so position i of every above* array lands in row i.
					upper[index].Name = entry.ToString();
					index++;
				}
				index = 0;
				List<object> rawAboveTiers = this.JsonGetList(dict, "aboveTiers");
				foreach (object entry in rawAboveTiers)
				{
					// Tiers and leader unit IDs are plain enum casts of the numbers sent.
					upper[index].Tier = (LeagueTier)Convert.ToInt32(entry);
					index++;
				}
				index = 0;
				List<object> rawAboveRanks = this.JsonGetList(dict, "aboveRanks");
				foreach (object entry in rawAboveRanks)
				{
					upper[index].Rank = Convert.ToInt32(entry);
					index++;
				}
				index = 0;
				List<object> rawAboveUnitIDs = this.JsonGetList(dict, "aboveUnitIDs");
				foreach (object entry in rawAboveUnitIDs)
				{
					upper[index].LeaderID = (EUnitID)Convert.ToInt32(entry);
					index++;
				}
				index = 0;
				List<object> rawAboveLevels = this.JsonGetList(dict, "aboveLevels");
				foreach (object entry in rawAboveLevels)
				{
					upper[index].LeaderLev = Convert.ToInt32(entry);
					index++;
				}
				List<object> rawBelowNames = this.JsonGetList(dict, "belowNames");
				// Same rule for the rows below: belowNames sets the count that the other below*
				// arrays fill.
				belowCount = rawBelowNames.Count;
				for (int i = 0; i < belowCount; i++)
				{
					rankData = new RankData();
					lower.Add(rankData);
				}
				index = 0;
				foreach (object entry in rawBelowNames)
				{
					lower[index].Name = entry.ToString();
					index++;
				}
				index = 0;
				List<object> rawBelowTiers = this.JsonGetList(dict, "belowTiers");
				foreach (object entry in rawBelowTiers)
				{
					lower[index].Tier = (LeagueTier)Convert.ToInt32(entry);
					index++;
				}
				index = 0;
				List<object> rawBelowRanks = this.JsonGetList(dict, "belowRanks");
				foreach (object entry in rawBelowRanks)
				{
					lower[index].Rank = Convert.ToInt32(entry);
					index++;
				}
				index = 0;
				List<object> rawBelowUnitIDs = this.JsonGetList(dict, "belowUnitIDs");
				foreach (object entry in rawBelowUnitIDs)
				{
					lower[index].LeaderID = (EUnitID)Convert.ToInt32(entry);
					index++;
				}
				index = 0;
				List<object> rawBelowLevels = this.JsonGetList(dict, "belowLevels");
				foreach (object entry in rawBelowLevels)
				{
					lower[index].LeaderLev = Convert.ToInt32(entry);
					index++;
				}
				if (this.RankData_AroundME_LoadPass != null)
				{
					// With no listener, the two filled lists are discarded and the case breaks.
					this.RankData_AroundME_LoadPass(upper, lower);
					return;
				}
			}
			else if (returnCode == EReturnCodes.ERC_PVPSERVEROFF)
			{
				List<RankData> upper = new List<RankData>();
				List<RankData> lower = new List<RankData>();
				// When the PvP server is off, the callback still receives two empty lists, so the
				// screen gets a reply with no rows.
				this.RankData_AroundME_LoadPass(upper, lower);
			}
			break;
		case ESendCodes.ESC_PVPOPP_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The opponent reply reuses the readyslot* key names of the ready-slot reply but
				// builds its own lists. Rarity comes from readyslotRarity with a capital R, not
				// from readyslotrarity.
				string oppName = this.JsonGetString(dict, "oppName");
				string oppPartyName = this.JsonGetString(dict, "oppPartyName");
				string oppPartyTalk = this.JsonGetString(dict, "oppPartyTalk");
				List<int> wholeIdxs = new List<int>();
				List<int> unitIDs = new List<int>();
				List<int> levels = new List<int>();
				List<string> names = new List<string>();
				List<int> rarities = new List<int>();
				List<float> vitals = new List<float>();
				List<float> atks = new List<float>();
				List<float> defs = new List<float>();
				List<float> hpAdds = new List<float>();
				List<float> atkAdds = new List<float>();
				List<float> defAdds = new List<float>();
				// The guardian ID and guardian EXP are single values, read before the arrays.
				int oppGuardianID = this.JsonGetInt(dict, "guardianID");
				float oppGuardianEXP = this.JsonGetFloat(dict, "guardianEXP");
				List<int> leagueItemLevels = new List<int>();
				foreach (object entry in this.JsonGetList(dict, "readyslotWholeidx"))
				{
					wholeIdxs.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslot"))
				{
					unitIDs.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotlev"))
				{
					levels.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotname"))
				{
					names.Add(entry.ToString());
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotRarity"))
				{
					rarities.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotVITAL"))
				{
					vitals.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotATK"))
				{
					atks.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotDEF"))
				{
					defs.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotHP_ADD"))
				{
					hpAdds.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotATK_ADD"))
				{
					atkAdds.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotDEF_ADD"))
				{
					defAdds.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "leagueItems"))
				{
					leagueItemLevels.Add(Convert.ToInt32(entry));
				}
				List<LeagueItem> leagueItems = new List<LeagueItem>();
				// leagueItems must hold at least five entries, in a fixed order: MoreTax,
				// OrderCloak, OrderSwords, OrderNecklace, MoreKey. Items at level 0 are left out.
				// For example, [2, 0, 0, 1, 0] yields MoreTax at lev 2 and OrderNecklace at lev 1.
				if (leagueItemLevels[0] > 0)
				{
					LeagueItem moreTax = new LeagueItem(LeagueItemID.MoreTax)
					{
						lev = leagueItemLevels[0]
					};
					leagueItems.Add(moreTax);
				}
				if (leagueItemLevels[1] > 0)
				{
					LeagueItem orderCloak = new LeagueItem(LeagueItemID.OrderCloak)
					{
						lev = leagueItemLevels[1]
					};
					leagueItems.Add(orderCloak);
				}
				if (leagueItemLevels[2] > 0)
				{
					LeagueItem orderSwords = new LeagueItem(LeagueItemID.OrderSwords)
					{
						lev = leagueItemLevels[2]
					};
					leagueItems.Add(orderSwords);
				}
				if (leagueItemLevels[3] > 0)
				{
					LeagueItem orderNecklace = new LeagueItem(LeagueItemID.OrderNecklace)
					{
						lev = leagueItemLevels[3]
					};
					leagueItems.Add(orderNecklace);
				}
				if (leagueItemLevels[4] > 0)
				{
					LeagueItem moreKey = new LeagueItem(LeagueItemID.MoreKey)
					{
						lev = leagueItemLevels[4]
					};
					leagueItems.Add(moreKey);
				}
				// PVPOpponent_LoadPass gets 17 arguments. The league items go last as the filtered
				// list, not as the raw levels.
				this.PVPOpponent_LoadPass(oppName, oppPartyName, oppPartyTalk, wholeIdxs, unitIDs, levels, names, rarities, vitals, atks, defs, hpAdds, atkAdds, defAdds, oppGuardianID, oppGuardianEXP, leagueItems);
				return;
			}
			break;
		case ESendCodes.ESC_INVSNOPP_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The invasion reply has the same shape as the PvP opponent reply minus
				// oppPartyTalk, and it calls InvasionOpponent_LoadPass with 16 arguments.
				string oppName = this.JsonGetString(dict, "oppName");
				string oppPartyName = this.JsonGetString(dict, "oppPartyName");
				List<int> wholeIdxs = new List<int>();
				List<int> unitIDs = new List<int>();
				List<int> levels = new List<int>();
				List<string> names = new List<string>();
				List<int> rarities = new List<int>();
				List<float> vitals = new List<float>();
				List<float> atks = new List<float>();
				List<float> defs = new List<float>();
				List<float> hpAdds = new List<float>();
				List<float> atkAdds = new List<float>();
				List<float> defAdds = new List<float>();
				int oppGuardianID = this.JsonGetInt(dict, "guardianID");
				float oppGuardianEXP = this.JsonGetFloat(dict, "guardianEXP");
				List<int> leagueItemLevels = new List<int>();
				foreach (object entry in this.JsonGetList(dict, "readyslotWholeidx"))
				{
					wholeIdxs.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslot"))
				{
					unitIDs.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotlev"))
				{
					levels.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotname"))
				{
					names.Add(entry.ToString());
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotRarity"))
				{
					rarities.Add(Convert.ToInt32(entry));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotVITAL"))
				{
					vitals.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotATK"))
				{
					atks.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotDEF"))
				{
					defs.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotHP_ADD"))
				{
					hpAdds.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotATK_ADD"))
				{
					atkAdds.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "readyslotDEF_ADD"))
				{
					defAdds.Add(float.Parse(entry.ToString()));
				}
				foreach (object entry in this.JsonGetList(dict, "leagueItems"))
				{
					leagueItemLevels.Add(Convert.ToInt32(entry));
				}
				List<LeagueItem> leagueItems = new List<LeagueItem>();
				// Same five-slot order and the same rule for zero levels as the PvP opponent
				// reply.
				if (leagueItemLevels[0] > 0)
				{
					LeagueItem moreTax = new LeagueItem(LeagueItemID.MoreTax)
					{
						lev = leagueItemLevels[0]
					};
					leagueItems.Add(moreTax);
				}
				if (leagueItemLevels[1] > 0)
				{
					LeagueItem orderCloak = new LeagueItem(LeagueItemID.OrderCloak)
					{
						lev = leagueItemLevels[1]
					};
					leagueItems.Add(orderCloak);
				}
				if (leagueItemLevels[2] > 0)
				{
					LeagueItem orderSwords = new LeagueItem(LeagueItemID.OrderSwords)
					{
						lev = leagueItemLevels[2]
					};
					leagueItems.Add(orderSwords);
				}
				if (leagueItemLevels[3] > 0)
				{
					LeagueItem orderNecklace = new LeagueItem(LeagueItemID.OrderNecklace)
					{
						lev = leagueItemLevels[3]
					};
					leagueItems.Add(orderNecklace);
				}
				if (leagueItemLevels[4] > 0)
				{
					LeagueItem moreKey = new LeagueItem(LeagueItemID.MoreKey)
					{
						lev = leagueItemLevels[4]
					};
					leagueItems.Add(moreKey);
				}
				this.InvasionOpponent_LoadPass(oppName, oppPartyName, wholeIdxs, unitIDs, levels, names, rarities, vitals, atks, defs, hpAdds, atkAdds, defAdds, oppGuardianID, oppGuardianEXP, leagueItems);
				return;
			}
			break;
		case ESendCodes.ESC_OPPUNITINV_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Read only on success. The level array here has no null fallback, unlike the
				// player's own unit inventory, so the foreach needs JsonGetList to return a list.
				int oppUnitIdx = this.JsonGetInt(dict, "WholeIdx");
				int oppInvCount = this.JsonGetInt(dict, "InventoryCount");
				List<int> itemIDs = new List<int>();
				List<int> itemIndexes = new List<int>();
				List<int> itemStars = new List<int>();
				List<float> durabilities = new List<float>();
				List<int> itemLevels = new List<int>();
				List<object> rawIDs = this.JsonGetList(dict, "InventoryID");
				foreach (object entry in rawIDs)
				{
					itemIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawIndexes = this.JsonGetList(dict, "InventoryIndex");
				foreach (object entry in rawIndexes)
				{
					itemIndexes.Add(Convert.ToInt32(entry));
				}
				List<object> rawStars = this.JsonGetList(dict, "InventoryStar");
				foreach (object entry in rawStars)
				{
					itemStars.Add(Convert.ToInt32(entry));
				}
				List<object> rawDurabilities = this.JsonGetList(dict, "InventoryDurability");
				foreach (object entry in rawDurabilities)
				{
					durabilities.Add(float.Parse(entry.ToString()));
				}
				List<object> rawLevels = this.JsonGetList(dict, "InventoryLevel");
				foreach (object entry in rawLevels)
				{
					itemLevels.Add(int.Parse(entry.ToString()));
				}
				if (this.UnitInv_LoadOppPass != null)
				{
					// skillXp is not read from this reply, and 0 is passed in its position.
					this.UnitInv_LoadOppPass(oppUnitIdx, oppInvCount, itemIDs, itemIndexes, itemStars, durabilities, itemLevels, 0);
					return;
				}
			}
			break;
		case ESendCodes.ESC_CHALLANGEUNITINV_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Same reply keys as the opponent inventory, but UnitInventoryInfo takes seven
				// arguments and receives no skillXp position at all.
				int wholeIdx = this.JsonGetInt(dict, "WholeIdx");
				int inventoryCount = this.JsonGetInt(dict, "InventoryCount");
				List<int> itemIDs = new List<int>();
				List<int> itemIndexes = new List<int>();
				List<int> itemStars = new List<int>();
				List<float> durabilities = new List<float>();
				List<int> itemLevels = new List<int>();
				List<object> rawIDs = this.JsonGetList(dict, "InventoryID");
				foreach (object entry in rawIDs)
				{
					itemIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawIndexes = this.JsonGetList(dict, "InventoryIndex");
				foreach (object entry in rawIndexes)
				{
					itemIndexes.Add(Convert.ToInt32(entry));
				}
				List<object> rawStars = this.JsonGetList(dict, "InventoryStar");
				foreach (object entry in rawStars)
				{
					itemStars.Add(Convert.ToInt32(entry));
				}
				List<object> rawDurabilities = this.JsonGetList(dict, "InventoryDurability");
				foreach (object entry in rawDurabilities)
				{
					durabilities.Add(float.Parse(entry.ToString()));
				}
				List<object> rawLevels = this.JsonGetList(dict, "InventoryLevel");
				foreach (object entry in rawLevels)
				{
					itemLevels.Add(int.Parse(entry.ToString()));
				}
				if (this.UnitInventoryInfo != null)
				{
					this.UnitInventoryInfo(wholeIdx, inventoryCount, itemIDs, itemIndexes, itemStars, durabilities, itemLevels);
					return;
				}
			}
			break;
		case ESendCodes.ESC_LEAGUEUNITINV_LOAD:
		{
			// Parsed before the return code is tested, like the player's own inventory, and sent
			// to UnitInv_LoadForLeague with 0 in the skillXp position.
			int oppUnitIdx = this.JsonGetInt(dict, "WholeIdx");
			int oppInvCount = this.JsonGetInt(dict, "InventoryCount");
			List<int> itemIDs = new List<int>();
			List<int> itemIndexes = new List<int>();
			List<int> itemStars = new List<int>();
			List<float> durabilities = new List<float>();
			List<int> itemLevels = new List<int>();
			List<object> rawIDs = this.JsonGetList(dict, "InventoryID");
			foreach (object entry in rawIDs)
			{
				itemIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawIndexes = this.JsonGetList(dict, "InventoryIndex");
			foreach (object entry in rawIndexes)
			{
				itemIndexes.Add(Convert.ToInt32(entry));
			}
			List<object> rawStars = this.JsonGetList(dict, "InventoryStar");
			foreach (object entry in rawStars)
			{
				itemStars.Add(Convert.ToInt32(entry));
			}
			List<object> rawDurabilities = this.JsonGetList(dict, "InventoryDurability");
			foreach (object entry in rawDurabilities)
			{
				durabilities.Add(float.Parse(entry.ToString()));
			}
			List<object> rawLevels = this.JsonGetList(dict, "InventoryLevel");
			foreach (object entry in rawLevels)
			{
				itemLevels.Add(int.Parse(entry.ToString()));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				if (this.UnitInv_LoadForLeague != null)
				{
					this.UnitInv_LoadForLeague(oppUnitIdx, oppInvCount, itemIDs, itemIndexes, itemStars, durabilities, itemLevels, 0);
					return;
				}
			}
			break;
		}
		case ESendCodes.ESC_BANDIT_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Where, seconds and the outbreak flag are read only on success and passed in that
				// order.
				int banditWhere = this.JsonGetInt(dict, "Bandittime_Where");
				float banditSeconds = this.JsonGetFloat(dict, "Bandittime_Seconds");
				bool banditOutbreak = this.JsonGetBool(dict, "Bandit_Outbreak");
				this.Bandit_Load(banditWhere, banditSeconds, banditOutbreak);
				return;
			}
			break;
		case ESendCodes.ESC_BANDIT_SAVE:
			break;
		case ESendCodes.ESC_FRIENDLIST_LOAD:
		{
			List<FriendData> friends = new List<FriendData>();
			List<string> names = new List<string>();
			List<int> wins = new List<int>();
			List<int> loses = new List<int>();
			List<int> tiers = new List<int>();
			List<int> ranks = new List<int>();
			List<int> lastLogins = new List<int>();
			List<int> unitIDs = new List<int>();
			List<int> unitLevels = new List<int>();
			List<bool> canSendGift = new List<bool>();
			List<bool> canSummon = new List<bool>();
			List<object> rawNames = this.JsonGetList(dict, "friendNames");
			foreach (object entry in rawNames)
			{
				names.Add(entry.ToString());
			}
			List<object> rawWins = this.JsonGetList(dict, "friendWins");
			foreach (object entry in rawWins)
			{
				wins.Add(Convert.ToInt32(entry));
			}
			List<object> rawLoses = this.JsonGetList(dict, "friendLoses");
			foreach (object entry in rawLoses)
			{
				loses.Add(Convert.ToInt32(entry));
			}
			List<object> rawTiers = this.JsonGetList(dict, "friendTiers");
			foreach (object entry in rawTiers)
			{
				tiers.Add(Convert.ToInt32(entry));
			}
			List<object> rawRanks = this.JsonGetList(dict, "friendRanks");
			foreach (object entry in rawRanks)
			{
				ranks.Add(Convert.ToInt32(entry));
			}
			List<object> rawLastLogins = this.JsonGetList(dict, "friendLastLogins");
			foreach (object entry in rawLastLogins)
			{
				// lastLogins are cast to ELastLogin when each FriendData is built, so a number
				// outside that enum is stored as it is.
				lastLogins.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitIDs = this.JsonGetList(dict, "friendHighUnitIDs");
			foreach (object entry in rawUnitIDs)
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitLevels = this.JsonGetList(dict, "friendHighUnitLvls");
			foreach (object entry in rawUnitLevels)
			{
				unitLevels.Add(Convert.ToInt32(entry));
			}
			List<object> rawCanSendGift = this.JsonGetList(dict, "friendCanSendGift");
			foreach (object entry in rawCanSendGift)
			{
				canSendGift.Add(Convert.ToBoolean(entry));
			}
			List<object> rawCanSummon = this.JsonGetList(dict, "friendCanSummon");
			foreach (object entry in rawCanSummon)
			{
				canSummon.Add(Convert.ToBoolean(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// names sets the friend count. Every other friend* array must have at least as
				// many entries.
				int friendCount = names.Count;
				FriendData friendData = null;
				for (int i = 0; i < friendCount; i++)
				{
					friendData = new FriendData();
					friendData.Name = names[i];
					friendData.Win = wins[i];
					friendData.Lose = loses[i];
					friendData.tier = tiers[i];
					friendData.rank = ranks[i];
					friendData.cansendgift = canSendGift[i];
					friendData.cansummon = canSummon[i];
					friendData.eLastLogin = (ELastLogin)lastLogins[i];
					// Leaders are always built with Common rarity, because the reply carries none,
					// and with CalcMaxEXP(level - 1). A level-10 leader passes CalcMaxEXP(9).
					friendData.LeaderChar = new CharactorUI(-1, (EUnitID)unitIDs[i], Rarity.Common, unitLevels[i], CharactorUI.CalcMaxEXP(unitLevels[i] - 1), false, -1);
					friends.Add(friendData);
				}
				// FriendCurrentList_LoadPass receives an empty list when the reply has no names.
				this.FriendCurrentList_LoadPass(friends);
				return;
			}
			break;
		}
		case ESendCodes.ESC_FRIENDSEARCH:
		{
			// The search fields are read before the return code is tested. On success they build
			// one FriendData whose leader uses the same Common-rarity construction as the friend
			// list.
			string name = this.JsonGetString(dict, "name");
			int wins = this.JsonGetInt(dict, "wins");
			int loses = this.JsonGetInt(dict, "loses");
			EUnitID unitID = (EUnitID)this.JsonGetInt(dict, "unitID");
			int unitLvl = this.JsonGetInt(dict, "unitLvl");
			bool isMyFriend = this.JsonGetBool(dict, "myFriend");
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				FriendData friendData = new FriendData();
				friendData.Name = name;
				friendData.Win = wins;
				friendData.Lose = loses;
				friendData.LeaderChar = new CharactorUI(-1, unitID, Rarity.Common, unitLvl, CharactorUI.CalcMaxEXP(unitLvl - 1), false, -1);
				// The third argument is false on both paths of this case.
				this.FriendSearch_LoadPass(friendData, isMyFriend, false);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NOPLAYERBYNAME)
			{
				if (this.FriendSearch_LoadPass != null)
				{
					// A player that does not exist is reported as a null FriendData with false.
					this.FriendSearch_LoadPass(null, false, false);
					return;
				}
			}
			break;
		}
		case ESendCodes.ESC_INVITEFRIEND:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				if (this.FriendSearch_Invite_LoadPass != null)
				{
					// true is passed for success and false for ERC_NORECORD, each only when a
					// listener exists. Other codes break without a call.
					this.FriendSearch_Invite_LoadPass(true);
					return;
				}
			}
			else if (returnCode == EReturnCodes.ERC_NORECORD && this.FriendSearch_Invite_LoadPass != null)
			{
				this.FriendSearch_Invite_LoadPass(false);
				return;
			}
			break;
		case ESendCodes.ESC_GETINVITES:
		{
			List<string> names = new List<string>();
			List<int> unitIDs = new List<int>();
			List<int> unitLevels = new List<int>();
			List<int> friendCounts = new List<int>();
			List<object> rawNames = this.JsonGetList(dict, "names");
			foreach (object entry in rawNames)
			{
				names.Add(entry.ToString());
			}
			List<object> rawUnitIDs = this.JsonGetList(dict, "unitIDs");
			foreach (object entry in rawUnitIDs)
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitLevels = this.JsonGetList(dict, "unitLvls");
			foreach (object entry in rawUnitLevels)
			{
				unitLevels.Add(Convert.ToInt32(entry));
			}
			List<object> rawFriendCounts = this.JsonGetList(dict, "friendscount");
			foreach (object entry in rawFriendCounts)
			{
				friendCounts.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<FriendData> invites = new List<FriendData>();
				int inviteCount = names.Count;
				FriendData friendData = null;
				for (int i = 0; i < inviteCount; i++)
				{
					friendData = new FriendData();
					friendData.Name = names[i];
					friendData.LeaderChar = new CharactorUI(-1, (EUnitID)unitIDs[i], Rarity.Common, unitLevels[i], CharactorUI.CalcMaxEXP(unitLevels[i] - 1), false, -1);
					// m_iFriendCount is taken from friendscount by position. Each of the four
					// arrays therefore needs at least as many entries as names.
					friendData.m_iFriendCount = friendCounts[i];
					invites.Add(friendData);
				}
				if (this.FriendInviteList_LoadPass != null)
				{
					this.FriendInviteList_LoadPass(invites);
					return;
				}
			}
			break;
		}
		case ESendCodes.ESC_INVITEACCEPT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Accept, reject and remove follow one pattern: true on success, false on
				// ERC_NORECORD, nothing for other codes.
				this.FriendInviteList_Accept_LoadPass(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				this.FriendInviteList_Accept_LoadPass(false);
				return;
			}
			break;
		case ESendCodes.ESC_INVITEREJECT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.FriendInviteList_Reject_LoadPass(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				this.FriendInviteList_Reject_LoadPass(false);
				return;
			}
			break;
		case ESendCodes.ESC_REMOVEFRIEND:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.FriendCurrentInfo_Remove_LoadPass(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				this.FriendCurrentInfo_Remove_LoadPass(false);
				return;
			}
			break;
		case ESendCodes.ESC_SENDGIFT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				string name = this.JsonGetString(dict, "name");
				// Both outcomes pass the name from the reply, so the listener knows which friend
				// the result belongs to. ERC_RECV10GIFTS gives false.
				this.FriendCurrentList_SendGift_LoadPass(name, true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_RECV10GIFTS)
			{
				string name = this.JsonGetString(dict, "name");
				this.FriendCurrentList_SendGift_LoadPass(name, false);
				return;
			}
			break;
		case ESendCodes.ESC_GETMYGIFTS:
		{
			List<string> names = new List<string>();
			List<int> unitIDs = new List<int>();
			List<int> unitLevels = new List<int>();
			List<FriendData> gifts = new List<FriendData>();
			List<object> rawNames = this.JsonGetList(dict, "names");
			foreach (object entry in rawNames)
			{
				names.Add(entry.ToString());
			}
			List<object> rawUnitIDs = this.JsonGetList(dict, "unitIDs");
			foreach (object entry in rawUnitIDs)
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitLevels = this.JsonGetList(dict, "unitLvls");
			foreach (object entry in rawUnitLevels)
			{
				unitLevels.Add(Convert.ToInt32(entry));
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Gifts are built only on success, one FriendData per name, with a leader but no
				// win or loss counts.
				int giftCount = names.Count;
				FriendData friendData = null;
				for (int i = 0; i < giftCount; i++)
				{
					friendData = new FriendData();
					friendData.Name = names[i];
					friendData.LeaderChar = new CharactorUI(-1, (EUnitID)unitIDs[i], Rarity.Common, unitLevels[i], CharactorUI.CalcMaxEXP(unitLevels[i] - 1), false, -1);
					gifts.Add(friendData);
				}
				this.FriendGiftList_LoadPass(gifts);
				return;
			}
			break;
		}
		case ESendCodes.ESC_OPENGIFT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// openTenGift and leftGiftRecNum are read inline as call arguments, and only on
				// success.
				this.FriendGiftList_ReciveGift_LoadPass(true, this.JsonGetBool(dict, "openTenGift"), this.JsonGetInt(dict, "leftGiftRecNum"));
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				// Failure passes false, false, and the fixed value 10 in the leftGiftRecNum
				// position.
				this.FriendGiftList_ReciveGift_LoadPass(false, false, 10);
				return;
			}
			break;
		case ESendCodes.ESC_OPENALLGIFT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// On success the opened count, openTenGift and leftGiftRecNum come from the reply.
				this.FriendGiftList_ReciveAllGift_LoadPass(true, this.JsonGetInt(dict, "count"), this.JsonGetBool(dict, "openTenGift"), this.JsonGetInt(dict, "leftGiftRecNum"));
				return;
			}
			if (returnCode == EReturnCodes.ERC_NOGIFTS)
			{
				// ERC_NOGIFTS and ERC_NORECORD report the same result: nothing opened, count 0,
				// and 10 in the leftGiftRecNum position.
				this.FriendGiftList_ReciveAllGift_LoadPass(false, 0, false, 10);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				this.FriendGiftList_ReciveAllGift_LoadPass(false, 0, false, 10);
				return;
			}
			break;
		case ESendCodes.ESC_GETSUMMONFRIENDS:
		{
			List<string> names = new List<string>();
			List<bool> canSummon = new List<bool>();
			List<string> unitNames = new List<string>();
			List<int> unitIDs = new List<int>();
			List<int> unitLevels = new List<int>();
			List<int> vitals = new List<int>();
			List<int> atks = new List<int>();
			List<int> defs = new List<int>();
			List<FriendData> friends = new List<FriendData>();
			List<object> rawNames = this.JsonGetList(dict, "friendNames");
			foreach (object entry in rawNames)
			{
				names.Add(entry.ToString());
			}
			List<object> rawCanSummon = this.JsonGetList(dict, "bCanSummon");
			foreach (object entry in rawCanSummon)
			{
				// bCanSummon is read by position, so it needs at least as many entries as
				// friendNames.
				canSummon.Add(Convert.ToBoolean(entry));
			}
			int friendCount = names.Count;
			// Buckets are sized to the number of names. Each unitInventory* array may therefore
			// have no more rows than there are friends.
			List<List<int>> itemIDsByFriend = new List<List<int>>();
			for (int i = 0; i < friendCount; i++)
			{
				itemIDsByFriend.Add(new List<int>());
			}
			List<List<int>> itemIndexesByFriend = new List<List<int>>();
			for (int i = 0; i < friendCount; i++)
			{
				itemIndexesByFriend.Add(new List<int>());
			}
			List<List<int>> itemStarsByFriend = new List<List<int>>();
			for (int i = 0; i < friendCount; i++)
			{
				itemStarsByFriend.Add(new List<int>());
			}
			List<object> rawUnitNames = this.JsonGetList(dict, "unitNames");
			foreach (object entry in rawUnitNames)
			{
				unitNames.Add(entry.ToString());
			}
			List<object> rawUnitIDs = this.JsonGetList(dict, "unitIDs");
			foreach (object entry in rawUnitIDs)
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitLevels = this.JsonGetList(dict, "unitLvls");
			foreach (object entry in rawUnitLevels)
			{
				unitLevels.Add(Convert.ToInt32(entry));
			}
			List<object> rawVitals = this.JsonGetList(dict, "unitVIT");
			foreach (object entry in rawVitals)
			{
				vitals.Add(Convert.ToInt32(entry));
			}
			List<object> rawAtks = this.JsonGetList(dict, "unitATK");
			foreach (object entry in rawAtks)
			{
				atks.Add(Convert.ToInt32(entry));
			}
			List<object> rawDefs = this.JsonGetList(dict, "unitDEF");
			foreach (object entry in rawDefs)
			{
				defs.Add(Convert.ToInt32(entry));
			}
			List<object> rawItemIDs = this.JsonGetList(dict, "unitInventoryID");
			int index = 0;
			foreach (object row in rawItemIDs)
			{
				// Row k of each unitInventory* array fills bucket k. Every row is cast to
				// List<object>, so each must be a JSON array.
				foreach (object entry in (List<object>)row)
				{
					itemIDsByFriend[index].Add(Convert.ToInt32(entry));
				}
				index++;
			}
			List<object> rawItemIndexes = this.JsonGetList(dict, "unitInventoryIndex");
			index = 0;
			foreach (object row in rawItemIndexes)
			{
				foreach (object entry in (List<object>)row)
				{
					itemIndexesByFriend[index].Add(Convert.ToInt32(entry));
				}
				index++;
			}
			List<object> rawItemStars = this.JsonGetList(dict, "unitInventoryStar");
			index = 0;
			foreach (object row in rawItemStars)
			{
				foreach (object entry in (List<object>)row)
				{
					itemStarsByFriend[index].Add(Convert.ToInt32(entry));
				}
				index++;
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int count = names.Count;
				FriendData friendData = null;
				for (int i = 0; i < count; i++)
				{
					friendData = new FriendData();
					friendData.Name = names[i];
					friendData.cansummon = canSummon[i];
					// cansummon is set from bCanSummon by position; the recommended-friend and
					// search replies set no such field.
					friendData.LeaderChar = new CharactorUI(-1, (EUnitID)unitIDs[i], Rarity.Common, unitLevels[i], CharactorUI.CalcMaxEXP(unitLevels[i] - 1), false, -1);
					// The list is emptied first, so the leader's inventory holds only the items
					// from this reply.
					friendData.LeaderChar.heroinven.item.Clear();
					// Item j of friend i is built from position j of the three nested lists. The
					// index row and the star row for a friend must be at least as long as its ID
					// row.
					for (int j = 0; j < itemIDsByFriend[i].Count; j++)
					{
						ItemUI itemUI = new ItemUI((ItemID)itemIDsByFriend[i][j], itemIndexesByFriend[i][j]);
						itemUI.Set_Star((ItemStar)itemStarsByFriend[i][j]);
						friendData.LeaderChar.heroinven.item.Add(itemUI);
					}
					// The leader's Name is overwritten with the unit name from the reply after the
					// items are added. The stats are set last, from integer lists.
					friendData.LeaderChar.Name = unitNames[i];
					friendData.LeaderChar.ATK = atks[i];
					friendData.LeaderChar.VITAL = vitals[i];
					friendData.LeaderChar.DEF = defs[i];
					friends.Add(friendData);
				}
				// FriendSummon_CurrentFriend_LoadPass is called only on success, with one entry
				// per name.
				this.FriendSummon_CurrentFriend_LoadPass(friends);
				return;
			}
			break;
		}
		case ESendCodes.ESC_GETRCMNDFRIENDS:
		{
			List<string> names = new List<string>();
			List<int> unitIDs = new List<int>();
			List<int> unitLevels = new List<int>();
			List<int> vitals = new List<int>();
			List<int> atks = new List<int>();
			List<int> defs = new List<int>();
			List<int> firstItemIDs = new List<int>();
			List<int> secondItemIDs = new List<int>();
			// Only two inventory buckets are built, so this reply can describe at most two
			// friends. A third row in any unitInventory* array, or a third name, makes the
			// indexing below throw.
			List<List<int>> itemIDsByFriend = new List<List<int>>();
			itemIDsByFriend.Add(firstItemIDs);
			itemIDsByFriend.Add(secondItemIDs);
			List<int> firstItemIndexes = new List<int>();
			List<int> secondItemIndexes = new List<int>();
			List<List<int>> itemIndexesByFriend = new List<List<int>>();
			itemIndexesByFriend.Add(firstItemIndexes);
			itemIndexesByFriend.Add(secondItemIndexes);
			List<int> firstItemStars = new List<int>();
			List<int> secondItemStars = new List<int>();
			List<List<int>> itemStarsByFriend = new List<List<int>>();
			itemStarsByFriend.Add(firstItemStars);
			itemStarsByFriend.Add(secondItemStars);
			List<FriendData> friends = new List<FriendData>();
			List<object> rawNames = this.JsonGetList(dict, "names");
			foreach (object entry in rawNames)
			{
				names.Add(entry.ToString());
			}
			List<object> rawUnitIDs = this.JsonGetList(dict, "unitIDs");
			foreach (object entry in rawUnitIDs)
			{
				unitIDs.Add(Convert.ToInt32(entry));
			}
			List<object> rawUnitLevels = this.JsonGetList(dict, "unitLvls");
			foreach (object entry in rawUnitLevels)
			{
				unitLevels.Add(Convert.ToInt32(entry));
			}
			List<object> rawVitals = this.JsonGetList(dict, "unitVIT");
			foreach (object entry in rawVitals)
			{
				vitals.Add(Convert.ToInt32(entry));
			}
			List<object> rawAtks = this.JsonGetList(dict, "unitATK");
			foreach (object entry in rawAtks)
			{
				atks.Add(Convert.ToInt32(entry));
			}
			List<object> rawDefs = this.JsonGetList(dict, "unitDEF");
			foreach (object entry in rawDefs)
			{
				defs.Add(Convert.ToInt32(entry));
			}
			List<object> rawItemIDs = this.JsonGetList(dict, "unitInventoryID");
			int index = 0;
			foreach (object row in rawItemIDs)
			{
				foreach (object entry in (List<object>)row)
				{
					itemIDsByFriend[index].Add(Convert.ToInt32(entry));
				}
				index++;
			}
			List<object> rawItemIndexes = this.JsonGetList(dict, "unitInventoryIndex");
			index = 0;
			foreach (object row in rawItemIndexes)
			{
				foreach (object entry in (List<object>)row)
				{
					itemIndexesByFriend[index].Add(Convert.ToInt32(entry));
				}
				index++;
			}
			List<object> rawItemStars = this.JsonGetList(dict, "unitInventoryStar");
			index = 0;
			foreach (object row in rawItemStars)
			{
				foreach (object entry in (List<object>)row)
				{
					itemStarsByFriend[index].Add(Convert.ToInt32(entry));
				}
				index++;
			}
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int count = names.Count;
				FriendData friendData = null;
				for (int i = 0; i < count; i++)
				{
					friendData = new FriendData();
					friendData.Name = names[i];
					friendData.LeaderChar = new CharactorUI(-1, (EUnitID)unitIDs[i], Rarity.Common, unitLevels[i], CharactorUI.CalcMaxEXP(unitLevels[i] - 1), false, -1);
					friendData.LeaderChar.heroinven.item.Clear();
					for (int j = 0; j < itemIDsByFriend[i].Count; j++)
					{
						ItemUI itemUI = new ItemUI((ItemID)itemIDsByFriend[i][j], itemIndexesByFriend[i][j]);
						itemUI.Set_Star((ItemStar)itemStarsByFriend[i][j]);
						friendData.LeaderChar.heroinven.item.Add(itemUI);
					}
					// This reply carries no unitNames, so the leader keeps whatever Name the
					// CharactorUI constructor left.
					friendData.LeaderChar.ATK = atks[i];
					friendData.LeaderChar.VITAL = vitals[i];
					friendData.LeaderChar.DEF = defs[i];
					friends.Add(friendData);
				}
				this.FriendSummon_RecommandFriend_LoadPass(friends);
				return;
			}
			break;
		}
		case ESendCodes.ESC_SUMMONEDFRIEND:
			break;
		case ESendCodes.ESC_CANINVITE:
			// These three checks answer with ERC_TRUE and ERC_FALSE rather than ERC_SUCCESS.
			if (returnCode == EReturnCodes.ERC_TRUE)
			{
				// When ERC_TRUE arrives with no listener, the else branch is not tried, so the
				// case breaks without a call.
				if (this.CheckCanInvite_LoadPass != null)
				{
					this.CheckCanInvite_LoadPass(true);
					return;
				}
			}
			else if (returnCode == EReturnCodes.ERC_FALSE && this.CheckCanInvite_LoadPass != null)
			{
				this.CheckCanInvite_LoadPass(false);
				return;
			}
			break;
		case ESendCodes.ESC_HAVEINVITES:
			if (returnCode == EReturnCodes.ERC_TRUE)
			{
				// Same layout as the invite check: the listener is tested inside each branch, and
				// a missing listener leads to break.
				if (this.Check_FriendInvite_LoadPass != null)
				{
					this.Check_FriendInvite_LoadPass(true);
					return;
				}
			}
			else if (returnCode == EReturnCodes.ERC_FALSE)
			{
				if (this.Check_FriendInvite_LoadPass != null)
				{
					this.Check_FriendInvite_LoadPass(false);
					return;
				}
			}
			break;
		case ESendCodes.ESC_HAVEGIFTS:
			if (returnCode == EReturnCodes.ERC_TRUE)
			{
				// Same pattern again, for pending gifts.
				if (this.Check_FriendGift_LoadPass != null)
				{
					this.Check_FriendGift_LoadPass(true);
					return;
				}
			}
			else if (returnCode == EReturnCodes.ERC_FALSE)
			{
				if (this.Check_FriendGift_LoadPass != null)
				{
					this.Check_FriendGift_LoadPass(false);
					return;
				}
			}
			break;
		case ESendCodes.ESC_FRIENDCOUNT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// count is read inline and only on success.
				this.MyFriendCount_LoadPass(this.JsonGetInt(dict, "count"));
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				// A missing record counts as zero friends.
				this.MyFriendCount_LoadPass(0);
				return;
			}
			break;
		case ESendCodes.ESC_SERVERGIFTS_GET:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<int> indexes = new List<int>();
				List<int> whyIDs = new List<int>();
				List<int> whatIDs = new List<int>();
				List<int> itemIDs = new List<int>();
				List<int> itemStars = new List<int>();
				List<int> charIDs = new List<int>();
				List<int> charRarities = new List<int>();
				List<int> amounts = new List<int>();
				List<object> rawIndexes = this.JsonGetList(dict, "indexes");
				foreach (object entry in rawIndexes)
				{
					indexes.Add(Convert.ToInt32(entry));
				}
				List<object> rawWhyIDs = this.JsonGetList(dict, "why_IDs");
				foreach (object entry in rawWhyIDs)
				{
					whyIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawWhatIDs = this.JsonGetList(dict, "what_IDs");
				foreach (object entry in rawWhatIDs)
				{
					whatIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawItemIDs = this.JsonGetList(dict, "itemIDs");
				foreach (object entry in rawItemIDs)
				{
					itemIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawItemStars = this.JsonGetList(dict, "itemStars");
				foreach (object entry in rawItemStars)
				{
					itemStars.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharIDs = this.JsonGetList(dict, "CharIDs");
				foreach (object entry in rawCharIDs)
				{
					charIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharRarities = this.JsonGetList(dict, "CharRaritys");
				foreach (object entry in rawCharRarities)
				{
					charRarities.Add(Convert.ToInt32(entry));
				}
				List<object> rawAmounts = this.JsonGetList(dict, "Amounts");
				foreach (object entry in rawAmounts)
				{
					amounts.Add(Convert.ToInt32(entry));
				}
				List<ServerGift> gifts = new List<ServerGift>();
				// indexes sets the gift count. Every other array must have at least as many
				// entries.
				for (int i = 0; i < indexes.Count; i++)
				{
					ServerGift serverGift = new ServerGift();
					serverGift.index = indexes[i];
					// Why_ServerGift, What_ServerGift, ItemID, ItemStar, EUnitID and Rarity are
					// plain casts of the numbers sent.
					serverGift.why_ID = (Why_ServerGift)whyIDs[i];
					serverGift.what_ID = (What_ServerGift)whatIDs[i];
					serverGift.itemID = (ItemID)itemIDs[i];
					serverGift.itemStar = (ItemStar)itemStars[i];
					serverGift.charID = (EUnitID)charIDs[i];
					serverGift.rarity = (Rarity)charRarities[i];
					serverGift.Amount = amounts[i];
					gifts.Add(serverGift);
				}
				if (this.MyServerGift_LoadPass != null)
				{
					// Without a MyServerGift_LoadPass listener, the gift list is built and then
					// discarded.
					this.MyServerGift_LoadPass(gifts);
					return;
				}
			}
			break;
		case ESendCodes.ESC_SERVERGIFTS_ACCEPT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// true on success and false on ERC_NORECORD; other codes break.
				this.AcceptSeverGift_LoadPass(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				this.AcceptSeverGift_LoadPass(false);
				return;
			}
			break;
		case ESendCodes.ESC_STAGEINFO_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int keyCost = this.JsonGetInt(dict, "keyCost");
				int goldCost = this.JsonGetInt(dict, "goldCost");
				int goldReward = this.JsonGetInt(dict, "goldReward");
				int summonLeft = this.JsonGetInt(dict, "summonLeft");
				// stageDifficulty is read but not passed to Stageinfo_LoadPass; it only reaches
				// PlayerData.
				int stageDifficulty = this.JsonGetInt(dict, "stageDifficulty");
				if (this.Stageinfo_LoadPass != null)
				{
					this.Stageinfo_LoadPass(keyCost, goldCost, goldReward, summonLeft);
				}
				// These three values are stored even when no Stageinfo_LoadPass listener is
				// registered.
				PlayerData.instance.lastkeyCost = keyCost;
				PlayerData.instance.lastgoldCost = goldCost;
				PlayerData.instance.stageDifficulty = stageDifficulty;
				return;
			}
			break;
		case ESendCodes.ESC_DUNGEONINFO_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int keyCost = this.JsonGetInt(dict, "keyCost");
				int goldCost = this.JsonGetInt(dict, "goldCost");
				int goldReward = this.JsonGetInt(dict, "goldReward");
				int summonLeft = this.JsonGetInt(dict, "summonLeft");
				// Unlike the stage reply, the costs here are stored only when a
				// Dungeoninfo_LoadPass listener exists.
				if (this.Dungeoninfo_LoadPass != null)
				{
					this.Dungeoninfo_LoadPass(keyCost, goldCost, goldReward, summonLeft);
					PlayerData.instance.lastkeyCost = keyCost;
					PlayerData.instance.lastgoldCost = goldCost;
					return;
				}
			}
			break;
		case ESendCodes.ESC_USE_SUMMON:
			// Only ERC_CHEATING is handled. A successful summon reply changes nothing here.
			if (returnCode == EReturnCodes.ERC_CHEATING)
			{
				// A rejected summon clears both the selected summon and the selected friend.
				PlayerData.instance._currentSummonID = SummonID.None;
				PlayerData.instance._currentSummonFriend = null;
				return;
			}
			break;
		case ESendCodes.ESC_COUPON_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The three counts are read only on success and passed in this order.
				int bigtalismanCount = this.JsonGetInt(dict, "bigtalismanCount");
				int knightSupportCount = this.JsonGetInt(dict, "KnightSupportCount");
				int heroSupportCount = this.JsonGetInt(dict, "HeroSupportCount");
				this.Coupon_LoadPass(bigtalismanCount, knightSupportCount, heroSupportCount);
				return;
			}
			break;
		case ESendCodes.ESC_bigtalismanCount_ADD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Each of the three counters has its own add case. The amount reaches its delegate
				// only on success and only when that delegate is set.
				int amount = this.JsonGetInt(dict, "amount");
				if (this.bigtalismanCount_Add != null)
				{
					this.bigtalismanCount_Add(amount);
					return;
				}
			}
			break;
		case ESendCodes.ESC_KnightSupportCount_ADD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int amount = this.JsonGetInt(dict, "amount");
				if (this.KnightSupportCount_Add != null)
				{
					this.KnightSupportCount_Add(amount);
					return;
				}
			}
			break;
		case ESendCodes.ESC_HeroSupportCount_ADD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int amount = this.JsonGetInt(dict, "amount");
				if (this.HeroSupportCount_Add != null)
				{
					this.HeroSupportCount_Add(amount);
					return;
				}
			}
			break;
		case ESendCodes.ESC_COUPONVOUCHER:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Four codes map to four CouponCode_Result values. Each reply carries one return
				// code, so the order of these tests does not change the outcome.
				this.CouponCodeSend_LoadPass(CouponCode_Result.Success);
				return;
			}
			if (returnCode == EReturnCodes.ERC_PREORDERONCE)
			{
				this.CouponCodeSend_LoadPass(CouponCode_Result.Fail_CanUsePreOrderOnce);
				return;
			}
			if (returnCode == EReturnCodes.ERC_ALREADYUSECODE)
			{
				this.CouponCodeSend_LoadPass(CouponCode_Result.Fail_AlreadyUseCode);
				return;
			}
			if (returnCode == EReturnCodes.ERC_FALSE)
			{
				this.CouponCodeSend_LoadPass(CouponCode_Result.Fail_NotExistCode);
				return;
			}
			break;
		case ESendCodes.ESC_SALARY_RATIO:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The salary ratio and the exam ratio below are single floats, each passed to its
				// own method on success.
				float salaryRatio = this.JsonGetFloat(dict, "salary_ratio");
				this.Salary_Load_Pass(salaryRatio);
				return;
			}
			break;
		case ESendCodes.ESC_EXAM_RATIO:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				float examRatio = this.JsonGetFloat(dict, "exam_ratio");
				this.Exam_Load_Pass(examRatio);
				return;
			}
			break;
		case ESendCodes.ESC_EXAM_READY:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The exam-ready reply carries the big talisman count, the same key the coupon
				// reply uses.
				int bigtalismanCount = this.JsonGetInt(dict, "bigtalismanCount");
				this.Exam_Ready_Pass(bigtalismanCount);
				return;
			}
			break;
		case ESendCodes.ESC_EXAM_RUN_USE_TALISMANCOUPON:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The argument is false on success and true only for ERC_CHEATING.
				this.Exam_Run_UseBigtalismanCoupon_Pass(false);
				return;
			}
			if (returnCode == EReturnCodes.ERC_CHEATING)
			{
				this.Exam_Run_UseBigtalismanCoupon_Pass(true);
				return;
			}
			break;
		case ESendCodes.ESC_WORK_PRICE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Ten prices, five study then five training, are passed in that order.
				float studyPrice1 = this.JsonGetFloat(dict, "studyPrice1");
				float studyPrice2 = this.JsonGetFloat(dict, "studyPrice2");
				float studyPrice3 = this.JsonGetFloat(dict, "studyPrice3");
				float studyPrice4 = this.JsonGetFloat(dict, "studyPrice4");
				float studyPrice5 = this.JsonGetFloat(dict, "studyPrice5");
				float trainingPrice1 = this.JsonGetFloat(dict, "trainingPrice1");
				float trainingPrice2 = this.JsonGetFloat(dict, "trainingPrice2");
				float trainingPrice3 = this.JsonGetFloat(dict, "trainingPrice3");
				float trainingPrice4 = this.JsonGetFloat(dict, "trainingPrice4");
				float trainingPrice5 = this.JsonGetFloat(dict, "trainingPrice5");
				this.WorkPrice_Load_Pass(studyPrice1, studyPrice2, studyPrice3, studyPrice4, studyPrice5, trainingPrice1, trainingPrice2, trainingPrice3, trainingPrice4, trainingPrice5);
				return;
			}
			break;
		case ESendCodes.ESC_MACHINE_ESSENCE_RATIO:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// current_essence is read here as a float, unlike the integer read of the same key
				// in ESC_ESSENCE_LOAD. It is truncated only when the new total is computed below.
				float currentEssence = this.JsonGetFloat(dict, "current_essence");
				float useEssence = this.JsonGetFloat(dict, "canuse_essence");
				float machineRatio = this.JsonGetFloat(dict, "machine_essence_ratio");
				bool mixMode = this.JsonGetBool(dict, "mixMode");
				// The ratio callback runs first in both modes, with the usable essence and the
				// ratio. current_essence and mixMode are not passed to it.
				this.Machine_EssenceRatio_Load_Pass(useEssence, machineRatio);
				if (!mixMode)
				{
					// Outside mix mode the used essence is spent here. The negated, truncated
					// amount is sent as a save, and the local total is lowered by the same amount.
					// In mix mode only the ratio callback runs.
					this.WebRequestSaveEssence((int)(useEssence * -1f));
					// Each float is truncated toward zero on its own before the addition. For
					// example, current_essence 120.7 and canuse_essence 30.4 give 120 + (-30) =
					// 90. The -30 here is the same value that WebRequestSaveEssence sent on the
					// line above.
					this.Essence_LoadPass((int)currentEssence + (int)(useEssence * -1f));
					if (EssenceManager.instance != null)
					{
						// When EssenceManager.instance is absent, the essence is still saved and
						// passed on, but no rebuild happens and the case breaks.
						EssenceManager.instance.Rebuild();
						return;
					}
				}
			}
			break;
		case ESendCodes.ESC_SEARCH_PRICE_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int normalSearchPrice = this.JsonGetInt(dict, "NormalSearchPrice");
				int normalMoreSearchPrice = this.JsonGetInt(dict, "NormalMoreSearchPrice");
				int rareSearchPrice = this.JsonGetInt(dict, "RareSearchPrice");
				int rareMoreSearchPrice = this.JsonGetInt(dict, "RareMoreSearchPrice");
				int knightSearchPrice = this.JsonGetInt(dict, "KnightSearchPrice");
				int heroSearchPrice = this.JsonGetInt(dict, "HeroSearchPrice");
				int honorSearchPrice = this.JsonGetInt(dict, "HonorSearchPrice");
				int honorMoreSearchPrice = this.JsonGetInt(dict, "HonorMoreSearchPrice");
				// Nine integers are read first: eight search prices and the current honor point.
				int currentHonorPoint = this.JsonGetInt(dict, "PlayerCurrentHonorPoint");
				List<float> normalRatios = new List<float>();
				List<float> normalMoreRatios = new List<float>();
				List<float> rareRatios = new List<float>();
				List<float> rareMoreRatios = new List<float>();
				List<float> knightRatios = new List<float>();
				List<float> heroRatios = new List<float>();
				List<float> honorRatios = new List<float>();
				List<float> honorMoreRatios = new List<float>();
				List<object> rawNormalRatios = this.JsonGetList(dict, "NormalSearchRatios");
				foreach (object entry in rawNormalRatios)
				{
					// Ratios go through double and are then narrowed to float, so both integer and
					// fractional JSON numbers are accepted.
					normalRatios.Add((float)Convert.ToDouble(entry));
				}
				List<object> rawNormalMoreRatios = this.JsonGetList(dict, "NormalMoreSearchRatios");
				foreach (object entry in rawNormalMoreRatios)
				{
					normalMoreRatios.Add((float)Convert.ToDouble(entry));
				}
				List<object> rawRareRatios = this.JsonGetList(dict, "RareSearchRatios");
				foreach (object entry in rawRareRatios)
				{
					rareRatios.Add((float)Convert.ToDouble(entry));
				}
				List<object> rawRareMoreRatios = this.JsonGetList(dict, "RareMoreSearchRatios");
				foreach (object entry in rawRareMoreRatios)
				{
					rareMoreRatios.Add((float)Convert.ToDouble(entry));
				}
				List<object> rawKnightRatios = this.JsonGetList(dict, "KnightSearchRatios");
				foreach (object entry in rawKnightRatios)
				{
					knightRatios.Add((float)Convert.ToDouble(entry));
				}
				List<object> rawHeroRatios = this.JsonGetList(dict, "HeroSearchRatios");
				foreach (object entry in rawHeroRatios)
				{
					heroRatios.Add((float)Convert.ToDouble(entry));
				}
				List<object> rawHonorRatios = this.JsonGetList(dict, "HonorSearchRatios");
				foreach (object entry in rawHonorRatios)
				{
					honorRatios.Add((float)Convert.ToDouble(entry));
				}
				List<object> rawHonorMoreRatios = this.JsonGetList(dict, "HonorMoreSearchRatios");
				foreach (object entry in rawHonorMoreRatios)
				{
					honorMoreRatios.Add((float)Convert.ToDouble(entry));
				}
				// The two support counts are read after the ratio lists but sit in the seventh and
				// eighth argument positions, between the prices and the ratios.
				int knightSupportCount = this.JsonGetInt(dict, "PlayercurrentKnightSupportCount");
				int heroSupportCount = this.JsonGetInt(dict, "PlayercurrentHeroSupportCount");
				// The honor prices, honor ratio lists and honor point go after the other ratio
				// lists, at the end of the 19 arguments.
				this.RecivePrice_Load_Pass(normalSearchPrice, normalMoreSearchPrice, rareSearchPrice, rareMoreSearchPrice, knightSearchPrice, heroSearchPrice, knightSupportCount, heroSupportCount, normalRatios, normalMoreRatios, rareRatios, rareMoreRatios, knightRatios, heroRatios, honorSearchPrice, honorMoreSearchPrice, honorRatios, honorMoreRatios, currentHonorPoint);
				return;
			}
			break;
		case ESendCodes.ESC_GET_STORE_GOLD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<StoreItemID> productIDs = new List<StoreItemID>();
				List<int> prices = new List<int>();
				List<int> charges = new List<int>();
				List<int> addCharges = new List<int>();
				List<Buytype> buyTypes = new List<Buytype>();
				List<bool> onSale = new List<bool>();
				// The Product* arrays are parallel: position i of each describes the same product.
				List<object> rawIDs = this.JsonGetList(dict, "ProductIDs");
				foreach (object entry in rawIDs)
				{
					// StoreItemID and Buytype are plain casts of each number.
					productIDs.Add((StoreItemID)Convert.ToInt32(entry));
				}
				List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
				foreach (object entry in rawPrices)
				{
					prices.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharges = this.JsonGetList(dict, "ProductCharges");
				foreach (object entry in rawCharges)
				{
					charges.Add(Convert.ToInt32(entry));
				}
				List<object> rawAddCharges = this.JsonGetList(dict, "ProductAddCharges");
				foreach (object entry in rawAddCharges)
				{
					addCharges.Add(Convert.ToInt32(entry));
				}
				List<object> rawBuyTypes = this.JsonGetList(dict, "ProductBuyTypes");
				foreach (object entry in rawBuyTypes)
				{
					buyTypes.Add((Buytype)Convert.ToInt32(entry));
				}
				List<object> rawSales = this.JsonGetList(dict, "ProductbSales");
				foreach (object entry in rawSales)
				{
					// Only the value 1 marks a product as on sale; every other value means not on
					// sale.
					onSale.Add(Convert.ToInt32(entry) == 1);
				}
				// The six lists go to StoreGoldProduct_Load_Pass only on success.
				this.StoreGoldProduct_Load_Pass(productIDs, prices, charges, addCharges, buyTypes, onSale);
				return;
			}
			break;
		case ESendCodes.ESC_GET_STORE_KEY:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Same six Product* arrays and the same parsing as the gold store, passed to
				// StoreKeyProduct_Load_Pass.
				List<StoreItemID> productIDs = new List<StoreItemID>();
				List<int> prices = new List<int>();
				List<int> charges = new List<int>();
				List<int> addCharges = new List<int>();
				List<Buytype> buyTypes = new List<Buytype>();
				List<bool> onSale = new List<bool>();
				List<object> rawIDs = this.JsonGetList(dict, "ProductIDs");
				foreach (object entry in rawIDs)
				{
					productIDs.Add((StoreItemID)Convert.ToInt32(entry));
				}
				List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
				foreach (object entry in rawPrices)
				{
					prices.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharges = this.JsonGetList(dict, "ProductCharges");
				foreach (object entry in rawCharges)
				{
					charges.Add(Convert.ToInt32(entry));
				}
				List<object> rawAddCharges = this.JsonGetList(dict, "ProductAddCharges");
				foreach (object entry in rawAddCharges)
				{
					addCharges.Add(Convert.ToInt32(entry));
				}
				List<object> rawBuyTypes = this.JsonGetList(dict, "ProductBuyTypes");
				foreach (object entry in rawBuyTypes)
				{
					buyTypes.Add((Buytype)Convert.ToInt32(entry));
				}
				List<object> rawSales = this.JsonGetList(dict, "ProductbSales");
				foreach (object entry in rawSales)
				{
					onSale.Add(Convert.ToInt32(entry) == 1);
				}
				this.StoreKeyProduct_Load_Pass(productIDs, prices, charges, addCharges, buyTypes, onSale);
				return;
			}
			break;
		case ESendCodes.ESC_GET_STORE_CASH:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Same parsing again, passed to StoreCashProduct_Load_Pass.
				List<StoreItemID> productIDs = new List<StoreItemID>();
				List<int> prices = new List<int>();
				List<int> charges = new List<int>();
				List<int> addCharges = new List<int>();
				List<Buytype> buyTypes = new List<Buytype>();
				List<bool> onSale = new List<bool>();
				List<object> rawIDs = this.JsonGetList(dict, "ProductIDs");
				foreach (object entry in rawIDs)
				{
					productIDs.Add((StoreItemID)Convert.ToInt32(entry));
				}
				List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
				foreach (object entry in rawPrices)
				{
					prices.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharges = this.JsonGetList(dict, "ProductCharges");
				foreach (object entry in rawCharges)
				{
					charges.Add(Convert.ToInt32(entry));
				}
				List<object> rawAddCharges = this.JsonGetList(dict, "ProductAddCharges");
				foreach (object entry in rawAddCharges)
				{
					addCharges.Add(Convert.ToInt32(entry));
				}
				List<object> rawBuyTypes = this.JsonGetList(dict, "ProductBuyTypes");
				foreach (object entry in rawBuyTypes)
				{
					buyTypes.Add((Buytype)Convert.ToInt32(entry));
				}
				List<object> rawSales = this.JsonGetList(dict, "ProductbSales");
				foreach (object entry in rawSales)
				{
					onSale.Add(Convert.ToInt32(entry) == 1);
				}
				this.StoreCashProduct_Load_Pass(productIDs, prices, charges, addCharges, buyTypes, onSale);
				return;
			}
			break;
		case ESendCodes.ESC_STOREBUYGOLD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The two values go to StoreGoldBuy_Return as read. This case does not write them
				// into PlayerData itself.
				int newGold = this.JsonGetInt(dict, "newGold");
				int newCash = this.JsonGetInt(dict, "newCash");
				this.StoreGoldBuy_Return(newGold, newCash);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NOTENOUGHCASH)
			{
				this.StoreGoldBuy_ReturnNotEnough();
				return;
			}
			break;
		case ESendCodes.ESC_STOREBUYKEY:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int newKey = this.JsonGetInt(dict, "newKey");
				int newGold = this.JsonGetInt(dict, "newGold");
				int newCash = this.JsonGetInt(dict, "newCash");
				this.StoreKeyBuy_Return(newKey, newGold, newCash);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NOTENOUGHCASH)
			{
				// On ERC_NOTENOUGHCASH, buytype is read from the failure reply itself and passed
				// to StoreKeyBuy_ReturnNotEnough.
				Buytype buytype = (Buytype)this.JsonGetInt(dict, "buytype");
				this.StoreKeyBuy_ReturnNotEnough(buytype);
				return;
			}
			break;
		case ESendCodes.ESC_STOREBUYINVENTORY:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// StoreInventoryBuy_Return takes no values from the reply.
				this.StoreInventoryBuy_Return();
				return;
			}
			break;
		case ESendCodes.ESC_POWERSKILL_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<int> levelupCosts = new List<int>();
				List<int> baseSkillXps = new List<int>();
				List<object> rawValues = this.JsonGetList(dict, "LevelupCostArray");
				foreach (object entry in rawValues)
				{
					levelupCosts.Add(Convert.ToInt32(entry));
				}
				// rawValues is reused for the second array; the two lists are filled independently
				// and passed together.
				rawValues = this.JsonGetList(dict, "BaseSkillXpTable");
				foreach (object entry in rawValues)
				{
					baseSkillXps.Add(Convert.ToInt32(entry));
				}
				this.PowerSkillCost_Return(levelupCosts, baseSkillXps);
				return;
			}
			break;
		case ESendCodes.ESC_REQ_LEVELUP:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Shares StoreInventoryBuy_Return with the inventory purchase.
				this.StoreInventoryBuy_Return();
				return;
			}
			break;
		case ESendCodes.ESC_GET_STORE_SLOT:
		{
			List<int> prices = new List<int>();
			List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
			foreach (object entry in rawPrices)
			{
				prices.Add(Convert.ToInt32(entry));
			}
			// Only the first price is kept. This line runs for every return code, so the reply
			// must always carry at least one ProductPrices entry.
			PlayerData.instance.partySlotPrice = prices[0];
			break;
		}
		case ESendCodes.ESC_STOREBUYSLOT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int newCash = this.JsonGetInt(dict, "newCash");
				// The new cash replaces the local total, and CashManager rebuilds before the case
				// returns.
				PlayerData.instance.cash = newCash;
				CashManager.instance.Rebuild();
				return;
			}
			if (returnCode == EReturnCodes.ERC_NOTENOUGHCASH)
			{
				// StoreSlotNotEnoughCash takes nothing from the reply.
				this.StoreSlotNotEnoughCash();
				return;
			}
			break;
		case ESendCodes.ESC_SERVER_MESSAGE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Same callback as the server-off path at the top, but reached here only for
				// ERC_SUCCESS on this request.
				string serverMessage = this.JsonGetString(dict, "message");
				this.Server_Message_Load_Pass(serverMessage);
				return;
			}
			break;
		case ESendCodes.ESC_RECOMMENDFRIENDSEARCH:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<string> names = new List<string>();
				List<int> unitIDs = new List<int>();
				List<int> unitLevels = new List<int>();
				List<int> vitals = new List<int>();
				List<int> atks = new List<int>();
				List<int> defs = new List<int>();
				List<int> firstItemIDs = new List<int>();
				List<int> secondItemIDs = new List<int>();
				// As with the recommended-friend list, only two buckets exist, so the search
				// result can hold at most two friends.
				List<List<int>> itemIDsByFriend = new List<List<int>>();
				itemIDsByFriend.Add(firstItemIDs);
				itemIDsByFriend.Add(secondItemIDs);
				List<int> firstItemIndexes = new List<int>();
				List<int> secondItemIndexes = new List<int>();
				List<List<int>> itemIndexesByFriend = new List<List<int>>();
				itemIndexesByFriend.Add(firstItemIndexes);
				itemIndexesByFriend.Add(secondItemIndexes);
				List<int> firstItemStars = new List<int>();
				List<int> secondItemStars = new List<int>();
				List<List<int>> itemStarsByFriend = new List<List<int>>();
				itemStarsByFriend.Add(firstItemStars);
				itemStarsByFriend.Add(secondItemStars);
				List<FriendData> friends = new List<FriendData>();
				List<object> rawNames = this.JsonGetList(dict, "names");
				foreach (object entry in rawNames)
				{
					names.Add(entry.ToString());
				}
				List<object> rawUnitIDs = this.JsonGetList(dict, "unitIDs");
				foreach (object entry in rawUnitIDs)
				{
					unitIDs.Add(Convert.ToInt32(entry));
				}
				List<object> rawUnitLevels = this.JsonGetList(dict, "unitLvls");
				foreach (object entry in rawUnitLevels)
				{
					unitLevels.Add(Convert.ToInt32(entry));
				}
				List<object> rawVitals = this.JsonGetList(dict, "unitVIT");
				foreach (object entry in rawVitals)
				{
					vitals.Add(Convert.ToInt32(entry));
				}
				List<object> rawAtks = this.JsonGetList(dict, "unitATK");
				foreach (object entry in rawAtks)
				{
					atks.Add(Convert.ToInt32(entry));
				}
				List<object> rawDefs = this.JsonGetList(dict, "unitDEF");
				foreach (object entry in rawDefs)
				{
					defs.Add(Convert.ToInt32(entry));
				}
				List<object> rawItemIDs = this.JsonGetList(dict, "unitInventoryID");
				int index = 0;
				foreach (object row in rawItemIDs)
				{
					foreach (object entry in (List<object>)row)
					{
						itemIDsByFriend[index].Add(Convert.ToInt32(entry));
					}
					index++;
				}
				List<object> rawItemIndexes = this.JsonGetList(dict, "unitInventoryIndex");
				index = 0;
				foreach (object row in rawItemIndexes)
				{
					foreach (object entry in (List<object>)row)
					{
						itemIndexesByFriend[index].Add(Convert.ToInt32(entry));
					}
					index++;
				}
				List<object> rawItemStars = this.JsonGetList(dict, "unitInventoryStar");
				index = 0;
				foreach (object row in rawItemStars)
				{
					foreach (object entry in (List<object>)row)
					{
						itemStarsByFriend[index].Add(Convert.ToInt32(entry));
					}
					index++;
				}
				// Friends are built one per name. Each leader's inventory is cleared and refilled
				// from the two buckets, as in the recommended-friend reply.
				int count = names.Count;
				FriendData friendData = null;
				for (int i = 0; i < count; i++)
				{
					friendData = new FriendData();
					friendData.Name = names[i];
					friendData.LeaderChar = new CharactorUI(-1, (EUnitID)unitIDs[i], Rarity.Common, unitLevels[i], CharactorUI.CalcMaxEXP(unitLevels[i] - 1), false, -1);
					friendData.LeaderChar.heroinven.item.Clear();
					for (int j = 0; j < itemIDsByFriend[i].Count; j++)
					{
						ItemUI itemUI = new ItemUI((ItemID)itemIDsByFriend[i][j], itemIndexesByFriend[i][j]);
						itemUI.Set_Star((ItemStar)itemStarsByFriend[i][j]);
						friendData.LeaderChar.heroinven.item.Add(itemUI);
					}
					friendData.LeaderChar.ATK = atks[i];
					friendData.LeaderChar.VITAL = vitals[i];
					friendData.LeaderChar.DEF = defs[i];
					friends.Add(friendData);
				}
				this.Search_RecommendFriend_LoadPass(true, friends);
				return;
			}
			// ERC_NODBENTRY reports failure with an empty list, not null.
			if (returnCode == EReturnCodes.ERC_NODBENTRY)
			{
				List<FriendData> emptyFriends = new List<FriendData>();
				this.Search_RecommendFriend_LoadPass(false, emptyFriends);
				return;
			}
			break;
		case ESendCodes.ESC_ACCOUNTSETEMAIL:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				string accountEmail = this.JsonGetString(dict, "account_email");
				// Only the email from the reply is passed on; other codes break.
				this.AccountSetEmail_Response(accountEmail);
				return;
			}
			break;
		case ESendCodes.ESC_STOREBUY_LEAGUETICKET:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// completetodayPVP is cleared before any parsing. If parsing throws afterwards,
				// the flag has already changed.
				PlayerData.instance.completetodayPVP = false;
				List<string> names = new List<string>();
				List<EUnitID> units = new List<EUnitID>();
				List<int> levels = new List<int>();
				List<float> elos = new List<float>();
				List<int> ranks = new List<int>();
				List<int> wins = new List<int>();
				List<int> loses = new List<int>();
				int pvpsCount = this.JsonGetInt(dict, "pvpsCount");
				int newCash = this.JsonGetInt(dict, "newCash");
				// Cash is updated and CashManager rebuilt before the opponent arrays are parsed.
				PlayerData.instance.cash = newCash;
				CashManager.instance.Rebuild();
				List<object> rawNames = this.JsonGetList(dict, "pvpNames");
				foreach (object entry in rawNames)
				{
					names.Add(entry.ToString());
				}
				List<object> rawUnits = this.JsonGetList(dict, "pvpUnits");
				foreach (object entry in rawUnits)
				{
					units.Add((EUnitID)Convert.ToInt32(entry));
				}
				List<object> rawLevels = this.JsonGetList(dict, "pvpLevs");
				foreach (object entry in rawLevels)
				{
					levels.Add(Convert.ToInt32(entry));
				}
				List<object> rawElos = this.JsonGetList(dict, "pvpElos");
				foreach (object entry in rawElos)
				{
					elos.Add(float.Parse(entry.ToString()));
				}
				List<object> rawRanks = this.JsonGetList(dict, "pvpRank");
				foreach (object entry in rawRanks)
				{
					ranks.Add(Convert.ToInt32(entry));
				}
				List<object> rawWins = this.JsonGetList(dict, "pvpWins");
				foreach (object entry in rawWins)
				{
					wins.Add(Convert.ToInt32(entry));
				}
				List<object> rawLoses = this.JsonGetList(dict, "pvpLose");
				foreach (object entry in rawLoses)
				{
					loses.Add(Convert.ToInt32(entry));
				}
				// The local list is replaced, not merged, and is saved below.
				PlayerData.instance.Local_PVPList.Clear();
				// pvpsCount drives the loop. Each pvp* array must have at least that many entries,
				// and any extra entries are ignored.
				for (int i = 0; i < pvpsCount; i++)
				{
					// PVPListData takes the seven fields of the opponent at position i.
					PVPListData pvpData = new PVPListData(names[i], units[i], levels[i], elos[i], ranks[i], wins[i], loses[i]);
					PlayerData.instance.Local_PVPList.Add(pvpData);
				}
				// NextPVPoppName is updated only when there are at least two opponents. With
				// exactly one, the earlier name stays.
				if (PlayerData.instance.Local_PVPList.Count > 1)
				{
					PlayerData.instance.NextPVPoppName = PlayerData.instance.Local_PVPList[0].oppName;
				}
				PlayerData.instance.SavePVPList();
				if (PlayerData.instance.Check_PVPList)
				{
					PlayerData.instance.Check_PVPList = false;
				}
				// Load_Option runs only after a ticket purchase; the plain list load below ends
				// without it.
				PlayerData.instance.Load_Option();
				return;
			}
			break;
		case ESendCodes.ESC_MYPVPLIST_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// This is the same list rebuild as the ticket purchase, without the cash update
				// and without Load_Option.
				PlayerData.instance.completetodayPVP = false;
				List<string> names = new List<string>();
				List<EUnitID> units = new List<EUnitID>();
				List<int> levels = new List<int>();
				List<float> elos = new List<float>();
				List<int> ranks = new List<int>();
				List<int> wins = new List<int>();
				List<int> loses = new List<int>();
				int pvpsCount = this.JsonGetInt(dict, "pvpsCount");
				List<object> rawNames = this.JsonGetList(dict, "pvpNames");
				foreach (object entry in rawNames)
				{
					names.Add(entry.ToString());
				}
				List<object> rawUnits = this.JsonGetList(dict, "pvpUnits");
				foreach (object entry in rawUnits)
				{
					units.Add((EUnitID)Convert.ToInt32(entry));
				}
				List<object> rawLevels = this.JsonGetList(dict, "pvpLevs");
				foreach (object entry in rawLevels)
				{
					levels.Add(Convert.ToInt32(entry));
				}
				List<object> rawElos = this.JsonGetList(dict, "pvpElos");
				foreach (object entry in rawElos)
				{
					elos.Add(float.Parse(entry.ToString()));
				}
				List<object> rawRanks = this.JsonGetList(dict, "pvpRank");
				foreach (object entry in rawRanks)
				{
					ranks.Add(Convert.ToInt32(entry));
				}
				List<object> rawWins = this.JsonGetList(dict, "pvpWins");
				foreach (object entry in rawWins)
				{
					wins.Add(Convert.ToInt32(entry));
				}
				List<object> rawLoses = this.JsonGetList(dict, "pvpLose");
				foreach (object entry in rawLoses)
				{
					loses.Add(Convert.ToInt32(entry));
				}
				PlayerData.instance.Local_PVPList.Clear();
				for (int i = 0; i < pvpsCount; i++)
				{
					PVPListData pvpData = new PVPListData(names[i], units[i], levels[i], elos[i], ranks[i], wins[i], loses[i]);
					PlayerData.instance.Local_PVPList.Add(pvpData);
				}
				// Same rule as the ticket purchase: a single opponent leaves NextPVPoppName
				// unchanged.
				if (PlayerData.instance.Local_PVPList.Count > 1)
				{
					PlayerData.instance.NextPVPoppName = PlayerData.instance.Local_PVPList[0].oppName;
				}
				PlayerData.instance.SavePVPList();
				if (PlayerData.instance.Check_PVPList)
				{
					PlayerData.instance.Check_PVPList = false;
				}
				return;
			}
			// Only a failed reply reaches this point. The start type changes to NO_PVPDATA only
			// when no cached opponent list exists.
			if (PlayerData.instance.Local_PVPList.Count <= 0)
			{
				GameMain.instance.pvpStartType = PvPStartType.NO_PVPDATA;
			}
			break;
		case ESendCodes.ESC_MYINVASIONLIST_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<string> names = new List<string>();
				List<EUnitID> units = new List<EUnitID>();
				List<int> levels = new List<int>();
				List<string> talks = new List<string>();
				int invasionCount = this.JsonGetInt(dict, "invasionCount");
				List<object> rawNames = this.JsonGetList(dict, "invasionNames");
				foreach (object entry in rawNames)
				{
					names.Add(entry.ToString());
				}
				List<object> rawUnits = this.JsonGetList(dict, "invasionUnits");
				foreach (object entry in rawUnits)
				{
					units.Add((EUnitID)Convert.ToInt32(entry));
				}
				List<object> rawLevels = this.JsonGetList(dict, "invasionLevs");
				foreach (object entry in rawLevels)
				{
					levels.Add(Convert.ToInt32(entry));
				}
				List<object> rawTalks = this.JsonGetList(dict, "invasionTalks");
				foreach (object entry in rawTalks)
				{
					if (entry == null)
					{
						talks.Add(string.Empty);
					}
					else
					{
						talks.Add(entry.ToString());
					}
				}
				// invasionCount drives the loop, so each invasion* array needs at least that many
				// entries. Null talks became empty strings above, which keeps the positions
				// aligned.
				PlayerData.instance.Local_InvasionList.Clear();
				for (int i = 0; i < invasionCount; i++)
				{
					InvasionListData invasionData = new InvasionListData(names[i], units[i], levels[i], talks[i]);
					PlayerData.instance.Local_InvasionList.Add(invasionData);
				}
				// SaveInvasionList saves the rebuilt list. No start type changes on failure here,
				// unlike the PvP list.
				PlayerData.instance.SaveInvasionList();
				return;
			}
			break;
		case ESendCodes.ESC_CASH_ADD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int currentCash = this.JsonGetInt(dict, "currentcash");
				// source is a plain cast to ERubySource and decides below whether a receipt is
				// consumed.
				ERubySource source = (ERubySource)this.JsonGetInt(dict, "source");
				PlayerData.instance.cash = currentCash;
				CashManager.instance.Rebuild();
				StoreManager storeManager = StoreManager.instance;
				// Only ruby from the RS_STORE_PLUS source consumes a local receipt. Every other
				// source just updates cash.
				if (source == ERubySource.RS_STORE_PLUS && storeManager != null)
				{
					GoogleBilling billing = storeManager.gameObject.GetComponent<GoogleBilling>();
					// The pending receipt at position 0 is the one dropped, and the remaining list
					// is saved. The reply is taken to belong to that receipt, so the list must
					// hold at least one receipt when this runs.
					billing.LocalRecipts.RemoveAt(0);
					billing.Save_Recipt();
					// Local receipt mode ends only once no receipts remain.
					if (billing.LocalRecipts.Count < 1)
					{
						billing.Done_LocalreciptMode();
					}
					// Cleared whether or not receipts remain.
					billing.request_localrecipt = false;
				}
				return;
			}
			// Any return code other than success logs and breaks; cash and receipts stay as they
			// were.
			Debug.Log("fail");
			break;
		case ESendCodes.ESC_SEARCH_COST:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// A successful search cost reloads honor points.
				Singleton<HonorManager>.Instance.RequestHonorLoad();
				return;
			}
			break;
		case ESendCodes.ESC_SAVE_EXAM_SUCCESS_UNIT:
			break;
		case ESendCodes.ESC_LOAD_EXAM_SUCCESS_UNIT:
		{
			// wholeidx is read before the test but stored only on success.
			int wholeIdx = this.JsonGetInt(dict, "wholeidx");
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				PlayerData.instance.lastExamSUCCESSUnit = wholeIdx;
				return;
			}
			break;
		}
		case ESendCodes.ESC_HALLOFFAME_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The hall-of-fame and leaderboard replies hand the whole reply dictionary to
				// their own methods, which read the keys themselves.
				this.HallOfFame(dict);
				return;
			}
			break;
		case ESendCodes.ESC_LEADER_TIERTOPLIST:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.LeaderTierTopList(dict);
				return;
			}
			break;
		case ESendCodes.ESC_LEADER_NEARLIST:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.LeaderNearList(dict);
				return;
			}
			break;
		case ESendCodes.ESC_LEADER_WARRIORS:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.LeaderWarriors(dict);
				return;
			}
			break;
		case ESendCodes.ESC_GET_CHALLENGER_LIST:
			break;
		case ESendCodes.ESC_SAVE_CHALLENGE_RESULT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// On success the full reply goes to GetSaveChallengeResult; ERC_NORECORD only
				// logs.
				this.GetSaveChallengeResult(dict);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				Debug.Log("fail");
				return;
			}
			break;
		case ESendCodes.ESC_HONOR_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// The honor load and honor save replies also pass the full dictionary to their
				// handlers.
				this.HonorLoad(dict);
				return;
			}
			break;
		case ESendCodes.ESC_HONOR_SAVE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.HonorPointSave(dict);
				return;
			}
			break;
		case ESendCodes.ESC_GET_CHALLENGER_LIST_EX:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.GetChallengerList(dict);
				return;
			}
			if (returnCode == EReturnCodes.ERC_CLMODERUN)
			{
				// ERC_CLMODERUN has its own handler, which also receives the full reply.
				this.GetChallengerListTimeOut(dict);
				return;
			}
			break;
		case ESendCodes.ESC_SAVE_CHALLENGE_START:
		{
			// ServerTime is written for every return code, before the current server time is
			// computed and passed on.
			PlayerData.instance.ServerTime = this.JsonGetInt(dict, "servertime");
			// CallbackSetGame gets the DateTime that CommonUtil.GetServerCurrentTime returns right
			// after ServerTime is set. With no listener, the time is computed and dropped.
			DateTime serverTime = CommonUtil.GetServerCurrentTime();
			if (this.CallbackSetGame != null)
			{
				this.CallbackSetGame(serverTime);
				return;
			}
			break;
		}
		case ESendCodes.ESC_GET_CHALLENG_SLOT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<StoreItemID> productIDs = new List<StoreItemID>();
				List<int> prices = new List<int>();
				List<int> charges = new List<int>();
				List<int> addCharges = new List<int>();
				List<Buytype> buyTypes = new List<Buytype>();
				List<bool> onSale = new List<bool>();
				List<object> rawIDs = this.JsonGetList(dict, "ProductIDs");
				foreach (object entry in rawIDs)
				{
					productIDs.Add((StoreItemID)Convert.ToInt32(entry));
				}
				List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
				foreach (object entry in rawPrices)
				{
					prices.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharges = this.JsonGetList(dict, "ProductCharges");
				foreach (object entry in rawCharges)
				{
					charges.Add(Convert.ToInt32(entry));
				}
				List<object> rawAddCharges = this.JsonGetList(dict, "ProductAddCharges");
				foreach (object entry in rawAddCharges)
				{
					addCharges.Add(Convert.ToInt32(entry));
				}
				List<object> rawBuyTypes = this.JsonGetList(dict, "ProductBuyTypes");
				foreach (object entry in rawBuyTypes)
				{
					buyTypes.Add((Buytype)Convert.ToInt32(entry));
				}
				List<object> rawSales = this.JsonGetList(dict, "ProductbSales");
				foreach (object entry in rawSales)
				{
					onSale.Add(Convert.ToInt32(entry) == 1);
				}
				// Of all the parsed product arrays, only the first price is stored.
				PlayerData.instance.m_ChallengeModeCashValue = prices[0];
				return;
			}
			break;
		case ESendCodes.ESC_GET_STORE_CASHITEM:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<StoreItemID> productIDs = new List<StoreItemID>();
				List<int> prices = new List<int>();
				List<int> charges = new List<int>();
				List<int> addCharges = new List<int>();
				List<Buytype> buyTypes = new List<Buytype>();
				List<bool> onSale = new List<bool>();
				List<object> rawIDs = this.JsonGetList(dict, "ProductIDs");
				foreach (object entry in rawIDs)
				{
					productIDs.Add((StoreItemID)Convert.ToInt32(entry));
				}
				List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
				foreach (object entry in rawPrices)
				{
					prices.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharges = this.JsonGetList(dict, "ProductCharges");
				foreach (object entry in rawCharges)
				{
					charges.Add(Convert.ToInt32(entry));
				}
				List<object> rawAddCharges = this.JsonGetList(dict, "ProductAddCharges");
				foreach (object entry in rawAddCharges)
				{
					addCharges.Add(Convert.ToInt32(entry));
				}
				List<object> rawBuyTypes = this.JsonGetList(dict, "ProductBuyTypes");
				foreach (object entry in rawBuyTypes)
				{
					buyTypes.Add((Buytype)Convert.ToInt32(entry));
				}
				List<object> rawSales = this.JsonGetList(dict, "ProductbSales");
				foreach (object entry in rawSales)
				{
					onSale.Add(Convert.ToInt32(entry) == 1);
				}
				// As with the challenge slot, only the first price is kept, here in
				// m_PvPListCashVlaue. The reply must carry at least one price on success.
				PlayerData.instance.m_PvPListCashVlaue = prices[0];
				return;
			}
			break;
		case ESendCodes.ESC_STOREBUYCHALLENG:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// On success the full reply is passed to StoreBuyChallenge.
				this.StoreBuyChallenge(dict);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NOTENOUGHCASH)
			{
				// Not enough cash is reported by passing an empty dictionary, so StoreBuyChallenge
				// finds none of the keys a success reply carries.
				Dictionary<string, object> emptyDict = new Dictionary<string, object>();
				this.StoreBuyChallenge(emptyDict);
				return;
			}
			break;
		case ESendCodes.ESC_GET_AWAYMATCH:
		{
			List<int> league = new List<int>();
			List<int> invasion = new List<int>();
			List<int> help = new List<int>();
			List<int> attack = new List<int>();
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<object> rawLeague = this.JsonGetList(dict, "league");
				foreach (object entry in rawLeague)
				{
					league.Add(Convert.ToInt32(entry));
				}
				List<object> rawInvasion = this.JsonGetList(dict, "invasion");
				foreach (object entry in rawInvasion)
				{
					invasion.Add(Convert.ToInt32(entry));
				}
				List<object> rawHelp = this.JsonGetList(dict, "help");
				foreach (object entry in rawHelp)
				{
					help.Add(Convert.ToInt32(entry));
				}
				List<object> rawAttack = this.JsonGetList(dict, "attack");
				foreach (object entry in rawAttack)
				{
					attack.Add(Convert.ToInt32(entry));
				}
			}
			// Called on every return code. When the reply failed, all four lists are empty.
			this.CallbackGetAwayMatch(league, invasion, help, attack);
			break;
		}
		case ESendCodes.ESC_GET_MISSIONTIMER:
		{
			List<long> training = new List<long>();
			List<long> adventure = new List<long>();
			List<long> study = new List<long>();
			List<long> submission1 = new List<long>();
			List<long> submission2 = new List<long>();
			List<long> submission3 = new List<long>();
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<object> rawTraining = this.JsonGetList(dict, "traning");
				foreach (object entry in rawTraining)
				{
					// The cast unboxes, so each entry must already be a boxed long. A boxed int or
					// double throws InvalidCastException here instead of being converted, as
					// Convert.ToInt32 does in other cases.
					training.Add((long)entry);
				}
				List<object> rawAdventure = this.JsonGetList(dict, "adventure");
				foreach (object entry in rawAdventure)
				{
					adventure.Add((long)entry);
				}
				List<object> rawStudy = this.JsonGetList(dict, "study");
				foreach (object entry in rawStudy)
				{
					study.Add((long)entry);
				}
				List<object> rawSubmission1 = this.JsonGetList(dict, "submission1");
				foreach (object entry in rawSubmission1)
				{
					submission1.Add((long)entry);
				}
				List<object> rawSubmission2 = this.JsonGetList(dict, "submission2");
				foreach (object entry in rawSubmission2)
				{
					submission2.Add((long)entry);
				}
				List<object> rawSubmission3 = this.JsonGetList(dict, "submission3");
				foreach (object entry in rawSubmission3)
				{
					submission3.Add((long)entry);
				}
			}
			// Called on every return code. When the reply failed, all six lists are empty.
			this.CallbackGetServerTime(training, adventure, study, submission1, submission2, submission3);
			break;
		}
		case ESendCodes.ESC_GET_RECOVERTIMER:
		{
			Dictionary<int, long> recoverTimes = new Dictionary<int, long>();
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<object> rawRecoverTimes = this.JsonGetList(dict, "recovertime");
				for (int i = 0; i < rawRecoverTimes.Count; i++)
				{
					// Keys are the array positions 0..n-1, so [900, 1200] becomes {0: 900, 1:
					// 1200}. As with the mission timers, each entry must be a boxed long for the
					// unboxing cast.
					recoverTimes.Add(i, (long)rawRecoverTimes[i]);
				}
			}
			// Invoked whether or not the reply succeeded; on failure the dictionary is empty.
			if (this.CallbackGetRecoverTimer != null)
			{
				this.CallbackGetRecoverTimer(recoverTimes);
				return;
			}
			break;
		}
		case ESendCodes.ESC_GET_BUILDINGCONFIG:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				Dictionary<string, object> configValues = this.JsonGetObjToDic(dict, "configvalues");
				// JsonGetObjToDic reads configvalues as a nested object, and the resulting
				// dictionary goes to BuildConfgValue only on success.
				this.BuildConfgValue(configValues);
				return;
			}
			break;
		case ESendCodes.ESC_SET_BUILDTIMER:
			break;
		case ESendCodes.ESC_GET_BUILDHARVESTTIMER:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				this.BuildingInfomation(dict);
				return;
			}
			// Any failure falls back to loading the building info through PlayerData.
			PlayerData.instance.Load_BuildInfo_NET();
			break;
		case ESendCodes.ESC_SET_BUILDINGLEVELUP:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				PlayerData.instance.GetUpgradeBuildingInfo();
				return;
			}
			// Building info is refreshed whether or not the level-up succeeded.
			PlayerData.instance.GetUpgradeBuildingInfo();
			break;
		case ESendCodes.ESC_SET_HARVESTTIMER:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				Debug.Log("ESC_SET_HARVESTTIMER------");
				// A successful harvest timer reply logs and refreshes building info; other codes
				// break.
				PlayerData.instance.GetUpgradeBuildingInfo();
				return;
			}
			break;
		case ESendCodes.ESC_GET_STORE_BUILDTICKET:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<StoreItemID> productIDs = new List<StoreItemID>();
				List<int> prices = new List<int>();
				List<int> charges = new List<int>();
				List<int> addCharges = new List<int>();
				List<Buytype> buyTypes = new List<Buytype>();
				List<bool> onSale = new List<bool>();
				List<object> rawIDs = this.JsonGetList(dict, "ProductIDs");
				foreach (object entry in rawIDs)
				{
					productIDs.Add((StoreItemID)Convert.ToInt32(entry));
				}
				List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
				foreach (object entry in rawPrices)
				{
					prices.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharges = this.JsonGetList(dict, "ProductCharges");
				foreach (object entry in rawCharges)
				{
					charges.Add(Convert.ToInt32(entry));
				}
				List<object> rawAddCharges = this.JsonGetList(dict, "ProductAddCharges");
				foreach (object entry in rawAddCharges)
				{
					addCharges.Add(Convert.ToInt32(entry));
				}
				List<object> rawBuyTypes = this.JsonGetList(dict, "ProductBuyTypes");
				foreach (object entry in rawBuyTypes)
				{
					buyTypes.Add((Buytype)Convert.ToInt32(entry));
				}
				List<object> rawSales = this.JsonGetList(dict, "ProductbSales");
				foreach (object entry in rawSales)
				{
					onSale.Add(Convert.ToInt32(entry) == 1);
				}
				return;
			}
			break;
		case ESendCodes.ESC_GET_HONORITEM:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<StoreItemID> productIDs = new List<StoreItemID>();
				List<int> prices = new List<int>();
				List<int> charges = new List<int>();
				List<int> addCharges = new List<int>();
				List<Buytype> buyTypes = new List<Buytype>();
				List<bool> onSale = new List<bool>();
				List<object> rawIDs = this.JsonGetList(dict, "ProductIDs");
				foreach (object entry in rawIDs)
				{
					productIDs.Add((StoreItemID)Convert.ToInt32(entry));
				}
				List<object> rawPrices = this.JsonGetList(dict, "ProductPrices");
				foreach (object entry in rawPrices)
				{
					prices.Add(Convert.ToInt32(entry));
				}
				List<object> rawCharges = this.JsonGetList(dict, "ProductCharges");
				foreach (object entry in rawCharges)
				{
					charges.Add(Convert.ToInt32(entry));
				}
				List<object> rawAddCharges = this.JsonGetList(dict, "ProductAddCharges");
				foreach (object entry in rawAddCharges)
				{
					addCharges.Add(Convert.ToInt32(entry));
				}
				List<object> rawBuyTypes = this.JsonGetList(dict, "ProductBuyTypes");
				foreach (object entry in rawBuyTypes)
				{
					buyTypes.Add((Buytype)Convert.ToInt32(entry));
				}
				List<object> rawSales = this.JsonGetList(dict, "ProductbSales");
				foreach (object entry in rawSales)
				{
					onSale.Add(Convert.ToInt32(entry) == 1);
				}
				if (this.CallbackHonorItemStore != null)
				{
					// Six Product* lists, built as in the other store replies, go to
					// CallbackHonorItemStore only when it has a listener.
					this.CallbackHonorItemStore(productIDs, prices, charges, addCharges, buyTypes, onSale);
					return;
				}
			}
			break;
		case ESendCodes.ESC_STOREBUY_HONORITEM:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Both outcomes need a listener. Without CallbackHonorBuyItem, a success neither
				// animates honor nor reports.
				if (this.CallbackHonorBuyItem != null)
				{
					int newHonor = this.JsonGetInt(dict, "newHonor");
					// Honor spent is the old total minus the new one: honor 500 and newHonor 350
					// give 150. PlayerData.instance.honor itself is not changed here.
					int usedHonor = PlayerData.instance.honor - newHonor;
					Singleton<HonorManager>.Instance.SetHonorPointForAnimation(PlayerData.instance.honor, usedHonor, false);
					this.CallbackHonorBuyItem(true);
					return;
				}
			}
			else if (this.CallbackHonorBuyItem != null)
			{
				// Any non-success code reports false when a listener exists.
				this.CallbackHonorBuyItem(false);
				return;
			}
			break;
		case ESendCodes.ESC_STARPIGINFO_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				Dictionary<int, List<object>> starPigInfo = new Dictionary<int, List<object>>();
				// starpiginfo is read with JsonGetObjToList, not JsonGetList, and a null result is
				// allowed: an empty dictionary is then stored.
				List<object> rawInfo = this.JsonGetObjToList(dict, "starpiginfo");
				// Keys start at 1, so the first starpiginfo entry is stored under key 1.
				int index = 1;
				if (rawInfo != null)
				{
					foreach (object entry in rawInfo)
					{
						// An entry that is not an array is stored as null, because 'as' yields
						// null instead of throwing.
						List<object> info = entry as List<object>;
						starPigInfo.Add(index, info);
						index++;
					}
				}
				PlayerData.instance.m_StarPigInfoDic = starPigInfo;
				// The data above is stored either way. The refresh only happens while the in-game
				// root exists.
				if (GameObject.Find("InGame Root"))
				{
					// Each child name must match the scene hierarchy exactly. If FindChild finds
					// no match it returns null, and the rest of the chain throws.
					StageStarPigManager starPigManager = GameObject.Find("InGame Root").transform.FindChild("00 - Table").FindChild("StageManager").FindChild("StarPigManager").GetComponent<StageStarPigManager>();
					starPigManager.StarPigRefresh();
					return;
				}
			}
			break;
		case ESendCodes.ESC_STARPIG_USING:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// Using a star pig triggers a reload of the star pig info for the current player.
				Singleton<MDNetwork>.Instance.WebRequestStarPigInfoLoad(PlayerData.instance.Playername);
				return;
			}
			break;
		case ESendCodes.ESC_NEWLOGIN:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				string playername = this.JsonGetString(dict, "nickname");
				string sessiontoken = this.JsonGetString(dict, "sessiontoken");
				string appserver = this.JsonGetString(dict, "appserver");
				int serverTime = this.JsonGetInt(dict, "server_time");
				// ServerTime and Playername are assigned before LoginPass runs, together with the
				// session token and server URL.
				PlayerData.instance.ServerTime = serverTime;
				PlayerData.instance.Playername = playername;
				this.SESSION_TOKEN = sessiontoken;
				this.APP_SERVER_URL = appserver;
				this.LoginPass(returnCode);
				return;
			}
			if (returnCode == EReturnCodes.ERC_NORECORD)
			{
				PlayerData.instance.LoginForMobile();
				return;
			}
			if (returnCode == EReturnCodes.ERC_INVALIDNAME)
			{
				// Each warning sets its title and message keys before its GameObject is activated.
				// ERC_INVALIDNAME uses the SERVER_ERROR_NAMEEXISTS message key.
				PlayerData.instance.warning.Set("NETWORKFAIL_title", "SERVER_ERROR_NAMEEXISTS", true);
				PlayerData.instance.warning.gameObject.SetActive(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_CHEATING)
			{
				PlayerData.instance.warning.Set("NETWORKFAIL_title", "SERVER_ERROR_CHEAT", true);
				PlayerData.instance.warning.gameObject.SetActive(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_SERVERBUSY)
			{
				PlayerData.instance.warning.Set("NETWORKFAIL_title", "SERVER_ERROR_SERVERBUSY", true);
				PlayerData.instance.warning.gameObject.SetActive(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_WRONGVERSION)
			{
				// ERC_WRONGVERSION and ERC_VANUSER both use Set_LinkAPK instead of Set, with the
				// same title key.
				PlayerData.instance.warning.Set_LinkAPK("WRONGCLIENTVERSION_title", "WRONGCLIENTVERSION_message");
				PlayerData.instance.warning.gameObject.SetActive(true);
				return;
			}
			if (returnCode == EReturnCodes.ERC_VANUSER)
			{
				PlayerData.instance.warning.Set_LinkAPK("WRONGCLIENTVERSION_title", "SERVER_ERROR_VANUSER");
				PlayerData.instance.warning.gameObject.SetActive(true);
				return;
			}
			// Any return code not handled above falls back to the mobile login flow, the same as
			// ERC_NORECORD.
			Debug.Log("else = " + returnCode);
			PlayerData.instance.LoginForMobile();
			break;
		case ESendCodes.ESC_NEWCREATEACCOUNT:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// StartCoroutine runs LoginNewStart up to its first yield inside this call; the
				// rest continues on later frames.
				base.StartCoroutine(this.LoginNewStart());
				return;
			}
			if (returnCode == EReturnCodes.ERC_ACCOUNTNAMEEXISTS)
			{
				PlayerData.instance.warning.Set("NETWORKFAIL_title", "SERVER_ERROR_NAMEEXISTS", true);
				PlayerData.instance.warning.gameObject.SetActive(true);
				// After the warning is shown, the nickname check runs again.
				PlayerData.instance.CheckPlayerNickForMobile();
				return;
			}
			if (returnCode == EReturnCodes.ERC_WRONGVERSION)
			{
				// Here the wrong-version warning uses Set, not Set_LinkAPK as in the new-login
				// reply.
				PlayerData.instance.warning.Set("WRONGCLIENTVERSION_title", "WRONGCLIENTVERSION_message", true);
				PlayerData.instance.warning.gameObject.SetActive(true);
				return;
			}
			// ERC_CREATEUID starts the new login exactly as success does.
			if (returnCode == EReturnCodes.ERC_CREATEUID)
			{
				base.StartCoroutine(this.LoginNewStart());
				return;
			}
			break;
		case ESendCodes.ESC_NEWCOUPON_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<int> coupons = new List<int>();
				List<object> rawCoupons = this.JsonGetList(dict, "CouponArray");
				// When JsonGetList gives null, the stored coupon list is left as it was. Otherwise
				// it is replaced by a new list instance.
				if (rawCoupons != null)
				{
					foreach (object entry in rawCoupons)
					{
						coupons.Add(Convert.ToInt32(entry));
					}
					PlayerData.instance.m_CuponList = coupons;
					return;
				}
			}
			break;
		case ESendCodes.ESC_NEWCOUPON_USE:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<int> coupons = new List<int>();
				List<object> rawCoupons = this.JsonGetList(dict, "CouponArray");
				if (rawCoupons != null)
				{
					foreach (object entry in rawCoupons)
					{
						coupons.Add(Convert.ToInt32(entry));
					}
					PlayerData.instance.m_CuponList = coupons;
					// A successful use replaces the coupon list first and then starts the gift
					// request coroutine.
					base.StartCoroutine(this.GetGiftRequest());
					return;
				}
			}
			else if (returnCode == EReturnCodes.ERC_CHEATING)
			{
				// The message goes to the object named 29 - Store. DontRequireReceiver keeps a
				// missing handler from being an error, but if no object has that name, Find
				// returns null and the call throws.
				GameObject.Find("29 - Store").SendMessage("GetServerGiftNotExistCode", SendMessageOptions.DontRequireReceiver);
				return;
			}
			break;
		case ESendCodes.ESC_ADDCASH_MARKET:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				int totalRuby = this.JsonGetInt(dict, "totalruby");
				PlayerData.instance.cash = totalRuby;
				CashManager.instance.Rebuild();
				StoreManager storeManager = StoreManager.instance;
				// Unlike ESC_CASH_ADD, every successful market add consumes the first pending
				// receipt whenever a StoreManager exists, whatever the ruby source.
				if (storeManager != null)
				{
					GoogleBilling billing = storeManager.gameObject.GetComponent<GoogleBilling>();
					billing.LocalRecipts.RemoveAt(0);
					billing.Save_Recipt();
					if (billing.LocalRecipts.Count < 1)
					{
						billing.Done_LocalreciptMode();
					}
					billing.request_localrecipt = false;
				}
				// The per-player receipt keys are deleted after the ruby is credited. Each key is
				// deleted only if it is present.
				if (PlayerPrefs.HasKey(PlayerData.instance.Playername + "localReciept_productID"))
				{
					PlayerPrefs.DeleteKey(PlayerData.instance.Playername + "localReciept_productID");
				}
				if (PlayerPrefs.HasKey(PlayerData.instance.Playername + "localReciept_signature"))
				{
					PlayerPrefs.DeleteKey(PlayerData.instance.Playername + "localReciept_signature");
				}
				if (PlayerPrefs.HasKey(PlayerData.instance.Playername + "localReciept_originalJson"))
				{
					PlayerPrefs.DeleteKey(PlayerData.instance.Playername + "localReciept_originalJson");
				}
				// The server gift list is requested last, after cash, receipts and the stored keys
				// have been handled.
				this.WebRequestGetServerGifts();
				return;
			}
			break;
		case ESendCodes.ESC_TIMEEVENTINFO_LOAD:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				List<string> event0 = new List<string>();
				List<string> event1 = new List<string>();
				List<string> event2 = new List<string>();
				List<object> rawEvent0 = this.JsonGetList(dict, "event0");
				foreach (object entry in rawEvent0)
				{
					event0.Add(entry.ToString());
				}
				List<object> rawEvent1 = this.JsonGetList(dict, "event1");
				foreach (object entry in rawEvent1)
				{
					event1.Add(entry.ToString());
				}
				List<object> rawEvent2 = this.JsonGetList(dict, "event2");
				foreach (object entry in rawEvent2)
				{
					event2.Add(entry.ToString());
				}
				return;
			}
			break;
		case ESendCodes.ESC_TIMEEVENT_CHECK:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				Debug.Log("ESendCodes.ESC_TIMEEVENT_CHECK");
				// A successful check requests the server gift list.
				Singleton<MDNetwork>.Instance.WebRequestGetServerGifts();
				return;
			}
			// Any code other than success only logs.
			Debug.Log("ESendCodes.ESC_TIMEEVENT_CHECK = None");
			break;
		case ESendCodes.ESC_SELLINVENITEM:
			if (returnCode == EReturnCodes.ERC_SUCCESS)
			{
				// totalgold is the new total, not the amount the sale earned.
				PlayerData.instance.gold = this.JsonGetInt(dict, "totalgold");
				GoldManager.instance.Rebuild();
				return;
			}
			break;
		case ESendCodes.ESC_GETSERVERTIME:
			// Replies to this request are dropped for every return code.
			break;
		}
	}
}
