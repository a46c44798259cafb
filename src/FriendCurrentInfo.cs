/*
 * A detail panel for one friend, with a button to remove them. OnRemove calls Wait, which shows
 * the spinner and hides the remove button, then sends the remove request. MDNetwork answers
 * through FriendCurrentInfo_Remove_LoadPass, which this class subscribes to in Awake, and
 * CallBack_Data_Remove picks the success or failure path. On success the panel is emptied and
 * FriendMan refreshes the friend list. On failure the button comes back. OnSet only stores the
 * friend and flags bRebuild, and Rebuild does the drawing.
 */
using UnityEngine;
using System.Collections;

public class FriendCurrentInfo : BaseManager {	
	public FriendManagement FriendMan;
	
	private FriendData friendData = null;
	
	public UILabel name_label;
	public UISprite leader_icon;
	public UILabel leaderlev_label;
	public UILabel rank_label;
	public UILabel win_label;
	public UILabel lose_label;
	public UILabel lastlogin_label;
	
	/// <summary>
	/// ready_reciveData is set by Wait and makes the callbacks act. ready_sendRequest stops a
	/// second request being sent until a handled reply resets it.
	/// </summary>
	public bool ready_reciveData = false;
	public bool ready_sendRequest = true;

	public GameObject Wait_Obj;
	
	public GameObject RemoveButton;
	
	public override void Awake ()
	{
		base.Awake();
		Singleton<MDNetwork>.Instance.FriendCurrentInfo_Remove_LoadPass += new MDNetwork.Callback_FriendCurrentInfo_Remove_Load(CallBack_Data_Remove);
	}
	
	public void OnDestroy()
	{
	}
	

	public override void OnOpen()
	{
		// Clears the friend and both flags, so a reopened panel starts idle with no pending
		// request.
		friendData = null;
		
		Wait_Obj.SetActiveRecursively(false);
		ready_sendRequest = true;
		ready_reciveData = false;
		base.OnOpen();
		
	}
	
	public void WebRequest_Remove(FriendData _friendData)
	{	
		if(ready_sendRequest == true)
		{
			ready_sendRequest = false;
			
			Singleton<MDNetwork>.Instance.WebRequestRemoveFriend(_friendData.Name);
		}
	
	}
	
	/// <summary>
	/// Waits one second, then raises FriendCurrentInfo_Remove_LoadPass directly, following the same
	/// path as a network reply.
	/// </summary>
	System.Collections.IEnumerator DelayforCallback_Remove()
	{
		yield return new WaitForSeconds(1.0f);
		bool canRemove = UnityEngine.Random.Range(0,1) == 1 ? true : false;
		
		if(canRemove)
		{
			Singleton<MDNetwork>.Instance.FriendCurrentInfo_Remove_LoadPass(true);
		}
		else
		{
			Singleton<MDNetwork>.Instance.FriendCurrentInfo_Remove_LoadPass(false);
		}
	}
	
	public void CallBack_Data_Remove(bool _canRemove)
	{	
		if(_canRemove)
		{
			CallBack_Fine_Data_Remove();
		}
		else
		{
			CallBack_Fail_Data_Remove();
		}
	}
	
	public void CallBack_Fine_Data_Remove()
	{

		// A reply that arrives after OnClose has cleared ready_reciveData is dropped.
		// ready_sendRequest is only reset inside this block.
		if(ready_reciveData == true)
		{
			Wait_Obj.SetActiveRecursively(false);
			
			// OnSet(null) empties the panel, then FriendMan is asked to refresh the list that
			// still shows the removed friend.
			OnSet(null);
			
			FriendMan.CurrentFriendList_Change();
			
			ready_sendRequest = true;
			ready_reciveData = false;
		}
	}
	
	public void CallBack_Fail_Data_Remove()
	{
		if(ready_reciveData == true)
		{	
			Wait_Obj.SetActiveRecursively(false);
			
			// On failure, the remove button that Wait hid is shown again.
			RemoveButton.SetActiveRecursively(true);
			
			ready_sendRequest = true;
			ready_reciveData = false;
		}
	}

	public void OnSet(FriendData _friendData)
	{
		friendData = _friendData;
		
		bRebuild = true;
		
	}
	
	public override void Rebuild()
	{
		if(friendData != null)
		{
			leader_icon.alpha = 1;
			leaderlev_label.alpha = 1;
			rank_label.alpha = 1;
			win_label.alpha = 1;
			lose_label.alpha = 1;
			lastlogin_label.alpha = 1;
			name_label.alpha = 1;
			
			name_label.text = friendData.Name;
			leader_icon.spriteName = CharactorUI.ConvertUI(friendData.LeaderChar.unitID);
			leaderlev_label.text = "Lv" + friendData.LeaderChar.lev.ToString();
			rank_label.text = friendData.rank.ToString() + " " + Localization.instance.Get("Rank_Label");
			win_label.text = friendData.Win.ToString() + " " + Localization.instance.Get("Win");
			lose_label.text = friendData.Lose.ToString() + " " + Localization.instance.Get("Lose");
			
			// Each ELastLogin bucket maps to a localized suffix. A value outside these five leaves
			// the previous label text in place.
			if(friendData.eLastLogin == ELastLogin.LL_SEC)
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + " " + Localization.instance.Get("LastLogin_Sec_FriendSlot");	
			else if(friendData.eLastLogin == ELastLogin.LL_MIN)
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + " " + Localization.instance.Get("LastLogin_Min_FriendSlot");	
			else if(friendData.eLastLogin == ELastLogin.LL_HOUR)
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + " " + Localization.instance.Get("LastLogin_Hour_FriendSlot");	
			else if(friendData.eLastLogin == ELastLogin.LL_DAY)
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + " " + Localization.instance.Get("LastLogin_Day_FriendSlot");	
			else if(friendData.eLastLogin == ELastLogin.LL_MONTHS)
				lastlogin_label.text = Localization.instance.Get("LastLogin_FriendSlot") + " " + Localization.instance.Get("LastLogin_Month_FriendSlot");	
			
			RemoveButton.SetActiveRecursively(true);
		}
		else
		{	
			// In the empty state rank_label is reused to show the empty message, while the other
			// labels are faded out and the remove button is hidden.
			if(leader_icon != null)
			{
				leader_icon.alpha = 0;
				leaderlev_label.alpha = 0;
				
				rank_label.alpha = 1;
				rank_label.text = Localization.instance.Get("Empty_FriendCurrentInfo");
				
				win_label.alpha = 0;
				lose_label.alpha = 0;
				lastlogin_label.alpha = 0;
				name_label.alpha = 0;
				RemoveButton.SetActiveRecursively(false);
			}
		}
	}

	public void OnRemove()
	{
		if(friendData != null)
		{		
			Wait();
			WebRequest_Remove(friendData);
		}
	}
	
	public void Wait()
	{
		// This must be set before the request goes out, or the reply will be ignored.
		ready_reciveData = true;
		Wait_Obj.SetActiveRecursively(true);
		
		RemoveButton.SetActiveRecursively(false);
	}
	
	public override void OnClose()
	{
		ready_reciveData = false;
		
		base.OnClose();
		gameObject.SetActiveRecursively(false);
	}
}
