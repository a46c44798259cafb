/*
 * Handles the back button for the equipment panel. Start finds the Confirm, SkillEquip and Notice
 * popups plus the equip table and inventory by child name, so CloseOrBack_SendMessage relies on
 * Start having run. A back press closes only the first open popup in that order, through
 * EquipTable; with none open, it closes the inventory and hides the whole panel.
 */
using UnityEngine;

public class ItemEquip : MonoBehaviour , IpanelDepthManager
{
    private GameObject m_goConfirm;
    private GameObject m_goSkillEquip;
    private GameObject m_goNotice;
    private EquipTable m_kEquipTable;
    private EquipInventory m_kEquipInventory;

    private void Start() 
    {
        m_goConfirm         =       transform.FindChild( "Confirm" ).gameObject;
        m_goSkillEquip      =       transform.FindChild( "SkillEquip" ).gameObject;
        m_goNotice          =       transform.FindChild( "Notice" ).gameObject;
        m_kEquipTable       =       transform.FindChild( "UnitTable" ).GetComponent<EquipTable>();
        m_kEquipInventory   =       transform.FindChild( "Inventory" ).GetComponent<EquipInventory>();
    }

    public void CloseOrBack_SendMessage()
    {
        if(m_goConfirm.activeSelf)
        {
            m_kEquipTable.EquipClose();
        }
        else if(m_goSkillEquip.activeSelf)
        {
            m_kEquipTable.SkillEquipClose();
        }
        else if (m_goNotice.activeSelf)
        {
            m_kEquipTable.NoticeClose();
        }
        else
        {
            m_kEquipInventory.Close();
            gameObject.SetActive(false);
        }
    }

    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
