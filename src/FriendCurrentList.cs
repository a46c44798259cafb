/*
 * A paged list of the player's friends, with a slot for each friend on the current page and gift
 * sending. Pages hold Slots.Count friends and are fetched on demand with one extra entry, which
 * shows whether another page exists. Loaded friends accumulate in FriendList, kept unique by Name.
 * OnUp and OnDown page from that cache when they can and fetch otherwise. ready_sendRequest allows
 * one request at a time, and ready_reciveData, set by Wait or Wait_forGift, is what lets the
 * MDNetwork callbacks act. Gift replies update the cansendgift flag of the matching friend.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendCurrentList : BaseManager
{
	public Warning warningpgae;
	public FriendManagement FriendMan;
	
	/// <summary>
	/// Friends loaded so far, in the order the server returned them and unique by Name. The list
	/// grows as pages arrive and is cleared only in OnOpen.
	/// </summary>
	public List<FriendData> FriendList = new List<FriendData>();
	public List<FriendManagementSlot> Slots = new List<FriendManagementSlot>();
	
	/// <summary>
	/// The current page, counted from zero. Slot i shows FriendList[currentIndex * Slots.Count +
	/// i].
	/// </summary>
	public int currentIndex = 0;
	
	public GameObject UpButton;
	public GameObject DownButton;
	public GameObject Wait_Obj;
	public GameObject None_Obj;
	
	public bool ready_reciveData = false;
	public bool ready_sendRequest = true;
	
	/// <summary>
	/// Becomes true once a reply has no look-ahead entry. From then on FriendList holds every
	/// friend, and OnDown pages from the cache alone.
	/// </summary>
	public bool alreadycheckLastPage = false;
	
	public UILabel m_kCount;
	
	/// <summary>
	/// True until the first list reply, so Rebuild does not show the empty notice while the first
	/// page is still loading.
	/// </summary>
	bool firsttime_rebuild = true;
	
	public override void Awake ()
	{
		base.Awake();
		Singleton<MDNetwork>.Instance.FriendCurrentList_LoadPass += new MDNetwork.Callback_FriendCurrentList_Load(CallBack_Data);
		Singleton<MDNetwork>.Instance.FriendCurrentList_SendGift_LoadPass += new MDNetwork.Callback_FriendCurrentList_SendGift_Load(CallBack_Data_SendGift);
	}
	
	public void OnDestroy()
	{
		// Removing a newly created delegate works because delegates compare equal when they have
		// the same target and method.
		Singleton<MDNetwork>.Instance.FriendCurrentList_LoadPass -= new MDNetwork.Callback_FriendCurrentList_Load(CallBack_Data);
		Singleton<MDNetwork>.Instance.FriendCurrentList_SendGift_LoadPass -= new MDNetwork.Callback_FriendCurrentList_SendGift_Load(CallBack_Data_SendGift);
	}
	
	public override void OnOpen()
	{
		firsttime_rebuild = true;
		currentIndex = 0;
		
		ready_sendRequest = true;
		ready_reciveData = false;
		
		alreadycheckLastPage = false;
		
		UpButton.SetActiveRecursively(false);
		
		FriendList.Clear();
		
		Wait();
		// Requests one entry more than a page holds. With 5 slots, page 0 asks for offset 0 and
		// count 6, and a sixth entry proves that page 1 exists.
		WebRequest(currentIndex * Slots.Count, Slots.Count + 1);
		
		PlayerData.instance.Load_MyFriendCount_NET();
		
		base.OnOpen();
		
	}
	
	public void WebRequest(int index, int Count)
	{
			
		if(ready_sendRequest == true)
		{
			ready_sendRequest = false;
			

			Singleton<MDNetwork>.Instance.WebRequestGetFriendList(index, Count);

		}
	}

	public void WebRequest_SendGift(FriendData _friendData)
	{
			
		if(ready_sendRequest == true)
		{
			ready_sendRequest = false;
			

			Singleton<MDNetwork>.Instance.WebRequestSendGift(_friendData.Name);

		}
	}
	/// <summary>
	/// testCount caps how many generated friends DelayforCallback can produce, and testName is the
	/// name passed to its gift reply.
	/// </summary>
	int testCount = 11;
	string testName = string.Empty;
	
	/// <summary>
	/// Waits one second, generates friends for indices testindex up to testindex + testcount that
	/// are below testCount, then raises FriendCurrentList_LoadPass with them as if they came from
	/// the network.
	/// </summary>
	System.Collections.IEnumerator DelayforCallback()
	{
		yield return new WaitForSeconds(1.0f);
		
		List<FriendData> tempList = new List<FriendData>();
		
		for(int i = testindex ; i < testindex + testcount ; i++)
		{
			if(i < testCount)
			{
				FriendData tempData = new FriendData();
				
				tempData.Name = "LocalTestFriend_" + i.ToString();
				
				List<string> IDs = new List<string>();
				
				foreach (UnitID ID in System.Enum.GetValues(typeof(UnitID))) 
				{	
				   IDs.Add(ID.ToString());
				}
				
				EUnitID RandomUnitID = (EUnitID)(int)(System.Enum.Parse(typeof(UnitID),IDs[UnityEngine.Random.Range(1, 63)]));
				
				int RandomUnitLEV = UnityEngine.Random.Range(1, 31);
				
				float exp = CharactorUI.CalcMaxEXP(RandomUnitLEV-1);
		
				tempData.LeaderChar = new CharactorUI(-1, RandomUnitID, Rarity.Veteran, RandomUnitLEV, exp, false, -1);
				tempData.LeaderChar.VITAL = 10;
				tempData.LeaderChar.ATK = 10;
				tempData.LeaderChar.DEF = 10;
				tempData.LeaderChar.Set_Skill();
				tempData.LeaderChar.Set_DefaultItem();
			
				tempData.Win = UnityEngine.Random.Range(0, 100);
				tempData.Lose = UnityEngine.Random.Range(0, 100);
				tempData.tier = UnityEngine.Random.Range(1, 5);
				tempData.rank = UnityEngine.Random.Range(1, 1000);
				
				bool canGift = UnityEngine.Random.Range(0,1) == 1 ? true : false;
				tempData.cansendgift = canGift;
				
				tempList.Add(tempData);
			}
		}
		Singleton<MDNetwork>.Instance.FriendCurrentList_LoadPass(tempList);
	}
	
	System.Collections.IEnumerator DelayforCallback_SendGift()
	{
		yield return new WaitForSeconds(1.0f);
		
		bool CansendGift = UnityEngine.Random.Range(0,1) == 1 ? true : false;
		
		Singleton<MDNetwork>.Instance.FriendCurrentList_SendGift_LoadPass(testName, CansendGift);
	}
	
	int testindex =0;
	int testcount;
	
	public void CallBack_Data(List<FriendData> _ListData)
	{	
		if(ready_reciveData == true)
		{
			firsttime_rebuild = false;
			Wait_Obj.SetActiveRecursively(false);
			
			PlayerData.instance.LoadingBar(false);
			
			if(_ListData.Count > 0)
			{
				
				// Duplicates are skipped by Name. With 5 slots, page 0 returns entries 0-5 and
				// page 1 requests offset 5, so entry 5 arrives twice and is added only once.
				foreach (FriendData _tempData in _ListData)
				{
					FriendData tempData = _tempData;
					if(!FriendList.Exists
					(
					delegate(FriendData campareData) 
					{
						if(campareData.Name == tempData.Name)
							return true;
						else
							return false;
					}
					))
						FriendList.Add(tempData);
				}
				
				if(currentIndex == 0) UpButton.SetActiveRecursively(false);
				else UpButton.SetActiveRecursively(true);
			
				// A reply with no more than Slots.Count entries has no look-ahead entry, so this
				// is the last page. For example, 5 slots with 4 returned.
				if(_ListData.Count <= Slots.Count)
				{
					alreadycheckLastPage = true;
					DownButton.SetActiveRecursively(false);
				}
				else
				{
					
					DownButton.SetActiveRecursively(true);
				}
				

				for(int i = 0 ; i < Slots.Count ; i++)
				{	
					int index = currentIndex * Slots.Count + i;
					if(FriendList.Count > index)
					{
						Slots[i].Set(FriendList[index]);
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
				// An empty reply means the requested page has no friends. The list steps back one
				// page, not below 0, and redraws it with Down hidden.
				currentIndex--;
				
				if(currentIndex < 0)
					currentIndex = 0;
				
				if(currentIndex == 0) UpButton.SetActiveRecursively(false);
				else UpButton.SetActiveRecursively(true);
				
				
				for(int i = 0 ; i < Slots.Count ; i++)
				{	
					int index = currentIndex * Slots.Count + i;
					if(FriendList.Count > index)
					{
						Slots[i].Set(FriendList[index]);
					}
					else
					{
						Slots[i].Set(null);
					}
				}	
				
				bRebuild = true;
				
				DownButton.SetActiveRecursively(false);
			}
		
			// Reopens requests only after a reply has been handled. A reply ignored above leaves
			// ready_sendRequest as it was.
			ready_sendRequest = true;
			ready_reciveData = false;
		}
	}
	
	public void CallBack_Data_SendGift(string _Name, bool CanSandGift)
	{
		if(ready_reciveData == true)
		{
			Wait_Obj.SetActiveRecursively(false);
			
			
			PlayerData.instance.LoadingBar(false);
			
			if(CanSandGift == true)
			{
				CallBack_Fine_Data_SendGift(_Name);
			}
			else
			{
				CallBack_Fail_Data_SendGift();
			}
			
		}
	}
	
	public void CallBack_Fine_Data_SendGift(string _Name)
	{
		ready_sendRequest = true;
		ready_reciveData = false;
		
		// Only the first friend with that name is marked as no longer able to receive a gift.
		foreach (FriendData _tempData in FriendList)
		{
			if(_tempData.Name == _Name)
			{	
				_tempData.cansendgift = false;
				break;
			}
		}
		
		Rebuild_Other();
		
	}
	
	public void CallBack_Fail_Data_SendGift()
	{
		ready_sendRequest = true;
		ready_reciveData = false;
		
		Rebuild_Other();
		
		// On failure the slots are restored, then the warning is shown using these localization
		// keys.
		warningpgae.gameObject.SetActiveRecursively(true);
		warningpgae.Set("send_10_gift_title", "send_10_gift_desc", true);
	}
	
	public override void Rebuild()
	{
		// The empty notice appears only after the first reply has come back with nothing.
		if(FriendList.Count <= 0 && !firsttime_rebuild)
		{
			None_Obj.SetActiveRecursively(true);
		}
		else
		{
			None_Obj.SetActiveRecursively(false);
			
			for(int i = 0 ; i < Slots.Count ; i++)
			{	
				int index = currentIndex * Slots.Count + i;
				
				if(FriendList.Count > index)
				{
					Slots[i].Set(FriendList[index]);
				}
				else
				{
					Slots[i].Set(null);
				}
			
				Slots[i].Rebuild();
			}	
		}
		
		// Shows the number of friends loaded so far against FriendMan.FriendCount.
		m_kCount.text = FriendList.Count.ToString() + " / " + FriendMan.FriendCount.ToString();
	}
	
	/// <summary>
	/// Wait_forGift stores the button states here so Rebuild_Other can restore them after the gift
	/// reply.
	/// </summary>
	private bool UpButton_enable;
	private bool DownButton_enable;
	
	public void Rebuild_Other()
	{
		if(FriendList.Count <= 0 && !firsttime_rebuild)
		{
			None_Obj.SetActiveRecursively(true);
		}
		else
		{
			None_Obj.SetActiveRecursively(false);
			
			for(int i = 0 ; i < Slots.Count ; i++)
			{	
				int index = currentIndex * Slots.Count + i;
				
				if(FriendList.Count > index)
				{
					Slots[i].Set(FriendList[index]);
				}
				else
				{
					Slots[i].Set(null);
				}
			
				Slots[i].Rebuild();
			}	
		}

		// This can only turn buttons back on. A button that was hidden before the gift request
		// stays hidden.
		if(UpButton_enable)
		{
			UpButton.SetActiveRecursively(true);
		}
		if(DownButton_enable)
		{
			DownButton.SetActiveRecursively(true);
		}
	}
	
	public void OnUp()
	{
		if(ready_sendRequest == true)
		{
			// The Up button is hidden once page 0 is reached, which is what stops further steps
			// upward.
			currentIndex--;
			
			if(currentIndex == 0) UpButton.SetActiveRecursively(false);
			else UpButton.SetActiveRecursively(true);
			
			for(int i = 0 ; i < Slots.Count ; i++)
			{	
				int index = currentIndex * Slots.Count + i;
				
				if(FriendList.Count > index)
				{
					Slots[i].Set(FriendList[index]);
				}
				else
				{
					Slots[i].Set(null);
				}
			}	
			
			bRebuild = true;
			
			// Moving up always leaves a later page, so Down is shown.
			DownButton.SetActiveRecursively(true);
		}
	}
	
	public void OnDown()
	{
		if(ready_sendRequest == true)
		{
			currentIndex++;
			UpButton.SetActiveRecursively(true);
			
			
			
			// Until the last page has been seen, the next page may not be in the cache yet.
			if(alreadycheckLastPage == false)
			{
				bool IsCheck =false;
				// Each pass overwrites IsCheck, so it ends up reflecting only the last slot. The
				// cache is used only when the whole next page is already loaded.
				for(int i = 0 ; i < Slots.Count ; i++)
				{
					int index = currentIndex * Slots.Count + i;
					
					if(FriendList.Count > index)
					{
						IsCheck = true;
					}
					else
					{
						IsCheck = false;
					}
				}
				
				//First List
				if(IsCheck == true)
				{
					
					for(int i = 0 ; i < Slots.Count ; i++)
					{	
						int index = currentIndex * Slots.Count + i;
					
						if(FriendList.Count > index)
						{
							Slots[i].Set(FriendList[index]);
						}
						else
						{
							//First Last
							DownButton.SetActiveRecursively(false);
							Slots[i].Set(null);
						}
					}	
					bRebuild = true;
				}
				else
				{
					// Fetches the new page from offset currentIndex * Slots.Count, again with one
					// look-ahead entry.
					Wait();
					WebRequest(currentIndex * Slots.Count, Slots.Count + 1);
				}
			}
			else
			{
				//Second List
				if(FriendList.Count > currentIndex * Slots.Count)
				{
					for(int i = 0 ; i < Slots.Count ; i++)
					{
						int index = currentIndex * Slots.Count + i;
						
						if(FriendList.Count > index)
						{
							Slots[i].Set(FriendList[index]);
						}
						else
						{
							//Second Last
							DownButton.SetActiveRecursively(false);
							Slots[i].Set(null);
						}
					}	
					
					// The index just past this page's last slot. With 5 slots on page 1 it is 10,
					// so exactly 10 friends means there is no page after this one and Down is
					// hidden.
					int endchecking = currentIndex * Slots.Count + Slots.Count;
					
					if(FriendList.Count == endchecking)
					{
						DownButton.SetActiveRecursively(false);
					}
					bRebuild = true;
				}
				else
				{
					//Second Last
					currentIndex--;
					
					if(currentIndex == 0) UpButton.SetActiveRecursively(false);
					else UpButton.SetActiveRecursively(true);
					
					
					
					for(int i = 0 ; i < Slots.Count ; i++)
					{	
						int index = currentIndex * Slots.Count + i;
						if(FriendList.Count > index)
						{
							Slots[i].Set(FriendList[index]);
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
	
	public void OnSendGift(FriendData _FriendData)
	{
		Wait_forGift();
		WebRequest_SendGift(_FriendData);
	}
	
	/// <summary>
	/// Blanks every slot and hides both paging buttons. CallBack_Data sets them again once the page
	/// arrives.
	/// </summary>
	public void Wait()
	{
		ready_reciveData = true;
		Wait_Obj.SetActiveRecursively(true);
		
		PlayerData.instance.LoadingBar(true);
		
		None_Obj.SetActiveRecursively(false);
		
		foreach (FriendManagementSlot _tempData in Slots)
		{
			_tempData.Set(null);
			_tempData.Rebuild();
		}

		
		UpButton.SetActiveRecursively(false);
		DownButton.SetActiveRecursively(false);
	}
	
	public void Wait_forGift()
	{
		ready_reciveData = true;
		Wait_Obj.SetActiveRecursively(true);
		
		PlayerData.instance.LoadingBar(true);
		
		None_Obj.SetActiveRecursively(false);
		
		foreach (FriendManagementSlot _tempData in Slots)
		{
			_tempData.Set(null);
			_tempData.Rebuild();
		}
		
		// Unlike Wait, this records whether each button was visible before hiding it, because a
		// gift reply does not work out paging again.
		UpButton_enable = UpButton.active;
		UpButton.SetActiveRecursively(false);
		
		DownButton_enable = DownButton.active;
		DownButton.SetActiveRecursively(false);
	}
	
	public void Show_CurrentInfo(FriendData _FriendData)
	{
		FriendMan.OnCurrentInfo(_FriendData);
	}
	
	public override void OnClose()
	{	
		// Clearing ready_reciveData makes any reply still in flight be ignored once the list is
		// closed.
		ready_reciveData = false;
		
		base.OnClose();
		gameObject.SetActiveRecursively(false);
	}
}
