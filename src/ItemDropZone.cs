/*
 * Base drop target for dragged InventoryItem icons. OnDrop passes the dropped item to InjectItem,
 * which subclasses override, then resets the dragged icon to its slot depth. m_kItem holds the
 * zone's own icon, which RemoveItem destroys and GetItem reads.
 */
using UnityEngine;

public class ItemDropZone : MonoBehaviour
{
    public GameObject m_kPrefab;

    protected GameObject m_kItem = null;

    private void Awake()
    {
        return;
    }

    public virtual void InjectItem(InventoryItem kDrop) { }

    public void RemoveItem()
    {
        DestroyImmediate(m_kItem);
        m_kItem = null;
    }

    public InventoryItem GetItem()
    {
        if (m_kItem)
        {
            return m_kItem.GetComponent<InventoryItem>();
        }
        return null;
    }

    public void OnDrop(GameObject kObj)
    {
        InventoryItem kItem = kObj.GetComponent<InventoryItem>();
        if (kItem == null) { return; }
        
        InjectItem(kItem);  
        kObj.transform.localPosition = new Vector3(0f, 0f, -0.1f);
    }
}
