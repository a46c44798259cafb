/*
 * Handles an inventory item dropped onto a build table's base slot. It finds the enclosing
 * BuildTable and the page's BuildInventory, and ignores items whose star is Base. It replaces any
 * item already shown and clears the table's materials, then spawns a prefab copy of the dropped
 * item, registers it as the table's base and stores the item list.
 */
using System.Collections.Generic;

public class BaseZone : ItemDropZone 
{
	public override void InjectItem(InventoryItem kDrop)
	{
		BuildTable kTable = NGUITools.FindInParents<BuildTable>(gameObject);
		if (kTable == null) return;

		UnityEngine.GameObject objInventoryPage = NGUITools.GetRoot(gameObject);
		BuildInventory kInvenMgr = objInventoryPage.transform.GetComponentInChildren<BuildInventory>();
		if(kInvenMgr == null) return;
		
		List<ItemUI> kItems = kInvenMgr.ItemList;
		if(kItems.Count == 0) return;
		
		// kDrop.Index is used directly as a position in ItemList.
		ItemUI kCopy = kItems[kDrop.Index];
		if( kCopy.star == ItemStar.Base ) return;
		
		if (m_kItem != null)
		{
			RemoveItem();
			
			kTable.ClearMaterial();
		}

		m_kItem = NGUITools.AddChild(gameObject, m_kPrefab);
		if(m_kItem == null) return;
		
		InventoryItem kKit = m_kItem.GetComponent<InventoryItem>();
		kKit.Index = kDrop.Index;
		kCopy.m_bNew = false;
		kInvenMgr.SetItemInfo(m_kItem.transform,kCopy);
		kTable.SetBaseItemInfo(kCopy);
		m_kItem.transform.localPosition = new UnityEngine.Vector3(0f, 0f, -0.01f);
		m_kItem.transform.collider.enabled = false;
		m_kItem.SetActive(true);
		kInvenMgr.StoreItemList();		
	}
}
