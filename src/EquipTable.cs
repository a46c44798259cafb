/*
 * Shows the selected character's name, level, experience and equipped items by slot, plus a 3D
 * preview of its unit, and redraws all of this each time it is enabled. EquipOk moves the selected
 * item from the player's inventory into the hero inventory and returns any item already in that
 * slot. For a skill item whose slot is taken, EquipOk opens the SkillEquip or Notice panel
 * instead. SkillEquipOk spends one cash to unequip the item in slot 5. EquipInventory must share
 * this object's parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipTable : MonoBehaviour
{
    #region Private Variables

    private EquipInventory		m_kInventory;

	private CharactorUI m_kCharacter;
	
	private GameObject		m_kUnitObj;
	
	public PartyAct			m_kPartyAct;

    #endregion

    #region MonoBehaviour Function

    private void Awake()
    {
		m_kInventory = transform.parent.GetComponentInChildren<EquipInventory>();
		if( m_kInventory == null )
        	return;
    }

    private void OnEnable()
    {
        Initalize();
    }

    #endregion

    #region Public Functions
	
    public CharactorUI Character
    {
        get
        {
            return m_kCharacter;
        }
        set
        {
            m_kCharacter = value;
        }
    }

	private void Initalize()
	{
		// Nothing is drawn until Character is set.
		if( m_kCharacter == null )
			return;
		
       	UILabel kName = transform.Find( "text_name" ).GetComponent<UILabel>();
		kName.text = m_kCharacter.Name;

		// Level and experience are updated only below level 40. The bar's x scale is the
		// experience fraction times 7, so a full bar has scale 7.
		if (m_kCharacter.lev < 40)
		{
			UILabel kLevel = transform.Find( "text_level" ).GetComponent<UILabel>();
			kLevel.text = "Lv" + m_kCharacter.lev.ToString();

			UISprite kBarExpValue = transform.Find( "Exp/val" ).GetComponent<UISprite>();
			Vector3 vecScale = kBarExpValue.transform.localScale;
			vecScale.x = m_kCharacter.current_exp / m_kCharacter.current_exp_Max * 7;
			kBarExpValue.transform.localScale = vecScale;

			string szExp = "(" + ((int)m_kCharacter.current_exp).ToString() + "/" + ((int)m_kCharacter.current_exp_Max).ToString() + ")";

			UILabel kExp = transform.Find( "Exp/text_exp" ).GetComponent<UILabel>();
			kExp.text = szExp;
		}
		
		List< ItemUI > kItems = m_kCharacter.heroinven.item;
		
		Transform kSlotParent = transform.Find( "ItemSlot" ).GetComponent<Transform>();
		for( int i = 0; i < kSlotParent.childCount; ++i )
		{		
			Transform kItem = kSlotParent.GetChild(i).Find( "Item" );
			if( kItem == null )
				break;
			
			// Slot i shows the equipped item whose idx equals i, and slots without a match are
			// hidden.
			ItemUI kTemp = kItems.Find(t=>t.idx.Equals(i));
			if( kTemp == null )
			{
				bool bActive = false;
				kItem.gameObject.SetActive( bActive );
				continue;
			}
			
			m_kInventory.SetItemInfo( kItem, kTemp );
			kItem.gameObject.SetActive( true );
		}
		
		SetUnit();
	}
	
	private void SetUnit()
	{
		GameObject kUnitPos = transform.Find( "unit_pos" ).gameObject;
		if( kUnitPos == null )
        	return;

		// The previous preview is destroyed first, so only one unit model exists under unit_pos.
		if( m_kUnitObj != null )
			Object.DestroyImmediate( m_kUnitObj );

        string szUnitfilepath = CharactorUI.Get_UnitObj_Path(m_kCharacter.unitID);
        m_kUnitObj = NGUITools.AddChild( kUnitPos, Resources.Load( szUnitfilepath ) as GameObject );
		if( m_kUnitObj == null )
        	return;

        Transform	kPartTrans = m_kUnitObj.GetComponent<Transform>();
        // Colliders on the model's direct children and its MobileUnit component are disabled on
        // the preview.
        foreach( Transform kPart in kPartTrans )
        {
            if( kPart.collider )
                kPart.collider.enabled = false;
        }

        if( m_kUnitObj.GetComponent<MobileUnit>() != null )
            m_kUnitObj.GetComponent<MobileUnit>().enabled = false;

        NGUITools.SetLayer( m_kUnitObj, 19 );

        // Listed large units are scaled down, to 0.9 or 0.75 of their size.
        if (m_kCharacter.unitID == EUnitID.C_CYCLOPS ||
            m_kCharacter.unitID == EUnitID.C_Rebel_CYCLOPS ||
            m_kCharacter.unitID == EUnitID.C_GIGANTES ||
            m_kCharacter.unitID == EUnitID.C_Rebel_GIGANTES ||
            m_kCharacter.unitID == EUnitID.P_GIGANTES )
        {
            m_kUnitObj.transform.localScale *= 0.9f;
        }
        else if (m_kCharacter.unitID == EUnitID.C_COLOSSUS ||
                m_kCharacter.unitID == EUnitID.C_Rebel_COLOSSUS ||
                m_kCharacter.unitID == EUnitID.C_STOMPER ||
                m_kCharacter.unitID == EUnitID.C_Rebel_STOMPER ||
                m_kCharacter.unitID == EUnitID.P_COLOSSUS ||
                m_kCharacter.unitID == EUnitID.P_STOMPER)
        {
            m_kUnitObj.transform.localScale *= 0.75f;
        }

        if( m_kUnitObj.animation.GetClip( "idle" ) != null )
        {
            m_kUnitObj.animation.Play( "idle" );    
        }

        Debug.LogWarning("Unit ID : " + ((int)m_kCharacter.unitID).ToString() + "    WholeId : " + m_kCharacter.WholeIdx.ToString() );        
	}

    public void EquipOk()
    {
        ItemUI kItem = m_kInventory.GetSelect();
        if( kItem == null )
            return;

        // Any item the character already has in the same slot is found by idx.
        ItemUI kTemp = m_kCharacter.heroinven.item.Find( t => t.idx.Equals(kItem.idx) );
        if( kTemp != null )
        { 
			// For skill items with the slot taken, nothing moves. SkillEquip opens when the ID or
			// level differs, and Notice opens when they are the same.
			if( (int)kItem.itemID > 2000 )
			{                
				EquipClose();

				GameObject kObj = null;
				if (kTemp.itemID != kItem.itemID || kTemp.m_iLevel != kItem.m_iLevel)
					kObj = transform.parent.Find("SkillEquip").gameObject;
				else
					kObj = transform.parent.Find("Notice").gameObject;

				kObj.SetActive(true);
				return;
	        }
	        
	        // For other items, the old item in the slot goes back to the player's inventory.
	        m_kCharacter.heroinven.item.Remove(kTemp);
	        PlayerData.instance.Have_inventory.item.Add(kTemp);
        }
		// IDs 2001 to 2020 also set the character's power skill and its level, and they advance
		// the tutorial when its progress value equals 7.
		if( (int)kItem.itemID > 2000 && (int)kItem.itemID < 2021 )
		{
			if(PlayerData.instance.tutorial_doneIdx[110] == 7)
			{
				if(PlayerData.instance.tutorialDB == null)
					PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
				TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, 7);
				TutorialManager.instance.OnOk();
			}
			m_kCharacter.m_ePSkillID = (PowerSkillID)((int)kItem.itemID - 2000);
			m_kCharacter.m_iPSkillLevel = kItem.m_iLevel;
		}
    
        m_kCharacter.heroinven.item.Add(kItem);
        PlayerData.instance.Have_inventory.item.Remove(kItem);
        
		// Both this table and the inventory list are redrawn because both sides changed.
		Initalize();
		m_kInventory.StoreItemList();

        EquipClose();
    }

    public void EquipClose()
    {
        GameObject kConfirm = transform.parent.Find("Confirm").gameObject;
        if(kConfirm == null)
            return;

        kConfirm.SetActive(false);
    }

	public void SkillEquipOk()
	{
		// Unequipping works only when cash is above 0 and slot 5 holds an item. It clears the
		// power skill, returns the item, then spends and saves one cash. The panel closes in every
		// case.
		if(PlayerData.instance.cash > 0)
		{
			int iCategory = 5;

			ItemUI kTemp = m_kCharacter.heroinven.item.Find( t => t.idx.Equals(iCategory) );
			if( kTemp == null )
				return;
			
			m_kCharacter.m_ePSkillID = PowerSkillID.None;
			m_kCharacter.m_iPSkillLevel = 0;
			
			m_kCharacter.heroinven.item.Remove(kTemp);
			PlayerData.instance.Have_inventory.item.Add(kTemp);

            --PlayerData.instance.cash;
            if(GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_Cash_NET(ERubySource.RS_SUMMON_MINUS, 1);
            }
            else
            {
                PlayerData.instance.Cash_Save();
            }
            CashManager.instance.Rebuild();
            m_kPartyAct.Cash_Rebuild();
            
            Initalize();
            m_kInventory.StoreItemList();
		}
		
		SkillEquipClose();
	}

	public void SkillEquipClose()
	{
		GameObject kConfirm = transform.parent.Find("SkillEquip").gameObject;
		if(kConfirm == null)
			return;

		kConfirm.SetActive(false);
	}
	
	public void NoticeClose()
	{
		GameObject kConfirm = transform.parent.Find("Notice").gameObject;
		if(kConfirm == null)
			return;

		kConfirm.SetActive(false);
	}

    #endregion
}
