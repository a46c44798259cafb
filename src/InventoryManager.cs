/*
 * Draws an Inventory's items into a fixed set of ItemSlot widgets. The OpenStart methods link the
 * slots and the inventory to this manager, then call Rebuild. Rebuild places each item by its own
 * slot index or, in inventory mode, pages a list in which matching skill items are stacked and
 * updates the page label, extra-page flag and star pig badge. The manager also sums marked items'
 * sell price and saves through the inventory.
 */
using UnityEngine;
using System.Collections.Generic;			// List<T>

public class InventoryManager : MonoBehaviour
{
	public Inventory inventory;
	public int currentpage; // current

	public List<ItemSlot> slot = new List<ItemSlot>();
	public AudioClip InventoryClickArrow_Sound;

	public List<ItemID> itemIDs = new List<ItemID>();

	public List<ItemUI> removeLists = new List<ItemUI>();

	public UIAtlas m_kItemAtlas;
	public UIAtlas m_kSkllAtlas;

	public GameObject m_kClose;				// close popup when star pig click
	public GameObject m_kStarPig;			// button change star pig

	public bool m_bInvenMode;
	public bool m_bIsNeedPage;
	public int m_iNeedSlotNum;

	/// <summary>
	/// Must run before Rebuild so every slot and the inventory point back to this pair; the three
	/// OpenStart variants do the same steps.
	/// </summary>
	public void OpenStart()
	{
		// page start index
		currentpage = 0;

		// inventory load
		if(inventory != null){
			foreach(ItemSlot item in slot){
				item.parantInven = inventory;
			}
			inventory.parantMan = this;
		}

		// Inventory data page appoint
		Rebuild();
	}

	public void OpenStart_Enemy()
	{
		// page start index
		currentpage = 0;

		// inventory load
		if(inventory != null){
			foreach(ItemSlot item in slot){
				item.parantInven = inventory;
			}
			inventory.parantMan = this;
		}

		// Inventory data page appoint
		Rebuild();

	}

	public void OpenStart_Temp()
	{
		// page start index
		currentpage = 0;
		
		// inventory load
		if(inventory != null){
			foreach(ItemSlot item in slot){
				item.parantInven = inventory;
			}
			inventory.parantMan = this;
		}
		
		// Inventory data page appoint
		Rebuild();

	}

	public void Save()
	{
		if(GameMain.instance.bNetworkPlayerData)
		{
			// OwnerIdx -1 saves the player's own inventory. Otherwise the owner's skill xp is
			// looked up, defaulting to 0, and sent with the unit's items. Nothing is saved without
			// network player data.
			if(inventory.OwnerIdx == -1)
				inventory.SaveHave_NET();
			else
			{
				int curXp = 0; CharactorUI kMy = null;
				if(PlayerData.instance.GetCharactorUI(inventory.OwnerIdx,ref kMy))
				{curXp = kMy.m_iSkillXp;}
				inventory.Save_NET(inventory.OwnerIdx,curXp);
			}
		}
	}

	public void Load()
	{
		// player data load
		inventory.Load();

		// inventory data load
		Rebuild();
	}

	public void Rebuild()
	{
		// itemIDs init
		itemIDs.Clear();

		if(!m_bInvenMode)
		{
			// A slot shows the item whose idx equals its position. If two items share an idx, the
			// later one is shown but both IDs are added.
			for(int i=0; i<slot.Count; ++i)
			{
				slot[i].ItemData = null;
				
				foreach(ItemUI item in inventory.item)
				{
					if(i == item.idx)
					{
						slot[i].ItemData = item;
						
						// itemIDs add
						itemIDs.Add(item.itemID);
					}
				}
				slot[i].Rebuild();
			}
	
		}
		else
		{
			List<ItemUI> ItemLists = new List<ItemUI>();
			foreach(ItemUI item in inventory.item)
			{
				// kItem is the inventory's own object, so its count is reset to 1 on each rebuild
				// to keep counts from growing across rebuilds.
				ItemUI kItem = item;
				kItem.m_iCount =1;
				bool kValue = false;
				// Only skill items with IDs 2001 to 2020 stack, and only with the same ID and
				// star: three copies at one star fill one slot with count 3.
				if((int)kItem.itemID > 2000 && (int)kItem.itemID < 2021)
				{
					ItemUI kTemp = ItemLists.Find(delegate(ItemUI t) {  return t.itemID.Equals(kItem.itemID) && t.star.Equals(kItem.star);  });
					if(kTemp != null)
					{
						kTemp.m_iCount++;
						kValue = true;
					}
				}
				if(!kValue){ItemLists.Add(kItem);}
			}

			// Page p starts at stack p×slots, and slots past the end of the list stay empty.
			ushort index = (ushort)(currentpage * slot.Count);
			for(int i=0; i<slot.Count; ++i)
			{
				slot[i].ItemData = null;
				if(index < ItemLists.Count)
					slot[i].ItemData = ItemLists[index];
				
				slot[i].Rebuild();
				index++;
			}
			
			// Skill Star slot Renewal
			CheckNeedPage(ItemLists);
			
			UILabel _text_slotnum = base.transform.Find("text_slotnum").GetComponent<UILabel>(); //UILabel
			_text_slotnum.text = (currentpage+1).ToString() + " / " + inventory.m_iPageNum.ToString();

			int StarPigCount=0;
			// Reads keys 1 to Count, so the dictionary needs consecutive keys from 1; entries
			// whose first value is 0 or 1 are counted.
			for(int i = 1 ; i <= PlayerData.instance.m_StarPigInfoDic.Count; i++)
			{
				List<object> StarPigInfo = PlayerData.instance.m_StarPigInfoDic[i];
				int kValue = int.Parse ( StarPigInfo[0].ToString() );
				if( kValue == 1 || kValue == 0 )
					StarPigCount++;
			}

			bool kUse = false;
			if( StarPigCount > 0 )
			{
				UILabel _text_num = m_kStarPig.transform.Find("text_num").GetComponent<UILabel>(); //UILabel
				_text_num.text= StarPigCount.ToString();
				kUse = true;
			}
			m_kStarPig.gameObject.SetActive(kUse);
		}

	}

