// Stand-in for the game server (account, app and billing addresses): the requests of machine, star pig, recruiting, guardians, inventory and item building, collection book (jobs 29-34).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Machine(int code, JsonObject p, JsonObject r, Account a)
		{
			return false;
		}
	}
}
