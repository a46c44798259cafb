// Stand-in for the game server (account, app and billing addresses): the requests of machine, star pig, recruiting, guardians, inventory and item building, collection book (jobs 29-34).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>
		/// Recruiting, one row a SearchID (Normal, NormalMore, Rare, RareMore, Knight, Hero, HonorNormal, HonorMore): its
		/// price, the Buytype it is paid in (gold 1, rubies 2, knight coupons 7, hero coupons 8, honour 10), the account field
		/// that pays, and the chances of each Rarity (Common ... Legendary), which the client shows as the six star odds.
		/// </summary>
		static readonly (string field, int price, int buytype, string pays, double[] odds)[] Searches =
		{
			("NormalSearchPrice", 1000, 1, "gold", new[] { 1.0, 0, 0, 0, 0, 0 }),
			("NormalMoreSearchPrice", 3000, 1, "gold", new[] { 0.5, 0.4, 0.1, 0, 0, 0 }),
			("RareSearchPrice", 10, 2, "cash", new[] { 0, 0.6, 0.3, 0.1, 0, 0 }),
			("RareMoreSearchPrice", 30, 2, "cash", new[] { 0, 0.3, 0.5, 0.2, 0, 0 }),
			("KnightSearchPrice", 1, 7, "KnightSupportCount", new[] { 0, 0, 0.7, 0.3, 0, 0 }),
			("HeroSearchPrice", 1, 8, "HeroSupportCount", new[] { 0, 0, 0, 0.7, 0.3, 0 }),
			("HonorSearchPrice", 100, 10, "honor", new[] { 0.5, 0.4, 0.1, 0, 0, 0 }),
			("HonorMoreSearchPrice", 300, 10, "honor", new[] { 0, 0.3, 0.5, 0.2, 0, 0 }),
		};

		/// <summary>
		/// Each SearchPlaceID's classes (Kingdom ... Seaside) as the client's Confirm_Place shows them, in EUnitID numbers; a
		/// Common find becomes the class's militia on the client (CharactorUI), so a normal search finds only Common.
		/// </summary>
		static readonly int[][] PlaceClasses = { new[] { 1, 10, 20 }, new[] { 20, 50 }, new[] { 60, 30 }, new[] { 40, 60 }, new[] { 70, 10 }, new[] { 50, 80 }, new[] { 80, 1 } };

		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Machine(int code, JsonObject p, JsonObject r, Account a)
		{
			JsonObject f = a.F;
			switch (code)
			{
			case 203:	// the recruiting prices and odds, and what the player holds to pay with
				foreach (var s in Searches)
				{
					r[s.field] = s.price;
					r[s.field.Replace("Price", "Ratios")] = new JsonArray(s.odds.Select(x => (JsonNode)x).ToArray());
				}
				r["PlayercurrentKnightSupportCount"] = I(f["KnightSupportCount"]);
				r["PlayercurrentHeroSupportCount"] = I(f["HeroSupportCount"]);
				r["PlayerCurrentHonorPoint"] = I(f["honor"]);
				return true;
			case 179:	// a search run: a unit drawn from the place's pool at a rarity by the search's odds; none when it cannot be paid
			{
				int search = I(p["searchModeID"]);
				bool tutorial = p["istutorial"] != null && p["istutorial"].GetValueKind() == System.Text.Json.JsonValueKind.True;
				int place = I(p["searchPlaceid"]);
				int[] pool = place >= 1 && place <= PlaceClasses.Length ? PlaceClasses[place - 1] : new int[0];
				r["istutorial"] = tutorial;
				r["bUseChanceCard"] = false;
				if (search < 1 || search > Searches.Length || pool.Length == 0 || (!tutorial && I(f[Searches[search - 1].pays]) < Searches[search - 1].price))
				{
					r["buytype"] = 0;
					return true;
				}
				var row = Searches[search - 1];
				r["buytype"] = row.buytype;
				r["price"] = tutorial ? 0 : row.price;
				r["wholeIdx"] = I(f["WholeUnitIdx"]);
				r["unitID"] = pool[rnd.Next(pool.Length)];
				r["rarity"] = Math.Max(0, Draw(row.odds.Select(x => (float)x).ToArray()) - 1);
				r["level"] = 1;
				r["exp"] = 0;
				r["isReadySlot"] = false;
				f["searchDue"] = tutorial ? 0 : search;
				return true;
			}
			case 178:
			case 216:	// the drawn search paid (RandomSlotPack.OnBuy), once a run
			{
				int search = I(p["searchModeID"]);
				if (search < 1 || search != I(f["searchDue"]))
					r["R"] = NORECORD;
				else
				{
					f[Searches[search - 1].pays] = I(f[Searches[search - 1].pays]) - Searches[search - 1].price;
					f["searchDue"] = 0;
				}
				return true;
			}
			case 410:	// the acts' star pigs [alive, stars]: one lives in each act the player has reached, with the stars it was given (411), until used (412)
			{
				JsonArray pigs = List(f, "starpiginfo");
				int acts = Math.Min(7, (Math.Max(1, I(f["currentStageidx"])) - 1) / 12 + 1);
				while (pigs.Count < acts)
					pigs.Add(new JsonArray(1, 0));
				r["starpiginfo"] = pigs.DeepClone();
				return true;
			}
			case 175:	// the unit the client made of the draw, kept as the account's last find
				f["lastSearch"] = new JsonObject { ["place"] = I(p["kingdom"]), ["buytype"] = I(p["buytype"]), ["price"] = I(p["price"]), ["unitID"] = I(p["unitID"]), ["rarity"] = I(p["rarity"]) };
				return true;
			}
			return false;
		}
	}
}
