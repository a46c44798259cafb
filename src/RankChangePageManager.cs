/*
 * Shows the previous and current rank panels with an up or down marker, and closes itself ten
 * seconds after opening unless a tier changed. On close it saves the current rank and the
 * neighbour lists supplied by RankChange_CurrentUIManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankChangePageManager : MonoBehaviour {
	
	public RankChange_PrevUIManager PrevMan;
	public RankChange_CurrentUIManager CurrentMan;
	
	public GameObject UpObj;
	public GameObject DownObj;
	
	LeagueTier tier = LeagueTier.tier_1;
	int rank;
	bool TierChange;
	float WaitTime = 10.0f;
	public float WaitTimeTick;
	
	public List<RankData> UpRankingList_ForSave = new List<RankData>();
	public List<RankData> DownRankingList_ForSave = new List<RankData>();
	
	public void OnOpen(LeagueTier _tier , int _CurrentRank , bool isUPrank , bool _TierChange)
	{
		tier = _tier;
		rank = _CurrentRank;
		TierChange = _TierChange;
		
		if(!TierChange) WaitTimeTick = WaitTime;
		
		PlayerData.instance.RankManagermode = true;
		
		PrevMan.gameObject.SetActiveRecursively(true);
		CurrentMan.gameObject.SetActiveRecursively(true);
			
		PrevMan.OnOpen();
		CurrentMan.OnOpen(_tier , _CurrentRank);
		
		// A tier change always shows the up marker, whatever isUPrank says.
		if(isUPrank || TierChange)
		{
			UpObj.SetActiveRecursively(true);
			DownObj.SetActiveRecursively(false);
		}
		else
		{
			UpObj.SetActiveRecursively(false);
			DownObj.SetActiveRecursively(true);
		}
	}

	void Update()
	{
		// The countdown runs only in scene 0; elsewhere it is paused, not cancelled.
		if (WaitTimeTick > 0 && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == 0)
		{
			WaitTimeTick -= Time.deltaTime;

			if (WaitTimeTick <= 0)
			{
				OnClose();
			}
		}
	}
	
	public void OnClose()
	{
		PlayerData.instance.RankManagermode = false;
		
		// Zeroing the tick stops Update from calling OnClose a second time.
		WaitTimeTick = 0;
		
		PrevMan.OnClose();
		CurrentMan.OnClose();
			
		// Stores the rank given to OnOpen, not a value from the server.
		PlayerData.instance.PrevRank = rank;
		PlayerData.instance.PrevUpRankingList = UpRankingList_ForSave;
		PlayerData.instance.PrevDownRankingList = DownRankingList_ForSave;
		PlayerData.instance.SavePrevRank();
		
		PrevMan.gameObject.SetActiveRecursively(false);
		CurrentMan.gameObject.SetActiveRecursively(false);
			
		this.gameObject.SetActiveRecursively(false);
	}
}
