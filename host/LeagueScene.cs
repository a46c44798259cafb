// The "Main" scene's pages of league, ranks, leaderboards, challenge mode (jobs 18-22).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] LeagueTable()
	{
		List<string> lines = new List<string>();
		string sub = "04 - SubUI", info = sub + "/LeagueInfo", define = sub + "/LeagueDefinePage", start = sub + "/00 - PvPStart", list = sub + "/PvpListPage";
		// The league timer on the lobby (Main.PvPTimer by name; a tap opens the league info, LeagueTimer.OnClick) and its reminder;
		// its enter button, shown only by the timer in ButtonShow mode, outside PvPTimer, which Main shows with all its children.
		lines.Add("01 - Menu/PvPTimer: LeagueTimer, BoxCollider; LeagueTimer.pvpStartPage=" + start + "; LeagueTimer.leagueinfoPage=" + info + "; LeagueTimer.Enter_Obj=01 - Menu/Enter_Obj");
		lines.Add("-" + Button("01 - Menu/Enter_Obj", "01 - Menu/PvPTimer", "OnTryEnterPvP"));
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
		// A tier's icon shows its description (selectObj, shown too as the page opens) until closed.
		for (int tier = 1; tier <= 7; tier++)
			lines.Add(define + "/tiers/tier_" + tier + ": SelectTier_Icon, BoxCollider; SelectTier_Icon._leagueDefinePage=" + define + "; SelectTier_Icon.Tier=tier_" + tier);
		lines.Add(Button(define + "/selectObj/close", define, "Close_Select_Tier"));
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
		string anchor = "InGame Root/BattleProto03/BattleUI/Camera/Anchor", lose = anchor + "/LeagueLosePage";	// found by that name for Back (PanelDepthManager)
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
		// Challenge mode (ChallengeMode.InitUI finds these by path): the run's labels, start and close, both sides' stats,
		// guardian stars and five chosen units, the player's own units to choose from (seven a page), the paid retry page.
		string cm = sub + "/55 - ChallengeMode";
		foreach (string label in new[] { "FrameInfo/Label_challenge", "FrameInfo/Label_ModeExplain", "FrameInfo/StartButton/Label_CashValue", "FrameInfo/StartButton/label_StartButton",
			"FrameInfo/CloseButton/Label_Close", "FrameInfo/PlayerInfo/Label_PlayerName", "FrameInfo/PlayerInfo/Label_PlayerPoint", "FrameInfo/PlayerInfo/Label_PlayerWinStreak",
			"FrameInfo/PlayerInfo/Label_Record", "FrameInfo/PlayerInfo/Label_PlayerWin", "FrameInfo/EnemyInfo/Label_EnemyName", "FrameInfo/EnemyInfo/Label_EnemyReward" })
			lines.Add(cm + "/" + label + ": UILabel");
		foreach (string sprite in new[] { "FrameInfo/StartButton/Sprite_Button", "FrameInfo/StartButton/Sprite_Cash", "FrameInfo/CloseButton/Sprite_Close", "Player/Guardian/icon", "Enemy/Guardian/icon" })
			lines.Add(cm + "/" + sprite + ": UISprite");
		lines.Add(cm + "/FrameInfo/StartButton: UIButtonMessage; UIButtonMessage.target=" + cm + "; UIButtonMessage.functionName=ChallengeStartClick");
		lines.Add(cm + "/FrameInfo/CloseButton: UIButtonMessage; UIButtonMessage.target=" + cm + "; UIButtonMessage.functionName=OnClose");
		lines.Add(Button(cm + "/Player/DeleteButton", cm, "On_UnitDeleteClick"));	// the chosen slot's unit out
		foreach (string side in new[] { "Player", "Enemy" })
		{
			foreach (string stat in new[] { "Hp", "Atk", "Def" })
				lines.Add(cm + "/" + side + "/Stats/" + stat + "/label: UILabel");
			for (int i = 0; i < 5; i++)
			{
				lines.Add(cm + "/" + side + "/Guardian/Info/" + i + ": UISprite");
				ChallengeSlot(lines, cm + "/" + side + "/ChoiceList/Slot" + i, "Item_ChallengeUnit", "Sprite", "iconBG: UISprite", "Label_select: UILabel");
			}
		}
		for (int i = 0; i < 7; i++)
			ChallengeSlot(lines, cm + "/Player/Summon/SummonList/Slot" + i, "Item_ChallengeSummonUnit", "Sprite_unit", "Sprite_disable: UISprite");
		lines.Add(cm + "/Player/Summon/left: UIButtonMessage; UIButtonMessage.target=" + cm + "; UIButtonMessage.functionName=OnSummonPageLeftClick");
		lines.Add(cm + "/Player/Summon/right: UIButtonMessage; UIButtonMessage.target=" + cm + "; UIButtonMessage.functionName=OnSummonPageRightClick");
		// The leaderboards (Main.LeagueInfoOpen): the menu, the league ranking (ten rows a page, the player's own row opening the
		// rows near them, tiers left and right), the season payout page, the hall of fame (ten rows a page).
		string lb = sub + "/54 - LeaderBoard", lp = lb + "/LeaguePanel", hp = lb + "/HonorPanel";
		lines.Add("-" + lb + ": LeaderBoard");
		foreach (string button in new[] { "Label_leagueRanking: LeagueRankingBtn_Click", "Label_WarRanking: WarRankingBtn_Click", "Label_HonorRanking: HonorRankingBtn_Click", "close: OnClose" })
			lines.Add(lb + "/LeaderBoardMenu/" + button.Replace(": ", ": UILabel, UIButtonMessage; UIButtonMessage.target=" + lb + "; UIButtonMessage.functionName="));
		lines.Add("-" + lp + ": LeaderBoard_League");
		foreach (string button in new[] { "Btn_Back: OnClose", "Btn_LselectLeft: PageLeft_Click", "Btn_LselectRight: PageRight_Click", "Btn_UndoBack: UndoBack", "Btn_PageUp: PageUp_Click", "Btn_PageDown: PageDown_Click" })
			lines.Add(lp + "/" + button.Replace(": ", ": UISprite, UIButtonMessage; UIButtonMessage.target=" + lp + "; UIButtonMessage.functionName="));
		lines.Add(lp + "/Label_loading: UILabel");
		lines.Add(lp + "/Sprite_leagueMark: UISprite");
		lines.Add(lp + "/Sprite_playerleagueMark: UISprite");
		lines.Add(lp + "/Go_PlayerScore: ItemLeagueUserInfo, UIButtonMessage; UIButtonMessage.target=" + lp + "/Go_PlayerScore; UIButtonMessage.functionName=On_Click");
		for (int i = 0; i < 10; i++)
			lines.Add(lp + "/Go_UserList/GoUserList" + i + ": ItemLeagueUserInfo");
		lines.Add("-" + lb + "/LeagueAccounts: LeagueAccounts");
		foreach (string part in new[] { "MiddleGroup/Sprite_Mark: UISprite", "MiddleGroup/Label_Point: UILabel", "MiddleGroup/Label_RankingRange: UILabel", "MiddleGroup/Label_Rank: UILabel", "Label_Loading: UILabel" })
			lines.Add(lb + "/LeagueAccounts/" + part);
		lines.Add("-" + lb + "/LeagueAccountsResult: LeagueAccountsResult");
		// Its next page: the league and grade paid marked, and the honour table (icons "<grade><league>") starred where paid.
		string result = lb + "/LeagueAccountsResult/MiddleGroup/GridGroup/";
		foreach (string page in new[] { "LeagueAccounts", "LeagueAccountsResult" })
			lines.Add(Button(lb + "/" + page + "/NextBtn", lb + "/" + page, "OnNextClick"));
		for (int grade = 0; grade < 5; grade++)
			for (int league = 0; league < 7; league++)
				foreach (string part in new[] { ": ItemLeagueAccounts", "/Label_HonorPoint: UILabel", "/BG: UISprite", "/Sprite_star: UISprite" })
					lines.Add(result + "GridIcon/" + grade + league + part);
		for (int i = 0; i < 12; i++)
			lines.Add(result + (i < 7 ? "GridTarget/X_list/" + i : "GridTarget/Y_list/" + (i - 7)));
		lines.Add("-" + hp + ": LeaderBoard_Honor");
		lines.Add(hp + "/close: UIButtonMessage; UIButtonMessage.target=" + hp + "; UIButtonMessage.functionName=OnClose");
		foreach (string button in new[] { "Btn_PageUp: PageUp_Click", "Btn_PageDown: PageDown_Click" })
			lines.Add(hp + "/" + button.Replace(": ", ": UISprite, UIButtonMessage; UIButtonMessage.target=" + hp + "; UIButtonMessage.functionName="));
		for (int i = 0; i < 10; i++)
		{
			lines.Add(hp + "/Go_UserList/GoUserList" + i + ": ItemHonorUserInfo");
			foreach (string label in new[] { "rank", "name", "rating", "totalWin", "win", "lose" })
				lines.Add(hp + "/Go_UserList/GoUserList" + i + "/Label_" + label + ": UILabel");
		}
		// The Google Play menu on the top bar: leaderboard and achievements of the Google Play Games stand-in.
		lines.Add("01 - Menu/top_Manager/GooglePlay/background/goMove: TweenPosition");
		foreach (string button in new[] { "leaderboard: OnClickLeaderBoard", "achievement: OnClickAchivment" })
			lines.Add("01 - Menu/top_Manager/GooglePlay/background/goMove/" + button.Replace(": ", ": UIButtonMessage; UIButtonMessage.target=01 - Menu/top_Manager/GooglePlay; UIButtonMessage.functionName="));
		lines.Add("01 - Menu/bottom/war/ChallengeModeTimer: ChallengeModeTimer");
		lines.Add("01 - Menu/bottom/war/ChallengeModeTimer/time_val: UILabel");
		string mini = sub + "/00 - UseConfirm_mini";
		lines.Add("-" + mini + ": UseConfirm");
		lines.Add(mini + "/yes: UIButtonMessage; UIButtonMessage.target=" + mini + "; UIButtonMessage.functionName=YES");
		lines.Add(mini + "/no: UIButtonMessage; UIButtonMessage.target=" + mini + "; UIButtonMessage.functionName=NO");
		return lines.ToArray();
	}

	// PlayerData's unit packs (the inspector's UnitPackDB, kept from Title), in their plainest form: one pack a unit of
	// CharactorUI's gender table, with that gender, which picks a unit's name table (nameDB_Male / nameDB_Female in
	// host/Resources: row i "i,name_male_i" with the key in each language's column). A militia unit (M_X), which the table
	// leaves out but the swordsman, takes its class's (C_X) gender.
	static string UnitPacks()
	{
		List<string> packs = new List<string>();
		foreach (EUnitID id in Enum.GetValues(typeof(EUnitID)))
		{
			EUnitID of;
			UnitGender gender = CharactorUI.Find_Gender(id.ToString().StartsWith("M_") && Enum.TryParse("C_" + id.ToString().Substring(2), out of) ? of : id);
			if (gender != UnitGender.None)
				packs.Add("{unitID=" + (int)id + ", gender=" + gender + "}");
		}
		return "[" + string.Join(", ", packs) + "]";
	}

	// PlayerData's league trophies (the inspector's LeagueItemDB, kept from Title), each one the tier-up page offers: "trophy:
	// statistic step"; level n (1 to 5) adds n steps (to the party's stat; a share of the day's tax; keys a tick).
	static readonly string[] LeagueTrophies = { "MoreTax: UMAIN_MORETAX 0.1", "OrderCloak: USTAT_DEFENSE 10", "OrderSwords: USTAT_DAMAGE 10",
		"OrderNecklace: USTAT_VITATLITY 10", "MoreKey: UMAIN_MOREKEY 1" };

	static string LeagueItems()
	{
		List<string> items = new List<string>();
		foreach (string line in LeagueTrophies)
		{
			string[] w = line.Replace(":", "").Split(' ');
			decimal step = decimal.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture);
			string stars = "";
			for (int n = 1; n <= 5; n++) stars += ", Stat" + n + "Star=" + (n * step).ToString(System.Globalization.CultureInfo.InvariantCulture);
			items.Add("{itemID=" + w[0] + ", StatEffected=" + w[1] + stars + "}");
		}
		return "[" + string.Join(", ", items) + "]";
	}

	// A challenge unit slot (its click goes to the slot, Item_ChallengeParent.Init) with its rarity, level and icon.
	static void ChallengeSlot(List<string> lines, string at, string type, string icon, params string[] more)
	{
		lines.Add(at + ": " + type + ", UIButtonMessage");
		lines.Add(at + "/rarity: UISprite");
		lines.Add(at + "/level: UILabel");
		lines.Add(at + "/" + icon + ": UISprite");
		foreach (string child in more)
			lines.Add(at + "/" + child);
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
