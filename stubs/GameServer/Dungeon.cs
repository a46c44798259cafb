// Stand-in for the game server (account, app and billing addresses): the requests of dungeons and bandits, invasions and restores, buildings (jobs 15-17).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		const int GS_BUILDINGUP_MINUS = 67;	// EGoldSource: the one gold save whose total the client has not lowered itself

		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Dungeon(int code, JsonObject p, JsonObject r, Account a)
		{
			JsonObject f = a.F;
			switch (code)
			{
			case 40:	// a building upgrade's price: the server takes it from the client's total and answers the new total
				if (I(p["source"]) != GS_BUILDINGUP_MINUS)
					return false;
				if (I(p["gold"]) < I(p["amount"]))
					r["R"] = NORECORD;
				else
					f["gold"] = I(p["gold"]) - I(p["amount"]);
				r["gold"] = I(f["gold"]);
				return true;
			case 47:	// the stage states, once each restore whose time is over has given its stage back its HP
				Restored(f);
				return false;
			case 390:	// the building config
				r["configvalues"] = BuildingConfig();
				return true;
			}
			return false;
		}

		/// <summary>
		/// A restore is over RestoreData's 600 seconds after its start (372's time): its stage has its full HP again (10,
		/// StageManager.Apply_Restore's), its entry leaves the restore lists and its timer is cleared.
		/// </summary>
		static void Restored(JsonObject f)
		{
			JsonArray ids = Arr(f["RestoreStage_ID"]), timers = Arr(f["recovertime"]), hp = Arr(f["StageCurrentHP"]);
			for (int i = ids.Count - 1; i >= 0; i--)
			{
				int stage = I(ids[i]);
				if (stage < 0 || stage >= timers.Count || Now() - I(timers[stage]) < 600)
					continue;
				if (stage < hp.Count)
					hp[stage] = 10;
				timers[stage] = 0;
				ids.RemoveAt(i);
				Arr(f["RestoreStage_restore_seconds"]).RemoveAt(i);
				f["RestoreStage_Count"] = ids.Count;
			}
		}

		/// <summary>
		/// The building config in its plainest working form, one entry a level step (index 0: level 1 to 2 ... 9: 10 to 11,
		/// CONSTANT.BUILDING_MAX_LEVEL; a harvest or bonus entry i is what level i + 2 gives): an upgrade of step i takes
		/// 60 (i + 1) seconds and costs 1000 (i + 1) gold (a special building, every act's twelfth: twice that), a level
		/// raises its stage's tax by 5% a step; the special buildings give i + 1 keys, 100 (i + 1) essence, 10 (i + 1)
		/// honour or a box (wood, stone, bronze, silver, gold; one, then two) each hour, and 2 (i + 1)% more training,
		/// fewer invasions or more stars.
		/// </summary>
		static JsonObject BuildingConfig()
		{
			string[] boxes = { "wood1", "wood2", "stone1", "stone2", "bronze1", "bronze2", "silver1", "silver2", "gold1", "gold2" };
			JsonObject config = new JsonObject
			{
				["buildtime"] = Ints(10, i => 120 * (i + 1)), ["buildcost"] = Ints(10, i => 2000 * (i + 1)),
				["normalbuildtime"] = Ints(10, i => 60 * (i + 1)), ["normalbuildcost"] = Ints(10, i => 1000 * (i + 1)), ["normaltaxrate"] = Ints(10, i => 5 * (i + 1)),
				["key"] = Ints(10, i => i + 1), ["essense"] = Ints(10, i => 100 * (i + 1)), ["honor"] = Ints(10, i => 10 * (i + 1)),
				["itemrate"] = new JsonArray(boxes.Select(b => (JsonNode)b).ToArray()),
				["trainrate"] = Ints(10, i => 2 * (i + 1)), ["invasionrate"] = Ints(10, i => 2 * (i + 1)), ["starrate"] = Ints(10, i => 2 * (i + 1)),
			};
			foreach (string k in "keytime enssensetime honortime itemtime".Split(' '))
				config[k] = 3600;
			return config;
		}
	}
}
