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