	/// <summary>
	/// Reloads from PlayerPrefs, redraws the current page with stacking and reports whether the
	/// stacks exceed slots times pages: 12 slots, 2 pages and 27 stacks give m_iNeedSlotNum 3.
	/// </summary>
	public bool CheckIventorySlots()
	{
		inventory.Load();
		List<ItemUI> ItemLists = new List<ItemUI>();
		foreach(ItemUI item in inventory.item)
		{
			ItemUI kItem = item;
			kItem.m_iCount =1;
			bool kValue = false;
			if((int)kItem.itemID > 2000 && (int)kItem.itemID < 2021)
			{
				ItemUI kTemp = ItemLists.Find(delegate(ItemUI t) {  return t.itemID.Equals(kItem.itemID) && t.star.Equals(kItem.star);  });
				if(kTemp != null)
				{
					kTemp.m_iCount++;
					kValue = true;
				}
			}
			if(!kValue){ItemLists.Add(kItem);}
		}
		
		ushort index = (ushort)(currentpage * slot.Count);
		for(int i=0; i<slot.Count; ++i)
		{
			slot[i].ItemData = null;
			if(index < ItemLists.Count)
				slot[i].ItemData = ItemLists[index];
			
			slot[i].Rebuild();
			index++;
		}
		
		// 스킬별 숫자체크
		m_bIsNeedPage = false;
		int TotalSlot = slot.Count*inventory.m_iPageNum;
		if( ItemLists.Count > TotalSlot)
		{
			m_iNeedSlotNum = ItemLists.Count-TotalSlot;
			m_bIsNeedPage = true;
		}
		return m_bIsNeedPage;
	}

	public void pageUP()
	{
		if(SoundManager.instance != null)
			SoundManager.instance.PlaySEAudioProcess(InventoryClickArrow_Sound);

		// Keeps the page within 0 to m_iPageNum−1; Rebuild runs even when the page is unchanged.
		if(currentpage < inventory.m_iPageNum-1)
		{
			currentpage++;
		}

		Rebuild();
	}

	public void pageDown()
	{
		if(SoundManager.instance != null)
			SoundManager.instance.PlaySEAudioProcess(InventoryClickArrow_Sound);

		if(currentpage > 0)
		{
			currentpage--;
		}

		Rebuild();
	}

	public void RemoveList_Add(ItemUI _itemData)
	{
		removeLists.Add(_itemData);

		CheckItemSellPriceDisplay();
	}

	public void RemoveList_Remove(ItemUI _itemData)
	{
		removeLists.Remove(_itemData);

		CheckItemSellPriceDisplay();
	}

	public void RemoveList_Reset()
	{
		foreach(ItemUI item in inventory.item)
		{
			item.bselect = false;
		}
		removeLists.Clear();

		currentpage = 0;

		Rebuild();
	}

	/// <summary>
	/// Sums the exp value of each marked item and shows it times 100 on the parent's UnitInvenEdit,
	/// so items worth 3 and 4 show 700.
	/// </summary>
	public void CheckItemSellPriceDisplay()
	{
		int sum = 0;

		foreach(ItemUI item in removeLists)
		{
			sum += (int)GuardianUI.Clac_ItemToExp(item.itemID, item.star);
		}

		UnitInvenEdit unitinveneidit = transform.parent.GetComponent<UnitInvenEdit>();
		unitinveneidit.ItemSellPriceDisplay(sum*100);

	}

	public void CheckNeedPage(List<ItemUI> kItems)
	{
		// Skill Star slot Renewal
		m_bIsNeedPage = false;
		int TotalSlot = slot.Count*inventory.m_iPageNum;
		if( kItems.Count > TotalSlot)
		{
			m_iNeedSlotNum = kItems.Count-TotalSlot;
			m_bIsNeedPage = true;
		}
	}

}
