/*
 * Lets the player pick inventory items across pages of slots and feed them to the selected
 * guardian as experience. When clicked, GuardianItemSlot toggles the bselect flag on its ItemUI
 * and reports the change to GuardianItemManager. The manager keeps removeLists and hands that same
 * list to GuardianItemMode.Set_Item, which totals the experience. GuardianItemMode.OnConfirm
 * applies the experience, removes the chosen items from the inventory, renumbers the rest, saves,
 * and resets the selection through the manager. Because both classes hold one list, clearing
 * removeLists also empties selectItemUIs.
 */
using UnityEngine;

public class GuardianItemManager : MonoBehaviour
{
	public GuardianItemMode itemModePage;
	
	public Inventory haveInventory;
	public int currentPage;
	public System.Collections.Generic.List<GuardianItemSlot> slot = new System.Collections.Generic.List<GuardianItemSlot>();
	public System.Collections.Generic.List<ItemUI> removeLists = new System.Collections.Generic.List<ItemUI>();
	
	public void ReSet()
	{
		this.currentPage = 0;
		this.haveInventory = PlayerData.instance.Have_inventory;
		this.RemoveList_Reset();
	}
	
	public void Rebuild()
	{
		for(int i = 0; i < this.slot.Count; ++i)
		{
			slot[i].ItemData = null;
			slot[i].bselect = false;
			slot[i].Rebuild();
		}
		
		int currentSlot = 0;
		// Page p starts at item p*slot.Count: with 8 slots, 20 items and page 2, items 16 to 19
		// fill slots 0 to 3, and slots 4 to 7 stay as the first loop left them, empty.
		for(int i = (this.currentPage * this.slot.Count); i < this.haveInventory.item.Count; ++i)
		{
			if(currentSlot > this.slot.Count-1)
				break;
			
			slot[currentSlot].ItemData = null;
			slot[currentSlot].ItemData = haveInventory.item[i];
			slot[currentSlot].bselect = false;
			slot[currentSlot].Rebuild();
			currentSlot++;
		}
	}
	
	public void RemoveList_Add(ItemUI _itemData)
	{
		this.removeLists.Add(_itemData);
		// Passes the list itself rather than a copy, so GuardianItemMode sees every later change
		// to it.
		this.itemModePage.Set_Item(this.removeLists);
	}
	
	public void RemoveList_Remove(ItemUI _itemData)
	{
		this.removeLists.Remove(_itemData);
		this.itemModePage.Set_Item(this.removeLists);
	}
	
	public void RemoveList_Reset()
	{
		// Clearing bselect on every inventory item removes the selection frames, since slots draw
		// them from ItemUI.bselect.
		foreach(ItemUI item in this.haveInventory.item)
		{
			item.bselect = false;
		}
		
		this.removeLists.Clear();
		this.currentPage = 0;
		this.Rebuild();
	}
	
	public void OnDown()
	{
		// Integer division: 20 items in 8 slots gives maxPage 2, so paging down stops at page 2.
		int maxPage = this.haveInventory.item.Count / this.slot.Count;
		
		if(this.currentPage >= maxPage)
			this.currentPage = maxPage;
		else
			this.currentPage++;
		
		this.Rebuild();
	}
	
	public void OnUP()
	{
		if(this.currentPage == 0)
			this.currentPage = 0;
		else
			this.currentPage--;
		
		this.Rebuild();
	}
}


public class GuardianItemMode : MonoBehaviour
{
	public GuardianManagement guardianManPage;
	
	public GuardianID selectGuardianId;
	
	public GuardianItemManager ItemMan;
	
	public System.Collections.Generic.List<ItemUI> selectItemUIs;
	
	public int currentvalue;
	public float currentexpvalue;
	
	public UILabel xpvalue_label;
	
	public void OnOpen()
	{
		this.currentvalue = 0;
		this.xpvalue_label.text = string.Empty;
		
		this.ItemMan.ReSet();
	}
	
	public void Set(GuardianID _guardianID)
	{
		this.selectGuardianId = _guardianID;
	}
	
	public void Set_Item(System.Collections.Generic.List<ItemUI> _itemUIs)
	{
		this.selectItemUIs = _itemUIs;
		
		this.currentexpvalue = 0f;
		
		foreach(ItemUI itemuiData in this.selectItemUIs)
		{
			bool boolPrefItem = GuardianUI.Check_Preferred_Item( this.selectGuardianId, itemuiData.itemID );
			
			// Preferred items count one and a half times: an item that Clac_ItemToExp values at
			// 100 adds 150.
			if(boolPrefItem)
				this.currentexpvalue += GuardianUI.Clac_ItemToExp(itemuiData.itemID, itemuiData.star) * 1.5f;
			else
				this.currentexpvalue += GuardianUI.Clac_ItemToExp(itemuiData.itemID, itemuiData.star);
		}
		
		this.xpvalue_label.text = string.Format(Localization.instance.Get("itemMode_expvalue_Guardian"), (int)this.currentexpvalue);
	}
	
