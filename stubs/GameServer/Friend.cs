// Stand-in for the game server (account, app and billing addresses): the requests of friends, invite codes, chat, options, back key and rating (jobs 46-50).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>The reward for using another player's invite code: rubies (What_ServerGift.Ruby = 4) in the mailbox, as a recommendation (Why_ServerGift.Recommend = 5).</summary>
		const int InviteRewardWhat = 4, InviteRewardWhy = 5, InviteRewardRubies = 10;

		/// <summary>This part's requests, as App: true when answered here.</summary>
		bool Friend(int code, JsonObject p, JsonObject r, Account a)
		{
			if (code != 174 || !Social(code, p, r, a))
				return false;
			if (I(r["R"]) == SUCCESS)
				a.ServerGifts.Add(new JsonObject { ["index"] = ++a.GiftSeq, ["why_ID"] = InviteRewardWhy, ["what_ID"] = InviteRewardWhat, ["Amount"] = InviteRewardRubies });
			return true;
		}
	}
}
