// Stand-in for the game server (account, app and billing addresses): the requests that compute their reply.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		static readonly Random rnd = new Random();

		/// <summary>Requests with their own rule; false leaves the request to the save/load tables.</summary>
		bool App(int code, JsonObject p, JsonObject r, Account a)
		{
			JsonObject f = a.F;
			a.F["lastSeen"] = Now();
			if (Opening(code, p, r, a) || Dungeon(code, p, r, a) || League(code, p, r, a) || Party(code, p, r, a) || Machine(code, p, r, a) || Economy(code, p, r, a) || Friend(code, p, r, a))
				return true;
			switch (code)
			{
			case 6:		// campaign save; clearing the last stage (Act7_12 = 84) at a difficulty opens the next one
				f["currentStageidx"] = I(p["currentStageidx"]);
				f["currentDungeonidx"] = I(p["currentDungeonidx"]);
				if (I(p["currentStageidx"]) == 84)
					f["stageDifficulty"] = Math.Max(I(f["stageDifficulty"]), Math.Min(I(p["difficulty"]) + 1, 2));
				return true;
			case 7:		// the next unit index: past every unit the client saved, and past every AddUnit
				r["B"] = Math.Max(I(f["WholeUnitIdx"]), 1 + Arr(f["readyslotWholeidx"]).Concat(Arr(f["haveslotWholeidx"])).Select(I).DefaultIfEmpty(-1).Max());
				return true;
			case 8:
				f["WholeUnitIdx"] = I(f["WholeUnitIdx"]) + 1;
				return true;
			case 10:
				f["key"] = I(p["key"]);
				return false;
			case 11:	// keys spent on a battle
				if (I(f["key"]) < I(p["howmany"]))
					r["R"] = NOTENOUGHKEYS;
				else
					f["key"] = I(f["key"]) - I(p["howmany"]);
				return false;
			case 12:	// one key regained, up to KeyManager.Check_Max's limit for the player's act
				if (I(f["key"]) >= MaxKey(I(f["currentStageidx"])))
					r["R"] = KEYMAX;
				else
					f["key"] = I(f["key"]) + 1;
				return false;
			case 187:
				f["key"] = I(f["key"]) + I(p["amount"]);
				return false;
			case 28:	// essence: the client sends the change
				f["current_essence"] = Math.Max(0, I(f["current_essence"]) + I(p["amount"]));
				return true;
			case 202:	// machine: spends what the player has of the essence asked for, one experience point an essence; a mix spends none
				r["mixMode"] = p["mixMode"] != null && p["mixMode"].GetValueKind() == System.Text.Json.JsonValueKind.True;
				r["current_essence"] = I(f["current_essence"]);
				r["canuse_essence"] = Math.Max(0, (bool)r["mixMode"] ? I(p["usewant_essence"]) : Math.Min(I(p["usewant_essence"]), I(f["current_essence"])));
				r["machine_essence_ratio"] = 1;
				return true;
			case 37:	// dates: today from the server clock, the rest as the client saved it
			{
				Fill(r, f, "lastReal_date bSelect_todayChance currentChanceCard currentChanceCard_Type bUse_todayChance");
				DateTime set = a.Created;
				string[] parts = "Year Month Day Hour Minute Second".Split(' ');
				int[] values = { set.Year, set.Month, set.Day, set.Hour, set.Minute, set.Second };
				for (int i = 0; i < 6; i++)
					r["currentChanceCard_settime_" + parts[i]] = f["currentChanceCard_settime_" + parts[i]] == null ? values[i] : I(f["currentChanceCard_settime_" + parts[i]]);
				r["NowReal_date"] = Clock().ToString("yyyyMMddHHmmss");
				r["canrecive_daily_stemp"] = S(f["dailyDate"]) == Today() ? 0 : 1;
				r["daily_stemp"] = I(f["dailyStamp"]);
				r["lastLeagueReward"] = SeasonReward(f);
				return true;
			}
			case 186:	// daily reward: once a day, 28 days (DailyRewardPage.DailyRewardDatas) then again from the first
				if (S(f["dailyDate"]) == Today())
					r["R"] = CHEATING;
				else
				{
					f["dailyDate"] = Today();
					f["dailyStamp"] = (I(f["dailyStamp"]) + 1) % 28;
				}
				return true;
			case 40:
			case 170:
			case 370:	// the client sends its totals; work payments (370) also start that party's work timer
				foreach (string k in "gold today_tax_addgold today_etc_addgold today_salary_subgold today_etc_subgold cash".Split(' '))
					f[k] = I(p[k]);
				if (code == 370)
				{
					int source = I(p["source"]), party = I(p["source_index"]);
					string timer = source == 55 ? "traning" : source == 56 ? "study" : source == 66 ? "adventure" : null;
					if (timer != null && party >= 0 && party < Arr(f[timer]).Count)
						Arr(f[timer])[party] = Now();
				}
				return false;
			case 215:	// rubies added
				f["cash"] = I(f["cash"]) + I(p["amount"]);
				r["currentcash"] = I(f["cash"]);
				r["source"] = I(p["source"]);
				return true;
			case 460:	// an item sold
				f["gold"] = I(f["gold"]) + I(p["amount"]);
				r["totalgold"] = I(f["gold"]);
				return true;
			case 306:	// one more inventory page for 10 rubies (UnitInvenEdit.AddPageConfirm)
				if (I(f["cash"]) < 10)
					r["R"] = NOTENOUGHCASH;
				else
				{
					f["cash"] = I(f["cash"]) - 10;
					f["InventorySlotCount"] = Math.Max(1, I(f["InventorySlotCount"])) + 1;
				}
				return true;
			case 300:	// the party slot price, priced like the inventory page: 10 rubies a slot
				r["ProductIDs"] = new JsonArray(50);
				r["ProductPrices"] = new JsonArray(10);
				return true;
			case 301:
			{
				JsonArray open = Arr(f["party_lock"]);
				int slot = open.ToList().FindIndex(x => x == null || x.GetValueKind() != System.Text.Json.JsonValueKind.True);
				if (slot < 0 || I(f["cash"]) < 10)
					r["R"] = NOTENOUGHCASH;
				else
				{
					f["cash"] = I(f["cash"]) - 10;
					open[slot] = true;
				}
				r["newCash"] = I(f["cash"]);
				return true;
			}
			case 50:	// a unit's own inventory, kept by its WholeIdx
				a.UnitInv[I(p["WholeIdx"])] = (JsonObject)p.DeepClone();
				return true;
			case 49:
				UnitInventory(r, a, I(p["wholeidx"]));
				return true;
			case 61:
			case 236:
			case 440:	// another player's unit inventory
			{
				Account o = ByName(S(p["oppname"]));
				UnitInventory(r, o ?? a, o == null ? int.MinValue : I(p["wholeidx"]));
				if (o == null)
					r["R"] = NORECORD;
				return true;
			}
			case 188:	// stage costs, StageDB's rules: key cost = act number, gold from the second stage, reward 400 a stage (x2 on hard)
			{
				int stage = I(p["stageID"]);
				r["keyCost"] = stage >= 1 && stage <= 84 ? (stage - 1) / 12 + 1 : 0;
				r["goldCost"] = stage > 1 ? Math.Max(0, 400 + 200 * (stage - 13)) : 0;
				r["goldReward"] = 400 * stage * (I(p["difficulty"]) == 2 ? 2 : 1);
				r["summonLeft"] = SummonLeft(a);
				r["stageDifficulty"] = I(f["stageDifficulty"]);
				return true;
			}
			case 189:	// dungeon costs, DungeonDB's and WinPage.Retry's rules
			{
				int d = I(p["dungeonID"]);
				r["keyCost"] = d >= 1 && d <= 7 ? 1 + 2 * d : 0;
				r["goldCost"] = 1000 * d;
				r["goldReward"] = DungeonGold(d);
				r["summonLeft"] = SummonLeft(a);
				return true;
			}
			case 190:	// a summon of the day's: refused when none is left (the friend summoned, 78, is already recorded)
				if (SummonLeft(a) <= 0)
					r["R"] = CHEATING;
				else
					a.SummonsToday++;
				return true;
			case 78:
				a.SummonedToday.Add(S(p["friendName"]));
				return true;
			case 176:
				f["lastStageResult"] = new JsonObject { ["stageID"] = I(p["stageID"]), ["result"] = I(p["result"]) };
				return true;
			case 177:	// a won stage: StageDB.Get_reward (x2 on hard), an essence drop by StageDB.Get_specialItem's chances, the items and map (WinItems)
			{
				int stage = I(p["stageID"]);
				r["stageID"] = stage;
				r["gold"] = 400 * stage * (I(p["difficulty"]) == 2 ? 2 : 1);
				r["special"] = StageEssence(stage);
				WinItems(r, I(p["difficulty"]));
				f["lastReward"] = r.DeepClone();
				return true;
			}
			case 185:	// a won dungeon: DungeonDB.Get_reward, DungeonDB's essence chances, the items and map (WinItems)
			{
				int d = I(p["dungeonID"]);
				r["dungeonID"] = d;
				r["gold"] = DungeonGold(d);
				r["special"] = DungeonEssence(d);
				WinItems(r, I(p["difficulty"]));
				f["lastReward"] = r.DeepClone();
				return true;
			}
			case 57:
			case 212:
				PvpData(r, a);
				return true;
			case 58:
				PvpResult(r, a, I(p["result"]), S(p["oppName"]));
				return true;
			case 184:	// the league win just recorded: the game's win reward (PvPDB's win_reward, which PVPStart shows)
				if (I(f["pvpRewardDue"]) == 0)
					r["R"] = NORECORD;
				else
				{
					f["pvpRewardDue"] = 0;
					r["gold"] = LeagueWinGold;
					r["goldBonus"] = 0;
					r["cash"] = 0;
				}
				return true;
			case 59:
			case 60:
			case 233:
				Opponent(r, ByName(S(p["opponentName"]) ?? S(p["name"])));
				return true;
			case 213:
			case 214:
				PlayerList(r, a, code == 213);
				return true;
			case 163:
				r["tier"] = Tier(a);
				r["rank"] = Rank(a);
				r["name"] = a.Name;
				r["unitID"] = I(Leader(a)["id"]);
				r["level"] = I(Leader(a)["lev"]);
				return true;
			case 164:
				AroundMe(r, a);
				return true;
			case 168:	// a league trophy chosen on a tier rise (LeagueItemID 1..5)
			{
				int id = I(p["itemID"]);
				if (id < 1 || id > 5)
					r["R"] = NORECORD;
				else
				{
					f["league" + id] = I(f["league" + id]) + 1;
					f["leagueCount"] = I(f["leagueCount"]) + 1;
					f["lastLoginTier"] = I(f["lastLoginTier"]) + 1;
				}
				return true;
			}
			case 192:
			case 193:
			case 194:
			case 195:
			case 196:
			case 197:	// talisman, knight and hero coupons added (192-194) or used (195-197)
			{
				string k = (code - 192) % 3 == 0 ? "bigtalismanCount" : (code - 192) % 3 == 1 ? "KnightSupportCount" : "HeroSupportCount";
				int amount = Math.Max(1, I(p["amount"]));
				f[k] = Math.Max(0, I(f[k]) + (code < 195 ? amount : -amount));
				r["amount"] = amount;
				return true;
			}
			case 205:	// an exam run on a big talisman coupon
				if (I(f["bigtalismanCount"]) <= 0)
					r["R"] = CHEATING;
				else
					f["bigtalismanCount"] = I(f["bigtalismanCount"]) - 1;
				return true;
			case 199:	// no server change to the client's own salary, exam and work tables (PlayerData.Salary_ratio, WorkData prices)
				r["salary_ratio"] = 1;
				return true;
			case 200:
				r["exam_ratio"] = 0;
				return true;
			case 201:
				for (int i = 1; i <= 5; i++)
				{
					r["studyPrice" + i] = 4000;
					r["trainingPrice" + i] = 2000 << (i - 1);
				}
				return true;
			case 361:	// the gain is added to the honour kept here: some callers send their total with it (Expedition), some before it (the harvest, whose HonorManager adds it once its count-up ends)
				f["honor"] = I(f["honor"]) + I(p["honordelta"]);
				return true;
			case 171:
				ServerGifts(r, a);
				return true;
			case 172:
			{
				int index = I(p["index"]);
				if (a.ServerGifts.RemoveAll(g => I(g["index"]) == index) == 0)
					r["R"] = NORECORD;
				return true;
			}
			case 391:
			case 392:
			case 396:
			case 372:	// timers start now: building upgrade (by stage), harvest (by special building), stage restore (by stage)
			{
				int i = code == 392 ? I(p["type"]) : I(p["index"]);
				JsonArray list = Arr(f[code == 392 ? "harvesttime" : code == 372 ? "recovertime" : "buildtime"]);
				if (i < 0 || i >= list.Count)
					r["R"] = NORECORD;
				else if (code == 396)
				{
					list[i] = 0;
					Arr(f["buildinglevel"])[i] = Math.Min(11, I(Arr(f["buildinglevel"])[i]) + 1);	// CONSTANT.BUILDING_MAX_LEVEL
				}
				else
					list[i] = Now();
				return true;
			}
			case 411:
			case 412:	// a star for the act's star pig (up to 100), or the pig used up
			{
				int act = I(p["actindex"]);
				if (act < 0 || act > 6)
				{
					r["R"] = NORECORD;
					return true;
				}
				JsonArray pigs = List(f, "starpiginfo");
				while (pigs.Count <= act)
					pigs.Add(new JsonArray(0, 0));
				pigs[act] = code == 411 ? new JsonArray(1, Math.Min(100, I(Arr(pigs[act])[1]) + 1)) : new JsonArray(0, 0);
				return true;
			}
			case 430:	// billing: unpaid unless a test declared this receipt paid
			{
				int pack = I(p["CashPackId"]) - 40;
				if (!PaidReceipts.Contains(S(p["receipt"]) ?? string.Empty) || pack < 0 || pack >= Rubies.Length)
					r["R"] = FALSE;
				else
				{
					PaidReceipts.Remove(S(p["receipt"]));
					f["cash"] = I(f["cash"]) + Rubies[pack];
					r["totalruby"] = I(f["cash"]);
				}
				return true;
			}
			case 394:	// the building store: the client carries no product table for it, so the shelf is empty
			case 208:	// ruby packs as StoreManager's product ids name them (CashPack_1..6, rubies and price), bought for real money
			{
				int n = code == 208 ? Rubies.Length : 0;
				r["ProductIDs"] = Ints(n, i => 40 + i);
				r["ProductPrices"] = Ints(n, i => RubyPrices[i]);
				r["ProductCharges"] = Ints(n, i => Rubies[i]);
				r["ProductAddCharges"] = Ints(n, i => 0);
				r["ProductBuyTypes"] = Ints(n, i => 3);	// Buytype.RealMoney
				r["ProductbSales"] = Ints(n, i => 0);
				return true;
			}
			case 380:	// a battle against an absent player: counted on that player's away report (mode: league, invasion, help, attack)
			{
				Account o = ByName(S(p["name"]));
				int mode = I(p["mode"]);
				if (o == null || mode < 0 || mode > 3)
					r["R"] = NORECORD;
				else
				{
					JsonArray t = Away(o, mode);
					t[I(p["result"]) == 1 ? 0 : 1] = I(t[I(p["result"]) == 1 ? 0 : 1]) + I(p["point"]);
				}
				return true;
			}
			case 381:	// the away report [wins, losses] per mode, handed over once
			{
				string[] modes = { "league", "invasion", "help", "attack" };
				for (int i = 0; i < 4; i++)
				{
					r[modes[i]] = Away(a, i).DeepClone();
					f["away" + i] = new JsonArray(0, 0);
				}
				return true;
			}
			case 230:
			case 232:	// league table rows {value: [rank, name, rating, wins, losses]}: a tier's page, or the rows around a player
			{
				List<Account> all = Accounts.OrderByDescending(x => D(x.F["elo"])).ToList();
				int count = Math.Max(1, I(p["iCount"]));
				IEnumerable<Account> rows = code == 230 ? all.Where(x => Tier(x) == I(p["iTier"])).Skip(Math.Max(0, I(p["iStartRank"]) - 1)).Take(count)
					: all.Skip(Math.Max(0, all.IndexOf(ByName(S(p["name"])) ?? a) - count / 2)).Take(count);
				JsonArray list = new JsonArray(rows.Select(x => (JsonNode)new JsonObject { ["value"] = new JsonArray(Rank(x), x.Name, D(x.F["elo"]), I(x.F["wins"]), I(x.F["loses"])) }).ToArray());
				r["leaderList"] = new JsonObject { ["rows"] = list };
				return true;
			}
			case 353:	// a challenge started now (the client reads the time whatever the answer)
				r["servertime"] = Now();
				return true;
			case 71:
			case 999:	// account reset: everything saved goes, the account stays
				Defaults(a);
				a.UnitInv.Clear();
				return true;
			}
			return Social(code, p, r, a);
		}

		static readonly int[] Rubies = { 31, 55, 115, 355, 620, 1160 }, RubyPrices = { 3000, 5000, 10000, 30000, 50000, 90000 };

		static JsonArray Ints(int n, Func<int, int> value)
		{
			return new JsonArray(Enumerable.Range(0, n).Select(i => (JsonNode)value(i)).ToArray());
		}

		/// <summary>The list stored under key, created empty when there is none.</summary>
		static JsonArray List(JsonObject f, string key)
		{
			if (!(f[key] is JsonArray))
				f[key] = new JsonArray();
			return (JsonArray)f[key];
		}

		static JsonArray Away(Account a, int mode)
		{
			JsonArray t = List(a.F, "away" + mode);
			while (t.Count < 2)
				t.Add(0);
			return t;
		}

		/// <summary>KeyManager.Check_Max: 30 keys in act 1, ten more each act, 90 on stage 84, 100 in act 7.</summary>
		static int MaxKey(int stage)
		{
			if (stage == 84)
				return 90;
			return stage >= 1 && stage <= 84 ? 20 + 10 * ((stage - 1) / 12 + 1) : 15;
		}

		static int DungeonGold(int d)
		{
			return d == 1 ? 2000 : 2 * 1000 * (2 * (d - 1));
		}

		/// <summary>EssenseID drawn with StageDB.Get_specialItem's chances (0 = none, 1 = XP_50 ... 7 = XP_1000).</summary>
		static int StageEssence(int stage)
		{
			int act = stage >= 1 && stage <= 84 ? (stage - 1) / 12 + 1 : 1;
			float[] rate = new float[7];
			rate[0] = 0.4f + 0.003f * (stage - 1);
			if (act >= 2) rate[1] = rate[0] / 2f;
			if (act >= 3) rate[2] = rate[1] / 2f;
			if (act >= 4) rate[3] = rate[2] * 2f / 3f;
			if (act >= 5) rate[4] = rate[3] * 3f / 4f;
			if (act >= 6) rate[5] = rate[1] / 5f;
			if (act >= 7) rate[6] = rate[5] / 2f;
			return Draw(rate);
		}

		/// <summary>ItemDB.Get_tier1_Item, Get_tier2_Item and Get_tier3_Item as ItemIDs.</summary>
		static readonly int[][] TierItems = {
			new[] { 2, 5, 9, 10, 14, 16, 19, 53, 88, 122, 123, 158, 161 },
			new[] { 3, 6, 7, 11, 12, 17, 20, 54, 89, 124, 159, 162, 165 },
			new[] { 4, 8, 13, 18, 21, 55, 56, 90, 125, 126, 160, 163, 164, 166 } };

		/// <summary>A win's items and map by WinPage.Set_Reward's ratio form: item and map chance 0.5, scaled as BattleUI.OnVictory(DungeonID)
		/// scales them (Difficulty normal 1: / 5, hard 2: x 2); three item places, each an item when two rolls fall under the chance, its tier and
		/// its star (Base, Star1, Star2) each one of three alike; a map when a roll does, its level (MapID) one of five alike.</summary>
		static void WinItems(JsonObject r, int difficulty)
		{
			double chance = difficulty == 1 ? 0.1 : difficulty == 2 ? 1.0 : 0.5;
			JsonArray ids = new JsonArray(), stars = new JsonArray();
			for (int i = 0; i < 3; i++)
				if (rnd.NextDouble() < chance && rnd.NextDouble() < chance)
				{
					int[] tier = TierItems[rnd.Next(3)];
					ids.Add(tier[rnd.Next(tier.Length)]);
					stars.Add(rnd.Next(3));
				}
			r["itemIDs"] = ids;
			r["itemStars"] = stars;
			r["map"] = rnd.NextDouble() < chance ? rnd.Next(1, 6) : 0;
		}

		/// <summary>EssenseID drawn with DungeonDB.Get_specialItem's chances.</summary>
		static int DungeonEssence(int d)
		{
			float[][] table = {
				new float[] { 0.9f, 0.1f, 0, 0, 0, 0, 0 }, new float[] { 0, 0.9f, 0.1f, 0, 0, 0, 0 }, new float[] { 0, 0, 0.9f, 0.1f, 0, 0, 0 },
				new float[] { 0, 0, 0, 0.8f, 0.2f, 0, 0 }, new float[] { 0, 0, 0, 0, 0.7f, 0.3f, 0 }, new float[] { 0, 0, 0, 0, 0.4f, 0.3f, 0.3f },
				new float[] { 0, 0, 0, 0, 0, 0.5f, 0.5f } };
			return d >= 1 && d <= 7 ? Draw(table[d - 1]) : 0;
		}

		static int Draw(float[] rate)
		{
			double roll = rnd.NextDouble(), sum = 0;
			for (int i = 0; i < rate.Length; i++)
			{
				sum += rate[i];
				if (sum >= roll && rate[i] > 0)
					return i + 1;
			}
			return 0;
		}

		void UnitInventory(JsonObject r, Account o, int wholeIdx)
		{
			JsonObject inv;
			o.UnitInv.TryGetValue(wholeIdx, out inv);
			r["WholeIdx"] = wholeIdx == int.MinValue ? 0 : wholeIdx;
			Fill(r, inv ?? new JsonObject(), "InventoryCount InventoryID[] InventoryIndex[] InventoryStar[] InventoryDurability[] InventoryLevel[] skillXp");
		}
	}
}
