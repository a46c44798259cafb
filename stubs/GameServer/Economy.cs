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
			return false;
		}
	}
}
