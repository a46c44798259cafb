/*
 * One purchasable entry in the honor store. Init fills its labels and icon from an ItemUI. A click
 * checks the player's honor against the cost and opens either a warning or a confirm dialog.
 * Confirm_Yes sends the purchase request, and ItemBuyResult handles the reply: it shows the
 * store's success popup and queues the item as a reward, or shows the warning again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_HonorStoreItem : MonoBehaviour 
{
    private UILabel Label_ItemName;
    private UILabel Label_ItemType;
    private UILabel Label_ItemWeaponClass;
    private UILabel Label_ItemOption;
    private UILabel Label_ItemCost;

    private UISprite Sprite_DecoStar;
    private UISprite Sprite_ItemIcon;

    private UILabel Label_ItemDuraibility;

    private ItemUI m_itemUI;
    private Confirm m_goConfirm;
    private Warning m_goWarningpage;
    private HonorStore m_honorStore;

    private UIAtlas m_itemAtlas;

    List<ItemUI> ItemList = new List<ItemUI>();

    public void Init(ItemUI _itemUI, HonorStore _honorStore,bool _isWeapon)
    {
        // InitUI looks up each child widget only while its field is still null, so repeated Init
        // calls reuse them.
        InitUI();

        m_itemUI            = _itemUI;
        m_honorStore        = _honorStore;
        // The slot index is derived again from the item ID, the same way the ItemUI constructor
        // does.
        m_itemUI.idx = ItemDB.Get_ItemSlotIdx(m_itemUI.itemID);

        // Weapons show the class label and star decoration and use one atlas; other items hide
        // both and use another. In both cases the sprite name comes from ItemUI.spritename, so it
        // must exist in the chosen atlas.
        if (_isWeapon == true)
        {
            Label_ItemWeaponClass.gameObject.SetActive(true);
            Sprite_DecoStar.gameObject.SetActive(true);

            m_itemAtlas = Resources.Load("Prefabs/UI/ItemImage/ItemRefPrefab", typeof(UIAtlas)) as UIAtlas;
            Sprite_ItemIcon.atlas   = m_itemAtlas;
            Sprite_ItemIcon.spriteName  = m_itemUI.spritename;
            Label_ItemDuraibility.text = string.Empty;
        }
        else
        {
            Label_ItemWeaponClass.gameObject.SetActive(false);
            Sprite_DecoStar.gameObject.SetActive(false);
            m_itemAtlas = Resources.Load("Prefabs/UI/ItemImage/Item_uitest_RefPrefab", typeof(UIAtlas)) as UIAtlas;
            Sprite_ItemIcon.atlas = m_itemAtlas;
            Sprite_ItemIcon.spriteName = m_itemUI.spritename;
            Label_ItemDuraibility.text = string.Empty;
            
        }




        Label_ItemType.text             = m_itemUI.GS_ItemTypeName;
        Label_ItemName.text             = m_itemUI.GS_NickName;
        Label_ItemWeaponClass.text      = m_itemUI.GS_ItemEquipType;
        Label_ItemOption.text           = m_itemUI.GS_ItemDamage;
        Label_ItemCost.text             = m_itemUI.GS_ProductCost.ToString();
    }

    public void OnClickItem()
    {
        Debug.Log("store item click");
        // A cost equal to the current honor is allowed; only a smaller balance shows the warning.
        if (PlayerData.instance.honor < m_itemUI.GS_ProductCost)
        {
            GameObject _subUIPage;
            _subUIPage = GameObject.Find("04 - SubUI");
            m_goWarningpage = _subUIPage.transform.FindChild("00 - Warning").GetComponent<Warning>();
            m_goWarningpage.gameObject.SetActiveRecursively(true);
            m_goWarningpage.Set("HonorPointWarninig", "HonorPointWarninigDesc", true);
            
        }
        else
        {
            GameObject m_subUIPage;
            m_subUIPage = GameObject.Find("04 - SubUI");
            m_goConfirm = m_subUIPage.transform.FindChild("00 - Confirm").GetComponent<Confirm>();
            m_goConfirm.gameObject.SetActiveRecursively(true);
            // The dialog is given this transform as its target; Confirm_Yes and Confirm_No each
            // close it.
            m_goConfirm._target = transform;
            m_goConfirm.Set(Localization.instance.Get("BuyItemTitle"), Localization.instance.Get("BuyItemDesc"), null, null);
        }
    }

    public void Confirm_Yes()
    {
        m_goConfirm.gameObject.SetActiveRecursively(false);

        //Receiver 등록.
        Singleton<MDNetwork>.Instance.CallbackHonorBuyItem = new MDNetwork.Callback_HonorBuyItem(ItemBuyResult);

        // The callback is assigned before the request is sent, replacing any earlier one, so the
        // reply goes to the entry that confirmed last.
        Singleton<MDNetwork>.Instance.WebRequestHonorStoryBuyItem(m_itemUI.GS_ProductID);
    }

    public void Confirm_No()
    {
        m_goConfirm.gameObject.SetActiveRecursively(false);
    }

    private void ItemBuyResult(bool _isSuccess)
    {
        if (_isSuccess)
        {
            // The popup receives the atlas chosen in Init along with the item.
            m_honorStore.BuyItemSuccessPopup(m_itemUI, m_itemAtlas);

            // Item packs 2 to 4 end here after the popup and are not added to the reward stack;
            // every other product is.
            if ((m_itemUI.GS_ProductID == StoreItemID.HonorItemPack_2) ||
                (m_itemUI.GS_ProductID == StoreItemID.HonorItemPack_3) ||
                (m_itemUI.GS_ProductID == StoreItemID.HonorItemPack_4))
            {
                return;
            }
            else
            {
                PlayerData.instance.Stack_rewardItem.item.Add(m_itemUI);
            }
            
        }
        else
        {
            // m_goWarningpage is only set in OnClickItem's low-honor branch, so a failure after a
            // normal confirm has to look it up here.
            if (m_goWarningpage == null)
            {
                GameObject _subUIPage = GameObject.Find("04 - SubUI");
                m_goWarningpage = _subUIPage.transform.FindChild("00 - Warning").GetComponent<Warning>();
            }
            m_goWarningpage.gameObject.SetActiveRecursively(true);
            m_goWarningpage.Set("HonorPointWarninig", "HonorPointWarninigDesc", true);
        }
    }

    void InitUI()
    {
        if (Label_ItemName == null)
        {
            Label_ItemName = transform.FindChild("Label_ItemName").GetComponent<UILabel>();
        }

        if (Label_ItemType == null)
        {
            Label_ItemType = transform.FindChild("Label_ItemType").GetComponent<UILabel>();
        }

        if (Label_ItemWeaponClass == null)
        {
            Label_ItemWeaponClass = transform.FindChild("Label_ItemWeaponClass").GetComponent<UILabel>();
        }

        if (Label_ItemOption == null)
        {
            Label_ItemOption = transform.FindChild("Label_ItemOption").GetComponent<UILabel>();
        }

        if (Label_ItemCost == null)
        {
            Label_ItemCost = transform.FindChild("Label_ItemCost").GetComponent<UILabel>();
        }

        if (Sprite_ItemIcon == null)
        {
            Sprite_ItemIcon = transform.FindChild("Sprite_ItemIcon").GetComponent<UISprite>();
        }

        if (Label_ItemDuraibility == null)
        {
            Label_ItemDuraibility = transform.FindChild("Label_ItemDuraibility").GetComponent<UILabel>();
        }

        if (Sprite_DecoStar == null)
        {
            Sprite_DecoStar = transform.FindChild("Sprite_DecoStar").GetComponent<UISprite>();
        }
    }
}
