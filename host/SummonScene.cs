// The "Main" scene's summons (jobs 10, 11, 15): the stage and dungeon pages' summon slots and friend button, the summon's
// question page, the friend-summon page with its friends' and recommended players' lists, and the battle's summon button.
using System.Collections.Generic;

public static partial class Scenes
{
	const string SummonPage = "04 - SubUI/FriendSummonPage";

	static string[] SummonTable()
	{
		List<string> lines = new List<string>();
		// Each info page's slots (shown once the summon tutorial is done, as the friend button once the friend tutorial is):
		// the three dragons for 1000, 2000 and 3000 gold, Indra (Thunder) for 10 rubies.
		foreach (string page in new[] { "04 - SubUI/07 - Stage Info", "04 - SubUI/31 - Dungeon Info" })
		{
			foreach (string slot in new[] { "Dragon1Obj Dragon_1 gameGold 1000", "Dragon2Obj Dragon_2 gameGold 2000", "Dragon3Obj Dragon_3 gameGold 3000", "IndraObj Thunder CashItem 10" })
			{
				string[] w = slot.Split(' ');
				lines.Add(Button(page + "/" + w[0], page + "/" + w[0], "OnSelect", "SummonSlot, UIButtonMessage") + "; SummonSlot.buyID=" + w[1] + "; SummonSlot._buyType=" + w[2] + "; SummonSlot._buyPrice=" + w[3]);
			}
			lines.Add(Button(page + "/FriendObj", page, "TryFriendSummon"));
		}
		// The summon's question (a dragon or Indra, its price): yes, no.
		const string confirm = "04 - SubUI/00 - SummonConfirm";
		lines.Add("-" + confirm + ": SummonConfirm");
		lines.Add(Button(confirm + "/yes", confirm, "YES"));
		lines.Add(Button(confirm + "/no", confirm, "NO"));
		// The friend-summon page: the friends who can be summoned today and the recommended players (fetched by their tab), four
		// rows a list with up and down; the one picked (summonSlot), select and close.
		lines.Add("-" + SummonPage + ": FriendSummonPage; FriendSummonPage.CurrentFriendMan=" + SummonPage + "/CurrentFriend; FriendSummonPage.summonSlot=" + SummonPage + "/summonSlot");
		lines.Add(SummonPage + "/summonSlot: FriendSummonSlot; FriendSummonSlot.friendSummonManPage=" + SummonPage + "/CurrentFriend");
		foreach (string list in new[] { "CurrentFriend: FriendSummonCurrentFriend", "RecommandFriend: FriendSummonRecommandFriend" })
		{
			string at = SummonPage + "/" + list.Split(':')[0];
			List<string> rows = new List<string>();
			for (int i = 0; i < 4; i++)
			{
				rows.Add(at + "/slot" + i);
				lines.Add(at + "/slot" + i + ": FriendSummonSlot; FriendSummonSlot.friendSummonManPage=" + at);
				lines.Add(at + "/slot" + i + "/name_label: UILabel");
			}
			lines.Add(at + ":" + list.Split(':')[1] + ";" + list.Split(':')[1] + ".Slots=[" + string.Join(", ", rows) + "]");
			lines.Add("-" + Button(at + "/UpButton", at, "OnUp"));	// the lists show them when there is a page to go to
			lines.Add("-" + Button(at + "/DownButton", at, "OnDown"));
		}
		lines.Add(Button(SummonPage + "/recommand_Tab", SummonPage + "/RecommandFriend", "OnOpen"));
		lines.Add(Button(SummonPage + "/select", SummonPage, "OnSelect"));
		lines.Add(Button(SummonPage + "/close", SummonPage, "OnClose"));
		// The battle's summon button (BattleUI.SummonMan): shown for Indra, which strikes every enemy once.
		string man = "InGame Root/BattleProto03/BattleUI/SummonMan";
		lines.Add(man + ": SummonManager");
		lines.Add(Button(man + "/icon_collider", man, "UseOnClick", "BoxCollider, UIButtonMessage"));
		return lines.ToArray();
	}
}
