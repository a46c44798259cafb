/*
 * Shows a paged list of incoming friend invitations and lets the player accept or reject each one.
 * Pages are requested from MDNetwork by offset, asking for one entry more than a page holds so the
 * reply shows whether another page follows. Replies arrive through the events subscribed in Awake.
 * ready_sendRequest keeps one request at a time, and ready_reciveData, raised by Wait, decides
 * whether a reply is acted on. Loaded invitations are cached in FriendList, so paging back never
 * requests anything. Accepting or rejecting reloads the list from page 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class FriendInviteList : BaseManager
{
	/// <summary>
	/// Cache of invitations loaded since the last reset; each page is a window of Slots.Count
	/// entries into it.
	/// </summary>
	public List<FriendData> FriendList = new List<FriendData>();

	public FriendManagement	FriendMan;
	public List<FriendManagementSlot>	Slots = new List<FriendManagementSlot>();

	/// <summary>
	/// Zero-based page number. Slot i shows FriendList[currentIndex * Slots.Count + i].
	/// </summary>
	public int 	currentIndex = 0;
	public GameObject UpButton;
	public GameObject DownButton;


	public GameObject	Wait_Obj;
	public GameObject	None_Obj;
	public GameObject   m_kNotice;

	/// <summary>
	/// Cleared when a request is sent and set again by a handled callback. While it is false, new
	/// requests and paging are ignored.
	/// </summary>
	public bool ready_sendRequest = true;
	/// <summary>
	/// True only between Wait and the handled reply or OnClose; replies outside that window are
	/// dropped.
	/// </summary>
	public bool ready_reciveData = false;

	/// <summary>
	/// Suppresses the empty-list message until the first page reply has arrived.
	/// </summary>
	private bool firsttime_rebuild = true;
	/// <summary>
	/// Becomes true when a page reply held no more than Slots.Count entries, so nothing exists
	/// beyond what is cached.
	/// </summary>
	bool alreadycheckLastPage = false;

	private int testCount = 11;

	private int testindex;
	private int testcount;

	public override void Awake()
	{
		base.Awake();
			
		Singleton<MDNetwork>.Instance.FriendInviteList_LoadPass 				+= CallBack_Data;
		Singleton<MDNetwork>.Instance.FriendInviteList_Accept_LoadPass  		+= CallBack_Data_Accept;
		Singleton<MDNetwork>.Instance.FriendInviteList_Reject_LoadPass  		+= CallBack_Data_Reject;
	}

	/// <summary>
	/// Removes the handlers added in Awake, so the MDNetwork events no longer hold delegates to
	/// this component.
	/// </summary>
	public void OnDestroy()
	{
		Singleton<MDNetwork>.Instance.FriendInviteList_LoadPass 				-= CallBack_Data;
		Singleton<MDNetwork>.Instance.FriendInviteList_Accept_LoadPass  		-= CallBack_Data_Accept;
		Singleton<MDNetwork>.Instance.FriendInviteList_Reject_LoadPass  		-= CallBack_Data_Reject;
	}

	public override void OnOpen()
	{
		firsttime_rebuild = true;

		currentIndex = 0;
		ready_sendRequest = true;	
		ready_reciveData  = false;
		UpButton.SetActiveRecursively(false);
		None_Obj.SetActiveRecursively(false);
		FriendList.Clear();
		Wait();
		// Requests offset 0 with Slots.Count + 1 entries; e.g. 5 slots ask for 6, and a sixth
		// entry enables Down.
		WebRequest(currentIndex * Slots.Count, Slots.Count +1);
		alreadycheckLastPage = false;
		base.OnOpen();
	}

	public void WebRequest(int index, int Count)
	{
		if(ready_sendRequest)
		{
			ready_sendRequest = false;
			Singleton<MDNetwork>.Instance.WebRequestGetMyInvites(index , Count);
		}
	}

	/// <summary>
	/// Accepts the invitation from this sender's Name; nothing is sent while another request is
	/// pending.
	/// </summary>
	public void WebRequest_InviteAccept(FriendData _friendData)
	{
		if(ready_sendRequest)
		{
			ready_sendRequest = false;
			Singleton<MDNetwork>.Instance.WebRequestInviteAccept(_friendData.Name);
		}
	}

	/// <summary>
	/// Rejects the invitation from this sender's Name, under the same guard.
	/// </summary>
	public void WebRequest_InviteReject(FriendData _friendData)
	{
		if(ready_sendRequest)
		{
			ready_sendRequest = false;
			Singleton<MDNetwork>.Instance.WebRequestInviteReject(_friendData.Name);
		}
	}

	IEnumerator DelayforCallback()
	{
		yield return new WaitForSeconds(1.0f);
		
		List<FriendData> tempList = new List<FriendData>();

		for(int i = testindex; i < testindex + testcount; i++ )
		{
			if( i < testCount)
			{
				FriendData tempData = new FriendData();
				tempData.Name = "LocalTestFriend_"+ i.ToString();
				
				List<string> IDs = new List<string>();
				foreach (UnitID ID in System.Enum.GetValues(typeof(UnitID))) 
				{
					IDs.Add(ID.ToString());
				}
				
				EUnitID RandomUnitID 	= (EUnitID)System.Enum.Parse(typeof(UnitID), IDs[Random.Range(1,63)]);
				int 	RandomUnitLEV 	= Random.Range(1,31);
				
				float exp = CharactorUI.CalcMaxEXP(RandomUnitLEV - 1);
				
				tempData.LeaderChar = new CharactorUI(-1, RandomUnitID , Rarity.Veteran , RandomUnitLEV  , exp , false , -1);
				tempData.LeaderChar.VITAL = 10;
				tempData.LeaderChar.ATK = 10;
				tempData.LeaderChar.DEF = 10;
				tempData.LeaderChar.Set_Skill();
				tempData.LeaderChar.Set_DefaultItem();
				
				tempData.Win = Random.Range(0, 100);
				tempData.Lose = Random.Range(0,100);
				tempData.tier = Random.Range(1,5);
				tempData.rank = Random.Range(1,1000);
				
				bool canGift = (Random.Range(0,1) == 1 ? true : false);
				tempData.cansendgift = canGift;
				
				
				tempList.Add(tempData);
			}
		}
		
		Singleton<MDNetwork>.Instance.FriendInviteList_LoadPass(tempList);
	}

	IEnumerator DelayforCallback_Reject()
	{
		yield return new WaitForSeconds(1.0f);
		
		bool canReject = (Random.Range(0,1) == 1 ? true : false);
		
		if(canReject)
		{
			Singleton<MDNetwork>.Instance.FriendInviteList_Reject_LoadPass(true);
		}
		else
		{
			Singleton<MDNetwork>.Instance.FriendInviteList_Reject_LoadPass(false);
		}
	}

	IEnumerator DelayforCallback_Accept()
	{
		yield return new WaitForSeconds(1.0f);
		
		bool canAdd = (Random.Range(0,1) == 1 ? true : false);
		
		if(canAdd)
		{
			Singleton<MDNetwork>.Instance.FriendInviteList_Accept_LoadPass(true);
		}
		else
		{
			Singleton<MDNetwork>.Instance.FriendInviteList_Accept_LoadPass(false);
		}
	}

	/// <summary>
	/// Adds each new entry whose Name is not already cached, then redraws the current page. The
	/// Name check drops the one entry shared by neighbouring requests: page 1 with 5 slots asks for
	/// offsets 5 to 10 after page 0 has already loaded offset 5.
	/// </summary>
	public void CallBack_Data(List<FriendData> _ListData)
	{
		if(ready_reciveData)
		{
			firsttime_rebuild = false;

			Wait_Obj.SetActiveRecursively(false);

			if(_ListData.Count > 0)
			{
				foreach(FriendData a in _ListData)
				{
					FriendData tempData = a;
					
					var isTrue = FriendList.Exists (
						delegate(FriendData campareData) 
				                                {
						if (campareData.Name == tempData.Name) 
						{
							return true;
						}
						
						return false;
					}
					);
			
					if(isTrue == false)
					{
						FriendList.Add(tempData);
					}
				}
			
				if(currentIndex == 0)
				{
					UpButton.SetActiveRecursively(false);
				}
				else
				{
					UpButton.SetActiveRecursively(true);
				}
			
				// Getting the probe entry back means another page follows; otherwise this reply
				// ended the list.
				if(_ListData.Count > Slots.Count)
				{
					DownButton.SetActiveRecursively(true);
				}
				else
				{
					alreadycheckLastPage = true;
					DownButton.SetActiveRecursively(false);
				}
			
			
				for(int i = 0; i < Slots.Count; i++)
				{
					int CurrentFriendIndex = currentIndex * Slots.Count + i;
				
					if(FriendList.Count > CurrentFriendIndex)
					{
						Slots[i].Set(FriendList[CurrentFriendIndex]);
					}
					else
					{
						Slots[i].Set(null);
					}
				}
			
				bRebuild = true;
			}
			else
			{
				// Nothing on the requested page, so the view goes back one page (never below 0),
				// shows it from cache and disables Down.
				currentIndex--;
			
				if(currentIndex < 0)
				{
					currentIndex = 0;
				}
			
				if(currentIndex == 0)
				{
					UpButton.SetActiveRecursively(false);
				}
				else
				{
					UpButton.SetActiveRecursively(true);
				}
			
				for(int i = 0; i < Slots.Count; i++)
				{
					int CurrentFriendIndex = currentIndex * Slots.Count + i;
				
					if(FriendList.Count > CurrentFriendIndex)
					{
						Slots[i].Set(FriendList[CurrentFriendIndex]);
					}
					else
					{
						Slots[i].Set(null);
					}
				}
			
			
				bRebuild = true;
			
				DownButton.SetActiveRecursively(false);
			}
		
			// Only a reply that was expected frees the guard for the next request.
			ready_sendRequest = true;
			ready_reciveData = false;
		}
	}

	/// <summary>
	/// Refreshes the friend notice in every case, then handles the accept result only if a reply
	/// was expected.
	/// </summary>
	public void CallBack_Data_Accept(bool CanAdd)
	{
		FriendMan.WebRequest_FriendNotice();
		if(ready_reciveData)
		{
			Wait_Obj.SetActiveRecursively(false);
			
			if(CanAdd)
			{
				CallBack_Fine_Data_Accept();
			}
			else
			{
				CallBack_Fail_Data_Accept();
			}
		}
	}

	public void CallBack_Fail_Data_Accept()
	{
		ready_sendRequest = true;
		ready_reciveData = false;
		
		bRebuild = true;
	}


	/// <summary>
	/// After a successful accept, reloads the invitations from page 0 and tells FriendMan that its
	/// friend list changed.
	/// </summary>
	public void CallBack_Fine_Data_Accept()
	{
		//----- Ready to Get List
		
		currentIndex = 0;
		// ready_sendRequest is set before WebRequest so the reload is actually sent, and
		// ready_reciveData is cleared before Wait raises it so the coming list reply is accepted.
		ready_sendRequest = true;	
		ready_reciveData  = false;
		UpButton.SetActiveRecursively(false);
		None_Obj.SetActiveRecursively(false);
		
		FriendList.Clear();
		
		Wait();
		WebRequest(currentIndex * Slots.Count, Slots.Count +1);
		alreadycheckLastPage = false;

		FriendMan.CurrentFriendList_Change();
	}

	/// <summary>
	/// Refreshes the friend notice in every case, then handles the reject result only if a reply
	/// was expected.
	/// </summary>
	public void CallBack_Data_Reject(bool CanReject)
	{
		FriendMan.WebRequest_FriendNotice();
		if(ready_reciveData)
		{
			Wait_Obj.SetActiveRecursively(false);
			
			if(CanReject)
			{
				CallBack_Fine_Data_Reject();
			}
			else
			{
				CallBack_Fail_Data_Reject();
			}
		}
	}

	public void CallBack_Fail_Data_Reject()
	{
		ready_sendRequest = true;
		ready_reciveData = false;
		
		bRebuild = true;
	}


	public void CallBack_Fine_Data_Reject()
	{
		//----- Ready to Get List
		
		currentIndex = 0;
		ready_sendRequest = true;	
		ready_reciveData  = false;
		UpButton.SetActiveRecursively(false);
		None_Obj.SetActiveRecursively(false);
		
		FriendList.Clear();
		
		Wait();
		WebRequest(currentIndex * Slots.Count, Slots.Count +1);
		alreadycheckLastPage = false;
	}

	/// <summary>
	/// The no-invitations object appears only once a reply has arrived and the cache is still
	/// empty; otherwise each slot redraws.
	/// </summary>
	public override void Rebuild()
	{
		if(FriendList.Count <= 0 && !firsttime_rebuild)
		{
			None_Obj.SetActiveRecursively(true);
		}
		else
		{
			None_Obj.SetActiveRecursively(false);
			
			foreach(FriendManagementSlot a in Slots)
			{
				a.Rebuild();
			}
		}
		
		
		
	}

	/// <summary>
	/// Moves back one page from cache alone. Page 0 is not guarded here; hiding Up on page 0 keeps
	/// the index from going negative. Down comes back on because the page just left exists.
	/// </summary>
	public void OnUp()
	{
		if(ready_sendRequest == false)
		{

		}
		else
		{
			currentIndex--;
			
			if(currentIndex == 0)
			{
				UpButton.SetActiveRecursively(false);
			}
			else
			{
				UpButton.SetActiveRecursively(true);
			}
			
			for(int i = 0; i < Slots.Count; i++)
			{
				int CurrentFriendIndex = currentIndex * Slots.Count + i;
				
				if(FriendList.Count > CurrentFriendIndex)
				{
					Slots[i].Set(FriendList[CurrentFriendIndex]);
				}
				else
				{
					Slots[i].Set(null);
				}
			}
			
			
			bRebuild = true;
			
			DownButton.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Moves forward one page, drawing from cache when it can and requesting the page otherwise.
	/// </summary>
	public void OnDown()
	{
		if(ready_sendRequest == false)
		{
			
		}
		else
		{
			
			currentIndex++;	
			
			UpButton.SetActiveRecursively(true);
			
			if(alreadycheckLastPage == false)
			{
				// Only the last pass counts, so IsEmpty is true exactly when the new page's final
				// slot index is cached. With 5 slots and 6 entries, page 1 checks index 9, finds
				// it missing, and requests WebRequest(5, 6).
				bool IsEmpty = false;
				
				for(int i = 0; i < Slots.Count; i++)
				{
					int CurrentFriendIndex = currentIndex * Slots.Count + i;
					
					if(FriendList.Count > CurrentFriendIndex)
					{
						IsEmpty = true;
					}
					else
					{
						IsEmpty = false;
					}
				}
				
				if(IsEmpty)
				{
					for(int i = 0; i < Slots.Count; i++)
					{
						int CurrentFriendIndex = currentIndex * Slots.Count + i;
						
						if(FriendList.Count > CurrentFriendIndex)
						{
							Slots[i].Set(FriendList[CurrentFriendIndex]);
						}
						else
						{
							DownButton.SetActiveRecursively(false);
							Slots[i].Set(null);
						}
					}
					
					bRebuild = true;
				}
				else
				{
					Wait();
					WebRequest(currentIndex * Slots.Count, Slots.Count +1);
				}
			}
			else
			{
				// With the end known, a page that starts inside the cache is drawn from it. Down
				// turns off if a slot is empty or the cache ends exactly at this page's last slot.
				if(FriendList.Count > currentIndex * Slots.Count)
				{
					for(int i = 0; i < Slots.Count; i++)
					{
						int CurrentFriendIndex = currentIndex * Slots.Count + i;
						
						if(FriendList.Count > CurrentFriendIndex)
						{
							Slots[i].Set(FriendList[CurrentFriendIndex]);
						}
						else
						{
							DownButton.SetActiveRecursively(false);
							Slots[i].Set(null);
						}
					}
					
					int CurrentFriendlast_index = currentIndex * Slots.Count + Slots.Count;
					
					if(FriendList.Count == CurrentFriendlast_index)
					{
						DownButton.SetActiveRecursively(false);
					}
					
					bRebuild = true;
				}
				else
				{
					//이전 페이지 복귀
					
					currentIndex--;
					
					if(currentIndex == 0)
					{
						UpButton.SetActiveRecursively(false);
					}
					else
					{
						UpButton.SetActiveRecursively(true);
					}
					
					for(int i = 0; i < Slots.Count; i++)
					{
						int CurrentFriendIndex = currentIndex * Slots.Count + i;
						
						if(FriendList.Count > CurrentFriendIndex)
						{
							Slots[i].Set(FriendList[CurrentFriendIndex]);
						}
						else
						{
							Slots[i].Set(null);
						}
					}
					
					
					bRebuild = true;
					
					DownButton.SetActiveRecursively(false);
				}
			}
		}
	}

	/// <summary>
	/// Checks capacity before sending: first the player's own friend count from
	/// FriendMan.CurrentList, then the inviter's m_iFriendCount, each with its own key string. If
	/// either check fails the method returns before Wait, so the list stays as it is and no request
	/// goes out.
	/// </summary>
	public void OnAccept(FriendData _FriendData)
	{ 
		if( FriendMan.IsAcceptFriend(FriendMan.CurrentList.FriendList.Count, "MaxFriend") == false)
		{
			return;
		}
		
		if( FriendMan.IsAcceptFriend(_FriendData.m_iFriendCount, "MaxOther") == false)
		{
			return;
		}
		
		Wait();
		WebRequest_InviteAccept(_FriendData);
	}

	/// <summary>
	/// Rejecting needs no capacity check, so it goes straight to the loading state and the request.
	/// </summary>
	public void OnReject(FriendData _FriendData)
	{
		Wait();
		WebRequest_InviteReject(_FriendData);
	}


	/// <summary>
	/// Enters the loading state: expects a reply, shows the wait indicator, empties the slots and
	/// hides Up and Down until a callback sets them.
	/// </summary>
	public void Wait()
	{
		ready_reciveData = true;
		
		Wait_Obj.SetActiveRecursively(true);
		None_Obj.SetActiveRecursively(false);

		foreach(FriendManagementSlot a in Slots)
		{
			a.Set(null);
			a.Rebuild();
		}
		
		UpButton.SetActiveRecursively(false);
		DownButton.SetActiveRecursively(false);
	}

	public override void OnClose()
	{
		// Set before the base close, so any reply still in flight is ignored.
		ready_reciveData = false;
		base.OnClose();
		gameObject.SetActiveRecursively(false);
	}
}
