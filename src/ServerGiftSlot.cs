/*
 * Shows one server gift in a slot. Set stores the gift, shows or hides the reward button, and
 * hides all three reward groups. Rebuild then turns on exactly one group (item, character or basic
 * resource) and fills its icon and label, or leaves all groups hidden when there is no gift. Call
 * Set before Rebuild, because Rebuild only reads the stored serverGiftData. OnAcceptGift hands
 * that same stored gift back to serverGiftPage.
 */
using UnityEngine;

public class ServerGiftSlot : MonoBehaviour
{
	public ServerGiftPage serverGiftPage;
	
	/// <summary>
	/// A null value is treated as an empty slot by Rebuild, and OnAcceptGift forwards it unchanged.
	/// </summary>
	public ServerGift serverGiftData = null;
	
	public UILabel Why_ServerGift_label;
	public UISprite Why_ServerGift_frame;
	
	public GameObject BaseReward_Obj;
	public GameObject ItemReward_Obj;
	public GameObject CharReward_Obj;
	
	public GameObject RewardButton_Obj;
	
	/// <summary>
	/// Most basic reward kinds draw their icon from uitest; KnightSupport and HeroSupport use
	/// uitest2.
	/// </summary>
	public UIAtlas uitest;
	public UIAtlas uitest2;
	
	/// <summary>
	/// Only stores data and resets visibility; nothing in the slot is filled until Rebuild runs.
	/// </summary>
	public void Set(ServerGift _serverGiftData, bool Canreward)
	{
		serverGiftData = _serverGiftData;
		
		if(Canreward)
			RewardButton_Obj.SetActiveRecursively(true);
		else
			RewardButton_Obj.SetActiveRecursively(false);
		
		BaseReward_Obj.SetActiveRecursively(false);
		ItemReward_Obj.SetActiveRecursively(false);
		CharReward_Obj.SetActiveRecursively(false);
	}
	
