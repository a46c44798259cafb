/*
 * Lists the player's current friends who can be summoned, one page of Slots at a time, and
 * receives server replies from MDNetwork in CallBack_Data. OnOpen clears the state, calls Wait to
 * arm ready_reciveData and show the waiting object, then sends the first request. Each reply is
 * deduplicated by Name into FriendList, and the page at currentIndex is copied into the slots.
 * OnUp and OnDown page through FriendList; until a short reply marks the last page, OnDown fetches
 * more starting at serverFetchedCount. ready_sendRequest blocks paging while a request is in
 * flight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendSummonCurrentFriend : FriendSummonManagement {
	
	/// <summary>
	/// Zero-based page number; slot i shows FriendList[currentIndex*Slots.Count+i], so with 4
	/// slots, page 1 slot 2 reads index 6.
	/// </summary>
	public int			currentIndex			= 0;
	public GameObject	UpButton				= null;
	public GameObject	DownButton				= null;
	public GameObject	Wait_Obj				= null;
	public GameObject	None_Obj				= null;
	/// <summary>
	/// Set by Wait and cleared by OnClose; WebRequest sends nothing while it is false, so Wait must
	/// run before any request.
	/// </summary>
	bool				ready_reciveData		= false;
	/// <summary>
	/// Set once a reply holds no more than Slots.Count entries; after that, OnDown pages only from
	/// FriendList and never fetches.
	/// </summary>
	bool				alreadycheckLastPage	= false;
	/// <summary>
	/// Raw entries received since OnOpen, including those dropped as duplicates or unsummonable;
	/// used as the offset of the next fetch.
	/// </summary>
	int					serverFetchedCount		= 0;
	
	public FriendData	selectFriendData		= null;
	
	/// <summary>
	/// False from the moment a request is sent until CallBack_Data finishes; OnUp and OnDown do
	/// nothing while it is false.
	/// </summary>
	bool ready_sendRequest						= true;
		
	bool firsttime_rebuild						= true;
	
	int testindex = 0;
	int testcount = 0;
	int testCount = 11;
	
	public override void Awake()
	{
		base.Awake();
		
		Singleton<MDNetwork>.Instance.FriendSummon_CurrentFriend_LoadPass += CallBack_Data;
	}

	public void OnDestroy()
	{
		// Removes the handler so the singleton's delegate stops referencing this component after
		// it is destroyed.
		Singleton<MDNetwork>.Instance.FriendSummon_CurrentFriend_LoadPass -= CallBack_Data;
	}
	
	public override void OnOpen()
	{
		base.OnOpen();
		
		firsttime_rebuild		= true;
		bRebuild				= false;
		selectFriendData		= null;
		currentIndex			= 0;
		
		UpButton.SetActiveRecursively(false);
		None_Obj.SetActiveRecursively(false);
		
		FriendList.Clear();
		serverFetchedCount		= 0;
		
		Wait();
		
		// currentIndex was just reset, so the first request starts at offset 0; the count comes
		// from one of the player's achievement values.
		WebRequest(currentIndex*Slots.Count , PlayerData.instance.Achivement_value[25]);
		
		// Reset after the request, so the paging buttons are not blocked while the first reply is
		// pending.
		ready_sendRequest = true;
		alreadycheckLastPage = false;
	}
	
	public void WebRequest(int index, int Count)
	{
		if(ready_reciveData) {
			ready_sendRequest = false;
			Singleton<MDNetwork>.Instance.WebRequestGetSummonFriends(index, Count);
		}
	}
	
	/// <summary>
	/// After one second, builds random FriendData and passes it through the same delegate a server
	/// reply uses. Indices run from testindex for testcount entries, and only those below testCount
	/// are created; with the fields as initialized, testcount is 0 and the list is empty.
	/// </summary>
	IEnumerator DelayforCallback()
	{
		yield return new WaitForSeconds(1.0f);
		
		List<FriendData> tempList = new List<FriendData>();
		
		int i = testindex;
		while(true) {
			if(i >= testindex+testcount) { break; }
			
			if(i < testCount) {
				FriendData tempData = new FriendData();
				
				tempData.Name = "LocalTestFriend_"+i.ToString();
				
				List<string> IDs = new List<string>();
				foreach(var id in System.Enum.GetValues(typeof(UnitID)))
				{
					IDs.Add(id.ToString());
				}
				
				// Integer Random.Range excludes its upper bound, so this picks from positions 1 to
				// 62 of the UnitID value list.
				EUnitID RandomUnitID = (EUnitID)(UnitID)System.Enum.Parse(typeof(UnitID), IDs[Random.Range(1, 63)]);
				int RandomUnitLEV = Random.Range(1, 31);
				float exp = CharactorUI.CalcMaxEXP((RandomUnitLEV-1));
				
				tempData.LeaderChar = new CharactorUI(-1, RandomUnitID, Rarity.Veteran, RandomUnitLEV, exp, false, -1);
				tempData.LeaderChar.VITAL 	= 10;
				tempData.LeaderChar.ATK 	= 10;
				tempData.LeaderChar.DEF 	= 10;
				tempData.LeaderChar.Set_Skill();
				tempData.LeaderChar.Set_DefaultItem();
				
				tempData.Win = Random.Range(0,100);
				tempData.Lose = Random.Range(0,100);
				
				tempData.tier = Random.Range(1,5);
				tempData.rank = Random.Range(1,1000);
				
				bool canSummon = Random.Range(0,2)==1?true:false;
				tempData.cansummon = canSummon;
				
				tempList.Add(tempData);
			}
			
			i++;
		}
		
		Singleton<MDNetwork>.Instance.FriendSummon_CurrentFriend_LoadPass(tempList);
	}
	
    public override void CallBack_Data(List<FriendData> _ListData)
    {
    	firsttime_rebuild = false;
    	// Counted before filtering, so the next fetch offset skips every entry the server already
    	// sent, not only the ones kept.
    	serverFetchedCount += _ListData.Count;
    	
    	if(_ListData.Count > 0)
    	{
    		foreach(FriendData a in _ListData)
    		{
    			FriendData tempData = a;
    			bool ExistedFrined = FriendList.Exists(delegate(FriendData campareData){
    				if(campareData.Name == tempData.Name) { return true; }
    				return false;
    			});
    			
    			// Skips friends already listed under the same Name and friends whose cansummon is
    			// false.
    			if(!ExistedFrined && tempData.cansummon) 
    			{
    				FriendList.Add(tempData);
    			}
    		}
    		
    		if(currentIndex == 0){
				if(UpButton != null){
					UpButton.SetActiveRecursively(false);
				}
			}
			
			else{
				if(UpButton != null){
					UpButton.SetActiveRecursively(true);
				}
			}
			
			// OnDown asks for Slots.Count+1 entries, so an extra entry means another page exists.
			// For example, with 4 slots a reply of 5 keeps Down visible, while a reply of 3 marks
			// the last page.
			if(_ListData.Count > Slots.Count){
				if(DownButton != null){
					DownButton.SetActiveRecursively(true);
				}
			}
			
			else{
				alreadycheckLastPage = true;
				if(DownButton != null){
					DownButton.SetActiveRecursively(false);
				}
			}
			
    		// Any slot past the end of FriendList is emptied and hides Down, since nothing lies
    		// beyond it.
    		for(int i=0; i<Slots.Count; i++)
    		{
    			int num = currentIndex*Slots.Count+i;
    			if(FriendList.Count > num)
    			{
    				Slots[i].Set(FriendList[num]);
    			} else {
    				if(DownButton != null){
						DownButton.SetActiveRecursively(false);
					}
    				
    				Slots[i].Set(null);
    			}
    		}
    		
    		bRebuild = true;
    	}
    	
    	else 
    	{
			// An empty reply means the page OnDown advanced to has no data, so the index steps
			// back (not below 0) and the previous page is redrawn with Down hidden.
			currentIndex--;
			if(currentIndex < 0) {
				currentIndex = 0;
			}
			
			if(currentIndex == 0){
				if(UpButton != null){
					UpButton.SetActiveRecursively(false);
				}
			}
			
			else{
				if(UpButton != null){
					UpButton.SetActiveRecursively(true);
				}
			}
    	
    		for(int i=0; i<Slots.Count; i++)
    		{
    			int num = currentIndex*Slots.Count+i;
    			if(FriendList.Count > num)
    			{
    				Slots[i].Set(FriendList[num]);
    			} else {
    				if(DownButton != null){
						DownButton.SetActiveRecursively(false);
					}
    				
    				Slots[i].Set(null);
    			}
    		}
    		
    		bRebuild = true;
			
    		if(DownButton != null){
				DownButton.SetActiveRecursively(false);
			}
    	}
    	
    	// firsttime_rebuild was cleared at the top, so this shows None_Obj whenever no friend was
    	// kept.
    	if(FriendList.Count <= 0 && !firsttime_rebuild)
    	{
    		if(None_Obj != null)
    			None_Obj.SetActiveRecursively(true);
    		
			if(UpButton != null){
				UpButton.SetActiveRecursively(false);
			}
			if(DownButton != null){
				DownButton.SetActiveRecursively(false);
			}
    	}
    	
    	ready_sendRequest = true;
    }

    public override void Rebuild()
    {
    	// Each slot's Rebuild resets its background alpha to 1, so the selected friend's slot must
    	// be dimmed after that call.
    	Wait_Obj.SetActiveRecursively(false);
    	
    	foreach(FriendSummonSlot slot in Slots)
    	{
    		if(selectFriendData != null)
    		{
    			slot.Rebuild();
    			if(slot.friendData != null && slot.friendData.Name == selectFriendData.Name)
    			{
    				slot.background.alpha = 0.5f;
    			}
    		}
    		else
    		{
    			slot.Rebuild();
    		}
    	}
    }
    
    /// <summary>
    /// Pages back through friends already held, without a request; Up is hidden on page 0.
    /// </summary>
    public void OnUp()
    {
    	if(ready_sendRequest)
    	{
    		currentIndex--;
		
			if(currentIndex == 0){
				UpButton.SetActiveRecursively(false);
			}
			else{
				UpButton.SetActiveRecursively(true);
			}
			
			for(int i=0; i<Slots.Count; i++)
    		{
    			int num = currentIndex*Slots.Count+i;
    			if(FriendList.Count > num)
    			{
    				Slots[i].Set(FriendList[num]);
    			} else {
    				Slots[i].Set(null);
    			}
    		}
    		
    		bRebuild = true;
    		// Stepping back always leaves a later page, so Down is shown again.
    		DownButton.SetActiveRecursively(true);
    	}
    }
    
    public void OnDown()
    {
    	if(ready_sendRequest)
    	{
	    	currentIndex ++;
    		
	    	UpButton.SetActiveRecursively(true);
	    	
	    	if(!alreadycheckLastPage)
	    	{
		    	bool bcantshow = false;
		    	// bcantshow is overwritten on each pass, so it ends up reflecting only the last
		    	// slot: it is true when FriendList already covers the whole next page. For
		    	// example, with 4 slots and 7 friends, moving to page 1 finds index 7 missing, so
		    	// a fetch is made.
		    	for(int i=0; i<Slots.Count; i++)
	    		{
	    			int num = currentIndex*Slots.Count+i;
	    			if(FriendList.Count > num)
	    				bcantshow = true;
	    			else
	    				bcantshow = false;
	    		}
	    		
	    		if(bcantshow)
	    		{
	    			for(int i=0; i<Slots.Count; i++)
		    		{
		    			int num = currentIndex*Slots.Count+i;
		    			if(FriendList.Count > num)
		    			{
		    				Slots[i].Set(FriendList[num]);
		    			} else {
		    				DownButton.SetActiveRecursively(false);
		    				Slots[i].Set(null);
		    			}
		    		}
		    		
		    		bRebuild = true;
	    		}
	    		
	    		else
	    		{
	    			Wait();
					// Fetches from the raw offset, one entry more than a page, so CallBack_Data
					// can tell from the reply size whether another page follows.
					WebRequest(serverFetchedCount , Slots.Count+1);
	    		}
			}
			
			else
			{
				// Once the last page is known, the next page is shown if it holds at least one
				// friend; otherwise the step is undone.
				if(FriendList.Count > currentIndex*Slots.Count)
				{
					for(int i=0; i<Slots.Count; i++)
		    		{
		    			int num = currentIndex*Slots.Count+i;
		    			if(FriendList.Count > num)
		    			{
		    				Slots[i].Set(FriendList[num]);
		    			} else {
		    				DownButton.SetActiveRecursively(false);
		    				Slots[i].Set(null);
		    			}
		    		}
		    		
		    		// endnum is one past the page's last index. For example, 4 slots on page 2
		    		// give 12, so exactly 12 friends means this page ends the list and Down is
		    		// hidden.
		    		int endnum = currentIndex*Slots.Count+Slots.Count;
					if(FriendList.Count == (endnum)) {
						DownButton.SetActiveRecursively(false);
					}
		    		bRebuild = true;
				}
				
				else {
					// Nothing lies on the new page, so the index is undone and the previous page
					// is redrawn with Down hidden.
					currentIndex--;	
					if(currentIndex == 0){
						UpButton.SetActiveRecursively(false);
					}
					
					else{
						UpButton.SetActiveRecursively(true);
					}
	    	
			    	for(int i=0; i<Slots.Count; i++)
		    		{
		    			int num = currentIndex*Slots.Count+i;
		    			if(FriendList.Count > num)
		    			{
		    				Slots[i].Set(FriendList[num]);
		    			} else {
		    				Slots[i].Set(null);
		    			}
		    		}
		    		
		    		bRebuild = true;
		    		DownButton.SetActiveRecursively(false);
				}
			}
		}
    }
    
    public override void OnTrySelect(FriendData _friendData)
    {
    	// Stored so Rebuild dims the matching slot, then forwarded to the page as a current-friend
    	// choice.
    	selectFriendData = _friendData;
    	bRebuild = true;
    	
    	base.OnTrySelect(_friendData);
    }
    
    public void Wait()
    {
    	ready_reciveData = true;
    	
    	// Empties and redraws every slot so stale friends vanish while the request is pending.
    	foreach(FriendSummonSlot slot in Slots)
    	{
    		slot.Set(null);
    		slot.Rebuild();
    	}
    	
    	Wait_Obj.SetActiveRecursively(true);
    	
    	UpButton.SetActiveRecursively(false);
		DownButton.SetActiveRecursively(false);
    }
    
    public override void OnClose()
    {
    	// After closing, WebRequest sends nothing until Wait runs again.
    	ready_reciveData = false;
    	
    	base.OnClose();
    }
}
