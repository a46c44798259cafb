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
		// The match: the start page (GameMain opens it by name), the curtain, the loss page and the rating change.
		lines.Add("-" + start + ": PvPStart");
		lines.Add(start + "/yes: UIButtonMessage; UIButtonMessage.target=" + start + "; UIButtonMessage.functionName=Yes_Confirm");
		lines.Add(start + "/no: UIButtonMessage; UIButtonMessage.target=" + start + "; UIButtonMessage.functionName=No_Confirm");
		lines.Add(sub + "/MagicCurtain: MagicCurtain");
		string anchor = "InGame Root/BattleProto03/BattleUI/Camera/Anchor", lose = anchor + "/PvpLosePage";
		lines.Add("-" + lose + ": PvPLosePage");
		lines.Add(lose + "/ok: UIButtonMessage; UIButtonMessage.target=" + lose + "; UIButtonMessage.functionName=OnOk");
		lines.Add("01 - Menu/EloChange: EloChangeUIManager");
		lines.Add("-01 - Menu/bottom/LeagueResult: PVPResultUIManager");
		return lines.ToArray();
	}
}
