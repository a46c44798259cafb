// Stand-in for the game server (account, app and billing addresses): the requests of dungeons and bandits, invasions and restores, buildings (jobs 15-17).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Dungeon(int code, JsonObject p, JsonObject r, Account a)
		{
			return false;
		}
	}
}
