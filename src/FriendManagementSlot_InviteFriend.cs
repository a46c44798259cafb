/*
 * Slot for an incoming friend invite: Rebuild shows the sender's name, leader icon and level, and
 * the accept and reject buttons pass the friend to the invite list.
 */
using UnityEngine;

public class FriendManagementSlot_InviteFriend : FriendManagementSlot 
{	
	public FriendInviteList InviteList;

	public UILabel name_label;

	public UISprite leader_icon;
	
	public UILabel leaderlev_label;


	public UISprite accept_icon;
	public UISprite reject_icon;
	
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
			// Empty slots hide their children but keep their own object active.
			base.gameObject.SetActiveRecursively(false);
			gameObject.active = true;
		}
	}

	public void OnAccept()
	{
		// Both buttons do nothing on an empty slot.
		if( friendData != null)
		{
			InviteList.OnAccept(friendData);
		}
	}

	public void OnReject()
	{
		if( friendData != null)
		{
			InviteList.OnReject(friendData);
		}
	}
}
