// Stand-in for the game server (account, app and billing addresses): the requests of league, ranks, leaderboards, challenge mode (jobs 18-22).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>The league refresh ticket (store item 100, as WebRequestStoreBuyLeagueTicket names it): its price in rubies.</summary>
		const int LeagueTicketId = 100, LeagueTicketPrice = 10;

		/// <summary>Challenge mode: one free run a day, more bought with rubies (StoreItemID.ChallengeCash), ten points a win.</summary>
		const int FreeChallenges = 1, ChallengePrice = 10, ChallengeWinPoints = 10;

		/// <summary>A league win's gold: the game's table (PvPDB's win_reward in the host's table, the +4000 PVPStart shows).</summary>
		const int LeagueWinGold = 4000;

		/// <summary>The hall of fame: each tier's top player at each season's end, a record [tier, name, rating, wins, losses, stage].</summary>
		readonly List<JsonArray> hall = new List<JsonArray>();

		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool League(int code, JsonObject p, JsonObject r, Account a)
		{
			JsonObject f = a.F;
			switch (code)
			{
			case 220:	// the refresh ticket's price
				Product(r, LeagueTicketId, LeagueTicketPrice);
				return true;
			case 221:	// the ticket bought: rubies paid and a new list of opponents
				if (I(p["storeitemid"]) != LeagueTicketId || I(f["cash"]) < LeagueTicketPrice)
				{
					r["R"] = NOTENOUGHCASH;
					return true;
				}
				f["cash"] = I(f["cash"]) - LeagueTicketPrice;
				r["newCash"] = I(f["cash"]);
				PlayerList(r, a, true);
				return true;
			case 302:	// the price of one more challenge run
				Product(r, I(p["storeitemid"]), ChallengePrice);
				return true;
			case 303:	// one more challenge run, bought
				if (I(f["cash"]) < ChallengePrice)
				{
					r["R"] = NOTENOUGHCASH;
					return true;
				}
				f["cash"] = I(f["cash"]) - ChallengePrice;
				Challenges(f)["bought"] = I(Challenges(f)["bought"]) + 1;
				r["newCash"] = I(f["cash"]);
				return true;
			case 350:
			case 352:	// the challengers: other players with a party, by challenge points; none once today's runs are used
			{
				JsonObject c = Challenges(f);
				bool left = I(c["runs"]) < FreeChallenges + I(c["bought"]) || I(f["challengeStreak"]) > 0;
				List<Account> rows = left ? Accounts.Where(x => x != a && Arr(x.F["readyslot"]).Count > 0).OrderByDescending(x => I(x.F["challengePoints"])).Take(Math.Max(1, I(p["iCount"]))).ToList() : new List<Account>();
				r["challengerList"] = new JsonObject { ["rows"] = new JsonArray(rows.Select((x, i) => (JsonNode)new JsonObject { ["value"] = new JsonArray(i + 1, x.Name, I(x.F["challengePoints"])) }).ToArray()) };
				return true;
			}
			case 353:	// a challenge run started (a streak goes on in the same run)
				if (I(f["challengeStreak"]) == 0)
					Challenges(f)["runs"] = I(Challenges(f)["runs"]) + 1;
				r["servertime"] = Now();
				return true;
			case 235:	// the hall of fame: a row a player who topped a tier at a season's end (most seasons first), a record each such season
				r["list"] = new JsonArray(hall.GroupBy(x => S(x[1])).OrderByDescending(g => g.Count()).Select(g => (JsonNode)new JsonArray(g.Select(x => x.DeepClone()).ToArray())).ToArray());
				return true;
			case 351:	// a challenge result (WinPage sends 0 for a win, LosePage 1 for a loss): the streak, points and record
			{
				bool won = I(p["result"]) == 0;
				f["challengeStreak"] = won ? I(f["challengeStreak"]) + 1 : 0;
				f["challengePoints"] = I(f["challengePoints"]) + (won ? ChallengeWinPoints : 0);
				f["challengeRecord"] = Math.Max(I(f["challengeRecord"]), I(f["challengeStreak"]));
				r["rewordcount"] = won ? ChallengeWinPoints : 0;
				r["winpoint"] = I(f["challengePoints"]);
				r["wincount"] = I(f["challengeStreak"]);
				r["maxwincount"] = I(f["challengeRecord"]);
				return true;
			}
			}
			return false;
		}

		/// <summary>The league tier (LeagueTier.tier_1 ... tier_7) by rating: tier 1 below 1000, one more every hundred points.</summary>
		static readonly int[] TierElo = { 0, 1000, 1100, 1200, 1300, 1400, 1500 };

		static int Tier(Account a)
		{
			return TierElo.Count(e => D(a.F["elo"]) >= e);
		}

		/// <summary>
		/// The console's "season": the league season ends. Each tier's top player goes into the hall of fame, and each account
		/// is given its reward [tier - 1, grade, honour] for its next load (LeagueAccounts' grades by the place in the tier: 4 the
		/// top, 3 the top ten, 2 the top 10%, 1 the top 20%, 0 the rest; CONSTANT.HONOR_POINT's honour for the grade and tier).
		/// </summary>
		int EndSeason()
		{
			lock (gate)
			{
				foreach (IGrouping<int, Account> tier in Accounts.OrderByDescending(x => D(x.F["elo"])).GroupBy(Tier).OrderByDescending(g => g.Key))
				{
					List<Account> rows = tier.ToList();
					for (int i = 0; i < rows.Count; i++)
					{
						int grade = i == 0 ? 4 : i < 10 ? 3 : i < rows.Count / 10 ? 2 : i < rows.Count / 5 ? 1 : 0;
						rows[i].F["seasonReward"] = new JsonArray(tier.Key - 1, grade, 100 + 50 * grade + 200 * (tier.Key - 1));
					}
					JsonObject f = rows[0].F;
					hall.Add(new JsonArray(tier.Key, rows[0].Name, D(f["elo"]), I(f["wins"]), I(f["loses"]), I(f["currentStageidx"])));
				}
				return Accounts.Count;
			}
		}

		/// <summary>The reward of the season last ended (37's lastLeagueReward), handed over once: its honour is added then.</summary>
		static JsonArray SeasonReward(JsonObject f)
		{
			JsonArray reward = f["seasonReward"] as JsonArray ?? new JsonArray();
			f.Remove("seasonReward");
			f["honor"] = I(f["honor"]) + I(reward.ElementAtOrDefault(2));
			return reward;
		}

		/// <summary>Today's challenge runs and runs bought, started again each day.</summary>
		static JsonObject Challenges(JsonObject f)
		{
			if (!(f["challenges"] is JsonObject) || S(f["challenges"]["day"]) != Today())
				f["challenges"] = new JsonObject { ["day"] = Today(), ["runs"] = 0, ["bought"] = 0 };
			return (JsonObject)f["challenges"];
		}

		/// <summary>A store reply of one product bought with rubies (Buytype.CashItem), in the store's parallel lists.</summary>
		static void Product(JsonObject r, int id, int price)
		{
			r["ProductIDs"] = new JsonArray(id);
			r["ProductPrices"] = new JsonArray(price);
			r["ProductCharges"] = new JsonArray(1);
			r["ProductAddCharges"] = new JsonArray(0);
			r["ProductBuyTypes"] = new JsonArray(2);
			r["ProductbSales"] = new JsonArray(0);
		}
	}
}
