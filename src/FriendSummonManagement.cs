/*
 * Base class for both friend lists, holding the fetched FriendList and the on-screen Slots.
 * Subclasses override CallBack_Data to receive replies, and selections are forwarded to
 * friendSummonPage as current or recommended choices.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendSummonManagement : BaseManager {
	public FriendSummonPage				friendSummonPage;
	
	public List<FriendData>				FriendList 	= new List<FriendData>();
	public List<FriendSummonSlot>		Slots		= new List<FriendSummonSlot>();
	
	public virtual void CallBack_Data(List<FriendData> _ListData){}
	
	public virtual void OnTrySelect(FriendData _friendData)
	{
		friendSummonPage.TrySelect(_friendData);
	}
	
	public void TrySelect_Recommand(FriendData _friendData)
	{
		friendSummonPage.TrySelect_Recommand(_friendData);
	}
}
