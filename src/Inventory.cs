/*
 * Holds one owner's item list and moves it between PlayerPrefs, network save requests and network
 * load callbacks. OwnerIdx ties the list to a unit: load requests set it, and the handlers
 * registered by the Init methods ignore responses for other owners. Matching responses arrive as
 * parallel id, slot, star, durability and level lists, which are parsed into ItemUI entries. After
 * a load, the attached InventoryManager, if any, rebuilds its slots. The league and invasion
 * loaders also hand the list to the matching enemy character and take its power skill from its
 * skill item.
 */
using UnityEngine;
using System.Collections.Generic;			// List<T>

[System.Serializable]
public class Inventory
{
	public bool bheroinventory = false;
	public UnitID unitID;
	
	public List<ItemUI> item = new List<ItemUI>();
	public string _prefix = "Inventory";
	/// <summary>
	/// -1 means no owner; InventoryManager.Save then sends the list as the player's own inventory
	/// rather than a unit's.
	/// </summary>
	public int OwnerIdx = -1;
	
	/// <summary>
	/// Set by InventoryManager's OpenStart methods; GetEmptySlotCount needs it for the slot count.
	/// </summary>
	public InventoryManager parantMan = null;
	
	/// <summary>
	/// Number of slot pages; network loads set it from iPage, while PlayerPrefs loads leave it
	/// unchanged.
	/// </summary>
	public int m_iPageNum = 0;
	
	/// <summary>
	/// Capacity is slots per page times pages, minus the item count. With 12 slots, 3 pages and 30
	/// items the result is 6; more items than capacity gives a negative number.
	/// </summary>
	public int GetEmptySlotCount()
	{
		int itemCount = item.Count;
		int invenCount = m_iPageNum;
		int slotCount = parantMan.slot.Count;
		int invenItemCount = (slotCount*invenCount);
		int emptySlotCount = invenItemCount-itemCount;
		
		return emptySlotCount;
	}
	
	/// <summary>
	/// Each Init method subscribes one handler to an MDNetwork event. Every subscriber receives
	/// each response, which is why the handlers below compare against OwnerIdx.
	/// </summary>
	public void Init()
	{
		Singleton<MDNetwork>.Instance.UnitInv_LoadPass += UnitInv_Load;
	}
	public void InitLeagueEnemyItem()
	{
		Singleton<MDNetwork>.Instance.UnitInv_LoadForLeague += UnitOppInvasion_LoadForLeague;
	}
	
	public void InitOpp()
	{
		Singleton<MDNetwork>.Instance.UnitInv_LoadOppPass += UnitOppInv_Load;
	}
	
	void OnDestroy()
	{
		Debug.Log("Inventory Call OnDestory");
		Singleton<MDNetwork>.Instance.UnitInv_LoadPass -= UnitInv_Load;
		Singleton<MDNetwork>.Instance.UnitInv_LoadOppPass -= UnitOppInv_Load;
		Singleton<MDNetwork>.Instance.UnitInv_LoadForLeague -= UnitOppInvasion_LoadForLeague;
	}
	