	public void Rebuild()
	{
		// A null gift or what_ID None goes to the final else branch, which hides the reason text
		// (alpha 0) but keeps the frame visible (alpha 1).
		if(serverGiftData != null && serverGiftData.what_ID != What_ServerGift.None)
		{
			Why_ServerGift_label.alpha = 1;
			// The localization key is the enum name of why_ID.
			Why_ServerGift_label.text = Localization.instance.Get(serverGiftData.why_ID.ToString());
			
			Why_ServerGift_frame.alpha = 1;
			
			if(serverGiftData.what_ID == What_ServerGift.Item)
			{
				BaseReward_Obj.SetActiveRecursively(false);
				ItemReward_Obj.SetActiveRecursively(true);
				CharReward_Obj.SetActiveRecursively(false);
				
								
				// Child objects are found by name ("icon", "star", "label"), so renaming them in
				// the prefab breaks this lookup. The sprite name is the string form of itemID.
				UISprite item_icon = Utilities.FindComponent<UISprite>(ItemReward_Obj.transform, "icon");
				item_icon.spriteName = serverGiftData.itemID.ToString();
				
				Transform Slot_star = Utilities.Find(ItemReward_Obj.transform, "star");
				// This call activates star1 to star3 as well, so the branches below only switch
				// off the extra stars. An itemStar value not listed below leaves all three stars
				// showing.
				Slot_star.gameObject.SetActiveRecursively(true);
				Transform item_star1 = Utilities.Find(Slot_star, "star1");
				Transform item_star2 = Utilities.Find(Slot_star, "star2");
				Transform item_star3 = Utilities.Find(Slot_star, "star3");				
				// Base shows one star, Star1 shows two and Star2 shows three.
				if(serverGiftData.itemStar == ItemStar.Base)
				{
					item_star1.gameObject.SetActiveRecursively(true);
					item_star2.gameObject.SetActiveRecursively(false);
					item_star3.gameObject.SetActiveRecursively(false);
				}
				else if(serverGiftData.itemStar == ItemStar.Star1)
				{
					item_star1.gameObject.SetActiveRecursively(true);
					item_star2.gameObject.SetActiveRecursively(true);
					item_star3.gameObject.SetActiveRecursively(false);
				}
				else if(serverGiftData.itemStar == ItemStar.Star2)
				{
					item_star1.gameObject.SetActiveRecursively(true);
					item_star2.gameObject.SetActiveRecursively(true);
					item_star3.gameObject.SetActiveRecursively(true);
				}

				
				UILabel item_label = Utilities.FindComponent<UILabel>(ItemReward_Obj.transform, "label");				
				// For example, an Amount of 5 shows "x 5".
				item_label.text = "x "+serverGiftData.Amount.ToString();
			}
			else if(serverGiftData.what_ID == What_ServerGift.Charactor)
			{
				BaseReward_Obj.SetActiveRecursively(false);
				ItemReward_Obj.SetActiveRecursively(false);
				CharReward_Obj.SetActiveRecursively(true);
				
				
				UISprite char_icon = Utilities.FindComponent<UISprite>(CharReward_Obj.transform, "icon");
				char_icon.spriteName = CharactorUI.ConvertUI(serverGiftData.charID);
				
				
				UILabel char_label = Utilities.FindComponent<UILabel>(CharReward_Obj.transform, "label");				
				// charID is cast to UnitID, and that enum name is the localization key for the
				// character's name.
				char_label.text = Localization.instance.Get(((UnitID)serverGiftData.charID).ToString());
				
				UISprite char_star = Utilities.FindComponent<UISprite>(CharReward_Obj.transform, "rarity_icon");				
				// Common to Legendary map to sprites star1 to star6 in order. Any other rarity
				// keeps whatever sprite was set before.
				if(serverGiftData.rarity == Rarity.Common)
				{
					char_star.spriteName = "star1";
				}
				else if(serverGiftData.rarity == Rarity.Veteran)
				{
					char_star.spriteName = "star2";
				}
				else if(serverGiftData.rarity == Rarity.Elite)
				{
					char_star.spriteName = "star3";
				}
				else if(serverGiftData.rarity == Rarity.Ace)
				{
					char_star.spriteName = "star4";
				}
				else if(serverGiftData.rarity == Rarity.Hero)
				{
					char_star.spriteName = "star5";
				}
				else if(serverGiftData.rarity == Rarity.Legendary)
				{
					char_star.spriteName = "star6";
				}
				
				Debug.Log("CharGiftSlot");
			}
			else
			{
				BaseReward_Obj.SetActiveRecursively(true);
				ItemReward_Obj.SetActiveRecursively(false);
				CharReward_Obj.SetActiveRecursively(false);
				
				UISprite base_icon = Utilities.FindComponent<UISprite>(BaseReward_Obj.transform, "icon");
				// Each basic kind sets the atlas, makes the icon visible and picks a sprite. An
				// unlisted kind hides the icon and clears the sprite, but the amount label below
				// is still filled.
				if(serverGiftData.what_ID == What_ServerGift.Key)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "key";
				}
				else if(serverGiftData.what_ID == What_ServerGift.Gold)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "gold";
				}
				else if(serverGiftData.what_ID == What_ServerGift.Ruby)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "gem";
				}
				else if(serverGiftData.what_ID == What_ServerGift.Essence)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "essence-icon";
				}
				else if(serverGiftData.what_ID == What_ServerGift.TreasureMapLv1)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "level1_treasuremap";
				}
				else if(serverGiftData.what_ID == What_ServerGift.TreasureMapLv2)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "level2_treasuremap";
				}
				else if(serverGiftData.what_ID == What_ServerGift.TreasureMapLv3)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "level3_treasuremap";
				}
				else if(serverGiftData.what_ID == What_ServerGift.TreasureMapLv4)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "level4_treasuremap";
				}
				else if(serverGiftData.what_ID == What_ServerGift.TreasureMapLv5)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "level5_treasuremap";
				}
				else if(serverGiftData.what_ID == What_ServerGift.Exam_BigTalisman)
				{
					base_icon.atlas = uitest;
					base_icon.alpha = 1;
					base_icon.spriteName = "pass_talisman_2";
				}
				else if(serverGiftData.what_ID == What_ServerGift.KnightSupport)
				{
					base_icon.atlas = uitest2;
					base_icon.alpha = 1;
					base_icon.spriteName = "present";
				}
				else if(serverGiftData.what_ID == What_ServerGift.HeroSupport)
				{
					base_icon.atlas = uitest2;
					base_icon.alpha = 1;
					base_icon.spriteName = "present";
				}
				else
				{
					base_icon.alpha = 0;
					base_icon.spriteName = string.Empty;
				}
				
				
				UILabel base_label = Utilities.FindComponent<UILabel>(BaseReward_Obj.transform, "label");
				
				
				// Basic rewards use a "+ " prefix, so Gold with Amount 300 shows "+ 300".
				base_label.text = "+ "+serverGiftData.Amount.ToString();
			}
		}
		else
		{
			Why_ServerGift_label.alpha = 0;
			Why_ServerGift_frame.alpha = 1;
			
			BaseReward_Obj.SetActiveRecursively(false);
			ItemReward_Obj.SetActiveRecursively(false);
			CharReward_Obj.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Acceptance is delegated to the page, together with whichever gift Set last stored.
	/// </summary>
	public void OnAcceptGift()
	{
		serverGiftPage.OnAcceptGift(serverGiftData);
	}

}
