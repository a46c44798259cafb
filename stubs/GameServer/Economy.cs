// Stand-in for the game server (account, app and billing addresses): the requests of store, honour store, coupons, tax, day timer, keys, achievements, daily reward, chance card, gifts, time events (jobs 35-45).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Economy(int code, JsonObject p, JsonObject r, Account a)
		{
			JsonObject f = a.F;
			switch (code)
			{
			case 206:
			case 207:
			case 362:	// the gold, key and honour shelves: StoreItemIDs with their price and what they give
			{
				int[][] shelf = code == 206 ? GoldPacks : code == 207 ? KeyPacks : HonorPacks;
				r["ProductIDs"] = Ints(shelf.Length, i => shelf[i][0]);
				r["ProductPrices"] = Ints(shelf.Length, i => shelf[i][1]);
				r["ProductCharges"] = Ints(shelf.Length, i => shelf[i][2]);
				r["ProductAddCharges"] = Ints(shelf.Length, i => 0);
				r["ProductBuyTypes"] = Ints(shelf.Length, i => code == 362 ? 0 : 2);	// Buytype.CashItem: paid in rubies
				r["ProductbSales"] = Ints(shelf.Length, i => 0);
				return true;
			}
			case 180:
			case 181:	// keys or gold bought with rubies
			{
				int[] pack = (code == 180 ? KeyPacks : GoldPacks).FirstOrDefault(x => x[0] == I(p["storeitemid"]));
				if (pack == null)
					r["R"] = NORECORD;
				else if (I(f["cash"]) < pack[1])
				{
					r["R"] = NOTENOUGHCASH;
					r["buytype"] = 2;
				}
				else
				{
					f["cash"] = I(f["cash"]) - pack[1];
					f[code == 180 ? "key" : "gold"] = I(f[code == 180 ? "key" : "gold"]) + pack[2];
				}
				r["newKey"] = I(f["key"]);
				r["newGold"] = I(f["gold"]);
				r["newCash"] = I(f["cash"]);
				return true;
			}
			case 363:	// an honour pack: protection (2) guards from its server time (27's guard_time), recovery (3) restores every stage, repair (4) mends every item the player holds
			{
				int[] pack = HonorPacks.FirstOrDefault(x => x[0] == I(p["storeitemid"]));
				if (pack == null || I(f["honor"]) < pack[1])
					r["R"] = FALSE;
				else
				{
					f["honor"] = I(f["honor"]) - pack[1];
					if (pack[0] == 81)
						f["guard_time"] = Now();	// in server_time's seconds, as GameMain.HonorItemProtection counts its day from it
					if (pack[0] == 82)
					{
						f["recovertime"] = Rep(0, 85);
						f["RestoreStage_Count"] = 0;
						foreach (string k in "RestoreStage_ID RestoreStage_restore_seconds RestoreStage_deltaseconds".Split(' '))
							f[k] = new JsonArray();
					}
					if (pack[0] == 83)
						f["InventoryHaveDurability"] = Rep(100, Arr(f["InventoryHaveDurability"]).Count);	// CONSTANT.HONOR_ITEM_DURABILITY
				}
				r["newHonor"] = I(f["honor"]);
				return true;
			}
			case 420:
			case 421:	// coupons: a flag a kind (Store's coupon tables, CONSTANT.UNITY_COUPON_*), each kind once, its reward a server gift
			{
				JsonArray used = Coupons(f);
				int kind = I(p["coupontype"]);
				if (code == 421 && (kind < 0 || kind >= used.Count || I(used[kind]) == 1))
					r["R"] = CHEATING;
				else if (code == 421)
				{
					used[kind] = 1;
					MailGift(a, kind == 0 ? 6 : 8, 4, CouponRubies);	// Why_ServerGift PreOrder / GMGIFT, What_ServerGift.Ruby
				}
				r["CouponArray"] = used.DeepClone();
				return true;
			}
			case 424:	// the login present (GameMain.TimeEventPromotionUpdate's hours): keys as a server gift, once a day
			{
				DateTime now = Clock();
				bool weekend = now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday;
				int keys = weekend ? (now.Hour == 11 ? 50 : 0) : (now.Hour == 12 || now.Hour == 19 ? 30 : 0);
				if (keys == 0 || S(f["presentDate"]) == Today())
					r["R"] = NORECORD;
				else
				{
					f["presentDate"] = Today();
					MailGift(a, 1, 2, keys);	// Why_ServerGift.DayEvent, What_ServerGift.Key
				}
				return true;
			}
			case 39:	// the gold load: a settled day (both zero) opens the next day's ledger, the player's tax less the units' salary
				if (I(f["today_tax_addgold"]) == 0 && I(f["today_salary_subgold"]) == 0)
				{
					f["today_tax_addgold"] = DayTax(f);
					f["today_salary_subgold"] = DaySalary(f);
				}
				return false;
			}
			return false;
		}

		/// <summary>StageManager.CheckEarnTax: StageDB.Get_tax's 1000 a stage, a tenth, plus half, halved (75) for every stage won.</summary>
		static int DayTax(JsonObject f)
		{
			return 75 * Math.Max(0, I(f["currentStageidx"]) - 1);
		}

		/// <summary>CharactorUI.Get_Salary summed over the ready and bench units: stat points over 10 at 150, character points at 60, times 0.035.</summary>
		static int DaySalary(JsonObject f)
		{
			int sum = 0;
			foreach (string s in new[] { "readyslot", "haveslot" })
				for (int i = 0; i < Arr(f[s + "VITAL"]).Count; i++)
				{
					Func<string, double> v = k => D(Arr(f[s + k]).ElementAtOrDefault(i));
					int points = (int)(v("VITAL") - 10 + v("ATK") - 10 + v("DEF") - 10) + (int)(v("HP_ADD") + v("ATK_ADD") + v("DEF_ADD")) + (int)v("AddPoint");
					sum += (int)((points * 150 + ((int)v("Intelligence") + (int)v("Physical") + (int)v("Courage")) * 60) * 0.035);
				}
			return sum;
		}

		/// <summary>Store tables: {StoreItemID, price, amount}. Gold and keys cost rubies; honour packs cost honour (HonorStore's order: weapon, protection, recovery, repair).</summary>
		static readonly int[][] GoldPacks = { new[] { 1, 10, 1000 }, new[] { 2, 30, 3000 }, new[] { 3, 50, 5000 }, new[] { 4, 100, 10000 }, new[] { 5, 300, 30000 } },
			KeyPacks = { new[] { 20, 5, 5 }, new[] { 21, 10, 10 }, new[] { 22, 20, 20 }, new[] { 23, 50, 50 } },
			HonorPacks = { new[] { 80, 300, 1 }, new[] { 81, 100, 1 }, new[] { 82, 100, 1 }, new[] { 83, 100, 1 } };

		const int CouponRubies = 50;

		static JsonArray Coupons(JsonObject f)
		{
			JsonArray used = List(f, "CouponArray");
			while (used.Count < 9)
				used.Add(0);
			return used;
		}

		/// <summary>A gift into the player's mailbox (GetServerGifts 171).</summary>
		static void MailGift(Account a, int why, int what, int amount)
		{
			a.ServerGifts.Add(new JsonObject { ["index"] = ++a.GiftSeq, ["why_ID"] = why, ["what_ID"] = what, ["itemID"] = 0, ["itemStar"] = 0, ["charID"] = 0, ["rarity"] = 0, ["Amount"] = amount });
		}
	}
}