	/// <summary>
	/// Each key is the prefix, the item's position and a field name, e.g. Inventory_0_id_ for the
	/// first item under the default prefix; Load reads the same keys back.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetInt(_prefix+"_Count_", item.Count);
		for(int i=0; i<item.Count; ++i)
		{
			PlayerPrefs.SetInt(_prefix+"_"+i.ToString()+"_id_", (int)item[i].itemID);
			PlayerPrefs.SetInt(_prefix+"_"+i.ToString()+"_idx_", item[i].idx);
			PlayerPrefs.SetInt(_prefix+"_"+i.ToString()+"_star_", (int)item[i].star);
			PlayerPrefs.SetFloat(_prefix+"_"+i.ToString()+"_durability_", item[i].durability);
			PlayerPrefs.SetInt(_prefix+"_"+i.ToString()+"_level_", item[i].m_iLevel);
		}
	}
	
	public void Load()
	{
		// clear
		item.Clear();
		
		int count = -1;
		// Missing keys fall back to defaults: count 0, slot index -1, star 0, durability 10 and
		// level 0.
		count = PlayerPrefs.GetInt(_prefix+"_Count_", 0);
		for(int i=0; i<count; ++i)
		{
			int id = PlayerPrefs.GetInt(_prefix+"_"+i.ToString()+"_id_", 0);
			int idx = PlayerPrefs.GetInt(_prefix+"_"+i.ToString()+"_idx_", -1);
			ItemStar star = (ItemStar)PlayerPrefs.GetInt(_prefix+"_"+i.ToString()+"_star_", 0);
			float durability = PlayerPrefs.GetFloat(_prefix+"_"+i.ToString()+"_durability_", 10f);
			int Level = PlayerPrefs.GetInt(_prefix+"_"+i.ToString()+"_level_", 0);
			
			ItemUI newitemUI = new ItemUI((ItemID)id, idx);
			newitemUI.Set_Star(star);
			newitemUI.Set_Durability(durability);
			newitemUI.m_iLevel = Level;
			item.Add(newitemUI);
		}
		
		// Rebuilds only when a manager is attached and has an inventory to draw from.
		if(parantMan != null && parantMan.inventory != null)
			parantMan.Rebuild();
	}
	
	/// <summary>
	/// Sends the items as parallel lists in one shared order; this variant has no owner and
	/// includes levels, while SaveStackReward_NET sends no levels.
	/// </summary>
	public void SaveHave_NET()
	{
		// network save
		List<int> InventoryID = new List<int>();
		List<int> InventoryIndex = new List<int>();
		List<int> InventoryStar = new List<int>();
		List<float> InventoryDurability = new List<float>();
		List<int> Level = new List<int>();
		
		for(int i=0; i < item.Count; ++i)
		{
			InventoryID.Add((int)item[i].itemID);
			InventoryIndex.Add(item[i].idx);
			InventoryStar.Add((int)item[i].star);
			InventoryDurability.Add(item[i].durability);
			Level.Add(item[i].m_iLevel);
		}
		
		Singleton<MDNetwork>.Instance.WebRequestSaveHaveInventory(item.Count, InventoryID, InventoryIndex, InventoryStar, InventoryDurability,Level);
	}
	
	public void SaveStackReward_NET()
	{
		// network save
		List<int> InventoryID = new List<int>();
		List<int> InventoryIndex = new List<int>();
		List<int> InventoryStar = new List<int>();
		List<float> InventoryDurability = new List<float>();
		
		for(int i=0; i < item.Count; ++i)
		{
			InventoryID.Add((int)item[i].itemID);
			InventoryIndex.Add(item[i].idx);
			InventoryStar.Add((int)item[i].star);
			InventoryDurability.Add(item[i].durability);
		}
		
		Singleton<MDNetwork>.Instance.WebRequestSaveInventory(item.Count, InventoryID, InventoryIndex, InventoryStar, InventoryDurability);
	}
	
	/// <summary>
	/// Stores WholeIdx as the owner and sends the unit's items together with the given skill xp.
	/// </summary>
	public void Save_NET(int WholeIdx, int iXp)
	{
		OwnerIdx = WholeIdx;
		
		// network save
		List<int> InventoryID = new List<int>();
		List<int> InventoryIndex = new List<int>();
		List<int> InventoryStar = new List<int>();
		List<float> InventoryDurability = new List<float>();
		List<int> Level = new List<int>();
		
		if(item.Count == 0)
			Debug.Log("[Inventory] Save_NET - No Hero Inventory");
		
		for(int i=0; i < item.Count; ++i)
		{
			InventoryID.Add((int)item[i].itemID);
			InventoryIndex.Add(item[i].idx);
			InventoryStar.Add((int)item[i].star);
			InventoryDurability.Add(item[i].durability);
			Level.Add(item[i].m_iLevel);
		}
		
		Singleton<MDNetwork>.Instance.WebRequestSaveUnitInventory(OwnerIdx, item.Count, InventoryID, InventoryIndex, InventoryStar, InventoryDurability,Level,iXp);
	}
	
	/// <summary>
	/// Only starts the request; the items arrive later through a subscribed handler, which matches
	/// them against the OwnerIdx set here.
	/// </summary>
	public void Load_Inventory_NET(int wholeIdx)
	{
		OwnerIdx = wholeIdx;
		
		Singleton<MDNetwork>.Instance.WebRequestGetHeroInventory(wholeIdx);
	}
	void UnitInv_Load(int WholeIdx, int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability,List<int> kLevel, int iXp)
	{
		if(WholeIdx == OwnerIdx)
			Load_InventoryForChallenge(InventoryCount, InventoryID, InventoryIndex, InventoryStar, InventoryDurability,kLevel);
	}
	void UnitOppInv_Load(int WholeIdx, int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability,List<int> kLevel, int iXp)
	{
		if(WholeIdx == OwnerIdx)
		{
			// Unsubscribes on the first matching response, so later responses are not loaded
			// again; InitOpp must be called again before another load.
			Singleton<MDNetwork>.Instance.UnitInv_LoadOppPass -= UnitOppInv_Load;
			Load_Inventory_NET(InventoryCount, InventoryID, InventoryIndex, InventoryStar, InventoryDurability,kLevel);
		}
	}
	void UnitOppInvasion_LoadForLeague(int WholeIdx, int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability,List<int> kLevel, int iXp)
	{
		if(WholeIdx == OwnerIdx)
			Load_InventoryForLeague(InventoryCount, InventoryID, InventoryIndex, InventoryStar, InventoryDurability,kLevel);
	}
	
	public void Load_PvpUserItemList(string _name,int _wholeIdx)
	{
		OwnerIdx = _wholeIdx;
		Singleton<MDNetwork>.Instance.WebRequestGetHeroInventoryForPVP(_name,_wholeIdx);
	}
	
	public void Load_Inventory_NET( string oppName, int wholeIdx )
	{
		Debug.Log("[Inventory] Load_Inventory_NET(int wholeIdx)");
		OwnerIdx = wholeIdx;
		Singleton<MDNetwork>.Instance.WebRequestGetHeroInventory(oppName, wholeIdx);
	}
	
	public void Load_InventroyForChallenge_NET(string oppName, int wholeIdx)
	{
		Debug.Log("[Inventory] Load_InventroyForChallenge_NET(int wholeIdx)");
		OwnerIdx = wholeIdx;
		// challenge mode change
		Singleton<MDNetwork>.Instance.WebRequestGetHeroInventoryForChallenge(oppName, wholeIdx);
	}
	
	/// <summary>
	/// Each list must hold at least count entries, or indexing throws.
	/// </summary>
	public void Load_InventoryForLeague(int count, List<int> _id, List<int> _idx, List<int> _star, List<float> _durability,List<int> kLevel, int iPage = 0)
	{
		// Read
		// clear
		item.Clear();
		
		int itemCount = -1;
		itemCount = count;
		m_iPageNum = iPage;
		for(int i=0; i<itemCount; ++i)
		{
			int id = _id[i];
			int idx = _idx[i];
			ItemStar star = (ItemStar)_star[i];
			float durability = _durability[i];
			
			ItemUI newitemUI = new ItemUI((ItemID)id, idx);
			newitemUI.Set_Star(star);
			newitemUI.Set_Durability(durability);
			
			// Star 5 items get a maximum durability of 100, all others 50.
			int MaxDur = _star[i] == 5? 100:50;
			newitemUI.Set_MaxDurability(MaxDur);
			
			if(kLevel != null)
			{
				newitemUI.m_iLevel = kLevel[i];
				item.Add(newitemUI);
			}
		}
		
		if(parantMan != null && parantMan.inventory != null)
			parantMan.Rebuild();
		
		foreach(CharactorUI chrui in GameMain.instance.party2PVP)
		{
			if(OwnerIdx == chrui.WholeIdx)
			{
				// Assigns this same list object, so the enemy character sees later changes,
				// including the Clear at the start of the next load.
				chrui.heroinven.item = item; // league one to enemy
				for(int i = 0 ; i < item.Count; i++)
				{
					// IDs 2001 to 2020 are skill items: ID 2003 sets PowerSkillID 3 with that
					// item's level. If several are present, the last one in the list wins.
					if((int)item[i].itemID > 2000 && (int)item[i].itemID < 2021)
					{
						chrui.m_ePSkillID = (PowerSkillID)((int)item[i].itemID-2000);
						chrui.m_iPSkillLevel = item[i].m_iLevel;
					}
				}
			}
		}
	}
	/// <summary>
	/// Parses like the league loader but only refreshes the manager and touches no character.
	/// </summary>
	public void Load_InventoryForChallenge(int count, List<int> _id, List<int> _idx, List<int> _star, List<float> _durability,List<int> kLevel, int iPage = 0)
	{
		// Read
		// clear
		item.Clear();
		
		int itemCount = -1;
		itemCount = count;
		m_iPageNum = iPage;
		for(int i=0; i<itemCount; ++i)
		{
			int id = _id[i];
			int idx = _idx[i];
			ItemStar star = (ItemStar)_star[i];
			float durability = _durability[i];
			
			ItemUI newitemUI = new ItemUI((ItemID)id, idx);
			newitemUI.Set_Star(star);
			newitemUI.Set_Durability(durability);
			
			int MaxDur = _star[i] == 5? 100:50;
			newitemUI.Set_MaxDurability(MaxDur);
			
			if(kLevel != null)
			{
				newitemUI.m_iLevel = kLevel[i];
				item.Add(newitemUI);
			}
		}
		
		if(parantMan != null && parantMan.inventory != null)
			parantMan.Rebuild();
	}
	
	public void Load_Inventory_NET(int count, List<int> _id, List<int> _idx, List<int> _star, List<float> _durability,List<int> kLevel, int iPage = 0)
	{
		// Read
		// clear
		item.Clear();
		
		int itemCount = -1;
		itemCount = count;
		
		m_iPageNum = iPage;
		
		for(int i=0; i<itemCount; ++i)
		{
			int id = _id[i];
			int idx = _idx[i];
			ItemStar star = (ItemStar)_star[i];
			float durability = _durability[i];
			
			ItemUI newitemUI = new ItemUI((ItemID)id, idx);
			newitemUI.Set_Star(star);
			newitemUI.Set_Durability(durability);
			
			int MaxDur = _star[i] == 5? 100:50;
			newitemUI.Set_MaxDurability(MaxDur);
			
			// Here every item is added, and levels are set only when kLevel is given.
			if(kLevel != null)
				newitemUI.m_iLevel = kLevel[i];
			item.Add(newitemUI);
		}
		
		if(parantMan != null && parantMan.inventory != null)
			parantMan.Rebuild();
		
		foreach(CharactorUI chrui in GameMain.instance.InvasionEnemyCharactorList)
		{
			if(OwnerIdx == chrui.WholeIdx)
			{
				chrui.heroinven.item = item; // invasion one to enemy
				for(int i = 0 ; i < item.Count; i++)
				{
					if((int)item[i].itemID > 2000 && (int)item[i].itemID < 2021)
					{
						chrui.m_ePSkillID = (PowerSkillID)((int)item[i].itemID-2000);
						chrui.m_iPSkillLevel = item[i].m_iLevel;
					}
				}
				// Marks that the matching invasion enemy's items have been received.
				chrui.isDownLoadDone = true;
			}
		}
	}
}
