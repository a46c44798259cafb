/*
 * Shows the league opponent list. OnOpen copies PlayerData.Local_PVPList, hands one entry to each
 * slot via OnSet, and then OnRebuild makes every slot redraw itself and toggles the finished
 * banner. When opened with AutoShow, the last opponent's slot is activated and a win or lose
 * effect is attached to the result icon for the last match number. Update then closes the page
 * after a 7-second countdown that runs only while the current scene is BattleScene. Closing clears
 * the copied list and PVPListmode.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpListPage : MonoBehaviour , IpanelDepthManager {
	
	public List<PVPListData> PVPListDatas = new List<PVPListData>();
	public List<PvpListSlot> PVPListSlots = new List<PvpListSlot>();
	

	public UISprite mytiers;
	
	public int currentpage = 0;
	
	public GameObject FinishObj;
	
	public float WaitTimeTick;
	float WaitTime = 7;
	
	public GameObject EffectObj;
	public GameObject 	Win_Effect;
	public GameObject 	Lose_Effect;
	
	/// <summary>
	/// Only WIN and LOSE map to a prefab, so any other result or a null parent adds nothing. The
	/// instance is parented to the icon and moved to local z -1; EffectObj keeps only the most
	/// recent one.
	/// </summary>
	public void OnEffect(GameObject _ParantObj, PVPResult _result)
	{
		GameObject Effect = null;
				
		if(_result == PVPResult.WIN)
			Effect = Win_Effect;
		else if(_result == PVPResult.LOSE)
			Effect = Lose_Effect;
		
		
		if(Effect != null && _ParantObj != null)
		{
			EffectObj = NGUITools.AddChild(_ParantObj , Effect);
			EffectObj.transform.localPosition = new Vector3(0 ,0 ,-1);
		}
		
				
	}
	
	public void OnOpen(bool AutoShow)
	{
		PVPListDatas = new List<PVPListData>(PlayerData.instance.Local_PVPList);
		
		// With no data, every slot object is deactivated. With data, slots are not reactivated
		// here, except the last opponent's slot in AutoShow mode.
		if(PVPListDatas.Count <= 0)
		{
			for(int i =0; i < PVPListSlots.Count; i++)
				PVPListSlots[i].gameObject.SetActive(false);
		}
		
		PlayerData.instance.PVPListmode = true;
		
		// Tier 0 falls back to the tier_1 sprite.
		if(PlayerData.instance.PVPtier == 0)
		{
			mytiers.spriteName = LeagueTier.tier_1.ToString();
		}
		else
		{
			mytiers.spriteName = ((LeagueTier)PlayerData.instance.PVPtier).ToString();
		}
		
		currentpage = 0;
		
		
		if(AutoShow)
			WaitTimeTick = WaitTime;
		
		int id = 0;
		// Walks one page of data slot by slot. With 5 slots on page 0, indices 0 to 4 are read; if
		// only 3 entries exist, slots 3 and 4 get null and later hide their contents.
		for(int i = currentpage * PVPListSlots.Count; i < currentpage * PVPListSlots.Count + PVPListSlots.Count;i++)
		{
			if(id < PVPListSlots.Count)
			{				
				
				if(i < PVPListDatas.Count)
					{
						PVPListSlots[id].OnSet(PVPListDatas[i]);
					
						if(AutoShow)
						{
							if(PVPListDatas[i].oppName == PlayerData.instance.LastPvPoppName)
							{
								PVPListSlots[id].gameObject.SetActive(true);
								
								// LastPvPcount picks which of the three result icons gets the
								// effect; values other than 1, 2 or 3 add no effect.
								if(PlayerData.instance.LastPvPcount == 1)
									OnEffect(PVPListSlots[id].result_1_icon.gameObject , PlayerData.instance.LastPvPResult);
								else if(PlayerData.instance.LastPvPcount == 2)
									OnEffect(PVPListSlots[id].result_2_icon.gameObject , PlayerData.instance.LastPvPResult);
								else if(PlayerData.instance.LastPvPcount == 3)
									OnEffect(PVPListSlots[id].result_3_icon.gameObject , PlayerData.instance.LastPvPResult);
							}	
						}
					}
				else
				{	
					PVPListSlots[id].OnSet(null);
				}
				
				id++;
			}
		}		
		
		OnRebuild();
	}
	
	void Update()
	{
		if(WaitTimeTick > 0 && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.BattleScene)
		{
			WaitTimeTick -= Time.deltaTime;
			
			if(WaitTimeTick <= 0)
				OnClose();
			
		}
	}
	
	public void OnRebuild()
	{
		if(PlayerData.instance.completetodayPVP == true)
			FinishObj.SetActiveRecursively(true);
		else
			FinishObj.SetActiveRecursively(false);
		
		for(int i = 0; i < PVPListSlots.Count; i++)
		{
			PVPListSlots[i].OnRebuild();
		}
	}
	
	/// <summary>
	/// The store request is sent only if cash covers m_PvPListCashVlaue, but the page closes in
	/// either case.
	/// </summary>
	public void OnBuyLeagueRefreshTicket()
	{
		if(PlayerData.instance.cash >= PlayerData.instance.m_PvPListCashVlaue)
		{
			Singleton<MDNetwork>.Instance.WebRequestStoreBuyLeagueTicket();
		}
		OnClose();
    }
	
	public void OnClose()
	{
		PVPListDatas.Clear();
		PlayerData.instance.PVPListmode = false;
		
		this.gameObject.SetActiveRecursively(false);
	}
	
	#region[[IpanelDepthManager Implementations]]
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}
	
	public GameObject GetGameobject()
	{
		return this.gameObject;
	}
	#endregion
}