	public void OnConfirm()
	{
		if(this.selectItemUIs.Count > 0)
		{
			// The preference flag passed on is taken from the first selected item only.
			bool bPrefItem = GuardianUI.Check_Preferred_Item( this.selectGuardianId, this.selectItemUIs[0].itemID );
			
			guardianManPage.ApllyEXP_Items(this.currentexpvalue, this.selectItemUIs.Count, bPrefItem);
			
			// After each removal, every item with a higher idx moves down by one, closing the gap:
			// removing idx 2 from 0 to 4 turns 3 and 4 into 2 and 3. Selected items still in the
			// inventory shift as well, since they are the same objects, so later comparisons stay
			// consistent.
			foreach(ItemUI itemuiData in this.selectItemUIs)
			{
				this.ItemMan.haveInventory.item.Remove( itemuiData );
				
				for(int i = 0; i < this.ItemMan.haveInventory.item.Count; ++i)
				{
					if ( this.ItemMan.haveInventory.item[i].idx > itemuiData.idx )
						ItemMan.haveInventory.item[i].idx--;
				}
			}
			
			// The local save always runs; the network save is added only when player data is
			// networked.
			this.ItemMan.haveInventory.Save();
			if(GameMain.instance.bNetworkPlayerData)
				this.ItemMan.haveInventory.SaveHave_NET();
			
			this.ItemMan.RemoveList_Reset();
				
			this.OnClose();
		}
	}
	
	public void OnClose()
	{
		this.gameObject.SetActiveRecursively(false);
	}
}

public class GuardianItemSlot : MonoBehaviour
{
	public UIAtlas m_kItemAtlas;
	public UIAtlas m_kSkllAtlas;
	
	public GuardianItemManager ItemManager;
	
	public ItemUI ItemData;

	public UISprite icon;
	public UISprite selectframe;
	public bool bselect;
	public System.Collections.Generic.List<UISprite> star_icon = new System.Collections.Generic.List<UISprite>();
	
	public void Rebuild()
	{
		if(this.ItemData != null)
		{
			if(this.ItemData.itemID == (ItemID)0)
			{
				this.icon.alpha = 0.5f;
				
				foreach(UISprite star in star_icon)
				{
					if(star != null)
						star.alpha = 0f;
				}
				
				this.selectframe.alpha = 0f;
			}
			else
			{
				this.icon.alpha = 1f;
				// Item IDs above 2000 take their sprite from m_kSkllAtlas, and all others from
				// m_kItemAtlas.
				if(this.ItemData.itemID > (ItemID)2000)
					this.icon.atlas = this.m_kSkllAtlas;
				else
					this.icon.atlas = this.m_kItemAtlas;
				this.icon.spriteName = ItemData.spritename;
				
				foreach(UISprite star in star_icon)
				{
					if(star != null)
						star.alpha = 0f;
				}
				
				// Base through Star4 light one to five leading stars; Star5 lights only
				// star_icon[5], so star_icon needs at least six entries.
				if(this.ItemData.star == ItemStar.Base)
				{
					star_icon[0].alpha = 1f;
				}
				else if(this.ItemData.star == ItemStar.Star1)
				{
					star_icon[0].alpha = 1f;
					star_icon[1].alpha = 1f;
				}
				else if(this.ItemData.star == ItemStar.Star2)
				{
					star_icon[0].alpha = 1f;
					star_icon[1].alpha = 1f;
					star_icon[2].alpha = 1f;
				}
				else if(this.ItemData.star == ItemStar.Star3)
				{
					star_icon[0].alpha = 1f;
					star_icon[1].alpha = 1f;
					star_icon[2].alpha = 1f;
					star_icon[3].alpha = 1f;
				}
				else if(this.ItemData.star == ItemStar.Star4)
				{
					star_icon[0].alpha = 1f;
					star_icon[1].alpha = 1f;
					star_icon[2].alpha = 1f;
					star_icon[3].alpha = 1f;
					star_icon[4].alpha = 1f;
				}
				else if(this.ItemData.star == ItemStar.Star5)
				{
					star_icon[5].alpha = 1f;
				}
				
				if(this.ItemData.bselect)
				{
					this.selectframe.alpha = 1f;
				}
				else
				{
					this.selectframe.alpha = 0f;
				}
			}
		}
		else
		{
			this.icon.alpha = 0f;
			
			foreach(UISprite star in star_icon)
			{
				if(star != null)
					star.alpha = 0f;
			}
			
			this.selectframe.alpha = 0f;
		}
	}
	
	private void OnClick()
	{
		if(this.ItemData != null)
		{
			// The flag lives on the ItemUI, so it survives paging and is what Rebuild reads to
			// draw the frame.
			this.ItemData.bselect = !this.ItemData.bselect;
			this.Rebuild();
			
			if(this.ItemData.bselect)
				this.ItemManager.RemoveList_Add(this.ItemData);
			else
				this.ItemManager.RemoveList_Remove(this.ItemData);
		}
	}
}
