/*
 * Drop zone for build materials. A dropped item is accepted only when the build table already has
 * a base item and both items share the same star grade in the BuildInventory list. An accepted
 * drop reuses or creates one child icon from the prefab, points it at the dropped index, draws it
 * with SetItemInfo and disables its collider, then has the inventory store its list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialZone : ItemDropZone
{
    private BuildTable m_kTable;

    private void Awake()
    {
        // Find
        m_kTable = NGUITools.FindInParents<BuildTable>(gameObject);
        if (m_kTable == null) { Debug.LogWarning("Not Found BuildTable"); }
    }

    public override void InjectItem(InventoryItem kDrop)
    {
        // Set Base Item
        InventoryItem kBase = m_kTable.GetBaseItem();
        
        // Not Chose Base Item 
        if (kBase == null) { return; }

        // Valid Star
        GameObject kMain_Obj = NGUITools.GetRoot(gameObject);
        BuildInventory kInven = kMain_Obj.transform.GetComponentInChildren<BuildInventory>();
        
        if( kInven == null ) return;

        List<ItemUI> kList = kInven.ItemList;
        if (kList.Count == 0) { return; }

        // Index values are positions in ItemList, so both icons resolve to their ItemUI entries
        // here.
        ItemUI kItemBase = kList[(int)kBase.Index];
        ItemUI kItemDrop = kList[(int)kDrop.Index];
        if (kItemBase.star != kItemDrop.star) { return; }
        
        // Create Item
        if (m_kItem == null)
        {
            m_kItem = NGUITools.AddChild(gameObject, m_kPrefab);
            if (m_kItem == null) { return; }
        }
        
        InventoryItem kItem = m_kItem.GetComponent<InventoryItem>();
        kItem.Index = kDrop.Index;

        kItemDrop.m_bNew = false;

        // Set Texture
        kInven.SetItemInfo(m_kItem.transform, kItemDrop);
        m_kItem.transform.localPosition = new Vector3( 0f, 0f, -0.01f);
        m_kItem.transform.collider.enabled = false;
        m_kItem.SetActive(true);
        
        // 구조가 바뀌면서 데이터 저장 안하던 처리 수정함.
        kInven.StoreItemList();
    }
}
