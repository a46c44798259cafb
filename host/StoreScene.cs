// The "Main" scene's pages of store, honour store, coupons, tax, day timer, keys, achievements, daily reward, chance card, gifts, time events (jobs 35-45).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] StoreTable()
	{
		const string store = "04 - SubUI/29 - Store", honor = "04 - SubUI/29 - HonorStore", confirm = "04 - SubUI/29 - StoreConfirm";
		List<string> lines = new List<string>();
		// The store (found by name as "29 - Store"): its tabs, one product page a tab with a slot a product, the coupon page; beside it its question page and the honour store (opening the store shows all its children).
		lines.Add("-" + store + ": Store; Store.goldbuymode=" + store + "/gold; Store.keybuymode=" + store + "/key; Store.cashbuymode=" + store + "/cash; Store.couponmode=" + store + "/coupon"
			+ "; Store.goldtab=" + store + "/goldtab; Store.keytab=" + store + "/keytab; Store.cashtab=" + store + "/cashtab; Store.coupontab=" + store + "/coupontab; Store.m_HonorStore=" + honor);
		foreach (string tab in "goldtab=OnGoldTab keytab=OnKeyTab cashtab=OnCashTab coupontab=OnCouponTab honortab=OnHonorShotTab close=OnClose".Split(' '))
			lines.Add(Button(store + "/" + tab.Split('=')[0], store, tab.Split('=')[1], "UISprite, UIButtonMessage"));
		foreach (string page in "gold:5 key:4 cash:6".Split(' '))
		{
			string at = store + "/" + page.Split(':')[0];
			List<string> slots = new List<string>();
			for (int i = 1; i <= int.Parse(page.Split(':')[1]); i++)
			{
				slots.Add(at + "/slot" + i);
				lines.Add(at + "/slot" + i + ": StoreProductSlot; StoreProductSlot.storeProductPage=" + at);
			}
			lines.Add(at + ": StoreProductPage; StoreProductPage.storeProductSlots=[" + string.Join(", ", slots) + "]");
		}
		lines.Add("-" + confirm + ": StoreConfirm");
		lines.Add(Button(confirm + "/yes", confirm, "YES"));
		lines.Add(Button(confirm + "/no", confirm, "NO"));
		lines.Add(store + "/coupon: Store_Coupon; Store_Coupon.couponCode=" + store + "/coupon/code");
		lines.Add(store + "/coupon/code: UIInput, UILabel; UIInput.label=" + store + "/coupon/code");
		lines.Add(Button(store + "/coupon/paste", store + "/coupon", "OnPaste"));
		lines.Add(Button(store + "/coupon/confirm", store + "/coupon", "OnConfirm"));
		// The honour store (HonorStore finds its parts by name): honour, the weapon and scroll tabs, their grids, the bought item's page, close.
		lines.Add("-" + honor + ": HonorStore");
		lines.Add(honor + "/BaseUI/Label_HonorPoint: UILabel");
		lines.Add(Button(honor + "/BaseUI/Button_Weapon/Sprite_bg", honor, "OnClickButton", "UISprite, UIButtonMessage"));
		lines.Add(Button(honor + "/BaseUI/Button_Scroll/Sprite_bg", honor, "OnClickButton", "UISprite, UIButtonMessage"));
		lines.Add(Button(honor + "/BaseUI/close", honor, "OnCloseClick"));
		lines.Add(honor + "/ItemGroup/UI_GridForWeapon: UIGrid");
		lines.Add(honor + "/ItemGroup/UI_GridForScroll: UIGrid");
		lines.Add(honor + "/Result/Item/icon: UISprite");
		lines.Add(honor + "/Result/Item/text_name: UILabel");
		lines.Add(Button(honor + "/Result/close", honor, "CloseResult"));
		// The gift mailbox (Main.GiftOpen): four gifts a page, each showing its reward and an accept button; up, down, close.
		const string gifts = "04 - SubUI/31 - ServerGiftPage";
		List<string> giftSlots = new List<string>();
		for (int i = 1; i <= 4; i++)
		{
			string at = gifts + "/slot" + i;
			giftSlots.Add(at);
			lines.Add(at + ": ServerGiftSlot; ServerGiftSlot.RewardButton_Obj=" + at + "/accept; ServerGiftSlot.BaseReward_Obj=" + at + "/base; ServerGiftSlot.ItemReward_Obj=" + at + "/item; ServerGiftSlot.CharReward_Obj=" + at + "/char");
			lines.Add(Button(at + "/accept", at, "OnAcceptGift"));
			foreach (string part in "base/icon base/label item/icon item/label item/star/star1 item/star/star2 item/star/star3 char/icon char/label char/rarity_icon".Split(' '))
				lines.Add(at + "/" + part + (part.EndsWith("label") ? ": UILabel" : ": UISprite"));
		}
		lines.Add("-" + gifts + ": ServerGiftPage; ServerGiftPage.Slots=[" + string.Join(", ", giftSlots) + "]; ServerGiftPage.UpButton=" + gifts + "/up; ServerGiftPage.DownButton=" + gifts + "/down; ServerGiftPage.Close_Obj=" + gifts + "/close");
		foreach (string button in "up=OnUp down=OnDown close=OnClose".Split(' '))
			lines.Add(Button(gifts + "/" + button.Split('=')[0], gifts, button.Split('=')[1]));
		// The tax is collected from its ready button; the bailout page (found by name) when gold falls under 1000.
		lines.Add("-" + Button("Managers/Active", "Managers", "CollectTax"));
		lines.Add("-04 - SubUI/30 - FinancialTrouble: FinancialTrouble");
		lines.Add(Button("04 - SubUI/30 - FinancialTrouble/ok", "04 - SubUI/30 - FinancialTrouble", "OnOk"));
		// The chance card's tooltip (a tap on its notice; NoticeListManager finds it by name), and close.
		lines.Add("-04 - SubUI/00 - CardTooltip: CardTooltip");
		lines.Add(Button("04 - SubUI/00 - CardTooltip/close", "04 - SubUI/00 - CardTooltip", "OnClose"));
		// The time event's icons (EventPromotion shows the one named after the hour's event), each opening its info.
		foreach (string icon in "none essence training starfall".Split(' '))
			lines.Add(Button("01 - Menu/top_Manager/EventPromotion/" + icon, "01 - Menu/top_Manager/EventPromotion", "OnClick_IconInfo"));
		// The achievements (Main.AchivementOpen): the doing and done tabs, each a list of five rows whose ready button claims the row's reward.
		const string achieve = "04 - SubUI/14 - AchivementPage";
		lines.Add("-" + achieve + ": AchivementPage; AchivementPage.DoingList=" + achieve + "/doing; AchivementPage.DoneList=" + achieve + "/done; AchivementPage.doing_tab=" + achieve + "/doingtab; AchivementPage.done_tab=" + achieve + "/donetab");
		foreach (string button in "doingtab=OnDoingTab donetab=OnDoneTab close=OnClose".Split(' '))
			lines.Add(Button(achieve + "/" + button.Split('=')[0], achieve, button.Split('=')[1], "UISprite, UIButtonMessage"));
		foreach (string list in new[] { "doing", "done" })
		{
			string at = achieve + "/" + list, fields = "";
			foreach (string row in "Backs=back:UISprite Names=name:UILabel Descs=desc:UILabel CurValues=cur:UILabel MaxValues=max:UILabel RewardTypes=rewardtype:UISprite RewardValues=rewardvalue:UILabel ValueBars=bar:UISprite ValueBarBacks=barback:UISprite RewardReadyRewards=ready:UIButtonMessage RewardDons=done:UILabel".Split(' '))
			{
				string field = row.Split('=')[0], part = row.Split('=')[1].Split(':')[0];
				List<string> parts = new List<string>();
				for (int i = 1; i <= 5; i++)
				{
					parts.Add(at + "/row" + i + "/" + part);
					lines.Add(part == "ready" ? Button(at + "/row" + i + "/ready", at, "Try_Reward" + i) : at + "/row" + i + "/" + part + ": " + row.Split(':')[1]);
				}
				fields += "; AchivementUIManager." + field + "=[" + string.Join(", ", parts) + "]";
			}
			lines.Add(at + ": AchivementUIManager; AchivementUIManager.donelist=" + (list == "done") + fields);
			lines.Add(Button(at + "/up", at, "PageUP"));
			lines.Add(Button(at + "/down", at, "PageDown"));
		}
		lines.Add("Managers/AchivementRewardWindow: AchivementRewardWindow");
		// The top bar's add buttons open the store on their tab.
		lines.Add(Button("01 - Menu/top_Manager/Gold/add", "01 - Menu/top_Manager/Gold", "AddGold_Button"));
		lines.Add(Button("01 - Menu/top_Manager/Key/add", "01 - Menu/top_Manager/Key", "Addkey_Button"));
		lines.Add(Button("01 - Menu/top_Manager/Cash/add", "01 - Menu/top_Manager/Cash", "AddCash_Button"));
		return lines.ToArray();
	}
}
