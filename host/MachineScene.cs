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
		return lines.ToArray();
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
