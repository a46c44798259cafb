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
			return false;
		}
	}
}
