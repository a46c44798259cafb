// Stand-in for the game server (account, app and billing addresses): the requests of away report, parties and work, party edit, unit info and equipment, level-up, exams, unit creator (jobs 23-28, 51).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Party(int code, JsonObject p, JsonObject r, Account a)
		{
			switch (code)
			{
			case 400:	// power-skill costs: a level's upgrade (to level 2 ... 12 of PowerSkill.json) costs 1000 gold a level; no base skill experience
				r["LevelupCostArray"] = Ints(11, i => 1000 * (i + 1));
				r["BaseSkillXpTable"] = new JsonArray();
				return true;
			}
			return false;
		}
	}
}
