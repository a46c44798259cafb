/*
 * Shows the player's current rank with the entries just above and below it. OnOpen subscribes two
 * network callbacks, clears the slots and sends both requests. Each callback fills slots and sets
 * its flag, and Check_SumData raises bRebuild and shows the tier icon only after both responses
 * have arrived. The neighbour lists also go to RankChangePageManager for saving. OnClose removes
 * the subscriptions, so each OnOpen needs a matching OnClose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankChange_CurrentUIManager : RankChangeUIManager {
	
	public RankChangePageManager RankChangePageMan;
	
	
	public GameObject TierObj;
	public UISprite TierIcon;
	
	
	public LeagueTier Tier = LeagueTier.tier_1;
	int Rank;

	public RankData MyRanking;
	public RankChangeUISlot MySlot;
	
	public List<RankData> UpRankingList = new List<RankData>();
	public List<RankData> DownRankingList = new List<RankData>();

	public List<RankChangeUISlot> UpSlotList = new List<RankChangeUISlot>();
	public List<RankChangeUISlot> DownSlotList = new List<RankChangeUISlot>();
	
	/// <summary>
	/// Arrival flags for the two responses, reset on each open.
	/// </summary>
	bool myrankdata = false;
	bool aroundrankdata = false;
	
	public override void Awake ()
	{
		base.Awake ();
	}
	
	public void OnDestroy()
	{
	}
	
	public void OnOpen(LeagueTier _tier , int _CurrentRank)
	{
		// Subscribe before sending the requests so the handlers are in place when the responses
		// arrive. A second OnOpen without OnClose would add each handler twice.
		Singleton<MDNetwork>.Instance.RankData_MyRank_LoadPass += CallBack_Data_Local;
		Singleton<MDNetwork>.Instance.RankData_AroundME_LoadPass += CallBack_DataList;
		
		base.OnOpen();
		
		Tier = _tier;
	    // The tier icon stays hidden until both responses are in.
	    TierObj.SetActiveRecursively(false);
		
		Rank = _CurrentRank;
			
		MyRanking = null;
			
		UpRankingList.Clear();
		DownRankingList.Clear();
		
		myrankdata = false;
		aroundrankdata = false;
		
		WebRequest_MyRank(PlayerData.instance.Playername);
		WebRequest_AroundMyRank(Rank);
	}


	public void WebRequest_MyRank(string Name)
	{
		 Singleton<MDNetwork>.Instance.WebRequestGetRankData();
	}

	IEnumerator WaitCallBack_DataList(int _Rank)
	{
		yield return new WaitForSeconds(1f);
		
		List<RankData> tempUPDataList = new List<RankData>();
		List<RankData> tempDownDataList = new List<RankData>();

		RankData tempData1 =  new RankData();
		tempData1.Rank = _Rank - 1;
		tempData1.Name = "LocalTest_1";
		tempData1.LeaderID = EUnitID.C_Act_Boss_1;
		tempData1.LeaderLev = 10;
		tempUPDataList.Add(tempData1);
		
		RankData tempData2 =  new RankData();
		tempData2.Rank = _Rank - 2;
		tempData2.Name = "LocalTest_2";
		tempData2.LeaderID = EUnitID.C_Act_Boss_2;
		tempData2.LeaderLev = 20;
		tempUPDataList.Add(tempData2);
		
		RankData tempData3 =  new RankData();
		tempData3.Rank = _Rank + 1;
		tempData3.Name = "LocalTest_3";
		tempData3.LeaderID = EUnitID.C_Act_Boss_3;
		tempData3.LeaderLev = 5;
		tempDownDataList.Add(tempData3);
		
		RankData tempData4 =  new RankData();
		tempData4.Rank = _Rank + 2;
		tempData4.Name = "LocalTest_4";
		tempData4.LeaderID = EUnitID.C_Act_Boss_4;
		tempData4.LeaderLev = 1;
		tempDownDataList.Add(tempData4);
		
		CallBack_DataList(tempUPDataList , tempDownDataList);
	}
	
	public void WebRequest_AroundMyRank(int _Rank)
	{
		 Singleton<MDNetwork>.Instance.WebRequestGetRankDataAroundMe();
	}
	
	public override void Rebuild ()
	{
		// Hides the waiting object and redraws every slot from the data set by the callbacks.
		Wait_Obj.SetActiveRecursively(false);
			
		MySlot.Rebuild();
		
        for (int i = 0; i < UpSlotList.Count; ++i)
			UpSlotList[i].Rebuild();
		
        for (int i = 0; i < DownSlotList.Count; ++i)
        	DownSlotList[i].Rebuild();
	}
	
	
	public override void Wait()
	{
		base.Wait();
		
		// Clears every slot so that rows from an earlier opening are hidden while waiting.
		MySlot.Set(null);
		MySlot.Rebuild();
		
        for (int i = 0; i < UpSlotList.Count; ++i)
		{
			UpSlotList[i].Set(null);
			UpSlotList[i].Rebuild();
		}
			
		
        for (int i = 0; i < DownSlotList.Count; ++i)
        {
        	DownSlotList[i].Set(null);
			DownSlotList[i].Rebuild();	
        }
			
	}



	public void CallBack_Data_Local(RankData _MyData)
	{
		MyRanking = new RankData(_MyData);
		// The rank passed to OnOpen replaces the received one. For example, if the panel was
		// opened with 42, the slot shows 42 whatever the server sent.
		MyRanking.Rank = Rank;
		
		MySlot.Set(MyRanking);
		
		myrankdata = true;
		
		Check_SumData();
	}

	public override void CallBack_DataList(List<RankData> _UpListData , List<RankData> _DownListData)
	{
		UpRankingList = _UpListData;
		DownRankingList = _DownListData;
		
       	for (int i = 0; i < UpRankingList.Count; ++i)
		{
			// Entries beyond the slot count are ignored. Slots with no entry keep the null set by
			// Wait and stay hidden.
			if( i < UpSlotList.Count) 
			{
				UpSlotList[i].Set(UpRankingList[i]);
			}
		}
		
      	for (int i = 0; i < DownRankingList.Count; ++i)
        {
			if( i < DownSlotList.Count)
			{
				DownSlotList[i].Set(DownRankingList[i]);		
			}
        }
		
		
		// The same list objects, not copies, are handed over and saved when the page closes.
		RankChangePageMan.UpRankingList_ForSave  = _UpListData;
		RankChangePageMan.DownRankingList_ForSave = _DownListData;
			
		aroundrankdata = true;
	
		Check_SumData();
	}
	
	
	public void Check_SumData()
	{
		if(myrankdata && aroundrankdata)
		{
			bRebuild = true;
			
			TierObj.SetActiveRecursively(true);
			// The sprite name is the enum name, for example tier_1.
			TierIcon.spriteName = Tier.ToString();
		}
	}
	
	
	public override void OnClose ()
	{
		Singleton<MDNetwork>.Instance.RankData_MyRank_LoadPass -= CallBack_Data_Local;
		Singleton<MDNetwork>.Instance.RankData_AroundME_LoadPass -= CallBack_DataList;
		
		base.OnClose ();
	}
	
}
