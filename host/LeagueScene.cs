// The "Main" scene's pages of league, ranks, leaderboards, challenge mode (jobs 18-22).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] LeagueTable()
	{
		List<string> lines = new List<string>();
		string sub = "04 - SubUI", info = sub + "/LeagueInfo", define = sub + "/LeagueDefinePage", start = sub + "/00 - PvPStart", list = sub + "/PvpListPage";
		// The league timer on the lobby (Main.PvPTimer by name; a tap opens the league info, LeagueTimer.OnClick) and its reminder.
		lines.Add("01 - Menu/PvPTimer: LeagueTimer, BoxCollider; LeagueTimer.pvpStartPage=" + start + "; LeagueTimer.leagueinfoPage=" + info);
		lines.Add("01 - Menu/PvPTimer/Enter_Obj: UIButtonMessage; UIButtonMessage.target=01 - Menu/PvPTimer; UIButtonMessage.functionName=OnTryEnterPvP");
		lines.Add("01 - Menu/PlayerInfo/pvp_event_timer: PvPEventTimer");
		// The league info page: the player's record, the five league items owned, the league definitions page.
		lines.Add("-" + info + ": LeagueInfo; LeagueInfo.DefinePage=" + define + "; LeagueInfo.LeagueItemSlots=" + Slots(lines, info + "/items/slot", "item", "LeagueItemSlot_ShowTooltip", 5));
		lines.Add(info + "/define: UIButtonMessage; UIButtonMessage.target=" + info + "; UIButtonMessage.functionName=OnDefineInfo");
		lines.Add(info + "/close: UIButtonMessage; UIButtonMessage.target=" + info + "; UIButtonMessage.functionName=OnClose");
		lines.Add("-" + define + ": LeagueDefinePage");
		// One icon a tier and title, named "<tier><title>" (LeagueDefinePage reads CONSTANT.HONOR_POINT by the name).
		for (int tier = 0; tier < 5; tier++)
			for (int title = 0; title < 7; title++)
				lines.Add(define + "/MiddleGroup/GridGroup/GridIcon/" + tier + title + ": ItemLeagueAccounts");
		for (int tier = 0; tier < 5; tier++)
			for (int title = 0; title < 7; title++)
				lines.Add(define + "/MiddleGroup/GridGroup/GridIcon/" + tier + title + "/Label_HonorPoint: UILabel");
		lines.Add(define + "/close: UIButtonMessage; UIButtonMessage.target=" + define + "; UIButtonMessage.functionName=OnClose");
		// The PvP list's five rows and its refresh ticket.
		List<string> rows = new List<string>();
		for (int i = 0; i < 5; i++)
		{
			rows.Add(list + "/slot" + i);
			lines.Add(rows[i] + ": PvpListSlot");
		}
		lines.Add(list + "/refresh: UIButtonMessage; UIButtonMessage.target=" + list + "; UIButtonMessage.functionName=OnBuyLeagueRefreshTicket");
		lines.Add("01 - Menu/bottom/PvpList: UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=PVPListOpen");
		// The match: the start page (GameMain opens it by name), the loss page and the rating change.
		lines.Add("-" + start + ": PvPStart");
		lines.Add(start + "/yes: UIButtonMessage; UIButtonMessage.target=" + start + "; UIButtonMessage.functionName=Yes_Confirm");
		lines.Add(start + "/no: UIButtonMessage; UIButtonMessage.target=" + start + "; UIButtonMessage.functionName=No_Confirm");
		string anchor = "InGame Root/BattleProto03/BattleUI/Camera/Anchor", lose = anchor + "/PvpLosePage";
		lines.Add("-" + lose + ": PvPLosePage");
		lines.Add(lose + "/ok: UIButtonMessage; UIButtonMessage.target=" + lose + "; UIButtonMessage.functionName=OnOk");
		lines.Add("01 - Menu/EloChange: EloChangeUIManager");
		lines.Add("-01 - Menu/bottom/LeagueResult: PVPResultUIManager");
		// The rank pages Main.Check_MyCurrentRank opens (found by name): the first ranking, or the change with the previous
		// ranking beside the current one; each five rows above and below the player's own.
		string first = sub + "/51 - RankChange_first", change = sub + "/51 - RankChange", up = sub + "/LeagueTierUpPage";
		lines.Add("-" + first + ": RankChangeFirstPageManager; RankChangeFirstPageManager.CurrentMan=" + first + "/current");
		lines.Add(first + "/close: UIButtonMessage; UIButtonMessage.target=" + first + "; UIButtonMessage.functionName=OnClose");
		lines.Add("-" + change + ": RankChangePageManager; RankChangePageManager.PrevMan=" + change + "/prev; RankChangePageManager.CurrentMan=" + change + "/current");
		lines.Add(change + "/close: UIButtonMessage; UIButtonMessage.target=" + change + "; UIButtonMessage.functionName=OnClose");
		foreach (string man in new[] { first + "/current: RankChange_FirstUIManager", change + "/prev: RankChange_PrevUIManager", change + "/current: RankChange_CurrentUIManager" })
		{
			string at = man.Substring(0, man.IndexOf(':')), type = man.Substring(man.IndexOf(':') + 2);
			lines.Add(at + ": " + type + "; " + type + ".UpSlotList=" + Slots(lines, at + "/up", "slot", "RankChangeUISlot", 5) + "; " + type + ".DownSlotList=" + Slots(lines, at + "/down", "slot", "RankChangeUISlot", 5));
		}
		// The tier-up page: the league items owned, those that may be added (a tap asks to confirm), the confirmation.
		lines.Add("-" + up + ": LeagueTierUpPage; LeagueTierUpPage.leagueItemConfirmPage=" + up + "/confirm; LeagueTierUpPage.HaveLeagueItemSlots=" + Slots(lines, up + "/have", "item", "LeagueItemSlot_ShowTooltip", 5)
			+ "; LeagueTierUpPage.NotHaveLeagueItemSlots=" + Slots(lines, up + "/add", "item", "LeagueItemSlot_TryAdd", 5));
		lines.Add("-" + up + "/confirm: LeagueTierUpItemConfirm; LeagueTierUpItemConfirm.leagueTierUpPage=" + up);
		lines.Add(up + "/confirm/yes: UIButtonMessage; UIButtonMessage.target=" + up + "/confirm; UIButtonMessage.functionName=Yes_Confirm");
		lines.Add(up + "/confirm/no: UIButtonMessage; UIButtonMessage.target=" + up + "/confirm; UIButtonMessage.functionName=No_Confirm");
		return lines.ToArray();
	}

	// The league loading panel's links: six unit slots a side (icon, level, rarity) and five guardian stars a side.
	static string PvpLoadingSlots(List<string> lines)
	{
		string at = "InGame Root/LoadingforPvPBattle", links = "";
		foreach (string side in new[] { "1", "2" })
		{
			links += "; LoadingManforBattle.part" + side + "GuardianStarIconList=" + Slots(lines, at + "/guardian" + side + "/star", "icon", "UISprite", 5);
			foreach (string part in new[] { "icon", "lev", "rarity" })
				links += "; LoadingManforBattle.party" + side + "_" + part + "=" + Slots(lines, at + "/party" + side + "/slot", part, part == "lev" ? "UILabel" : "UISprite", 6);
		}
		return links;
	}
}
