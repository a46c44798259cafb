/*
 * Base class for paged inventory views. OnEnable calls StoreItemList, which subclasses override to
 * fill m_kItems; Initalize, also overridden, redraws the page after SlotPrev or SlotNext change
 * m_bCurrentSlot. SetItemInfo draws one ItemUI into a slot transform whose children are Stars,
 * icon, level, count and new. SetItemDisable marks slots whose grade cannot pair with a base item.
 * Close resets the page to 0 and hides the parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIInventory : MonoBehaviour
{
    public UIAtlas m_kItemAtlas;
    public UIAtlas m_kSkllAtlas;

    /// <summary>
    /// Current page index; it is 0 after Close, and SlotPrev never takes it below 0.
    /// </summary>
    protected int m_bCurrentSlot;
    protected List<ItemID> m_kCompareID;
    protected List<ItemUI> m_kItems;

    protected void Awake()
    {
        return;
    }

    void OnEnable()
    {
        StoreItemList();
    }

    public int SlotIndex
    {
        get { return m_bCurrentSlot; }
    }

    public List<ItemUI> ItemList
    {
        get { return m_kItems; }
    }

    public virtual void StoreItemList() { }
    public virtual void Initalize() { }

    public void SetItemInfo(Transform kTrans, ItemUI kItem)
    {
        // Init - Icon
        UISprite icon = kTrans.Find("icon").GetComponent<UISprite>();
        
        // Init - Star
        bool bActive = false;
        
        Transform kStars = kTrans.Find("Stars").GetComponent<Transform>();
        // Each child of Stars is shown only when its name equals the item's star enum name, so
        // only children named after that grade stay active.
        foreach (Transform star in kStars)
        {
            bActive = false;
            string strStar = kItem.star.ToString();
            if ( strStar == star.name )
            {
                bActive = true;
            }
            
            star.gameObject.SetActive(bActive);
        }

        icon.spriteName = kItem.spritename;

        bActive = false;
        // Skills (IDs above 2000) show the level label except at the first level of a tier: for
        // example, levels 1, 11 and 21 hide it, while 12 and 31 show it.
        if ((int)kItem.itemID > 2000)
        {
            int iLevel = kItem.m_iLevel % 10;
            if (iLevel != 1 || kItem.m_iLevel > 30)
            {
                bActive = true;
            }
            icon.atlas = m_kSkllAtlas;
        }
        else
        {
            icon.atlas = m_kItemAtlas;
        }

        // Init - Item Level (Only PowerSkill)
        UILabel lbLevel = kTrans.Find("level").GetComponent<UILabel>();
        
        if (bActive)
        {
            lbLevel.text = "Lv." + kItem.m_iLevel.ToString();
        }

        lbLevel.gameObject.SetActive(bActive);

        // Init - Text
        bActive = true;
        GameObject kCount = kTrans.Find("count").gameObject;

        // The count label is hidden for base items with no stars and for all skills. Otherwise,
        // its text is cleared and it is coloured red at durability 4 or below and black above 4.
        if (kItem.isbaseitem && (int)kItem.star == 0)
        {
            bActive = false;
        }

        if ((int)kItem.itemID > 2000)
        {
            bActive = false;
        }

        if (bActive)
        {
            UILabel lbText = kCount.GetComponent<UILabel>();
            lbText.text = string.Empty;

            Color itemcolor = Color.red;
            if (kItem.durability > 4.0f)
            {
                itemcolor = Color.black;
            }

            lbText.color = itemcolor;
        }

        kCount.SetActive(bActive);

        // Init - New
        GameObject kNew = kTrans.Find("new").gameObject;
        kNew.SetActive(kItem.m_bNew);
    }

    protected void SetItemDisable(Transform kTrans, ItemUI kBase, ItemUI kDest)
    {
        // Inactive slots are left untouched.
        if (!kTrans.gameObject.activeSelf) { return; }

        bool bDisable = false;

        // Only star values 1 to 4 keep the collider on; any other value turns it off and shows the
        // disable overlay. A star that differs from the base's also shows the overlay, though the
        // collider stays on.
        if ((int)kDest.star > 0 && (int)kDest.star < 5)
        {
            kTrans.collider.enabled = true;
        }
        else
        {
            bDisable = true;
            kTrans.collider.enabled = false;
        }

        if (kBase != null && kBase.star != kDest.star)
        {
            bDisable = true;
        }

        GameObject kDisable = kTrans.Find("disable").gameObject;
        kDisable.SetActive(bDisable);
    }

    // -- Slot Button Event -- //
    public void SlotPrev()
    {
        if (m_bCurrentSlot > 0)
        {
            m_bCurrentSlot--;
            Initalize();
        }
    }

    public void SlotNext()
    {
        // Bounded at int.MaxValue so the increment cannot overflow.
        if (m_bCurrentSlot < int.MaxValue)
        {
            m_bCurrentSlot++;
            Initalize();
        }
    }

    // -- Button Event -- //
    protected void Close()
    {
        m_bCurrentSlot = 0;
        transform.parent.gameObject.SetActive(false);
    }
}
