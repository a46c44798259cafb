/*
 * Displays one current friend as a slot. Set stores the friend, and Rebuild fills the name, leader
 * icon, level, last-login text and gift button. A click opens the friend's info page, and the gift
 * button sends a gift through the list.
 */
using UnityEngine;

public class FriendManagementSlot_CurrentFriend : FriendManagementSlot 
{	
	public FriendCurrentList CurrentList;

	public UILabel name_label;

	public UISprite leader_icon;
	
	public UILabel leaderlev_label;

	public UILabel lastlogin_label;

	public UISprite sendgift_icon;

	public UILabel sendgift_label;
	
	/// <summary>
	/// This only stores the data; nothing is shown until Rebuild is called.
	/// </summary>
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

			// Each last-login bucket pairs a shared localized heading with its own localized line;
			// any other value leaves the previous text in the label.
			if( friendData.eLastLogin == ELastLogin.LL_SEC)
			{
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + "\n" + 
									   Localization.instance.Get("LastLogin_Sec_FriendSlot");
			}
			else if( friendData.eLastLogin == ELastLogin.LL_MIN)
			{
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + "\n" + 
					Localization.instance.Get("LastLogin_Min_FriendSlot");
			}
			else if( friendData.eLastLogin == ELastLogin.LL_HOUR)
			{
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + "\n" + 
					Localization.instance.Get("LastLogin_Hour_FriendSlot");
			}
			else if( friendData.eLastLogin == ELastLogin.LL_DAY)
			{
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + "\n" + 
					Localization.instance.Get("LastLogin_Day_FriendSlot");
			}
			else if( friendData.eLastLogin == ELastLogin.LL_MONTHS)
			{
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + "\n" + 
					Localization.instance.Get("LastLogin_Month_FriendSlot");
			}

			// The gift icon and label appear only while the friend can still receive a gift.
			if( friendData.cansendgift )
			{
				sendgift_icon.gameObject.SetActiveRecursively(true);
				sendgift_label.gameObject.SetActiveRecursively(true);

			}
			else
			{
				sendgift_icon.gameObject.SetActiveRecursively(false);
				sendgift_label.gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			// An empty slot hides all its children and then turns its own object back on, so it
			// stays active but shows nothing.
			base.gameObject.SetActiveRecursively(false);
			gameObject.active = true;
		}
	}

	public void OnClick()
	{
		if( friendData != null)
		{
			FriendManPage.OnCurrentInfo(friendData);
		}
	}

	public void OnSendGift()
	{
		// Ignored for an empty slot and for a friend who cannot receive a gift.
		if( friendData != null && friendData.cansendgift )
		{
			CurrentList.OnSendGift(friendData);

			// After the gift is forwarded, the counter at index 26 is incremented. It is saved
			// locally or over the network depending on bNetworkPlayerData, and then the GoodJoe
			// achievement is checked.
			PlayerData.instance.Achivement_value[26]++;
			
			if(!GameMain.instance.bNetworkPlayerData)
			{
				PlayerData.instance.Save_One_Achivement(AchivementID.GoodJoe);
			}
			else
			{
				PlayerData.instance.Save_Achvmnt_GoodJoe_NET();
			}
			
			PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.GoodJoe);
		}
	}
}
