// Stand-in for the game server (account, app and billing addresses): answers MDNetwork's requests on 127.0.0.1 from accounts kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	/// <summary>One player. F holds what the client saved, under the client's own field names.</summary>
	public class Account
	{
		public string Uid, Name, Password = "", Email = "", Guid, Session, Code;
		public DateTime Created = DateTime.Now;
		public JsonObject F = new JsonObject();
		public Dictionary<int, JsonObject> UnitInv = new Dictionary<int, JsonObject>();
		public List<string> Friends = new List<string>(), Invites = new List<string>(), Gifts = new List<string>();
		public List<string> SummonedToday = new List<string>(), GiftedToday = new List<string>();
		public List<JsonObject> ServerGifts = new List<JsonObject>();
		public int OpenedToday, SummonsToday, Redeems, GiftSeq;
		public bool Redeemed;
		public string Day = "";
	}

	/// <summary>
	/// The requests of MDNetwork: a POST form with "param" (the JSON body) and "timestamp"; the reply is a
	/// JSON array of objects with "msg" (ESendCodes) and "R" (EReturnCodes) plus the fields ProcessWebMessage
	/// reads. Every address the client names arrives here, so dispatch is on "req", never on the path.
	/// </summary>
	public partial class Server
	{
		// EReturnCodes
		public const int SUCCESS = 1, NORECORD = 2, NOTENOUGHKEYS = 3, KEYMAX = 4, ACCOUNTNAMEEXISTS = 5, WRONGVERSION = 6,
			LOGINWRONGCRED = 7, NODBENTRY = 8, NOPLAYERBYNAME = 11, NOGIFTS = 13, TRUE = 15, FALSE = 16, INVALIDNAME = 17,
			NOVALIDSESSION = 18, ALREADYUSECODE = 19, NOTENOUGHCASH = 20, RECV10GIFTS = 21, CREATEUID = 27, CHEATING = 99;

		readonly object gate = new object();
		public readonly List<Account> Accounts = new List<Account>();
		/// <summary>Purchase receipts a test has declared paid; every other purchase is answered unpaid.</summary>
		public readonly HashSet<string> PaidReceipts = new HashSet<string>();
		public string BaseUrl = "http://127.0.0.1:5080";
		HttpListener listener;

		public void Start(int port)
		{
			BaseUrl = "http://127.0.0.1:" + port;
			listener = new HttpListener();
			listener.Prefixes.Add(BaseUrl + "/");
			listener.Start();
			HttpListener l = listener;
			new Thread(() => Loop(l)) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			if (listener != null)
				listener.Close();
			listener = null;
		}

		void Loop(HttpListener l)
		{
			while (l.IsListening)
			{
				HttpListenerContext c;
				try { c = l.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Serve(c));
			}
		}

		void Serve(HttpListenerContext c)
		{
			try
			{
				string text = "OK";	// a GET (the client's reachability ping) gets any 200 reply
				if (c.Request.HttpMethod == "POST")
				{
					string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
					Dictionary<string, string> form = Form(body, c.Request.ContentType);
					Cookie cookie = c.Request.Cookies["PHPSESSID"];
					string param, stamp, session;
					form.TryGetValue("param", out param);
					form.TryGetValue("timestamp", out stamp);
					text = Handle(param, stamp, cookie == null ? null : cookie.Value, out session);
					if (session != null)
						c.Response.AddHeader("Set-Cookie", "PHPSESSID=" + session + "; path=/");
				}
				byte[] bytes = Encoding.UTF8.GetBytes(text);
				c.Response.ContentType = "application/json; charset=utf-8";
				c.Response.ContentLength64 = bytes.Length;
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
			}
			catch (Exception e) { Console.Error.WriteLine(e); }
			finally { c.Response.Close(); }
		}

		/// <summary>Reads a url-encoded or multipart form body.</summary>
		static Dictionary<string, string> Form(string body, string type)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			int b = type == null ? -1 : type.IndexOf("boundary=", StringComparison.Ordinal);
			if (b < 0)
			{
				foreach (string pair in body.Split('&'))
				{
					int i = pair.IndexOf('=');
					if (i > 0)
						form[WebUtility.UrlDecode(pair.Substring(0, i))] = WebUtility.UrlDecode(pair.Substring(i + 1));
				}
				return form;
			}
			foreach (string part in body.Split("--" + type.Substring(b + 9).Trim('"')))
			{
				int n = part.IndexOf("name=\"", StringComparison.Ordinal), e = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				if (n < 0 || e < 0)
					continue;
				string value = part.Substring(e + 4);
				form[part.Substring(n + 6, part.IndexOf('"', n + 6) - n - 6)] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
			}
			return form;
		}

		/// <summary>The client's integrity value: MD5 of the param text, bytes [3]&lt;&lt;16 | [9]&lt;&lt;8 | [11].</summary>
		public static string Stamp(string param)
		{
			byte[] h = MD5.HashData(Encoding.UTF8.GetBytes(param));
			return ((h[3] << 16) + (h[9] << 8) + h[11]).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>Answers one request as the HTTP listener would (without cookie); returns the reply text.</summary>
		public string Handle(string param, string timestamp)
		{
			string session;
			return Handle(param, timestamp, null, out session);
		}

		string Handle(string param, string timestamp, string cookie, out string session)
		{
			session = null;
			JsonObject p = null;
			try { p = JsonNode.Parse(param ?? string.Empty) as JsonObject; }
			catch (JsonException) { }
			if (p == null)
				return "[]";
			int code = I(p["req"]);
			JsonObject r = new JsonObject { ["msg"] = code, ["R"] = SUCCESS };
			if (timestamp == null || timestamp.Trim() != Stamp(param))
				r["R"] = CHEATING;	// a body changed on the way: the client knows this code as a cheat warning
			else
				lock (gate)
					session = Dispatch(code, p, r, cookie);
			return new JsonArray(r).ToJsonString();
		}

		string Dispatch(int code, JsonObject p, JsonObject r, string cookie)
		{
			if (Off(r))
				return null;
			if (code == 1 || code == 2 || code == 3 || code == 4 || code == 211 || code == 800 || code == 801 || code == 802 || code == 182 || code == 183)
				return AccountServer(code, p, r, cookie);
			Account a = BySession(p, cookie);
			if (a == null)
			{
				r["R"] = NOVALIDSESSION;
				return null;
			}
			NewDay(a);
			if (!App(code, p, r, a))
			{
				if (Saves.Contains(code) || (code >= 84 && code <= 160 && code % 2 == 0))
					Store(a, p);
				string spec;
				if (Loads.TryGetValue(code, out spec))
					Fill(r, a.F, spec);
				else if (NoData.Contains(code))
					r["R"] = NORECORD;
			}
			return null;
		}

		string AccountServer(int code, JsonObject p, JsonObject r, string cookie)
		{
			Account a;
			switch (code)
			{
			case 800:	// new account from the mobile path: NickName + UID
			{
				string nick = (S(p["NickName"]) ?? string.Empty).Trim(), uid = S(p["UID"]);
				if (string.IsNullOrEmpty(uid))
					r["R"] = NORECORD;
				else if (Accounts.Exists(x => x.Uid == uid))
					r["R"] = CREATEUID;	// this UID has its account already: the client then logs in
				else if (nick.Length == 0 || ByName(nick) != null)
					r["R"] = ACCOUNTNAMEEXISTS;	// the client warns and asks for the nickname again
				else
					NewAccount(uid, nick).Email = S(p["EMail"]) ?? string.Empty;
				return null;
			}
			case 801:
			{
				string uid = S(p["UID"]);
				a = string.IsNullOrEmpty(uid) ? null : Accounts.Find(x => x.Uid == uid);
				if (a == null)
				{
					r["R"] = NORECORD;	// the client opens its nickname page
					return null;
				}
				r["nickname"] = a.Name;
				return Login(a, r);
			}
			case 1:		// legacy account: nickname + password
			{
				string nick = (S(p["nickname"]) ?? string.Empty).Trim();
				if (nick.Length == 0)
					r["R"] = INVALIDNAME;
				else if (ByName(nick) != null)
					r["R"] = ACCOUNTNAMEEXISTS;
				else
				{
					a = NewAccount(S(p["deviceID"]) ?? nick, nick);
					a.Password = S(p["password"]) ?? string.Empty;
					r["account_guid"] = a.Guid;
					r["account_email"] = a.Email;
				}
				return null;
			}
			case 2:
				a = ByName(S(p["nickname"]));
				if (a == null)
					r["R"] = NODBENTRY;
				else if (a.Password != (S(p["password"]) ?? string.Empty))
					r["R"] = LOGINWRONGCRED;
				else
					return Login(a, r);
				return null;
			case 211:
				a = ByName(S(p["nickname"]));
				if (a == null)
					r["R"] = NODBENTRY;
				else
					r["account_email"] = a.Email = S(p["email"]) ?? string.Empty;
				return null;
			}
			a = BySession(p, cookie);
			if (code == 4 && (a == null || a.Name != S(p["nickname"])))
				r["R"] = NODBENTRY;
			else if (code == 3 && a != null)
				a.Session = null;
			else if (code == 802)
				r["server_time"] = Now();
			return null;
		}

		string Login(Account a, JsonObject r)
		{
			a.Session = System.Guid.NewGuid().ToString("N");
			r["sessiontoken"] = a.Session;
			r["appserver"] = BaseUrl + "/appserver.php";
			r["server_time"] = Now();
			return a.Session;
		}

		/// <summary>The account of the "session" field, or of the PHPSESSID cookie when the body has none.</summary>
		Account BySession(JsonObject p, string cookie)
		{
			string s = S(p["session"]);
			if (string.IsNullOrEmpty(s))
				s = cookie;
			return string.IsNullOrEmpty(s) ? null : Accounts.Find(x => x.Session == s);
		}

		Account ByName(string name)
		{
			return string.IsNullOrEmpty(name) ? null : Accounts.Find(x => x.Name == name);
		}

		Account NewAccount(string uid, string name)
		{
			Account a = new Account { Uid = uid, Name = name, Guid = System.Guid.NewGuid().ToString() };
			a.Code = a.Guid.Substring(0, 8).ToUpperInvariant();
			Defaults(a);
			Accounts.Add(a);
			return a;
		}

		/// <summary>
		/// A new account, taken from the client's own starting values: stage 1 (StageID.Act1_1, where Main.Start
		/// begins the tutorial), no dungeon yet (DungeonID.Start = -1; the client refuses 0), PlayerData.CheckInitHaveSlot's
		/// 30 keys and 10000 gold, the five party slots and five work parties (PartyDB, Save_PartyWork_NET), the
		/// milestone counts Achievements_LoadPass reads, one building level a stage (84 stages, 7 special buildings),
		/// elo 900 (PlayerData.elo), no last exam unit (-1). Its first inventory (21) holds two Destruction books (2001) as the
		/// game makes one on easy (BattleMain.CreateCapturePowerSkill: star 0, level 1; ItemUI's slot 5 and durability 100):
		/// the equipment tutorial (Event_90) has a book pressed and equipped at steps 6-7 and upgraded with the second at
		/// steps 12-13, and nothing in the client gives an item before it.
		/// </summary>
		void Defaults(Account a)
		{
			JsonObject f = a.F = new JsonObject();
			f["currentStageidx"] = 1;
			f["currentDungeonidx"] = -1;
			f["key"] = 30;
			f["gold"] = 10000;
			f["InventorySlotCount"] = 1;
			f["InventoryHaveCount"] = 2;
			foreach (string k in "ID:2001 Index:5 Star:0 Durability:100 Level:1".Split(' '))
				f["InventoryHave" + k.Split(':')[0]] = Rep(int.Parse(k.Split(':')[1]), 2);
			f["PartyslotCount"] = 5;
			foreach (string k in "PartyslotStat party_guardian WorkData_State WorkData_AVG_Level WorkData_AVG_Diligence WorkData_AVG_Intelligence WorkData_AVG_Physical WorkData_AVG_Courage WorkData_AVG_Worklevel WorkData_AVG_Seconds traning adventure study submission1 submission2 submission3".Split(' '))
				f[k] = Rep(0, 5);
			foreach (string k in "PartyslotCanUse PartyslotbMain party_lock".Split(' '))
				f[k] = Rep(false, 5);
			f["party_lock"][0] = true;	// bought party slots (Main.CheckPartySlotLock): the first is the player's from the start
			f["party_name"] = Rep(string.Empty, 5);
			f["party_talk"] = Rep(string.Empty, 5);
			f["WholeIdxs"] = new JsonArray(new JsonArray(), new JsonArray(), new JsonArray(), new JsonArray(), new JsonArray());
			foreach (string k in Achievements.Split(' '))
			{
				string[] nm = k.Split(':');
				f[nm[0] + "_value"] = 0;
				f[nm[0] + "_isrewards"] = Rep(false, nm.Length > 1 ? int.Parse(nm[1]) : 5);
			}
			f["Achievement_Count"] = Achievements.Split(' ').Length;
			f["buildinglevel"] = Rep(1, 84);
			f["buildtime"] = Rep(0, 84);
			f["harvesttime"] = Rep(0, 7);
			f["recovertime"] = Rep(0, 85);
			f["GuardianEXP"] = Rep(0, 14);	// one a GuardianID (misswhite ... mimicker), read by index (PlayerData.GetPlayerParty)
			f["elo"] = 900;
			f["highElo"] = 900;
			f["wholeidx"] = -1;
			f["lastReal_date"] = a.Created.ToString("yyyyMMdd");
		}

		const string Achievements = "Warmonger HeadHunter DungeonMaster MixMaster MasterOfSuppression GodOfExam MostFailure BookWorm PracticeBug Adventurer SpendThrift TopCEO Champion Warlord:4 Challenger EliteKnightage UniqueKnightage ExpertKnightage:4 CompleteKnightage WitchHunter EssenceAddictive BadBoss Slaughter Moneybag Diversity:10 Diplomatic:4 Goodjoe HireToWin ManOfAction MasterSoldier MasterSwordsman MasterDefender MasterMage MasterKnight MasterArcher MasterGoliath MasterSpearman MasterElementalist MasterRogue";

		/// <summary>Requests that only save: every field but the bookkeeping ones is kept on the account.</summary>
		static readonly HashSet<int> Saves = new HashSet<int> { 14, 16, 18, 20, 22, 24, 26, 30, 32, 34, 36, 38, 42, 44, 46, 48, 52, 54, 56, 70, 166, 217 };

		/// <summary>
		/// Loads answered from the account: "reply=stored" where the names differ; a trailing [] marks a list,
		/// $ a string, ? a bool (the value used while nothing is stored).
		/// </summary>
		static readonly Dictionary<int, string> Loads = new Dictionary<int, string>
		{
			{ 5, "B=currentStageidx C=currentDungeonidx" },
			{ 7, "B=WholeUnitIdx" },
			{ 9, "B=key" }, { 10, "B=key" }, { 11, "B=key" }, { 12, "B=key" }, { 187, "B=key" },
			{ 13, "Keytime_Seconds=KeyTime_Seconds" },
			{ 15, "initHaveSlot" },
			{ 17, Slots("readyslot") },
			{ 19, Slots("haveslot") },
			{ 21, "InventoryHaveCount InventorySlotCount InventoryHaveID[] InventoryHaveIndex[] InventoryHaveStar[] InventoryHaveDurability[] InventoryHaveLevel[]" },
			{ 23, "InventoryCount InventoryID[] InventoryIndex[] InventoryStar[] InventoryDurability[]" },
			{ 25, "PartyslotCount PartyslotStat[] PartyslotCanUse[] PartyslotbMain[] party_name[] party_talk[] party_guardian[] party_lock[]" },
			{ 27, "current_essence guard_time" },
			{ 29, "Tutorial_doneIdx[] TaxTutorialDone TeamMateTutorialDone SalaryTutorialDone StoreTutorialDone TraningTutorialDone LeagueTutorialDone MachineTutorialDone Act1DungeonTutorialDone BanditTutorialDone StudyTutorialDone ExplorTutorialDone FriendTutorialDone SummonTutorialDone Guardian_1_TutorialDone Guardian_2_TutorialDone Guardian_3_TutorialDone Guardian_4_TutorialDone Guardian_5_TutorialDone Guardian_6_TutorialDone Guardian_7_TutorialDone Guardian_8_TutorialDone" },
			{ 31, "Stack_TutorialNotice[]" },
			{ 33, "Stack_ExamNotice_Count Stack_ExamNotice_WholeIdx[] Stack_ExamNotice_UnitID[] Stack_ExamNotice_Seconds[]" },
			{ 35, "Stack_WorkDoneNotice_Count Stack_WorkDoneNotice_worklev[] Stack_WorkDoneNotice_partyidx[] Stack_WorkDoneNotice_paryState[] Stack_WorkDoneNotice_coolratio[]" },
			{ 39, "gold today_tax_addgold today_etc_addgold today_salary_subgold today_etc_subgold cash" },
			{ 40, "gold" }, { 370, "gold" }, { 170, "cash" },
			{ 41, "WorkData_State[] WorkData_AVG_Level[] WorkData_AVG_Diligence[] WorkData_AVG_Intelligence[] WorkData_AVG_Physical[] WorkData_AVG_Courage[] WorkData_AVG_Worklevel[] WorkData_AVG_Seconds[] WholeIdxs[]" },
			{ 43, "unitComaData_Count DayChance_unitComaDatas_searchPlaceID DayChance_unitComaDatas_rarity unitComaData_searchPlaceID[] unitComaData_rarity[]" },
			{ 45, "Daytime_Seconds" },
			{ 47, "InvasionStage_Count InvasionStage_ID[] InvasionStage_AttackName[] InvasionStage_seconds[] InvasionStage_deltaseconds[] InvasionStage_PartyGuardianID[] InvasionStage_PartyGuardianLev[] InvasionStage_LeagueItemCount[] InvasionStage_LeagueItemID[] InvasionStage_LeagueItemLev[] InvasionStage_partyCount[] InvasionStage_party_ID[] InvasionStage_party_rarity[] InvasionStage_party_name[] InvasionStage_party_lev[] InvasionStage_party_idx[] InvasionStage_party_vital[] InvasionStage_party_vital_add[] InvasionStage_party_atk[] InvasionStage_party_atk_add[] InvasionStage_party_def[] InvasionStage_party_def_add[] InvasionStage_party_itemCount InvasionStage_party_item_id[] InvasionStage_party_item_star[] InvasionStage_party_item_idx[] StageCount StageCurrentHP[] RestoreStage_Count RestoreStage_ID[] RestoreStage_restore_seconds[] RestoreStage_deltaseconds[] AutoRestoreStage_Count AutoRestoreStage_ID[] AutoRestoreStage_seconds[]" },
			{ 51, "lev1_treasuremap lev2_treasuremap lev3_treasuremap lev4_treasuremap lev5_treasuremap" },
			{ 53, AchievementSpec() },
			{ 55, "Guardian_EXP=GuardianEXP[]" },
			{ 69, "Bandittime_Where Bandittime_Seconds Bandit_Outbreak?" },
			{ 165, "CollectTax_Time CollectTax_Gold" },
			{ 169, "moreTax=league1 OrderCloak=league2 OrderSwords=league3 OrderNecklace=league4 MoreKey=league5 itemCount=leagueCount" },
			{ 191, "bigtalismanCount KnightSupportCount HeroSupportCount" },
			{ 204, "bigtalismanCount" },
			{ 218, "wholeidx" },
			{ 360, "honor_point=honor" },
			{ 371, "traning[] adventure[] study[] submission1[] submission2[] submission3[]" },
			{ 373, "recovertime[]" },
			{ 393, "buildinglevel[] buildtime[] harvesttime[]" },
			{ 410, "starpiginfo[]" },
			{ 423, "event0[] event1[] event2[]" },
		};

		/// <summary>Codes whose reply needs a server table the client does not carry: answered "no record", which the client skips.</summary>
		static readonly HashSet<int> NoData = new HashSet<int> { 198, 209, 231, 395, 401 };

		static string Slots(string s)
		{
			return s + "Count " + s + "Wholeidx[] " + s + "[] " + s + "rarity[] " + s + "lev[] " + s + "exp[] " + s + "name[] " + s + "VITAL[] " + s + "ATK[] " + s + "DEF[] "
				+ s + "Diligence[] " + s + "Intelligence[] " + s + "Physical[] " + s + "Courage[] " + s + "AddPoint[] " + s + "HP_ADD[] " + s + "ATK_ADD[] " + s + "DEF_ADD[] " + s + "Exam_ADD[] " + s + "idx[]";
		}

		static string AchievementSpec()
		{
			StringBuilder b = new StringBuilder("Achievement_Count");
			foreach (string k in Achievements.Split(' '))
				b.Append(' ').Append(k.Split(':')[0]).Append("_value ").Append(k.Split(':')[0]).Append("_isrewards[]");
			return b.ToString();
		}

		static readonly HashSet<string> Meta = new HashSet<string> { "req", "session", "version", "message_timestamp", "name" };

		static void Store(Account a, JsonObject p)
		{
			foreach (KeyValuePair<string, JsonNode> kv in p)
				if (!Meta.Contains(kv.Key))
					a.F[kv.Key] = kv.Value == null ? null : kv.Value.DeepClone();
		}

		static void Fill(JsonObject r, JsonObject f, string spec)
		{
			foreach (string token in spec.Split(' '))
			{
				string t = token.TrimEnd('[', ']', '$', '?');
				string[] names = t.Split('=');
				JsonNode v = f[names[names.Length - 1]];
				if (v != null)
					r[names[0]] = v.DeepClone();
				else if (token.EndsWith("[]"))
					r[names[0]] = new JsonArray();
				else if (token.EndsWith("$"))
					r[names[0]] = string.Empty;
				else if (token.EndsWith("?"))
					r[names[0]] = false;
				else
					r[names[0]] = 0;
			}
		}

		// ---- small helpers on JSON values ----
		static double D(JsonNode n)
		{
			if (n == null)
				return 0;
			double d;
			switch (n.GetValueKind())
			{
			case JsonValueKind.Number: return double.Parse(n.ToJsonString(), CultureInfo.InvariantCulture);
			case JsonValueKind.String: return double.TryParse(n.GetValue<string>(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
			case JsonValueKind.True: return 1;
			}
			return 0;
		}

		static int I(JsonNode n)
		{
			return (int)D(n);
		}

		static string S(JsonNode n)
		{
			return n != null && n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n == null ? null : n.ToJsonString();
		}

		static JsonArray Rep(JsonNode v, int count)
		{
			JsonArray a = new JsonArray();
			for (int i = 0; i < count; i++)
				a.Add(v == null ? null : v.DeepClone());
			return a;
		}

		static JsonArray Arr(JsonNode n)
		{
			return n as JsonArray ?? new JsonArray();
		}

		static long Now()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>The server's clock for its days and time windows (a test may set another).</summary>
		public static Func<DateTime> Clock = () => DateTime.Now;

		static string Today()
		{
			return Clock().ToString("yyyyMMdd");
		}

		/// <summary>Day-bound counters start again on a new calendar day.</summary>
		static void NewDay(Account a)
		{
			if (a.Day == Today())
				return;
			a.Day = Today();
			a.SummonedToday.Clear();
			a.GiftedToday.Clear();
			a.OpenedToday = a.SummonsToday = 0;
			a.F["dailyWins"] = 0;
		}
	}
}
