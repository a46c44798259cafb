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
			}
			return false;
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
