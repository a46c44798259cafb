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
		lines.Add(inv + "/InventoryMan/up: UIButtonMessage; UIButtonMessage.target=" + inv + "/InventoryMan; UIButtonMessage.functionName=pageUP");
		lines.Add(inv + "/InventoryMan/down: UIButtonMessage; UIButtonMessage.target=" + inv + "/InventoryMan; UIButtonMessage.functionName=pageDown");
		lines.Add(inv + "/m_kSlotInfo/RequiredSpaceFrame/text_count: UILabel");
		lines.Add(inv + "/m_kSlotInfo/CoinFrame/label_selltext: UILabel");
		foreach (string button in new[] { "remove=ReadyRemove", "RemoveObj=OnRemove", "addpage=AddPageOpen", "m_kConfirm/yes=AddPageConfirm", "m_kConfirm/no=AddPageClose", "m_goMixIconButton=OnClick_ItemMix", "m_goCloseButton=CheckInventory" })
			lines.Add(inv + "/" + button.Split('=')[0] + ": UIButtonMessage; UIButtonMessage.target=" + inv + "; UIButtonMessage.functionName=" + button.Split('=')[1]);
		Recruiting(lines);
		// The collection book, from the achievement page: eleven unit slots, a tab a class (up, down, each class), close.
		string book = "04 - SubUI/AchivementPage/CollectBook", slots = "";
		lines.Add("-04 - SubUI/AchivementPage: AchivementPage");
		lines.Add(Button("04 - SubUI/AchivementPage/collectbook", "04 - SubUI/AchivementPage", "OnCollectBookPage"));
		for (int i = 0; i < 11; i++)
		{
			lines.Add(book + "/slot" + i + ": CollectBookSlot");
			slots += (i > 0 ? ", " : "") + book + "/slot" + i;
		}
		lines.Add("-" + book + ": CollectBook; CollectBook.collectslots=[" + slots + "]");
		foreach (string tab in new[] { "OnUp", "OnDown", "OnSwordsMan", "OnArcher", "OnMage", "OnDefender", "OnKnight", "OnSpearman", "OnGoliath", "OnElementalist", "OnRogue", "OnClose" })
			lines.Add(Button(book + "/" + tab.Substring(2), book, tab));
		return lines.ToArray();
	}

	static string Button(string at, string target, string function, string components = "UIButtonMessage")
	{
		return at + ": " + components + "; UIButtonMessage.target=" + target + "; UIButtonMessage.functionName=" + function;
	}

	// The curtain Main's menu pages close behind (MagicCurtain.instance): its two halves.
	// Recruiting (Main.OnSearchUnit): the search kinds (each a PackUI button with its price), search and close; the places
	// (SearchUnitPlace, a button a SearchPlaceID with its rarity, lock and label icons) and their question (Confirm_Place);
	// the draw's fading page (RandomSlotPackManager) and the found unit's page (RandomSlotPack) with its effects and close.
	static void Recruiting(List<string> lines)
	{
		lines.Add(Button("01 - Menu/bottom/Search", "01 - Menu", "OnSearchUnit"));
		string curtain = "04 - SubUI/MagicCurtain";
		lines.Add(curtain + ": MagicCurtain; MagicCurtain.Left=" + curtain + "/Left; MagicCurtain.Right=" + curtain + "/Right");
		lines.Add(curtain + "/Left: UiShowHideManager; UiShowHideManager.moveObject=" + curtain + "/Left");
		lines.Add(curtain + "/Right: UiShowHideManager; UiShowHideManager.moveObject=" + curtain + "/Right");
		// The chat window the recruiting and machine pages close (ChatSystem.instance): what ChatSystem.InitUI finds in it.
		string chat = "Managers/Chat/ChatWindow";
		lines.Add("Managers/Chat: ChatSystem");
		lines.Add(chat + "/Text List: UITextList");
		lines.Add(chat + "/Text List/UISlicedSpriteFront");
		lines.Add(chat + "/Text List/LabelTextArea: UILabel");
		lines.Add(chat + "/SubmitBtn/LabelText: UILabel");
		lines.Add(chat + "/InputChannel: UIInput");
		lines.Add(chat + "/InputChannel/UILabel: UILabel");
		lines.Add(chat + "/ChannelMoving/InputText/UILabel: UILabel");
		lines.Add("-04 - SubUI/ExitPopup");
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
		lines.Add(pack2 + "/Unit_invenMan: InventoryManager");
		lines.Add(pack2 + "/Unit_SkillinvenMan/m_kPSkillSlot: BoxCollider");
		lines.Add(pack2 + "/Unit_SkillinvenMan/m_kPSkillSlot/icon: UISprite");
		lines.Add(pack2 + "/Unit_SkillinvenMan/m_kPSkillSlot/text_level: UILabel");
		lines.Add(pack2 + "/Find Elite");
		lines.Add(pack2 + "/Find Hero");
		lines.Add(Button(pack2 + "/close", pack2, "OnClose"));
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
