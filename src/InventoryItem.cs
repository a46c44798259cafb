/*
 * Handles presses on an inventory icon in one of two modes, chosen by whether a UIDragObject is
 * attached. Without one, a press-down selects this item's index in the root's EquipInventory,
 * first advancing a tutorial step when the tutorial state matches. With one, the press turns the
 * collider off while the icon is held and lifts it in z, and on release it snaps back unless it
 * was let go over an ItemDropZone.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour
{
    /// <summary>
    /// Position of this item in its inventory's item list; MaterialZone and SetSelect use it as a
    /// list index.
    /// </summary>
    private ushort m_usIndex;

    public ushort Index {
        get { return m_usIndex; }
        set { m_usIndex = value; }
    }

    void OnPress(bool bPressed)
    {
        //Inventory
        if (gameObject.GetComponent<UIDragObject>() == null)
        {
            if (bPressed == false) { return; }
            EquipInventory kEquipInven = transform.root.GetComponentInChildren<EquipInventory>();
            if (kEquipInven == null) { return; }
            
            if (PlayerData.instance.tutorial_doneIdx [110] == 6) {

                if( PlayerData.instance.tutorialDB == null ) 
                    PlayerData.instance.tutorialDB  =       GameObject.Find( "TutorialDB" ).GetComponent< TutorialDB >();
                    
                TutorialManager.instance.currentTutorialData    =       PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Event_90, 6 );
                TutorialManager.instance.OnOk();
            }
            
            kEquipInven.SetSelect(m_usIndex);
        }
        else
        {
            collider.enabled = !bPressed;
            Vector3 pos = transform.localPosition;
            pos.z = -0.2f;
            transform.localPosition = pos;
    
            if (bPressed == false)
            {
                Collider kCollider = UICamera.lastHit.collider;
                // When not released over a drop zone, the icon returns to its resting depth of
                // -0.1, the same position ItemDropZone.OnDrop sets.
                if (kCollider == null || kCollider.GetComponent<ItemDropZone>() == null)
                {
                    transform.localPosition = new Vector3(0f, 0f, -0.1f);
                }
            }
        }
    }
    
    
}
