/*
 * A component that copies a SkillInventory onto a row of SkillSlot objects and also drives a
 * separate power-skill slot and a paragon description button. OpenStart links the slots, the
 * inventory and the manager, then calls Rebuild. Rebuild places each skill by its idx, records the
 * placed IDs and indexes, and refreshes the power slot's icon, level label and click area.
 * OnClickParagonSkillDesc opens the shared tooltip with keys built from m_UnitID.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillInventoryManager: MonoBehaviour
{
	//=============================================
	//	Properties
	//=============================================
	public SkillInventory	inventory;						// information of total items of equational inventory
	
    public GameObject m_goParagonSkillDesc;

    public GameObject m_kPSkillSlot;
    public PowerSkillID m_ePSkillID;
    public int m_iPSkillLevel;

	public	List< SkillSlot >	slot = new List<SkillSlot>();

	
	//=============================================
	//	Functions
	//=============================================

	public List< SkillID >		itemIDs = new List<SkillID>();			// ID of holding item
	public List< int >			itemIdx = new List<int>();				// Index of holding item
	
	public EUnitID			m_UnitID = EUnitID.C_EMPTY;
	//=============================================
	public void OpenStart()
	{
		if( inventory != null)
		{
			foreach( SkillSlot islot in slot )
			{
				islot.parantInven = inventory;
			}
			inventory.parantMan = this;
		}
		
		Rebuild();
	}
	
	public void Rebuild ()
	{
		// Both lists are cleared first because Rebuild can run more than once. They fill in slot
		// order, one entry per skill whose idx matches a slot.
		itemIDs.Clear();
		itemIdx.Clear();
		for( int i = 0; i < slot.Count; i++)
		{
			slot[i].SkillData = null;
			// inventory must be set whenever slot has entries, because its skill list is read
			// here.
			foreach( SkillUI item in inventory.skill )
			{
				if( i == item.idx)
				{	
					slot[i].SkillData = item;
					itemIDs.Add( item.skillID );
					itemIdx.Add( item.idx );
				}
			}	
			slot[i].Rebuild();
		}

        if (m_kPSkillSlot != null)
        {
            UISprite CurAction = m_kPSkillSlot.transform.Find("icon").GetComponent<UISprite>();
            bool bPSkillUsed = false;
            if (m_ePSkillID != PowerSkillID.None)
            {
                // The sprite name is "power_" followed by the enum member name in lower case. With
                // None, the icon keeps its old sprite and is hidden below.
                CurAction.spriteName = "power_" + m_ePSkillID.ToString().ToLowerInvariant();
                bPSkillUsed = true;
            }

            UILabel CurLevel = m_kPSkillSlot.transform.Find("text_level").GetComponent<UILabel>();
            if (bPSkillUsed == true)
            {
                CurLevel.text = "Lv." + m_iPSkillLevel.ToString();
            }

        	m_kPSkillSlot.collider.enabled = bPSkillUsed;
			CurAction.gameObject.SetActive(bPSkillUsed);
			CurLevel.gameObject.SetActive(bPSkillUsed);

            //Paragon
            if (m_UnitID >= EUnitID.P_DEMOLISHER && m_UnitID <= EUnitID.P_DRAGONKNIGHT)
            {
                // The range test relies on EUnitID's declared order and covers every member
                // between P_DEMOLISHER and P_DRAGONKNIGHT. Because it sits inside the power-slot
                // check, nothing toggles it when m_kPSkillSlot is null.
                m_goParagonSkillDesc.gameObject.SetActive(true);
            }
            else
            {
                m_goParagonSkillDesc.gameObject.SetActive(false);
            }
        }
	}

    public void OnClickParagonSkillDesc()
    {
        if(PlayerData.instance.SubUI == null)
        {
            PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
        }

        Tooltip Tooltip = Utilities.Find(PlayerData.instance.SubUI.transform, "00 - Tooltip").GetComponent<Tooltip>();
		Tooltip.gameObject.SetActiveRecursively(true);

        // Replace removes every "P_" in the name, so P_DEMOLISHER gives the keys
        // paragon_demolisher and paragon_demolisher_desc.
        string CurSubject = m_UnitID.ToString().Replace("P_", string.Empty);
        string CurTooltipID = "paragon_" + CurSubject.ToLower();
        string CurDesc = CurTooltipID + "_desc";
        Tooltip.Set(CurTooltipID, CurDesc, 0f);
    }
}
