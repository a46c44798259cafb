/*
 * Serializable record of one item for UI lists and the honor store. The constructor derives slot
 * index, sprite name and base-item flag from the ID, setters adjust star and durability, and the
 * GS_ properties carry store display and purchase data filled in elsewhere.
 */
using System;
using UnityEngine;

//! @brief 아이템 guiItem 파일 입니다

[Serializable]
public class ItemUI
{
    public ItemID itemID;              //! 아이템 고유 번호
    public ItemStar star;              //! 아이템의 등급 1~5
    public int m_iCount;				//! 아이템 개수
    public int m_iStage;
    public int m_iLevel;
    public Boolean m_bNew;
    public bool isbaseitem;
    public Boolean bselect;
    public int idx = -1;
    public string spritename = System.String.Empty;
    /// <summary>
    /// Durability and its maximum both start at 100 until the setters change them.
    /// </summary>
    public float durability = 100;
    public float MaxDurability = 100;

    /// <summary>
    /// idx comes from ItemDB for the item ID, count starts at 1 and star at Base.
    /// </summary>
    public ItemUI(ItemID itemID, int index)
    {
        this.itemID = itemID;
        idx = ItemDB.Get_ItemSlotIdx(itemID);
        star = ItemStar.Base;
        spritename = ConvertUI(itemID);
        isbaseitem = Check_BaseItem(this.itemID);
        bselect = false;
        m_iCount = 1;
    }

    public void Set_Star(ItemStar _Star)
    {
        this.star = _Star;
    }

    public void Set_Durability(float _durability)
    {
        this.durability = _durability;
    }

    public void Set_MaxDurability(float _maxDurability)
    {
        this.MaxDurability = _maxDurability;
    }

    public string GS_NickName { get; set; }
    public string GS_ItemTypeName { get; set; }
    public string GS_ItemEquipType { get; set; }
    public string GS_ItemDamage { get; set; }
    public int GS_HonorPoint { get; set; }
    public StoreItemID GS_ProductID { get; set; }
    public int GS_ProductCost { get; set; }

    public static bool Check_BaseItem(ItemID itemID)
    {
        bool isbaseitem = true;
        // Nine armor, accessory and talisman IDs are not base items; every other ID is.
        if ((itemID == ItemID.clotharmor) || (itemID == ItemID.leatherarmor) || (itemID == ItemID.steelarmor) || (itemID == ItemID.ring) || (itemID == ItemID.bracelet)
            || (itemID == ItemID.pendant) || (itemID == ItemID.smalltalisman) || (itemID == ItemID.midiumtalisman) || (itemID == ItemID.bigtalisman))
        {
            isbaseitem = false;
        }

        return isbaseitem;
    }

    public static string ConvertUI(ItemID ID)
    {
        string _str = ID.ToString();
        // Only IDs whose numeric value exceeds 2000 are remapped: such an ID named Foo becomes
        // "power_foo", while a value of exactly 2000 keeps the plain enum name.
        if ((int)ID > 2000)
            _str = "power_" + _str.ToLowerInvariant();

        return _str;
    }

    public override string ToString()
    {
        string _str
            = string.Format("<ItemUI> Id: {0}, Idx: {1}, Star: {2}, Spritename: {3}, Durability: {4}, Isbaseitem: {5}, bselect: {6}",
            itemID.ToString(), idx.ToString(), star.ToString(), spritename, durability.ToString(), isbaseitem.ToString(), bselect.ToString());

        return _str;
    }
}
