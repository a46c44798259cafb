/*
 * Slot for a friend who sent a gift: Rebuild shows the name, leader icon and level, and
 * OnReciveGift hands the friend to the gift list.
 */
using UnityEngine;

public class FriendManagementSlot_GiftFriend : FriendManagementSlot 
{	
	public FriendGiftList GiftList;

	public UILabel name_label;

	public UISprite leader_icon;
	
	public UILabel leaderlev_label;

	public UISprite gift_icon;
	
	public override void Set( FriendData _friendData )
	{
		friendData = _friendData;
	}
	
	public override void Rebuild()
	{
		if( friendData != null)
		{
			gameObject.SetActiveRecursively(true);
			name_label.text = friendData.Name;
			leader_icon.spriteName = CharactorUI.ConvertUI(friendData.LeaderChar.unitID);
			leaderlev_label.text = "Lv" + friendData.LeaderChar.lev;
		}
		else
		{
			// Empty slot: its children are hidden while the slot object itself stays active.
			base.gameObject.SetActiveRecursively(false);
			gameObject.active = true;
		}
	}

	public void OnReciveGift()
	{
		// Clicks on an empty slot are ignored.
		if( friendData != null)
		{
			GiftList.OnReciveGift(friendData);
		}
	}
}
