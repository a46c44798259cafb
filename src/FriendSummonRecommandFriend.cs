/*
 * Lists recommended friends who can be summoned, using the same paging scheme as
 * FriendSummonCurrentFriend. Its request takes no offset or count, so each reply replaces
 * FriendList instead of extending it. Wait arms the request and shows the waiting object,
 * WebRequestList asks MDNetwork, and CallBack_Data fills the slots for currentIndex. Choosing a
 * friend here clears the current-friend list's selection and marks the choice as recommended on
 * the page.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendSummonRecommandFriend : FriendSummonManagement {
	
	/// <summary>
	/// The current-friend list; its selection is cleared when a friend is chosen here.
	/// </summary>
	public FriendSummonCurrentFriend	currentfriendMan		= null;
	
	public int			currentIndex			= 0;
	public GameObject	UpButton				= null;
	public GameObject	DownButton				= null;
	public GameObject	Wait_Obj				= null;
	/// <summary>
	/// Set by Wait and cleared by OnClose; WebRequestList sends nothing while it is false.
	/// </summary>
	bool				ready_reciveData		= false;
	/// <summary>
	/// Set when a reply has no more than Slots.Count entries; OnDown then pages only from
	/// FriendList.
	/// </summary>
	bool				alreadycheckLastPage	= false;
	
	public FriendData	selectFriendData		= null;
	
	int testcount = 0;
	
	/// <summary>
	/// False between sending a request and receiving its reply; OnUp and OnDown do nothing
	/// meanwhile.
	/// </summary>
	bool ready_sendRequest						= true;
	
	bool firsttime_rebuild						= true;
	
	public override void Awake()
	{
		base.Awake();
		
		Singleton<MDNetwork>.Instance.FriendSummon_RecommandFriend_LoadPass += CallBack_Data;
	}

	public void OnDestroy()
	{
		Singleton<MDNetwork>.Instance.FriendSummon_RecommandFriend_LoadPass -= CallBack_Data;
	}
	
	public override void OnOpen()
	{
		base.OnOpen();
		
		firsttime_rebuild	= true;
		bRebuild			= false;
		selectFriendData	= null;
		currentIndex		= 0;
		
		UpButton.SetActiveRecursively(false);
		
		FriendList.Clear();
		
		Wait();
		
		WebRequestList();
		
		// Reset after the request, so paging is not blocked while the first reply is pending.
		ready_sendRequest = true;
	}
	
	public void WebRequestList()
	{
		if(ready_reciveData) {
			ready_sendRequest = false;
			Singleton<MDNetwork>.Instance.WebRequestGetRecommendedFriends();
		}
	}
	
    public override void CallBack_Data(List<FriendData> _ListData)
    {
    	// FriendList is rebuilt from the reply, so the dedupe loop below drops repeated names and
    	// friends that cannot be summoned.
    	FriendList = new List<FriendData>();
    	
    	firsttime_rebuild = false;
    	
    	if(_ListData.Count > 0)
    	{
    		foreach(FriendData a in _ListData)
    		{
    			FriendData tempData = a;
    			bool ExistedFrined = FriendList.Exists(delegate(FriendData campareData){
    				if(campareData.Name == tempData.Name) { return true; }
    				return false;
    			});
    			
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
			
			// A reply larger than one page keeps Down visible. For example, with 4 slots, 6
			// entries show Down, while 4 entries mark the last page.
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
			
    		// Slots read from currentIndex*Slots.Count, so after a refetch from OnDown, the new
    		// list is indexed at the advanced page.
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
			// An empty reply steps the index back (not below 0) and redraws that page with Down
			// hidden.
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
    	
    	// An empty result only hides the paging buttons here; this list has no empty-state object.
    	if(FriendList.Count <= 0 && !firsttime_rebuild)
    	{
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
    	// Each slot's Rebuild resets alpha to 1, so the selected slot is dimmed after that call.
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
    
    public override void OnTrySelect(FriendData _friendData)
    {
    	selectFriendData = _friendData;
    	bRebuild = true;
    	// Clearing the current-friend list's selection means its Rebuild no longer dims any of its
    	// slots; the page then records this choice as recommended.
    	currentfriendMan.selectFriendData = null;
    	currentfriendMan.bRebuild = true;
    	
    	TrySelect_Recommand(_friendData);
    }
    
    /// <summary>
    /// Unlike the current-friend version, this leaves the Up and Down buttons as they are.
    /// </summary>
    public void Wait()
    {
    	ready_reciveData = true;
    	
    	foreach(FriendSummonSlot slot in Slots)
    	{
    		slot.Set(null);
    		slot.Rebuild();
    	}
    	
    	Wait_Obj.SetActiveRecursively(true);
    }
    
    public override void OnClose()
    {
    	ready_reciveData = false;
    	
    	base.OnClose();
    }
    
    public void OnUp()
    {
    	if(ready_sendRequest)
    	{
    		// Pages back through the held list without a request; Up is hidden on page 0.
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
    		DownButton.SetActiveRecursively(true);
    	}
    }
    
    public void OnDown()
    {
    	if(ready_sendRequest)
    	{
	    	currentIndex ++;
    		
	    	UpButton.SetActiveRecursively(true);
	    	
	    	// When the next page is not already loaded, this shows the waiting object and
	    	// requests the list again.
	    	if(!alreadycheckLastPage)
	    	{
		    	bool bcantshow = false;
		    	// bcantshow is reset only at i == 0, so it ends true exactly when the first slot
		    	// of the next page has a friend; a partly filled page is shown rather than
		    	// fetched.
		    	for(int i=0; i<Slots.Count; i++)
	    		{
	    			int num = currentIndex*Slots.Count+i;
	    			if(FriendList.Count > num)
	    				bcantshow = true;
	    			else if(i == 0)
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
	    			WebRequestList();
	    		}
			}
			
			else
			{
				// Once the last page is known, the next page is shown if it holds any friend;
				// otherwise the step is undone.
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
		    		
		    		// endnum is one past the page's last index; when FriendList ends exactly
		    		// there, Down is hidden.
		    		int endnum = currentIndex*Slots.Count+Slots.Count;
					if(FriendList.Count == (endnum)) {
						DownButton.SetActiveRecursively(false);
					}
		    		bRebuild = true;
				}
				
				else {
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
}
