/*
 * Opens the first rank page and closes it ten seconds later unless a tier changed. On close it
 * saves the rank and the neighbour lists that RankChange_FirstUIManager hands over, then hides
 * both objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankChangeFirstPageManager : MonoBehaviour {
	
	public RankChange_FirstUIManager CurrentMan;
	
	LeagueTier tier = LeagueTier.tier_1;
	int rank;
	bool TierChange;
	float WaitTime = 10.0f;
	public float WaitTimeTick;
	
	public List<RankData> UpRankingList_ForSave = new List<RankData>();
	public List<RankData> DownRankingList_ForSave = new List<RankData>();
	
	public void OnOpen(LeagueTier _tier , int _CurrentRank , bool _TierChange)
	{
		tier = _tier;
		rank = _CurrentRank;
		TierChange = _TierChange;
		
		// With a tier change the countdown is not restarted, so automatic closing depends on
		// whatever WaitTimeTick already holds.
		if(!TierChange) WaitTimeTick = WaitTime;
		
		PlayerData.instance.RankManagermode = true;
		
		CurrentMan.gameObject.SetActiveRecursively(true);
		CurrentMan.OnOpen(_tier , _CurrentRank);
	}

	void Update()
	{

            // The countdown runs only while SceneChangeManager exists and reports scene 0; other
            // scenes pause it.
            if (WaitTimeTick > 0 && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == 0)
			{
				WaitTimeTick -= Time.deltaTime;
				
				if(WaitTimeTick <= 0)
    			{
					OnClose();
    			}
			}
	}
	
	public void OnClose()
	{
		PlayerData.instance.RankManagermode = false;
		
		WaitTimeTick = 0;
		
		CurrentMan.OnClose();
			
		PlayerData.instance.PrevRank = rank;
		PlayerData.instance.PrevUpRankingList = UpRankingList_ForSave;
		PlayerData.instance.PrevDownRankingList = DownRankingList_ForSave;
		PlayerData.instance.SavePrevRank();
		
		CurrentMan.gameObject.SetActiveRecursively(false);
			
		this.gameObject.SetActiveRecursively(false);
	}
}
