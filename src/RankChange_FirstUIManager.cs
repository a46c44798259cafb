/*
 * Shows the player's rank with the entries above and below it on the first rank page. OnOpen
 * subscribes two network callbacks, empties the slots and sends both requests. CallBack_Data and
 * CallBack_DataList each fill slots and set a flag, and Check_SumData raises bRebuild once both
 * flags are set. Unlike the current-rank panel, it keeps the rank the server sends and shows no
 * tier icon. The neighbour lists go to RankChangeFirstPageManager, and OnClose removes the
 * subscriptions, so OnOpen and OnClose must be paired.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankChange_FirstUIManager : RankChangeUIManager {
	
	public RankChangeFirstPageManager RankChangeFirstPageMan;
	
	public LeagueTier Tier = LeagueTier.tier_1;
	int Rank;

	public RankData MyRanking;
	public RankChangeUISlot MySlot;
	
	public List<RankData> UpRankingList = new List<RankData>();
	public List<RankData> DownRankingList = new List<RankData>();
	
	public List<RankChangeUISlot> UpSlotList = new List<RankChangeUISlot>();
	public List<RankChangeUISlot> DownSlotList = new List<RankChangeUISlot>();
	
	/// <summary>
	/// Set by the two callbacks; both must be true before a rebuild is requested.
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
		// Handlers are added before the requests so they are registered when the responses arrive.
		Singleton<MDNetwork>.Instance.RankData_MyRank_LoadPass += CallBack_Data;
		Singleton<MDNetwork>.Instance.RankData_AroundME_LoadPass += CallBack_DataList;
		
		// base.OnOpen clears bRebuild and calls Wait, which empties every slot.
		base.OnOpen();
		
		Tier = _tier;
			
		Rank = _CurrentRank;
			
		MyRanking = null;
			
		UpRankingList.Clear();
		DownRankingList.Clear();
		
		myrankdata = false;
		aroundrankdata = false;
		
		WebRequest_MyRank(PlayerData.instance.Playername);
		WebRequest_AroundMyRank(_CurrentRank);
	}


	public void WebRequest_MyRank(string Name)
	{
		 Singleton<MDNetwork>.Instance.WebRequestGetRankData();
	}

	IEnumerator WaitCallBack_Data(string Name)
	{
		yield return new WaitForSeconds(1f);
	
		RankData tempData =  new RankData();
		tempData.Rank = Rank;
		tempData.Name = PlayerData.instance.Playername;
		tempData.LeaderID = EUnitID.C_SWORDSMAN;
		tempData.LeaderLev = 10;
		
		CallBack_Data(tempData);
	}
	
	public void WebRequest_AroundMyRank(int _Rank)
	{
		 Singleton<MDNetwork>.Instance.WebRequestGetRankDataAroundMe();
		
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
	
	/// <summary>
	/// Hides the waiting object and redraws the player's own slot and all neighbour slots.
	/// </summary>
	public override void Rebuild ()
	{
		Wait_Obj.SetActiveRecursively(false);
			
		MySlot.Rebuild();
		
        for (int i = 0; i < UpSlotList.Count; ++i)
			UpSlotList[i].Rebuild();
		
        for (int i = 0; i < DownSlotList.Count; ++i)
        	DownSlotList[i].Rebuild();
			
	}
	
	
	/// <summary>
	/// Sets each slot to null so that stale rows are hidden until new data arrives.
	/// </summary>
	public override void Wait()
	{
		base.Wait();
		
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



	
	public void CallBack_Data(RankData _MyData)
	{
		// A copy is stored, so later changes to the received object do not reach the slot.
		MyRanking = new RankData(_MyData);
		
		MySlot.Set(MyRanking);
		
		myrankdata = true;
		
		Check_SumData();
	}

	public override void CallBack_DataList(List<RankData> _UpListData , List<RankData> _DownListData)
	{
		UpRankingList = _UpListData;
		DownRankingList = _DownListData;
		
       	// Only as many entries as there are slots are shown. For example, three up entries with
       	// two up slots shows the first two.
       	for (int i = 0; i < UpRankingList.Count; ++i)
		{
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
		
		
		// The lists themselves are shared with the page manager, which saves them on close.
		RankChangeFirstPageMan.UpRankingList_ForSave = _UpListData;
		RankChangeFirstPageMan.DownRankingList_ForSave = _DownListData;
			
		aroundrankdata = true;
	
		Check_SumData();
	}
	
	
	public void Check_SumData()
	{
		// Either callback may arrive first; only the second one requests the rebuild.
		if(myrankdata && aroundrankdata)
		{
			bRebuild = true;
		}
	}
	
	public override void OnClose ()
	{
		// These removals mirror the subscriptions in OnOpen, so a closed panel receives no more
		// callbacks.
		Singleton<MDNetwork>.Instance.RankData_MyRank_LoadPass -= CallBack_Data;
		Singleton<MDNetwork>.Instance.RankData_AroundME_LoadPass -= CallBack_DataList;
		
		base.OnClose ();
	}
}
