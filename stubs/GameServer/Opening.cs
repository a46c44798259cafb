// Stand-in for the game server (account, app and billing addresses): the requests of opening pages, notices and quests, tutorials, server messages (jobs 5, 7-9).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		public const int SERVEROFF = 23;

		/// <summary>The notice typed on the console ("off &lt;text&gt;"); while set, every request is answered ERC_SERVEROFF with it.</summary>
		public string OffMessage;

		/// <summary>A typed console line: "off &lt;message&gt;" closes the server with that message, "on" opens it again, "season" ends the league season.</summary>
		public string Command(string line)
		{
			string[] words = (line ?? string.Empty).Trim().Split(new[] { ' ' }, 2);
			if (words[0] == "off" && words.Length > 1)
				OffMessage = words[1];
			else if (words[0] == "on")
				OffMessage = null;
			else if (words[0] == "season")
				return "season ended: " + EndSeason() + " accounts rewarded";
			else
				return "commands: off <message> | on | season";
			return OffMessage == null ? "server open" : "server off: " + OffMessage;
		}

		/// <summary>True when the server is off: the reply is ERC_SERVEROFF with the message, which the client shows (MDNetwork.ProcessWebMessage).</summary>
		bool Off(JsonObject r)
		{
			string message = OffMessage;
			if (message == null)
				return false;
			r["R"] = SERVEROFF;
			r["message"] = message;
			return true;
		}

		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Opening(int code, JsonObject p, JsonObject r, Account a)
		{
			return false;
		}
	}
}
