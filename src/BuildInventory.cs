/*
 * Shows the player's inventory items with IDs below 2000 as a page of slots beside the BuildTable
 * that shares this object's parent. StoreItemList rebuilds the filtered list from PlayerData and
 * then calls Initalize, which fills the current page. Initalize hides any slot whose item already
 * sits on the table as the base or a material. Close resets the table to build-up mode and turns
 * bItemMixMode off, but does nothing while a build is in progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildInventory : UIInventory
{
    #region Private Members

    private BuildTable							m_kTable;

	#endregion
	
	#region MonoBehaviour Functions

    private void Awake()
    {
        // The table is searched for among the parent's children, so both components must hang
        // under the same parent. If it is missing, the method returns before the lists are
        // created.
        m_kTable = transform.parent.GetComponentInChildren<BuildTable>();
		if( m_kTable == null )
        	return;
        
		m_kCompareID = new List<ItemID>();
        m_kItems = new List<ItemUI>( );
	}

	#endregion
	
	#region Public Functions
	
	public override void StoreItemList()
	{
		m_kItems.Clear();
		List<ItemUI> kTemp = PlayerData.instance.Have_inventory.item;
		
        foreach( ItemUI item in kTemp )
        {
            // Only IDs below 2000 are kept here, while EquipInventory treats IDs above 2000 as
            // power skill items.
            if( (int)item.itemID < 2000 )
                m_kItems.Add( item );
        }
		
		Initalize();
	}
	
	public override void Initalize()
	{
		UILabel kText = transform.Find( "SlotInfo/text_slotnum" ).GetComponent<UILabel>();
        kText.text = ( m_bCurrentSlot + 1 ).ToString();
		
		InventoryItem kBaseItem = m_kTable.GetBaseItem();
        List<InventoryItem> kMaterialItem = m_kTable.GetMaterialItem();
        
		Transform kSlotParent = transform.Find( "ItemSlot" ).GetComponent<Transform>();
        // The first item index on the page is the page number times the slot count. For example,
        // 12 slots on page 2 (m_bCurrentSlot = 1) start at index 12.
        ushort	iIndex = (ushort)( m_bCurrentSlot * kSlotParent.childCount );
		
        PlayerData.instance.bItemMixMode = true;
        foreach( Transform kSlot in kSlotParent )
        {
            Transform kItem = kSlot.Find( "Item" );
            if( kItem == null )
                break;

            // Slots past the end of the list are hidden. With 14 items and a page starting at 12,
            // the third slot would need index 14, so it stays inactive.
            if( iIndex + 1 > m_kItems.Count )
            {
                kItem.gameObject.SetActive( false );
            }
            else
            {
                InventoryItem kItemComp = kItem.GetComponent<InventoryItem>();
                kItemComp.Index = iIndex;
                SetItemInfo( kItem, m_kItems[ iIndex ] );
                kItem.gameObject.SetActive( true );

                // Table items are matched by Index, which is their position in m_kItems, so the
                // list order must not change while items sit on the table.
                if( kBaseItem != null )
                {
                    if( kBaseItem.Index == iIndex )
                    {
                        kItem.gameObject.SetActive( false );
                    }
                }

                foreach( InventoryItem kInvenItem in kMaterialItem )
                {
                    if( kInvenItem.Index == iIndex )
                    {
                        kItem.gameObject.SetActive( false );
                    }
                }

                ItemUI kBaseItemUI = null;
                // The base item's entry is passed to SetItemDisable, so each slot can be compared
                // against it.
                if( kBaseItem )
                {
                    kBaseItemUI = m_kItems[ kBaseItem.Index ];
                }

                SetItemDisable( kItem, kBaseItemUI, m_kItems[ iIndex ] );

                ++iIndex;
            }
        }
	}

    public void Close()
    {
        // While a build runs, the inventory stays open. ModeBuildUp also clears the table's zones
        // and calls StoreItemList again.
        if (m_kTable.is_StartButtonClick == true)
            return;

        m_kTable.ModeBuildUp();
        PlayerData.instance.bItemMixMode = false;
        base.Close();
    }

    #endregion
}
