// The "Main" scene's lobby objects (the battle ones are in BattleScene.cs).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] MainTable()
	{
		List<string> days = new List<string>();
		for (int day = 1; day <= 28; day++)
			days.Add("04 - SubUI/DailyRewardPage/day" + day);
		return Join(Join(Map(), days.ConvertAll(slot => slot + ": DailyRewardSlot").ToArray()), new[]
		{
			"00 - Localization: Localization",
			"00 - Main Camera: Camera, CameraSmoothMove, Main_MainCamea",
			"00 - UI Camera: Camera, UICamera; Camera.orthographic=true; Camera.nearClipPlane=-10",
			"TutorialDB: TutorialDB; TutorialDB.listTutorialDB=" + TutorialSteps(),
			"InGame Root: SceneInGame",
			"InGame Root/00 - Table/DungeonManager: DungeonManager; DungeonManager.dungeons=" + Dungeons(),
			"InGame Root/00 - Table/MainTable: MainTable",
			"InGame Root/00 - Table/UnitComaUIManager: UnitComaUIManager",
			"InGame Root/00 - Table/StageManager/StarPigManager: StageStarPigManager",
			// The party page wakes before SceneKnight hides it (Main.Start asks it for its buttons).
			"Knight Root/UI: PartyAct" + PartyActLinks(),
			"Knight Root/UI/TopLeft/Button - Main: UISprite, BoxCollider, UIButtonMessage; UIButtonMessage.target=Knight Root/UI; UIButtonMessage.functionName=Set_Main",
			"Knight Root/UI/TopLeft/Button - Explorer: UISprite, BoxCollider, UIButtonMessage; UIButtonMessage.target=Knight Root/UI; UIButtonMessage.functionName=Try_Explorer",
			"Knight Root/UI/TopLeft/Button - Training: UISprite, BoxCollider, UIButtonMessage; UIButtonMessage.target=Knight Root/UI; UIButtonMessage.functionName=Try_Training",
			"Knight Root/UI/TopLeft/Button - Study: UISprite, BoxCollider, UIButtonMessage; UIButtonMessage.target=Knight Root/UI; UIButtonMessage.functionName=Try_Study",
			"Knight Root: SceneKnight",
			"Knight Root/Scene/day",
			"Knight Root/Scene/night",
			"01 - Menu: Main",
			"01 - Menu/invenedit: UnitInvenEdit; UnitInvenEdit.InventoryMan=01 - Menu/invenedit/InventoryMan",
			"01 - Menu/invenedit/showHideMan: UiShowHideManager; UiShowHideManager.moveObject=01 - Menu/invenedit",
			// The top bar: each counter's label is the blank child its manager is linked to (e.g. Gold/gold_val).
			"01 - Menu/top_Manager/Gold: GoldManager",
			"01 - Menu/top_Manager/Cash: CashManager",
			"01 - Menu/top_Manager/Key: KeyManager",
			"01 - Menu/top_Manager/Essence: EssenceManager",
			"01 - Menu/top_Manager/medal: HonorManager",
			"01 - Menu/top_Manager/medal/val_label: UILabel",
			"01 - Menu/top_Manager/daytimer: DaytimerManager",
			"01 - Menu/top_Manager/GooglePlay: GooglePlayAnim, UIButtonMessage; UIButtonMessage.target=01 - Menu/top_Manager/GooglePlay; UIButtonMessage.functionName=OnClickGooglePlay",
			"01 - Menu/top_Manager/EventPromotion: EventPromotion",
			"-01 - Menu/top_Manager/ScrollDefend",
			"01 - Menu/top_Manager/ScrollDefend/exam_timerlabel: UILabel",	// the protection scroll's time left (GameMain)
			"01 - Menu/bottom/utility_background",
			// The bottom icons (Main's Friendbutton, serverGift_Button, ... and the objects Main.DisableIconBy* hide), each opening its page.
			"01 - Menu/bottom/Friend: MainIconFriend, UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=FriendOpen",
			"01 - Menu/bottom/Gift: MainIconGift, UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=GiftOpen",
			"01 - Menu/bottom/Inventory: MainIconInventory, UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=OnInvenEdit",
			"01 - Menu/bottom/Store: MainIconStore, UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=StoreOpen",
			"01 - Menu/bottom/Achivement: MainIconAchivement, UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=AchivementOpen",
			"01 - Menu/bottom/Setup: UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=SetupOpen",
			"01 - Menu/bottom/war: UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=ChallengeModeOpen",
			"01 - Menu/bottom/League: UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=LeagueInfoOpen",
			"01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/MainSlot/01 - Stateicon: PartyStateSlot",
			"01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/Sub1Slot/01 - Stateicon: PartyStateSlot",
			"01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/Sub2Slot/01 - Stateicon: PartyStateSlot",
			"01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/Sub3Slot/01 - Stateicon: PartyStateSlot",
			"01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/Sub4Slot/01 - Stateicon: PartyStateSlot",
			"04 - SubUI",
			"-04 - SubUI/machin_page: Machine; Machine.LevelScreen=04 - SubUI/machin_page/LevelScreen; Machine.Camera_movementSpline=null; Machine.LookAt_movementSpline=null",
			// The day's chance cards (Main.Start opens them once a day): three cards, each a back and a front.
			"-04 - SubUI/DayChanceSelect: DayChanceSelect; DayChanceSelect.cardHideShowMan=04 - SubUI/DayChanceSelect/cards; DayChanceSelect.cardMan=04 - SubUI/DayChanceSelect/cards; DayChanceSelect.close_button=04 - SubUI/DayChanceSelect/Close",
			"04 - SubUI/DayChanceSelect/Close: UIButtonMessage; UIButtonMessage.target=04 - SubUI/DayChanceSelect; UIButtonMessage.functionName=OnClose",
			"04 - SubUI/DayChanceSelect/cards: UiShowHideManager; UiShowHideManager.moveObject=04 - SubUI/DayChanceSelect/cards",
			"04 - SubUI/DayChanceSelect/cards/Card1/back: BoxCollider, UIButtonMessage; UIButtonMessage.target=04 - SubUI/DayChanceSelect; UIButtonMessage.functionName=Select_Card1",
			"04 - SubUI/DayChanceSelect/cards/Card1/front/icon: UISprite",
			"04 - SubUI/DayChanceSelect/cards/Card1/front/in_icon: UISprite",
			"04 - SubUI/DayChanceSelect/cards/Card1/front/label: UILabel",
			"04 - SubUI/DayChanceSelect/cards/Card2/back: BoxCollider, UIButtonMessage; UIButtonMessage.target=04 - SubUI/DayChanceSelect; UIButtonMessage.functionName=Select_Card2",
			"04 - SubUI/DayChanceSelect/cards/Card2/front/icon: UISprite",
			"04 - SubUI/DayChanceSelect/cards/Card2/front/in_icon: UISprite",
			"04 - SubUI/DayChanceSelect/cards/Card2/front/label: UILabel",
			"04 - SubUI/DayChanceSelect/cards/Card3/back: BoxCollider, UIButtonMessage; UIButtonMessage.target=04 - SubUI/DayChanceSelect; UIButtonMessage.functionName=Select_Card3",
			"04 - SubUI/DayChanceSelect/cards/Card3/front/icon: UISprite",
			"04 - SubUI/DayChanceSelect/cards/Card3/front/in_icon: UISprite",
			"04 - SubUI/DayChanceSelect/cards/Card3/front/label: UILabel",
			// The away-match report DayChanceSelect.OnClose opens (found by name): three results and their rewards, and OK.
			"-04 - SubUI/00 - ExpeditionResult: Expedition",
			"04 - SubUI/00 - ExpeditionResult/Frame/LeagueExpedition/Label_Result: UILabel",
			"04 - SubUI/00 - ExpeditionResult/Frame/LeagueExpedition/Label_Gold: UILabel",
			"04 - SubUI/00 - ExpeditionResult/Frame/Invasion/Label_Result: UILabel",
			"04 - SubUI/00 - ExpeditionResult/Frame/Invasion/Label_Gold: UILabel",
			"04 - SubUI/00 - ExpeditionResult/Frame/Help/Label_Result: UILabel",
			"04 - SubUI/00 - ExpeditionResult/Frame/Help/Label_Honor: UILabel",
			"04 - SubUI/00 - ExpeditionResult/Frame/ok: UIButtonMessage; UIButtonMessage.target=04 - SubUI/00 - ExpeditionResult; UIButtonMessage.functionName=OnClick_Ok",
			// The daily reward page (Main.Start opens it once a day; OnOpen claims the day's reward): the 28 days' slots, and close.
			"-04 - SubUI/DailyRewardPage: DailyRewardPage; DailyRewardPage.DailyRewardSlots=[" + string.Join(", ", days) + "]",
			"04 - SubUI/DailyRewardPage/close: UIButtonMessage; UIButtonMessage.target=04 - SubUI/DailyRewardPage; UIButtonMessage.functionName=OnClose",
			// The PvP list (Main.Start opens it after the day's pages whenever the list was loaded anew): close.
			"-04 - SubUI/PvpListPage: PvpListPage; PvpListPage.PVPListSlots=[04 - SubUI/PvpListPage/slot0, 04 - SubUI/PvpListPage/slot1, 04 - SubUI/PvpListPage/slot2, 04 - SubUI/PvpListPage/slot3, 04 - SubUI/PvpListPage/slot4]",
			"04 - SubUI/PvpListPage/close: UIButtonMessage; UIButtonMessage.target=04 - SubUI/PvpListPage; UIButtonMessage.functionName=OnClose",
			"-04 - SubUI/10 - AddItemResult: AddItemResult; AddItemResult.star_icon=[04 - SubUI/10 - AddItemResult/star0, 04 - SubUI/10 - AddItemResult/star1, 04 - SubUI/10 - AddItemResult/star2, 04 - SubUI/10 - AddItemResult/star3, 04 - SubUI/10 - AddItemResult/star4, 04 - SubUI/10 - AddItemResult/star5]",
			"04 - SubUI/10 - AddItemResult/Transform_durability/max: UILabel",
			"04 - SubUI/10 - AddItemResult/Transform_durability/now: UILabel",
			"04 - SubUI/10 - AddItemResult/star0: UISprite",
			"04 - SubUI/10 - AddItemResult/star1: UISprite",
			"04 - SubUI/10 - AddItemResult/star2: UISprite",
			"04 - SubUI/10 - AddItemResult/star3: UISprite",
			"04 - SubUI/10 - AddItemResult/star4: UISprite",
			"04 - SubUI/10 - AddItemResult/star5: UISprite",
			"04 - SubUI/10 - AddItemResult/close: UIButtonMessage; UIButtonMessage.target=04 - SubUI/10 - AddItemResult; UIButtonMessage.functionName=OnClose",
			"-04 - SubUI/13 - DismissConfirm: DismissConfirm",
			"-04 - SubUI/28 - TutorialReward: TutorialReward",
			"-04 - SubUI/55 - ChallengeMode: ChallengeMode",
			"-04 - SubUI/56 - StarPigInfoPopup: StarPigInfoPopup",
			"-04 - SubUI/57 - BuildingInfoSlideMenu: BuildingInfoSlideMenu",
			"04 - SubUI/57 - BuildingInfoSlideMenu/root/Left/Sprite_left: UISprite",
			"04 - SubUI/57 - BuildingInfoSlideMenu/root/Left/Label_left: UILabel",
			"04 - SubUI/57 - BuildingInfoSlideMenu/root/Right/Sprite_right: UISprite",
			"04 - SubUI/57 - BuildingInfoSlideMenu/root/Right/Sprite_rightMax: UISprite",
			"04 - SubUI/57 - BuildingInfoSlideMenu/root/Right/Label_right: UILabel",
			"-04 - SubUI/58 - LoadingBar",
			// GameMain.Update runs the day and tax timers while the battle's pause page is hidden.
			"-InGame Root/BattleProto03/BattleUI/Camera/Anchor/PausePage: PausePage",
			"Managers: TaxCollectManager, RewardWindow",
			"Managers/Notices: NoticeListManager, NoticeListManagerMain, LeagueNoticeBar; LeagueNoticeBar.NoticeBarObj=Managers/Notices/NoticeBarObj; LeagueNoticeBar._label=Managers/Notices/NoticeBarObj/_label" + NoticeIcons(),
			"Managers/Notices/NoticeBarObj/_label: UILabel",	// the league warning bar's text, inside the bar it fades and hides
			"SceneChangeManager: SceneChangeManager; SceneChangeManager.Main_MainCamera=00 - Main Camera; SceneChangeManager.Main_UICamera=00 - UI Camera;"
				+ " SceneChangeManager.Battle_ClCamera=InGame Root/BattleProto03/ClCamera; SceneChangeManager.Battle_UICamera=InGame Root/BattleProto03/BattleUI/Camera; SceneChangeManager.LoadingBattleEnd_ParantObj=InGame Root/LoadingforBattleEnd;"
				+ " SceneChangeManager.LoadingforLocalBattle_ParantObj=InGame Root/LoadingforLocalBattle; SceneChangeManager.LoadingforPvPBattle_ParantObj=InGame Root/LoadingforPvPBattle;"
				+ " SceneChangeManager.Light_Default_Obj=InGame Root/BattleProto03/combat_lighting_set_default",
		});
	}

	// PlayerData's achievement list (the inspector's AchivementDB, kept from Title): one entry an AchivementID, None first as
	// PlayerData.Load_Achivement's "Count - 1" expects. The milestone goals and rewards are design data that does not ship;
	// in their plainest form each has one milestone a reward flag the server keeps (ten for Diversity, four for Warlord,
	// Diplomatic and ExpertKnitage, five for the rest, none for None), goals 1, 10, 100 ..., rewards key, gold, ruby,
	// essence in turn.
	static string Achievements()
	{
		List<string> items = new List<string>();
		foreach (string id in Enum.GetNames(typeof(AchivementID)))
		{
			int n = id == "None" ? 0 : id == "Diversity" ? 10 : id == "Warlord" || id == "Diplomatic" || id == "ExpertKnitage" ? 4 : 5;
			List<string> goals = new List<string>(), types = new List<string>(), values = new List<string>();
			for (int i = 0, goal = 1; i < n; i++, goal *= 10)
			{
				goals.Add(goal.ToString());
				types.Add(new[] { "Key", "Gold", "Cash", "Essence" }[i % 4]);
				values.Add(new[] { "10", "5000", "10", "500" }[i % 4]);
			}
			items.Add("{achivementID=" + id + ", milestone_value=[" + string.Join(", ", goals) + "], milestone_reward_types=[" + string.Join(", ", types) + "], milestone_reward_valus=[" + string.Join(", ", values) + "]}");
		}
		return "[" + string.Join(", ", items) + "]";
	}

	// The 3D map: StageManager's first seven children are the acts, twelve buildings each in play order, named
	// "map<act>_<stage>" (StageUI reads act and stage from the name after its third letter); then "collider" and "dungeon".
	static string[] Map()
	{
		List<string> lines = new List<string>();
		lines.Add("InGame Root/00 - Table/StageManager: StageManager");
		for (int act = 1; act <= 7; act++)
			for (int stage = 1; stage <= 12; stage++)
				lines.Add("InGame Root/00 - Table/StageManager/act" + act + "/map" + act + "_" + stage + ": MeshRenderer");
		lines.Add("InGame Root/00 - Table/StageManager/collider");
		lines.Add("InGame Root/00 - Table/StageManager/dungeon");
		return lines.ToArray();
	}
}
