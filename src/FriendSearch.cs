/*
 * Runs the friend-search page: OnSearch sends a name lookup, and OnInvite sends an invite to the
 * found player once the friend cap check passes. Two flags coordinate the work. ready_sendRequest
 * is false while a request is out and blocks duplicates. ready_reciveData, set by Wait, lets the
 * network callbacks act, and OnClose clears it so late replies are dropped. The callbacks show the
 * result or not-found objects, store the friend and the already-friend and already-invited state,
 * and raise bRebuild. Rebuild then fills the labels and decides whether the invite button is
 * shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendSearch : BaseManager
{
	public FriendManagement FriendMan;
	
	public FriendData friendData;
	public GameObject ResultObj;
	public GameObject WaitObj;
	public GameObject NoneObj; 
	public GameObject InviteObj; 
	/// <summary>
	/// Stays false from the moment a request is sent until its callback arrives.
	/// </summary>
	public bool ready_sendRequest = true;
	/// <summary>
	/// The callbacks act only while this is true; Wait sets it, and a reply or OnClose clears it.
	/// </summary>
	public bool ready_reciveData = false;
	
	public UILabel text_box; 
	public UILabel name_label;
	public UISprite leader_icon;
	public UILabel leaderlev_label;
	
	public UILabel win_label;
	public UILabel lose_label;
	
	public UILabel myinviteCodeCount;

	/// <summary>
	/// Remembered from the last search reply; Rebuild uses them to hide the invite button.
	/// </summary>
	private bool alreadyexist = false;
	private bool alreadyinvite = false;

	private string testname = string.Empty;

	public override void Awake()
	{
		base.Awake();
		
		// Search and invite replies arrive as MDNetwork events.
		Singleton<MDNetwork>.Instance.FriendSearch_LoadPass 
			+= new MDNetwork.Callback_FriendSearch_Load(CallBack_Data);
		
		Singleton<MDNetwork>.Instance.FriendSearch_Invite_LoadPass 
			+= new MDNetwork.Callback_FriendSearch_Invite_Load(CallBack_Data_Invtie);
		
	}

	public void OnDestroy()
	{ 
		Singleton<MDNetwork>.Instance.FriendSearch_LoadPass -= CallBack_Data;
		Singleton<MDNetwork>.Instance.FriendSearch_Invite_LoadPass -= CallBack_Data_Invtie;
	}

	
	/// <summary>
	/// Resets to an empty page: no friend, no pending request, and the result, wait and none
	/// objects hidden.
	/// </summary>
	public override void OnOpen()
	{
		friendData = null;
		ready_sendRequest = true;
		ready_reciveData = false;
		ResultObj.SetActiveRecursively(false);
		WaitObj.SetActiveRecursively(false);
		NoneObj.SetActiveRecursively(false);
		
		base.OnOpen();
	}


	/// <summary>
	/// Does nothing while a request is already out, so repeated presses send only one request.
	/// </summary>
	public void WebRequest(string Name)
	{
		if( ready_sendRequest == true )
		{
			ready_sendRequest = false;

			Singleton<MDNetwork>.Instance.WebRequestSearchFriend(Name);
		}
	}
	
	public void WebRequest_Invite(FriendData _friendData)
	{
		if( ready_sendRequest == true )
		{
			ready_sendRequest = false;

			// The invite is sent by name, so _friendData must be non-null.
			Singleton<MDNetwork>.Instance.WebRequestInviteFriend(_friendData.Name);
		}
	}

	
	private IEnumerator DelayforCallback()
	{
		yield return new WaitForSeconds(1.0f);

		FriendData tempData = new FriendData();
		float sucess = Random.Range(0.0f, 1.0f);
		
		if( sucess < 0.5f)
		{
			tempData.Name = testname;

			List<string> IDs = new List<string>();
			
			foreach (UnitID ID in System.Enum.GetValues(typeof(UnitID))) 
			{
				IDs.Add(ID.ToString());
			}
	
			EUnitID RandomUnitID = (EUnitID)(int)System.Enum.Parse(typeof(UnitID), IDs[Random.Range(1, 63)]);
			int RandomUnitLEV = Random.Range(1, 31);
			float exp = CharactorUI.CalcMaxEXP(RandomUnitLEV - 1);
			tempData.LeaderChar = new CharactorUI(-1, RandomUnitID, Rarity.Veteran, RandomUnitLEV, exp, false,-1);
			tempData.LeaderChar.Set_Skill();
			tempData.LeaderChar.Set_DefaultItem();
			
			tempData.Win = Random.Range(0, 100);
			tempData.Lose = Random.Range(0, 100);
			tempData.tier = Random.Range(1, 5);
			tempData.rank= Random.Range(1,1000);
			
			float exist = Random.Range(0.0f, 1.0f);
			

			if( exist < 0.5f)
			{
				float alreadysendinvite = Random.Range(0.0f, 1.0f);

				if( alreadysendinvite < 0.5f)
				{
					Singleton<MDNetwork>.Instance.FriendSearch_LoadPass( tempData , true , true);
				}
				else
				{
					Singleton<MDNetwork>.Instance.FriendSearch_LoadPass( tempData , true , false);
				}
			}
			else
			{
				float alreadysendinvite = Random.Range(0.0f, 1.0f);
				
				if( alreadysendinvite < 0.5f)
				{
					Singleton<MDNetwork>.Instance.FriendSearch_LoadPass( tempData , false , true );
				}
				else
				{
					Singleton<MDNetwork>.Instance.FriendSearch_LoadPass( tempData , false , false);
				}
			}
		}

		else
		{
			Singleton<MDNetwork>.Instance.FriendSearch_LoadPass( null , false,false);
		}		
	}


	private IEnumerator DelayforCallback_Invite()
	{
		yield return new WaitForSeconds(1.0f);

		float exist = Random.Range(0.0f, 1.0f);

		if( exist < 0.5f)
		{
			Singleton<MDNetwork>.Instance.FriendSearch_Invite_LoadPass(true );
		}
		else
		{
			Singleton<MDNetwork>.Instance.FriendSearch_Invite_LoadPass(false );
		}
	}



	/// <summary>
	/// Null data means no player matched; in both cases the two flags are reset so the next request
	/// can go out.
	/// </summary>
	public void CallBack_Data(FriendData _friendData, bool already_myfriend,bool already_sendinvite)
	{
		if( ready_reciveData )
		{
			WaitObj.SetActiveRecursively(false);
			
			if(_friendData == null)
			{
				Callback_NotExist();
			}
			else
			{
				Callback_Fine(_friendData, already_myfriend, already_sendinvite );
			}
			
			ready_sendRequest = true;
			ready_reciveData = false;
		}
	}
	
	
	/// <summary>
	/// Clears the already-friend and already-invited flags and shows only the first entry; exist
	/// false or an empty list shows the none object instead.
	/// </summary>
	public void CallBack_Data_Recommend(bool exist, List<FriendData> _friendDatas)
	{
		if( ready_reciveData )
		{
			WaitObj.SetActiveRecursively(false);
			alreadyexist = false;
			alreadyinvite = false;

			if( exist == true && _friendDatas.Count > 0)
			{
				Callback_Recommend_Fine(_friendDatas[0]);
			}
			else
			{
				Callback_Recommend_NotExist();
			}
			
			ready_sendRequest = true;
			ready_reciveData = false;
		}
		
	}

	void Callback_Recommend_NotExist()
	{
		NoneObj.SetActiveRecursively(true);
	}
	
	void Callback_Recommend_Fine(FriendData _friendData)
	{
		ResultObj.SetActiveRecursively(true);
		friendData = _friendData;
		
		bRebuild = true;
	}


	/// <summary>
	/// Reply to an invite request: success marks the friend as invited, and failure only shows the
	/// result again.
	/// </summary>
	public void CallBack_Data_Invtie(bool Can_sendinvite)
	{
		if( ready_reciveData )
		{
			WaitObj.SetActiveRecursively(false);
			
			if( Can_sendinvite )
			{
				Callback_Fine_Invite();
			}
			else
			{
				Callback_Fail_Invite();
			}
			
			ready_sendRequest = true;
			ready_reciveData = false;
		}
	}

	void Callback_NotExist()
	{
		NoneObj.SetActiveRecursively(true);
	}
	
	void Callback_Fine(FriendData _friendData, bool already_myfriend,bool already_sendinvite )
	{
		ResultObj.SetActiveRecursively(true);
		alreadyexist = already_myfriend;
		alreadyinvite = already_sendinvite;
		friendData = _friendData;
		
		bRebuild = true;
	}
	
	void Callback_Fail_Invite()
	{
		// alreadyinvite is left as it was, so the invite button keeps its previous state.
		ResultObj.SetActiveRecursively(true);

		bRebuild = true;
	}
	
	void Callback_Fine_Invite()
	{
		ResultObj.SetActiveRecursively(true);
		alreadyinvite = true;
		
		bRebuild = true;

		// Tutorial step, taken only when the tutorial is on and entry 22 equals 1. Setting it to 3
		// means a later call no longer matches, so the reward is given once.
		if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[22] == 1)
		{
			PlayerData.instance.tutorial_doneIdx[22] = 3;
			
			if(GameMain.instance.bNetworkPlayerData)
			{
				PlayerData.instance.Save_Tutorial_NET();
			}
			else
			{
				PlayerData.instance.Tutorial_Save();
			}
			NoticeListManager.instance.noticLists.RemoveBaseNotice(BaseNoticeID.Event_19);
			
			PlayerData.instance.LeftTutorialNotice_Save();
			
			// 루비 보상
			RewardWindow.instance.Set(RewardType.Quest,Localization.instance.Get("tutorial_reward"),Buytype.CashItem,1);
			// 루비 +1
			PlayerData.instance.cash++;
			
			// 튜토리얼 초대 보상 save
			if(GameMain.instance.bNetworkPlayerData)
			{
				// Cash is incremented before this save, so the saved total includes the reward;
				// the save goes to the server or to local storage to match bNetworkPlayerData.
				PlayerData.instance.Save_Cash_NET(ERubySource.RS_ACHIEVEMENT_PLUS,1);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			// The cash display is refreshed after the new total has been saved.
			CashManager.instance.Rebuild();	
		}
	}

	
	public override void Rebuild()
	{
		if( friendData != null )
		{
			name_label.text = friendData.Name;
			leader_icon.spriteName = CharactorUI.ConvertUI(friendData.LeaderChar.unitID);
			leaderlev_label.text = "Lv" + friendData.LeaderChar.lev;
			
			win_label.text = friendData.Win + " " + Localization.instance.Get("Win");
			lose_label.text = friendData.Lose + " " + Localization.instance.Get("Lose");
			// The invite button shows only when a friend is loaded, not already invited and not
			// already a friend; for example, alreadyexist true hides it even when alreadyinvite is
			// false.
			if( alreadyinvite )
			{
				InviteObj.SetActiveRecursively(false);
			}
			else if( alreadyexist )
			{
				InviteObj.SetActiveRecursively(false);
			}
			else
			{
				InviteObj.SetActiveRecursively(true);
			}
		}
		else
		{
			// With no friend loaded, the labels keep their old text and only the invite button is
			// hidden.
			InviteObj.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Arms the callbacks and switches to the waiting view.
	/// </summary>
	public void Wait()
	{
		ready_reciveData = true;
		WaitObj.SetActiveRecursively(true);
		ResultObj.SetActiveRecursively(false);
		NoneObj.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Clears the previous result and enters Wait before sending. If a request is already out,
	/// WebRequest sends nothing and the pending reply fills the page.
	/// </summary>
	public void OnSearch()
	{
		string Name = text_box.text;
		friendData = null;
		bRebuild = true;
		Wait();
		
		WebRequest(Name);
	}
	
	public void OnInvite()
	{
		if( friendData != null)
		{
			
			// The current friend count is checked against the cap first; at the cap the notice
			// shows and no request is made, for example with 20 friends in CurrentList.
			if( !FriendMan.IsAcceptFriend(FriendMan.CurrentList.FriendList.Count,"MaxFriend") )
			{
				return;
			}
			
			Wait();
			
			WebRequest_Invite(friendData);
		}
	}
	

	private void InviteCodeSend_LoadPass(InviteCode_Result _Result)
	{
		Singleton<MDNetwork>.Instance.InviteCodeSend_LoadPass -= InviteCodeSend_LoadPass;
		
		ready_sendRequest = true;
		
		if(_Result == InviteCode_Result.Success )
		{
			Singleton<MDNetwork>.Instance.WebRequestGetServerGifts();
		}
	}
	
	/// <summary>
	/// Clearing ready_reciveData turns any reply still in flight into a no-op; the page then
	/// deactivates itself.
	/// </summary>
	public override void OnClose()
	{
		ready_reciveData = false;
		base.OnClose();
		gameObject.SetActiveRecursively(false);
	}
}
