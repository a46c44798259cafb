/*
 * Lists, in pages, the items the EquipTable's character can equip, followed by every item with an
 * ID above 2000, which are handled as power skills. SetSelect fills the Confirm panel with the
 * chosen item's name and description and keeps it as the selection. EquipTable.EquipOk reads the
 * selection back through GetSelect. Close applies the character's inventory, saves it, and runs a
 * tutorial step when its progress value matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EquipInventory : UIInventory
{
    #region Private Members

    private EquipTable							m_kTable;
	private ItemUI								m_kSelect;

    #endregion
	
	#region MonoBehaviour Functions

    private void Awake()
    {
        m_kTable = transform.parent.GetComponentInChildren<EquipTable>();
		if( m_kTable == null )
        	return;
        
		m_kCompareID = new List<ItemID>();
        m_kItems = new List<ItemUI>();
    }

    #endregion
	
	#region Public Functions
	
	public override void StoreItemList()
	{
        m_kItems.Clear();
        foreach (ItemUI item in PlayerData.instance.Have_inventory.item)
        {
            // Eligibility depends on the table's character, so Character must be set before
            // StoreItemList runs.
            if( PlayerData.instance.itemDB.Can_Equip( item.itemID, (UnitID)m_kTable.Character.unitID ) )
            {
                m_kItems.Add(item);
            }
        }

        // Items with IDs above 2000 are appended after the equippable ones without going through
        // Can_Equip.
        List<ItemUI> kSearchItem = PlayerData.instance.Have_inventory.item.FindAll(t => (int)t.itemID > 2000);
        if (kSearchItem.Count > 0)
        {
            m_kItems.InsertRange(m_kItems.Count, kSearchItem);
        }

		Initalize();
    }

    public override void Initalize()
    {
        UILabel kText = transform.Find( "SlotInfo/text_slotnum" ).GetComponent<UILabel>();
        kText.text = ( m_bCurrentSlot + 1 ).ToString();

		Transform kSlotParent = transform.Find( "ItemSlot" ).GetComponent<Transform>();

        // The page start is the page number times the slot count, as in BuildInventory.
        ushort ushIndex = (ushort)( m_bCurrentSlot * kSlotParent.childCount );
        foreach( Transform kSlot in kSlotParent )
        {
            Transform kItem = kSlot.Find( "Item" );
            if( kItem == null )
                break;

			if( ushIndex + 1 > m_kItems.Count )
			{
				kItem.gameObject.SetActive( false );
			}
			else
			{
				InventoryItem kItemComp = kItem.GetComponent<InventoryItem>();
				kItemComp.Index = ushIndex;

                // Each shown item's idx is overwritten with the equipment slot ItemDB gives for
                // its ID. EquipTable matches equipped items by this idx.
                m_kItems[ushIndex].idx = ItemDB.Get_ItemSlotIdx(m_kItems[ushIndex].itemID);
				
				SetItemInfo( kItem, m_kItems[ushIndex] );
				kItem.gameObject.SetActive( true );
				++ushIndex;
			}
        }
    }
	
	public void SetSelect( ushort usIndex )
    {
		if( m_kItems.Count == 0 )
			return;
		
		GameObject kConfirm = transform.parent.Find( "Confirm" ).gameObject;
		if( kConfirm == null )
        	return;
		
		Transform kItem = kConfirm.transform.Find( "Item" );
		if( kItem == null )
			return;
		
		// Selecting an item clears its new marker before it is shown in the Confirm panel.
		m_kSelect = m_kItems[ usIndex ];
		m_kSelect.m_bNew = false;
		
		SetItemInfo( kItem, m_kSelect );
		
		string szKey = m_kSelect.itemID.ToString();
		string szTemp = m_kSelect.itemID.ToString();
		// For Star5 items, the first "h_" is removed from the ID. The name key gets the
		// "HonorStoreItem_" prefix in upper case, while the description key uses the plain
		// stripped ID.
		if (m_kSelect.star == ItemStar.Star5)
		{
			string sz = "h_";
			
			int	iResult = szKey.IndexOf(sz);
			szKey = (iResult < 0) ? szKey.ToString() : szKey.Remove(iResult, sz.Length);
			
			szKey = "HonorStoreItem_" + szKey.ToUpper();
			
			iResult = szTemp.IndexOf(sz);
			szTemp = (iResult < 0) ? szTemp.ToString() : szTemp.Remove(iResult, sz.Length);
		}
		
		UILabel kItemName = kItem.Find( "text_name" ).GetComponent<UILabel>();
		UILabel kAttribName = kItem.Find( "text_attrib" ).GetComponent<UILabel>();
		
		kItemName.text = Localization.instance.Get( szKey );
		string szdesc = string.Empty;
		if ((int)m_kSelect.itemID < 2000)
		{
			// The description key is the ID, the star number and "_desc". When a line break
			// appears after the first character, the text is cut short there.
			szdesc = Localization.instance.Get( szTemp + ((int)m_kSelect.star).ToString() + "_desc" );
			int iEnter = szdesc.IndexOf('\n');
			if (iEnter > 0)
				szdesc = szdesc.Substring(0, iEnter - 1);
		}
		else
		{
			// Power skill items map to a skill ID by subtracting 2000, so 2005 becomes skill 5.
			// The shown value is m_kAmount at the item's level, put into the localized template.
			// If there is no in-game scene or skill info, the method returns and the Confirm panel
			// is not shown.
			PowerSkillID ePSkillID = (PowerSkillID)((int)m_kSelect.itemID - 2000);
			SceneInGame kSceneInGame = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
			if (kSceneInGame == null)
				return;

			PowerSkillInfo kPowerSkillInfo = kSceneInGame.GetPowerSkillInfo(ePSkillID);
			if (kPowerSkillInfo == null)
				return;

			float fValue = kPowerSkillInfo.m_kAmount[m_kSelect.m_iLevel];

			szdesc = string.Format( Localization.instance.Get(ePSkillID.ToString() + "_desc"), fValue );
		}
        kAttribName.text = szdesc;

		// The page is redrawn, which reapplies the slot idx values.
		Initalize();
		
		kConfirm.SetActive( true );
	}
	
	public ItemUI		GetSelect()
	{
		return m_kSelect;
	}

    public void Close()
    {
        // Runs the tutorial step when its progress value for entry 110 equals 8.
        if(PlayerData.instance.tutorial_doneIdx[110] == 8)
        {
            if(PlayerData.instance.tutorialDB == null)
                PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
            TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, 8);
            TutorialManager.instance.OnOk();
        }
        // The character's inventory is applied before saving, so the save reflects the final
        // equipment.
        m_kTable.Character.Apply_Inventory();
        if(GameMain.instance.bNetworkPlayerData) {
            PlayerData.instance.Save_HaveInventory_NET();
		}
		else {
			PlayerData.instance.Have_inventory.Save();
		}
            
        m_kCompareID.Clear();
        base.Close();
    }
	
	#endregion
}
