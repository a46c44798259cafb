/*
 * Pages a copy of the player's local invasion list through a fixed row of slot widgets. OnOpen
 * copies the list and shows page 0, and OnUp and OnDown move one page and refill the slots.
 * OnRebuild then makes each slot redraw from the data it was given. While the page is open,
 * PlayerData's InvasionListmode is set; OnClose clears it and the copy before hiding the page.
 */
using UnityEngine;
using System.Collections.Generic;			// List<T>

public class InvasionListPage : MonoBehaviour,IpanelDepthManager
{
	public int currentpage; // current
	public List<InvasionListData> InvasionListDatas = new List<InvasionListData>();
	public List<InvasionListSlot> InvasionListSlots = new List<InvasionListSlot>();
	
	public void OnOpen()
	{
		PlayerData.instance.InvasionListmode = true;
		// A new list is built, so the Clear in OnClose empties only this copy and not PlayerData's
		// list.
		InvasionListDatas = new List<InvasionListData>(PlayerData.instance.Local_InvasionList);
		currentpage = 0;
		// inventory data page appoint
		int i = 0;
		// Page p covers data indices p×N to p×N+N−1 for N slots. With 5 slots, page 1 shows
		// entries 5–9 and gives null to slots past the end.
		for(int j = currentpage*InvasionListSlots.Count ; j < currentpage*InvasionListSlots.Count + InvasionListSlots.Count; j++)
		{
			if(i < InvasionListSlots.Count)
			{
				if (j < InvasionListDatas.Count) {
					InvasionListSlots[i].OnSet(InvasionListDatas[j]);
				}else{
					InvasionListSlots[i].OnSet(null);
				}
				i++;
			}
		}
		
		OnRebuild();
	}
	
	public void OnRebuild()
	{
		for(int i = 0;  i < InvasionListSlots.Count; i++)
		{
			InvasionListSlots[i].OnRebuild();
		}
	}
	
	public void OnUp()
	{
		if(currentpage > 0)
		{
			currentpage--;
			
			int i = 0;
			for(int j = currentpage*InvasionListSlots.Count ; j < currentpage*InvasionListSlots.Count + InvasionListSlots.Count; j++)
			{
				if(i < InvasionListSlots.Count)
				{
					if (j < InvasionListDatas.Count) {
						InvasionListSlots[i].OnSet(InvasionListDatas[j]);
					}else{
						InvasionListSlots[i].OnSet(null);
					}
					i++;
				}
			}
			
			OnRebuild();
		}
	}
	
	public void OnDown()
	{
		// Advances only if entries remain past this page: with 5 slots, 10 entries and page 1, the
		// test 10 > 10 fails and the page stays.
		int checkCount = (currentpage+1)*InvasionListSlots.Count;
		if (InvasionListDatas.Count > checkCount) {
			currentpage++;
		
			int i = 0;
			for(int j = currentpage*InvasionListSlots.Count ; j < currentpage*InvasionListSlots.Count + InvasionListSlots.Count; j++)
			{
				if(i < InvasionListSlots.Count)
				{
					if (j < InvasionListDatas.Count) {
						InvasionListSlots[i].OnSet(InvasionListDatas[j]);
					}else{
						InvasionListSlots[i].OnSet(null);
					}
					i++;;
				}
			}
			
			OnRebuild();		
		}
	}
	public void OnClose()
	{
		InvasionListDatas.Clear();
		PlayerData.instance.InvasionListmode = false;
		this.gameObject.SetActiveRecursively(false);
	}
	
	public void CloseOrBack_SendMessage()
	{	
		OnClose();
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
