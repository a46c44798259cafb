/*
 * Handles the back button for the item build panel. Start looks up its children by name. A back
 * press closes the result view if it is showing; otherwise it closes the inventory, unless the
 * build table reports that its start button was clicked.
 */
using UnityEngine;

public class ItemBuild : MonoBehaviour , IpanelDepthManager
{
    private BuildInventory m_kInventory;
    private BuildTable m_kBuildTabel;
    private GameObject m_goResult;
    private void Start() 
    {
        if (m_kInventory == null) { m_kInventory = transform.FindChild("Inventory").GetComponent<BuildInventory>();}
        if (m_kBuildTabel == null) { m_kBuildTabel = transform.FindChild("ItemTable").GetComponent<BuildTable>(); }
        if (m_goResult == null) { m_goResult = transform.FindChild("Result").gameObject; }
    }

    public void CloseOrBack_SendMessage()
    {
        if (m_goResult.activeSelf)
        {
            m_kBuildTabel.CloseResult();
        }
        else
        {
            if (m_kBuildTabel.Get_IsStartButtonClick()) return;

            m_kInventory.Close();
        }
    }

    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
