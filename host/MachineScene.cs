// The "Main" scene's pages of machine, star pig, recruiting, guardians, inventory and item building, collection book (jobs 29-34).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] MachineTable()
	{
		List<string> lines = new List<string>();
		// The inventory page (Main.OnInvenEdit): ten item slots a page (each a button beside its icon), the page arrows and count,
		// selling (remove mode, the price, sell), a page bought for rubies (AddPageOpen, then yes or no) and close.
		string inv = "01 - Menu/invenedit";
		lines.Add(inv + "/InventoryMan: InventoryManager; InventoryManager.slot=" + Slots(lines, inv + "/InventoryMan/slot", "button", "ItemSlot, BoxCollider", 10));
		for (int i = 0; i < 10; i++)
			ItemParts(lines, inv + "/InventoryMan/slot" + i);
		lines.Add(inv + "/InventoryMan/text_slotnum: UILabel");
		lines.Add(inv + "/InventoryMan/m_kStarPig/text_num: UILabel");
		lines.Add(Button(inv + "/InventoryMan/up", inv + "/InventoryMan", "pageUP"));
		lines.Add(Button(inv + "/InventoryMan/down", inv + "/InventoryMan", "pageDown"));
		lines.Add(inv + "/m_kSlotInfo/RequiredSpaceFrame/text_count: UILabel");
		lines.Add(inv + "/m_kSlotInfo/CoinFrame/label_selltext: UILabel");
		foreach (string button in new[] { "remove=ReadyRemove", "RemoveObj=OnRemove", "addpage=AddPageOpen", "m_kConfirm/yes=AddPageConfirm", "m_kConfirm/no=AddPageClose", "m_goMixIconButton=OnClick_ItemMix", "m_goCloseButton=CheckInventory" })
			lines.Add(Button(inv + "/" + button.Split('=')[0], inv, button.Split('=')[1]));
		ItemBuildPage(lines);
		Recruiting(lines);
		MachinePage(lines);
		StarPig(lines);
		// Guardians (StageInfo.OnGuardian): the guardian page with left, right, select, close and the modes, and experience from items
		// (the item mode: six item slots, each with its six stars, their page arrows and confirm); the stage, dungeon and challenge pages open it.
		string g = "04 - SubUI/GuardianManagement", items = "";
		lines.Add("-" + g + ": GuardianManagement");
		foreach (string button in new[] { "left=OnLeft", "right=OnRight", "SelectObj=OnSelect", "close=OnClose", "ModeSelectObj/item=OnItemMode", "ModeSelectObj/essence=OnEssenceMode", "ModeSelectObj/gold=OnGoldMode", "ModeSelectObj/cash=OnCashMode" })
			lines.Add(Button(g + "/" + button.Split('=')[0], g, button.Split('=')[1]));
		// Experience from essence, gold or rubies: each mode's slider (a horizontal bar from 0 to 1; dragged onto its foreground,
		// let go just past the bar's full end, it is the most that can be spent), confirm and close.
		foreach (string mode in new[] { "Essence", "Gold", "Cash" })
		{
			string at = g + "/" + mode + "Mode";
			lines.Add(at + ": Guardian" + mode + "Mode; Guardian" + mode + "Mode._Slider=" + at + "/_Slider");
			lines.Add(at + "/_Slider: UtilitiesSlider, BoxCollider; UtilitiesSlider.target_ReciveEvent=" + at + "; UtilitiesSlider.isHorizon=true");
			lines.Add(at + "/_Slider/Foreground: UISprite; Transform.localPosition=(1.1, 0, 0)");
			lines.Add(at + "/_Slider/Thumb: UISprite");
			lines.Add(Button(at + "/confirm", at, "OnConfirm"));
			lines.Add(Button(at + "/close", at, "OnClose"));
		}
		for (int i = 0; i < 6; i++)
		{
			string slot = g + "/ItemMode/ItemMan/slot" + i;
			lines.Add(slot + ": GuardianItemSlot, BoxCollider; GuardianItemSlot.star_icon=" + Slots(lines, slot + "/star", "icon", "UISprite", 6));
			items += (i > 0 ? ", " : "") + slot;
		}
		lines.Add(g + "/ItemMode: GuardianItemMode");
		lines.Add(g + "/ItemMode/ItemMan: GuardianItemManager; GuardianItemManager.slot=[" + items + "]");
		lines.Add(Button(g + "/ItemMode/confirm", g + "/ItemMode", "OnConfirm"));
		lines.Add(Button(g + "/ItemMode/ItemMan/up", g + "/ItemMode/ItemMan", "OnUP"));
		lines.Add(Button(g + "/ItemMode/ItemMan/down", g + "/ItemMode/ItemMan", "OnDown"));
		lines.Add(Button("04 - SubUI/07 - Stage Info/guardian", "04 - SubUI/07 - Stage Info", "OnGuardian"));
		lines.Add(Button("04 - SubUI/31 - Dungeon Info/guardian", "04 - SubUI/31 - Dungeon Info", "OnGuardian"));
		lines.Add(Button("04 - SubUI/55 - ChallengeMode/Player/Guardian", "04 - SubUI/55 - ChallengeMode", "OnGuardian"));
		// The collection book, from the achievement page (StoreScene.cs, Main.achivementPage): eleven unit slots, a tab a class (up, down, each class), close;
		// a slot's class details (one page for every slot, beside the pages the code opens with all their children) and its close.
		string book = "04 - SubUI/14 - AchivementPage/CollectBook", slots = "", detail = "04 - SubUI/CareersDetail";
		lines.Add(Button("04 - SubUI/14 - AchivementPage/collectbook", "04 - SubUI/14 - AchivementPage", "OnCollectBookPage"));
		for (int i = 0; i < 11; i++)
		{
			lines.Add(book + "/slot" + i + ": CollectBookSlot; CollectBookSlot.detailPage=" + detail);
			slots += (i > 0 ? ", " : "") + book + "/slot" + i;
		}
		lines.Add("-" + book + ": CollectBook; CollectBook.collectslots=[" + slots + "]");
		foreach (string tab in new[] { "OnUp", "OnDown", "OnSwordsMan", "OnArcher", "OnMage", "OnDefender", "OnKnight", "OnSpearman", "OnGoliath", "OnElementalist", "OnRogue", "OnClose" })
			lines.Add(Button(book + "/" + tab.Substring(2), book, tab));
		lines.Add("-" + detail + ": CareersDetailUIManager");
		lines.Add(Button(detail + "/close", detail, "OnClose"));
		return lines.ToArray();
	}

	static string Button(string at, string target, string function, string components = "UIButtonMessage")
	{
		return at + ": " + components + "; UIButtonMessage.target=" + target + "; UIButtonMessage.functionName=" + function;
	}

	// The curtain Main's menu pages close behind (MagicCurtain.instance): its two halves.
	// Recruiting (Main.OnSearchUnit): the search kinds (each a PackUI button with its price), search and close; the places
	// (SearchUnitPlace, a button a SearchPlaceID with its rarity, lock and label icons) and their question (Confirm_Place);
	// the draw's fading page (RandomSlotPackManager) and the found unit's page (RandomSlotPack) with its items, effects, close and retry (asked through the shared confirm).
	static void Recruiting(List<string> lines)
	{
		lines.Add(Button("01 - Menu/bottom/Search", "01 - Menu", "OnSearchUnit"));
		string curtain = "04 - SubUI/MagicCurtain";
		lines.Add(curtain + ": MagicCurtain; MagicCurtain.Left=" + curtain + "/Left; MagicCurtain.Right=" + curtain + "/Right");
		lines.Add(curtain + "/Left: UiShowHideManager; UiShowHideManager.moveObject=" + curtain + "/Left");
		lines.Add(curtain + "/Right: UiShowHideManager; UiShowHideManager.moveObject=" + curtain + "/Right");
		lines.Add("00 - Main Camera/Plane");
		string su = "04 - SubUI/SearchUnit", packs = "";
		foreach (string pack in new[] { "NormalSearch gameGold", "NormalMoreSearch gameGold", "RareSearch CashItem", "RareMoreSearch CashItem", "HonorNormalSearch HonorPoint", "HonorMoreSearch HonorPoint" })
		{
			string at = su + "/SelectMode/" + pack.Split(' ')[0];
			packs += (packs.Length > 0 ? ", " : "") + at;
			lines.Add(Button(at, at, "OnBuy", "PackUI, UIButtonMessage") + "; PackUI.ID=" + pack.Split(' ')[0] + "; PackUI.type=" + pack.Split(' ')[1]);
		}
		lines.Add("-" + su + ": SearchUnit; SearchUnit.PackUIList=[" + packs + "]");
		lines.Add(su + "/ModeSelect");
		lines.Add(Button(su + "/SearchCloseObj", su, "Confirm_Yes"));
		lines.Add(Button(su + "/CloseObj", su, "OnClose"));
		string place = "04 - SubUI/SearchUnitPlace", places = "";
		foreach (string name in Enum.GetNames(typeof(SearchPlaceID)))
		{
			if (name == "None") continue;
			string at = place + "/" + name;
			places += (places.Length > 0 ? ", " : "") + at;
			lines.Add(Button(at + "/icon", place, "On" + name, "UISprite, BoxCollider, UIButtonMessage"));
			foreach (string part in new[] { "rarity", "lock", "label_icon" })
				lines.Add(at + "/" + part + ": UISprite");
		}
		lines.Add("-" + place + ": SearchUnitPlace; SearchUnitPlace.PlaceButtons=[" + places + "]");
		lines.Add(Button(place + "/close", place, "OnClose"));
		lines.Add("-04 - SubUI/Confirm_Place: Confirm_Place");
		lines.Add(Button("04 - SubUI/Confirm_Place/yes", "04 - SubUI/Confirm_Place", "YES"));
		lines.Add(Button("04 - SubUI/Confirm_Place/no", "04 - SubUI/Confirm_Place", "NO"));
		lines.Add("-04 - SubUI/RandomSlotPackManager: RandomSlotPackManager; RandomSlotPackManager.pages=[04 - SubUI/RandomSlotPackManager/page]; RandomSlotPackManager._SelectSearchData={searchID=None}");
		lines.Add("04 - SubUI/RandomSlotPackManager/page/label: UILabel");
		string pack2 = "04 - SubUI/RandomSlotPack";
		// Its speed rows, which Rebuild hides (the labels' parents).
		lines.Add("-" + pack2 + ": RandomSlotPack; RandomSlotPack.Unit_invenMan=" + pack2 + "/Unit_invenMan; RandomSlotPack._SetUnit_ATKSPEED=" + pack2 + "/atkspeed/label; RandomSlotPack._SetUnit_MOVESPEED=" + pack2 + "/movespeed/label"
			+ "; RandomSlotPack.Unit_SkillinvenMan=" + pack2 + "/Unit_SkillinvenMan; RandomSlotPack.Unit_ObjMan=" + pack2 + "/Unit_ObjMan");
		lines.Add(pack2 + "/Unit_SkillinvenMan: SkillInventoryManager");
		lines.Add(pack2 + "/Unit_ObjMan: UnitInfo_ObjManager");
		lines.Add(pack2 + "/atkspeed/label: UILabel");
		lines.Add(pack2 + "/movespeed/label: UILabel");
		UnitItems(lines, pack2);	// the found unit's items (its class's, CharactorUI.Set_DefaultItem), as the unit page's
		lines.Add(pack2 + "; RandomSlotPack.charinfoPage=04 - SubUI/PersonaPage");
		lines.Add(Button(pack2 + "/CharInfoButton", pack2, "OnCharInfo"));
		lines.Add(Button(pack2 + "/Unit_SkillinvenMan/m_goParagonSkillDesc", pack2 + "/Unit_SkillinvenMan", "OnClickParagonSkillDesc", "BoxCollider, UIButtonMessage"));
		lines.Add(pack2 + "/Unit_SkillinvenMan/m_kPSkillSlot: BoxCollider");
		lines.Add(pack2 + "/Unit_SkillinvenMan/m_kPSkillSlot/icon: UISprite");
		lines.Add(pack2 + "/Unit_SkillinvenMan/m_kPSkillSlot/text_level: UILabel");
		lines.Add(pack2 + "/Find Elite");
		lines.Add(pack2 + "/Find Hero");
		lines.Add(Button(pack2 + "/close", pack2, "TryClose"));
		lines.Add(Button(pack2 + "/retry", pack2, "OnRetry"));
	}

	// The machine (Main.OnMachine, behind the curtain): its mixer (whose clip holds at its end, as Machine waits for its fifth
	// second) and essence props, the three modes, the unit list (five slots a page, its arrows), the star pigs' pages, the essence to use (typed, as the
	// input's receiver Set_XP_Input), start and the question, and the result page with what MachineResult fills and the stat points a level-up gives.
	static void MachinePage(List<string> lines)
	{
		string m = "04 - SubUI/machin_page", units = "";
		lines.Add(Button("01 - Menu/bottom/Machine", "01 - Menu", "OnMachine"));
		lines.Add(m + "/MixxerObj: Animation; Animation.wrapMode=ClampForever");
		lines.Add(m + "/MixxerObj/mixer1/mixer2");
		lines.Add(m + "/_essence: Animation");
		// The camera's way in (Machine.Wait_Show_Center), towards the machine.
		string[] way = { "FirstCameraPos", "MidCameraPos1", "MidCameraPos2", "EndCameraPos" };
		for (int i = 0; i < way.Length; i++)
			lines.Add(m + "/" + way[i] + "; Transform.position=(100, 100, " + (80 + 5 * i) + ")");
		lines.Add(m + "/m_MachineStarPig: MachineStarPig");
		for (int i = 1; i <= 3; i++)
		{
			lines.Add(m + "/m_MachineStarPig/Charactor_" + i + "/Label_level: UILabel");
			lines.Add(m + "/m_MachineStarPig/Charactor_" + i + "/Label_city: UILabel");
			lines.Add(m + "/m_MachineStarPig/Charactor_" + i + ": Item_MachineStarPig");
		}
		lines.Add(Button(m + "/m_MachineStarPig/left", m + "/m_MachineStarPig", "OnClickLeft"));
		lines.Add(Button(m + "/m_MachineStarPig/right", m + "/m_MachineStarPig", "OnClickRight"));
		lines.Add(m + "/LevelScreen: UiShowHideManager; UiShowHideManager.moveObject=" + m + "/LevelScreen");
		lines.Add(Button(m + "/ModeSelect/EXP", m, "OnEXP"));
		lines.Add(Button(m + "/ModeSelect/Mix", m, "OnMix"));
		lines.Add(Button(m + "/ModeSelect/StarReinforce/icon", m, "OnStarMode", "UISprite, BoxCollider, UIButtonMessage"));
		lines.Add(m + "/ModeSelect/StarReinforce/icon_Deco: UISprite");
		for (int i = 0; i < 5; i++)
		{
			lines.Add(m + "/02 - UnitMan/slot" + i + ": MachineUnitSlot, BoxCollider");
			units += (i > 0 ? ", " : "") + m + "/02 - UnitMan/slot" + i;
		}
		lines.Add(m + "/02 - UnitMan: MachineUnitManger; MachineUnitManger.Slots=[" + units + "]");
		lines.Add(Button(m + "/02 - UnitMan/up", m + "/02 - UnitMan", "Up"));
		lines.Add(Button(m + "/02 - UnitMan/down", m + "/02 - UnitMan", "Down"));
		lines.Add(m + "/EssenceMan: EssenceMachine");
		lines.Add(m + "/EssenceMan/_Slider: UtilitiesSlider; UtilitiesSlider.target_ReciveEvent=" + m + "/EssenceMan");
		// On the level screen, under the button Machine.Update shows once the EXP mode has its unit.
		string input = m + "/LevelScreen/InputButton/selectXPessenceInput";
		lines.Add(input + ": UIInput_addLabel; UIInput_addLabel.eventReceiver=" + m + "; UIInput_addLabel.functionName=Set_XP_Input");
		lines.Add(m + "; Machine.InputButton=" + m + "/LevelScreen/InputButton; Machine.selectXPessenceInput=" + input);
		lines.Add(Button(m + "/ActiveButton", m, "OnActive"));
		lines.Add(Button(m + "/close", m, "OnClose"));
		string r = "04 - SubUI/MachineResult";
		lines.Add("-" + r + ": MachineResult; MachineResult.AddOptionObj=" + r + "/Success_levelup/AddOptionObj");
		foreach (string part in new[] { "message", "char name", "level val_prev", "level val", "exp val", "salary/val", "00 - Vital/val", "01 - ATK/val", "02 - DEF/val", "addPoint" })
			lines.Add(r + "/Success_levelup/" + part + ": UILabel");
		foreach (string part in new[] { "message", "char name", "level val", "exp val" })
			lines.Add(r + "/Success_not_levelup/" + part + ": UILabel");
		foreach (string page in new[] { "Success_levelup", "Success_not_levelup" })
		{
			lines.Add(r + "/" + page + "/unit icon: UISprite");
			lines.Add(r + "/" + page + "/exp bar/exp");
		}
		StatPoints(lines, r, r + "/Success_levelup/");
		lines.Add(Button(r + "/close", r, "OnClose"));
		// The star mode's result (MachineResultForStarMode): the unit's rarity before and after, and its stat points.
		string star = "04 - SubUI/MachineResultForStarMode", up = star + "/Success_levelup/";
		lines.Add("-" + star + ": MachineResultForStarMode; MachineResultForStarMode.AddOptionObj=" + up + "AddOptionObj");
		foreach (string part in new[] { "unit icon", "Sprite_curRarity", "Sprite_nextRarity" })
			lines.Add(up + part + ": UISprite");
		foreach (string part in new[] { "addPoint", "salary/val", "00 - Vital/val", "01 - ATK/val", "02 - DEF/val" })
			lines.Add(up + part + ": UILabel");
		StatPoints(lines, star, up);
		lines.Add(Button(star + "/close", star, "OnClose"));
	}

	// A result page's stat points (as the unit page's): each stat's add, and the page's AddOptionObj with ok and cancel, on the
	// level-up side (the page opens with all its children; a result without a level-up hides that side).
	static void StatPoints(List<string> lines, string page, string levelup)
	{
		foreach (string button in new[] { "00 - Vital/add=AddVital", "01 - ATK/add=AddATK", "02 - DEF/add=AddDEF" })
			lines.Add(Button(levelup + button.Split('=')[0], page, button.Split('=')[1]));
		lines.Add(Button(levelup + "AddOptionObj/ok", page, "ADD_Comfirm"));
		lines.Add(Button(levelup + "AddOptionObj/cancel", page, "ADD_Cancel"));
	}

	// Each act's star pig on the map (StageStarPigManager's "Stage1" to "Stage7", each act ten apart): the pig (clicked, its
	// stars) with two places it wanders to, the five places a star falls on ("star", the act and a number, each a button), and
	// the pigs' popup.
	static void StarPig(List<string> lines)
	{
		string pop = "04 - SubUI/56 - StarPigInfoPopup";
		for (int act = 1; act <= 7; act++)
		{
			string stage = "InGame Root/00 - Table/StageManager/StarPigManager/Stage" + act;
			int x = 10 * (act - 1);
			lines.Add(Button(stage + "/StarPig", stage + "/StarPig", "OnClickStarPigInfoPopup", "StarPig, AIstarPig, NavMeshAgent, Animation, BoxCollider, UIButtonMessage") + "; Transform.position=(" + x + ", 0, 0)");
			for (int i = 0; i < 2; i++)
				lines.Add(stage + "/PigRandomPos/pos" + i + ": MeshRenderer; Transform.position=(" + (x + 3 * i - 3) + ", 0, 3)");
			for (int j = 0; j < 5; j++)
				lines.Add(stage + "/star" + act + j + ": StarItemForStarPig, UIButtonMessage, BoxCollider; Transform.position=(" + (x + j - 2) + ", 0, 2)");
		}
		foreach (string part in new[] { "TopFrameForPigInfo", "MidFrameForPigInfo/Label_starValue: UILabel", "MidFrameForStarFall", "Label_starValueDesc: UILabel" })
			lines.Add(pop + "/" + part);
		lines.Add(Button(pop + "/close", pop, "Onclick_Cancel"));
	}

	// Item building (Main.ItemBuild, from the inventory's mix button): the inventory of equipment (twelve slots, each an item
	// dragged onto the table, with what UIInventory.SetItemInfo fills), its page arrows and close; the table's upgrade (a base and
	// three materials) and synthesis (a base and two), each zone copying the first slot's item; the modes, start, the gold; the result.
	static void ItemBuildPage(List<string> lines)
	{
		string ib = "04 - SubUI/ItemBuild", table = ib + "/ItemTable", copy = "; ItemDropZone.m_kPrefab=" + ib + "/Inventory/ItemSlot/slot0/Item";
		lines.Add("-" + ib + ": ItemBuild");
		lines.Add(ib + "/Inventory: BuildInventory");
		lines.Add(ib + "/Inventory/SlotInfo/text_slotnum: UILabel");
		for (int i = 0; i < 12; i++)
		{
			string item = ib + "/Inventory/ItemSlot/slot" + i + "/Item";
			lines.Add(item + ": InventoryItem, UIDragObject, BoxCollider");
			lines.Add(item + "/icon: UISprite");
			foreach (string star in Enum.GetNames(typeof(ItemStar)))
				lines.Add(item + "/Stars/" + star + ": UISprite");
			foreach (string part in new[] { "level: UILabel", "count: UILabel", "new", "disable" })
				lines.Add(item + "/" + part);
		}
		foreach (string button in new[] { "prev=SlotPrev", "next=SlotNext", "close=Close" })
			lines.Add(Button(ib + "/Inventory/" + button.Split('=')[0], ib + "/Inventory", button.Split('=')[1]));
		lines.Add(table + ": BuildTable");
		lines.Add(table + "/Totalgold/text_gold: UILabel");
		foreach (string button in new[] { "btn_starton=BuildStart", "btn_buildup=ModeBuildUp", "btn_synthesize=ModeSynthesize" })
			lines.Add(Button(table + "/Buttons/" + button.Split('=')[0], table, button.Split('=')[1]));
		foreach (string mode in new[] { "BuildUp 3", "Synthesize 2" })
		{
			string at = table + "/" + mode.Split(' ')[0];
			lines.Add((mode.StartsWith("S") ? "-" : "") + at);
			lines.Add(at + "/Base: BaseZone, BoxCollider" + copy);
			for (int i = 0; i < int.Parse(mode.Split(' ')[1]); i++)
				lines.Add(at + "/Materials/" + i + ": MaterialZone, BoxCollider" + copy);
			lines.Add(at + "/price: UILabel");
			lines.Add(at + "/pos");
		}
		lines.Add(table + "/BuildUp/BaseInfo/text_name: UILabel");
		lines.Add(table + "/BuildUp/BaseInfo/text_attrib: UILabel");
		lines.Add("-" + ib + "/Result");
		foreach (string part in new[] { "text_buildup", "text_synthesize", "Item/icon: UISprite", "Item/text_name: UILabel" })
			lines.Add(ib + "/Result/" + part);
		for (int i = 0; i <= 5; i++)
			lines.Add(ib + "/Result/Item/Stars/Star" + i + ": UISprite");
		lines.Add(Button(ib + "/Result/close", table, "CloseResult"));
	}

	// A unit's own inventory (not the lobby's), on the unit page and the found unit's: its six places (five items and the skill),
	// each showing the item at its idx, and its arrows.
	static void UnitItems(List<string> lines, string page)
	{
		string inv = page + "/Unit_invenMan";
		lines.Add(inv + ": InventoryManager; InventoryManager.slot=" + Slots(lines, inv + "/slot", "button", "ItemSlot, BoxCollider", 6));
		for (int i = 0; i < 6; i++)
			ItemParts(lines, inv + "/slot" + i);
		lines.Add(Button(inv + "/up", inv, "pageUP"));
		lines.Add(Button(inv + "/down", inv, "pageDown"));
	}

	// What ItemSlot finds beside itself: the icon, six stars and the stack count; its durability labels (a linked child).
	static void ItemParts(List<string> lines, string at)
	{
		lines.Add(at + "/icon: UISprite");
		for (int i = 1; i <= 6; i++)
			lines.Add(at + "/star/star" + i + ": UISprite");
		lines.Add(at + "/button/Transform_durability/max: UILabel");
		lines.Add(at + "/button/Transform_durability/now: UILabel");
		lines.Add(at + "/count/text_num: UILabel");
	}
}
