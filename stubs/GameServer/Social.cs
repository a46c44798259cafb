// Stand-in for the game server (account, app and billing addresses): league, friends and gifts between the accounts it holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// Answers social requests chosen by a numeric code. Each handler reads its parameters from
		/// p, writes its results into r and changes list fields on the caller a or on another
		/// account found by name, and the method returns false for any code it does not handle.
		/// Friend, invite and gift lists hold account names, and the list replies resolve them
		/// through ByName, dropping any name that has no account. Players builds parallel arrays
		/// from each account's Leader, the unit with the highest level across its ready and owned
		/// slots. The methods after it write league records, Elo results, ranks, rating-ordered
		/// lists and an opponent's main party into r.
		/// </summary>
		bool Social(int code, JsonObject p, JsonObject r, Account a)
		{
			Account o = ByName(S(p["name"]) ?? S(p["friendName"]));
			switch (code)
			{
			case 62:	// friends, the page asked for
			{
				List<string> friends = Page(a.Friends, p);
				Players(r, a, friends.Select(ByName).Where(x => x != null), "friendNames", null, "friendHighUnitIDs", "friendHighUnitLvls");
				r["friendWins"] = Each(friends, x => I(x.F["wins"]));
				r["friendLoses"] = Each(friends, x => I(x.F["loses"]));
				r["friendTiers"] = Each(friends, x => Tier(x));
				r["friendRanks"] = Each(friends, x => Rank(x));
				r["friendLastLogins"] = Each(friends, x => LastLogin(x));
				r["friendCanSendGift"] = Each(friends, x => !a.GiftedToday.Contains(x.Name));
				r["friendCanSummon"] = Each(friends, x => !a.SummonedToday.Contains(x.Name));
				return true;
			}
			case 63:	// search by name
				if (o == null || o == a)
				{
					r["R"] = NOPLAYERBYNAME;
					return true;
				}
				r["name"] = o.Name;
				r["wins"] = I(o.F["wins"]);
				r["loses"] = I(o.F["loses"]);
				r["unitID"] = I(Leader(o)["id"]);
				r["unitLvl"] = I(Leader(o)["lev"]);
				r["myFriend"] = a.Friends.Contains(o.Name);
				return true;
			case 64:	// invite
			case 79:	// may this player be invited?
			{
				bool can = o != null && o != a && !a.Friends.Contains(o.Name) && !o.Invites.Contains(a.Name);
				if (code == 79)
					r["R"] = can ? TRUE : FALSE;
				else if (!can)
					r["R"] = NORECORD;
				else
					o.Invites.Add(a.Name);
				return true;
			}
			case 65:	// invitations received, the page asked for
			{
				List<string> invites = Page(a.Invites, p);
				Players(r, a, invites.Select(ByName).Where(x => x != null), "names", null, "unitIDs", "unitLvls");
				r["friendscount"] = Each(invites, x => x.Friends.Count);
				return true;
			}
			case 66:
			case 67:	// accept / reject an invitation
				if (o == null || !a.Invites.Remove(o.Name))
					r["R"] = NORECORD;
				else if (code == 66 && !a.Friends.Contains(o.Name))
				{
					a.Friends.Add(o.Name);
					o.Friends.Add(a.Name);
				}
				return true;
			case 68:	// unfriend
				if (o == null || !a.Friends.Remove(o.Name))
					r["R"] = NORECORD;
				else
					o.Friends.Remove(a.Name);
				return true;
			case 72:	// a gift to a friend, once a day each; a friend holds at most ten unopened
				r["name"] = S(p["name"]);
				if (o == null || !a.Friends.Contains(o.Name) || a.GiftedToday.Contains(o.Name) || o.Gifts.Count >= 10)
					r["R"] = RECV10GIFTS;
				else
				{
					o.Gifts.Add(a.Name);
					a.GiftedToday.Add(o.Name);
				}
				return true;
			case 73:	// gifts received, the page asked for
				Players(r, a, Page(a.Gifts, p).Select(ByName).Where(x => x != null), "names", null, "unitIDs", "unitLvls");
				return true;
			case 74:
			case 75:	// open one gift (by sender) or all of them; ten a day
			{
				int count = code == 75 ? Math.Min(a.Gifts.Count, 10 - a.OpenedToday) : o != null && a.Gifts.Contains(o.Name) && a.OpenedToday < 10 ? 1 : 0;
				if (count <= 0)
				{
					r["R"] = code == 75 && a.Gifts.Count == 0 ? NOGIFTS : NORECORD;
					return true;
				}
				if (code == 74)
					a.Gifts.Remove(o.Name);
				else
					a.Gifts.RemoveRange(0, count);
				a.OpenedToday += count;
				r["count"] = count;
				r["openTenGift"] = a.OpenedToday >= 10;
				r["leftGiftRecNum"] = 10 - a.OpenedToday;
				return true;
			}
			case 76:
			case 210:	// two players who are not friends yet, to summon or to invite
			{
				List<Account> others = Accounts.Where(x => x != a && !a.Friends.Contains(x.Name)).Take(2).ToList();
				if (code == 210 && others.Count == 0)
					r["R"] = NODBENTRY;
				Players(r, a, others, "names", null, "unitIDs", "unitLvls", true);
				return true;
			}
			case 77:	// friends to summon into a battle
				Players(r, a, a.Friends.Select(ByName).Where(x => x != null), "friendNames", "unitNames", "unitIDs", "unitLvls", true);
				r["bCanSummon"] = Each(a.Friends, x => !a.SummonedToday.Contains(x.Name));
				return true;
			case 80:
				r["R"] = a.Invites.Count > 0 ? TRUE : FALSE;
				return true;
			case 81:
				r["R"] = a.Gifts.Count > 0 ? TRUE : FALSE;
				return true;
			case 161:
				r["count"] = a.Friends.Count;
				return true;
			case 173:	// the player's own invite code and how many used it
				r["code"] = a.Code;
				r["count"] = a.Redeems;
				return true;
			case 174:	// another player's invite code, once
			{
				Account owner = Accounts.Find(x => x.Code == (S(p["code"]) ?? string.Empty).Trim().ToUpperInvariant());
				if (owner == null || owner == a)
					r["R"] = FALSE;
				else if (a.Redeemed)
					r["R"] = ALREADYUSECODE;
				else
				{
					a.Redeemed = true;
					owner.Redeems++;
				}
				return true;
			}
			}
			return false;
		}

		/// <summary>The league record of the player (MyPVPData and MyPVPWINData).</summary>
		void PvpData(JsonObject r, Account a)
		{
			JsonObject f = a.F;
			int wins = I(f["wins"]), loses = I(f["loses"]);
			r["name"] = a.Name;
			r["gamesPlayed"] = wins + loses;
			r["wins"] = wins;
			r["loses"] = loses;
			r["winRatio"] = wins + loses == 0 ? 0 : (double)wins / (wins + loses);
			r["eloRating"] = D(f["elo"]);
			r["highRating"] = D(f["highElo"]);
			r["rank"] = Rank(a);
			r["tier"] = Tier(a);
			r["lastLoginTier"] = I(f["lastLoginTier"]);
			r["lastTier"] = Tier(a);
			r["title"] = 0;
			r["dailyWins"] = I(f["dailyWins"]);
			r["winStreak"] = I(f["winStreak"]);
		}

		/// <summary>A league result (1 = win); the rating moves by the Elo rule, K = 32, against the opponent's rating.</summary>
		void PvpResult(JsonObject r, Account a, int result, string opp)
		{
			JsonObject f = a.F;
			Account o = ByName(opp);
			double me = D(f["elo"]), them = o != null ? D(o.F["elo"]) : me;
			double elo = Math.Round(me + 32 * ((result == 1 ? 1 : 0) - 1 / (1 + Math.Pow(10, (them - me) / 400))), 1);
			f["elo"] = elo;
			f["highElo"] = Math.Max(elo, D(f["highElo"]));
			f[result == 1 ? "wins" : "loses"] = I(f[result == 1 ? "wins" : "loses"]) + 1;
			f["winStreak"] = result == 1 ? I(f["winStreak"]) + 1 : 0;
			f["dailyWins"] = I(f["dailyWins"]) + (result == 1 ? 1 : 0);
			f["pvpRewardDue"] = result == 1 ? 1 : 0;
			r["oppName"] = opp;
			r["result"] = result;
		}

		int Rank(Account a)
		{
			return 1 + Accounts.Count(x => D(x.F["elo"]) > D(a.F["elo"]));
		}

		static int LastLogin(Account a)
		{
			double s = Now() - D(a.F["lastSeen"]);
			return s < 60 ? 1 : s < 3600 ? 2 : s < 86400 ? 3 : s < 30 * 86400 ? 4 : 5;	// ELastLogin
		}

		static int MainParty(Account a)
		{
			return Math.Max(0, Arr(a.F["PartyslotbMain"]).ToList().FindIndex(x => x != null && x.GetValueKind() == JsonValueKind.True));
		}

		/// <summary>The positions in the ready slots of the units in the player's main party.</summary>
		static List<int> MainUnits(Account a)
		{
			JsonArray party = Arr(a.F["readyslotidx"]), ids = Arr(a.F["readyslot"]);
			List<int> all = Enumerable.Range(0, ids.Count).ToList();
			List<int> main = all.Where(i => i < party.Count && I(party[i]) == MainParty(a)).ToList();
			return main.Count > 0 ? main : all;
		}

		/// <summary>The player's highest unit: id, level, name, stats, and its items.</summary>
		static JsonObject Leader(Account a)
		{
			JsonObject f = a.F, u = new JsonObject { ["id"] = 0, ["lev"] = 0, ["name"] = string.Empty, ["vit"] = 0, ["atk"] = 0, ["def"] = 0, ["whole"] = -1 };
			foreach (string s in new[] { "readyslot", "haveslot" })
				for (int i = 0; i < Arr(f[s]).Count; i++)
					if (I(Arr(f[s + "lev"]).ElementAtOrDefault(i)) > I(u["lev"]) || I(u["id"]) == 0)
					{
						u["id"] = I(Arr(f[s])[i]);
						u["lev"] = I(Arr(f[s + "lev"]).ElementAtOrDefault(i));
						u["name"] = S(Arr(f[s + "name"]).ElementAtOrDefault(i)) ?? string.Empty;
						u["vit"] = I(Arr(f[s + "VITAL"]).ElementAtOrDefault(i));
						u["atk"] = I(Arr(f[s + "ATK"]).ElementAtOrDefault(i));
						u["def"] = I(Arr(f[s + "DEF"]).ElementAtOrDefault(i));
						u["whole"] = I(Arr(f[s + "Wholeidx"]).ElementAtOrDefault(i));
					}
			return u;
		}

		/// <summary>The rows a list request asks for: "count" of them from "index" (the lists ask one past a page, to know of a next one).</summary>
		static List<string> Page(List<string> names, JsonObject p)
		{
			return names.Skip(I(p["index"])).Take(I(p["count"])).ToList();
		}

		JsonArray Each(IEnumerable<string> names, Func<Account, JsonNode> value)
		{
			return new JsonArray(names.Select(ByName).Where(x => x != null).Select(value).ToArray());
		}

		int SummonLeft(Account a)
		{
			int others = Accounts.Count(x => x != a && !a.Friends.Contains(x.Name));
			return Math.Max(0, a.Friends.Count + Math.Min(2, others) - a.SummonsToday);
		}

		/// <summary>An opponent's main party as a league, invasion or leader battle needs it.</summary>
		void Opponent(JsonObject r, Account o)
		{
			if (o == null)
			{
				r["R"] = NORECORD;
				return;
			}
			JsonObject f = o.F;
			List<int> units = MainUnits(o);
			int party = MainParty(o), guardian = I(Arr(f["party_guardian"]).ElementAtOrDefault(party));
			r["oppName"] = o.Name;
			r["oppPartyName"] = S(Arr(f["party_name"]).ElementAtOrDefault(party)) ?? string.Empty;
			r["oppPartyTalk"] = S(Arr(f["party_talk"]).ElementAtOrDefault(party)) ?? string.Empty;
			r["guardianID"] = guardian;
			r["guardianEXP"] = D(Arr(f["GuardianEXP"]).ElementAtOrDefault(guardian));
			foreach (string k in "Wholeidx . lev name rarity=Rarity VITAL ATK DEF HP_ADD ATK_ADD DEF_ADD".Split(' '))
			{
				string[] n = k.Replace(".", string.Empty).Split('=');	// "." is the unit id list itself
				JsonArray from = Arr(f["readyslot" + n[0]]);
				r["readyslot" + n[n.Length - 1]] = new JsonArray(units.Select(i => from.ElementAtOrDefault(i) == null ? (JsonNode)0 : from[i].DeepClone()).ToArray());
			}
			r["leagueItems"] = new JsonArray(Enumerable.Range(1, 5).Select(i => (JsonNode)I(f["league" + i])).ToArray());
		}

		/// <summary>League opponents (213) or invaders (214, only players with a party to send): the other players nearest in rating.</summary>
		void PlayerList(JsonObject r, Account a, bool pvp)
		{
			List<Account> list = Accounts.Where(x => x != a && (pvp || Arr(x.F["readyslot"]).Count > 0)).OrderBy(x => Math.Abs(D(x.F["elo"]) - D(a.F["elo"]))).Take(10).ToList();
			string pre = pvp ? "pvp" : "invasion";
			r[pvp ? "pvpsCount" : "invasionCount"] = list.Count;
			r[pre + "Names"] = new JsonArray(list.Select(x => (JsonNode)x.Name).ToArray());
			r[pre + "Units"] = new JsonArray(list.Select(x => (JsonNode)I(Leader(x)["id"])).ToArray());
			r[pre + "Levs"] = new JsonArray(list.Select(x => (JsonNode)I(Leader(x)["lev"])).ToArray());
			if (!pvp)
			{
				r["invasionTalks"] = new JsonArray(list.Select(x => (JsonNode)(S(Arr(x.F["party_talk"]).ElementAtOrDefault(MainParty(x))) ?? string.Empty)).ToArray());
				return;
			}
			r["pvpElos"] = new JsonArray(list.Select(x => (JsonNode)D(x.F["elo"])).ToArray());
			r["pvpRank"] = new JsonArray(list.Select(x => (JsonNode)Rank(x)).ToArray());
			r["pvpWins"] = new JsonArray(list.Select(x => (JsonNode)I(x.F["wins"])).ToArray());
			r["pvpLose"] = new JsonArray(list.Select(x => (JsonNode)I(x.F["loses"])).ToArray());
		}

		/// <summary>The ranking rows above and below the player (ten each way).</summary>
		void AroundMe(JsonObject r, Account a)
		{
			List<Account> all = Accounts.OrderByDescending(x => D(x.F["elo"])).ToList();
			int me = all.IndexOf(a);
			foreach (string side in new[] { "above", "below" })
			{
				List<Account> part = side == "above" ? all.Skip(Math.Max(0, me - 10)).Take(me - Math.Max(0, me - 10)).ToList() : all.Skip(me + 1).Take(10).ToList();
				r[side + "Names"] = new JsonArray(part.Select(x => (JsonNode)x.Name).ToArray());
				r[side + "Tiers"] = new JsonArray(part.Select(x => (JsonNode)Tier(x)).ToArray());
				r[side + "Ranks"] = new JsonArray(part.Select(x => (JsonNode)Rank(x)).ToArray());
				r[side + "UnitIDs"] = new JsonArray(part.Select(x => (JsonNode)I(Leader(x)["id"])).ToArray());
				r[side + "Levels"] = new JsonArray(part.Select(x => (JsonNode)I(Leader(x)["lev"])).ToArray());
			}
		}

		/// <summary>The player's server mailbox as parallel lists.</summary>
		static void ServerGifts(JsonObject r, Account a)
		{
			string[] keys = { "indexes=index", "why_IDs=why_ID", "what_IDs=what_ID", "itemIDs=itemID", "itemStars=itemStar", "CharIDs=charID", "CharRaritys=rarity", "Amounts=Amount" };
			foreach (string k in keys)
				r[k.Split('=')[0]] = new JsonArray(a.ServerGifts.Select(g => (JsonNode)I(g[k.Split('=')[1]])).ToArray());
		}

		/// <summary>Parallel lists about other players, by leader unit; with stats, their leader's stats and items too.</summary>
		void Players(JsonObject r, Account a, IEnumerable<Account> list, string names, string unitNames, string ids, string levels, bool stats = false)
		{
			List<JsonObject> leaders = list.Select(x => { JsonObject u = Leader(x); u["player"] = x.Name; u["inv"] = x.UnitInv.ContainsKey(I(u["whole"])) ? x.UnitInv[I(u["whole"])].DeepClone() : new JsonObject(); return u; }).ToList();
			r[names] = new JsonArray(leaders.Select(u => (JsonNode)S(u["player"])).ToArray());
			if (unitNames != null)
				r[unitNames] = new JsonArray(leaders.Select(u => (JsonNode)S(u["name"])).ToArray());
			r[ids] = new JsonArray(leaders.Select(u => (JsonNode)I(u["id"])).ToArray());
			r[levels] = new JsonArray(leaders.Select(u => (JsonNode)I(u["lev"])).ToArray());
			if (!stats)
				return;
			r["unitVIT"] = new JsonArray(leaders.Select(u => (JsonNode)I(u["vit"])).ToArray());
			r["unitATK"] = new JsonArray(leaders.Select(u => (JsonNode)I(u["atk"])).ToArray());
			r["unitDEF"] = new JsonArray(leaders.Select(u => (JsonNode)I(u["def"])).ToArray());
			r["unitInventoryID"] = new JsonArray(leaders.Select(u => (JsonNode)Arr(u["inv"]["InventoryID"]).DeepClone()).ToArray());
			r["unitInventoryIndex"] = new JsonArray(leaders.Select(u => (JsonNode)Arr(u["inv"]["InventoryIndex"]).DeepClone()).ToArray());
			r["unitInventoryStar"] = new JsonArray(leaders.Select(u => (JsonNode)Arr(u["inv"]["InventoryStar"]).DeepClone()).ToArray());
		}
	}
}
