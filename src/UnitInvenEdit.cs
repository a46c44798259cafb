/*
 * Runs the player's inventory editing window: opening it on the owned inventory, a remove mode for
 * selling items, and buying extra inventory pages. Remove mode is held in the shared flag
 * PlayerData.instance.itemRemoveMode, while the InventoryManager collects the selected items in
 * removeLists. OnRemove deletes those items, requests a sale for the last price given to
 * ItemSellPriceDisplay, and saves. A page purchase goes through AddPageOpen and then
 * AddPageConfirm, and the return handler set in Start charges 10 cash and adds the page. Update
 * keeps the remove, close, mix and slot-info widgets in step with these flags every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitInvenEdit : MonoBehaviour, IpanelDepthManager {
    public Main mainUI;
    public UiShowHideManager showHideMan;
    public RemoveConfirm removeconfirmPage;
    public GameObject RemoveObj;

    public CharactorUI SelectUnitUI;

    public InventoryManager InventoryMan;

    public UIAtlas Remove_atlas;
    public UISprite Remove_icon;
    public UILabel Remove_label;
    public string Remove_spriteName = string.Empty;

    public Confirm confirmPage;

    public GameObject m_kSlotInfo = null;
    public GameObject m_goRequireSpaceFrame = null;
    public GameObject m_kConfirm = null;
    public GameObject m_goCloseButton = null;
    public GameObject m_goMixIconButton = null;

    /// <summary>
    /// Price last given to ItemSellPriceDisplay; OnRemove sells for this amount only when it is
    /// above zero.
    /// </summary>
    private int m_itotalsellProfit = 0;

    /// <summary>
    /// Shared confirm dialog under SubUI, found by name on first use and then cached.
    /// </summary>
    Confirm m_confirm = null;

    void Start()
    {
        // Registers StoreInventoryBuy_ReturnNotEnough as MDNetwork's inventory-buy return handler;
        // that handler does the cash charge and the page increment.
        Singleton<MDNetwork>.Instance.StoreInventoryBuy_Return = StoreInventoryBuy_ReturnNotEnough;

        m_kSlotInfo.SetActive(InventoryMan.m_bIsNeedPage);
    }
    public void ReadyRemove()
    {
        //  캔슬,리무브 버튼이 바뀐것임.
        //  인벤 테이터를 리셋해줘야 하니까 Slotsetting은 pass .

        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

        // Toggles remove mode: leaving it clears the selections, the cursor and the remove button,
        // and entering it sets the cursor to the remove sprite.
        if (PlayerData.instance.itemRemoveMode == true)
        {
            InventoryMan.RemoveList_Reset();
            UICursor.Clear();
            PlayerData.instance.itemRemoveMode = false;
            RemoveObj.SetActiveRecursively(false);
        }
        else
        {
            UICursor.Set(Remove_atlas, Remove_spriteName, 0.7f);
            PlayerData.instance.itemRemoveMode = true;

        }

        // The price goes back to 0 on both toggles, so only a price set after this is sold for.
        ItemSellPriceDisplay(0);

        UpdateRemoveButton();
    }

    public void UpdateRemoveButton()
    {
        if (PlayerData.instance.itemRemoveMode == true)
        {
            Remove_label.text = Localization.instance.Get("Endremove_Unitinvenedit");
        }
        else
        {
            Remove_label.text = Localization.instance.Get("Readyremove_Unitinvenedit");
        }
    }

    void Update()
    {
        if (PlayerData.instance.itemRemoveMode == true)
        {
            // In remove mode the remove button shows only while at least one item is selected.
            if (InventoryMan.removeLists.Count > 0)
            {
                RemoveObj.SetActiveRecursively(true);
            }
            else
            {
                RemoveObj.SetActiveRecursively(false);
            }
        }

        // When the inventory needs pages, the mix button takes the place of the close button.
        if (InventoryMan.m_bIsNeedPage)
        {
            m_goCloseButton.gameObject.SetActive(false);
            m_goMixIconButton.gameObject.SetActive(true);
        }
        else
        {
            m_goCloseButton.gameObject.SetActive(true);
            m_goMixIconButton.gameObject.SetActive(false);
        }

        CheckSlotInfo();
    }

    public void OnOpen()
    {
        // Opens on the owned inventory with remove mode off and the selection list cleared.
        InventoryMan.inventory = PlayerData.instance.Have_inventory;
        InventoryMan.m_bInvenMode = true;
        InventoryMan.OpenStart();

        showHideMan.ShowWindow();

        PlayerData.instance.itemRemoveMode = false;
        InventoryMan.RemoveList_Reset();
        RemoveObj.SetActiveRecursively(false);

        if(PlayerData.instance.partyDismissMode == true)
        {
            Remove_label.text = Localization.instance.Get("Readyremove_Unitinvenedit");
        }
        else
        {
            Remove_label.text = Localization.instance.Get("Readyremove_Unitinvenedit");
        }

        ItemSellPriceDisplay(0);

        m_kSlotInfo.SetActive(false);
        m_kConfirm.SetActive(false);
    }

    public void CheckSlotInfo()
    {
        if (InventoryMan.m_bIsNeedPage)
        {
            // Shows the slot count InventoryMan needs in the RequiredSpaceFrame child.
            UILabel _countLabel = m_kSlotInfo.transform.FindChild("RequiredSpaceFrame").FindChild("text_count").GetComponent<UILabel>();
            _countLabel.text = InventoryMan.m_iNeedSlotNum.ToString();

            m_goRequireSpaceFrame.gameObject.SetActive(true);

            m_kSlotInfo.SetActive(true);
        }
        else if (PlayerData.instance.itemRemoveMode == false)
        {
            // With no page need and remove mode off, the slot info panel is hidden; in remove mode
            // it shows, but with the required-space frame hidden.
            m_goRequireSpaceFrame.gameObject.SetActive(true);

            m_kSlotInfo.SetActive(false);
        }
        else
        {
            m_goRequireSpaceFrame.gameObject.SetActive(false);

            m_kSlotInfo.SetActive(true);
        }
    }

    public void ItemSellPriceDisplay(int _price)
    {
        // Writes the price into the CoinFrame label and keeps it for OnRemove.
        UILabel _label = m_kSlotInfo.transform.FindChild("CoinFrame").FindChild("label_selltext").GetComponent<UILabel>();
        _label.text = _price.ToString();

        m_itotalsellProfit = _price;
    }

    public void OnRemove()
    {
        // Selected items are removed from the bound inventory's item list, then saved locally and,
        // when network data is on, also through SaveHave_NET.
        foreach(ItemUI _list in InventoryMan.removeLists)
        {
            if (InventoryMan.inventory.bheroinventory == true)
            {
                InventoryMan.inventory.item.Remove(_list);
            }
            else
            {
                InventoryMan.inventory.item.Remove(_list);
            }
        }                

        if(m_itotalsellProfit > 0)
        {
            // One sale request covers the whole total, not one per item.
            Singleton<MDNetwork>.Instance.WebRequestSellInventoryItem(m_itotalsellProfit);
        }

        InventoryMan.inventory.Save();
                    
        if (GameMain.instance.bNetworkPlayerData)
        {
            InventoryMan.inventory.SaveHave_NET();
        }

        // 리스트 리셋해주고.
        InventoryMan.RemoveList_Reset();

        // 선택된 모드 해제
        PlayerData.instance.itemRemoveMode = false;

        // 삭제버튼도 다시 꺼주고.
        RemoveObj.SetActiveRecursively(false);

        // 텍스트도 수정해주고.
        UpdateRemoveButton();
    }

     public void OnClick_ItemMix()
    {
        // Closes this window before calling ItemBuild on the Main component of the object named
        // "01 - Menu".
        CloseInventory();
        GameObject.Find("01 - Menu").GetComponent<Main>().ItemBuild();
    }

    public void OnClose()
    {
        InventoryMan.RemoveList_Reset();

        showHideMan.HideImmediate();

        // 선택된 모드 해제
        PlayerData.instance.itemRemoveMode = false;

        // 삭제버튼도 다시 꺼주고.
        RemoveObj.SetActiveRecursively(false);

        UICursor.Clear();

        // 텍스트도 수정해주고.
        UpdateRemoveButton();

        PlayerData.instance.itemEditMode = false;
        InventoryMan.m_bInvenMode = false;
    }

    void CloseInventory()
    {
        // Starts the hide, resets state through OnClose, then deactivates the whole window.
        showHideMan.HideWindow();
        OnClose();

        this.gameObject.SetActiveRecursively(false);
    }

    public void CheckInventory()
    {
		CloseInventory ();
    }

    // 인벤토리 페이지 추가.
    public void AddPageOpen()
    {
        Debug.Log("InventoryMan.inventory.m_iPageNum=" + InventoryMan.inventory.m_iPageNum);

        // Page cap: at 20 or more pages, a warning replaces the purchase prompt.
        int _inventoryMaxPageCount = 20;
        if (InventoryMan.inventory.m_iPageNum >= _inventoryMaxPageCount)
        {
            if (m_confirm == null)
            {
                m_confirm = UnityEngine.GameObject.Find("04 - SubUI").transform.FindChild("00 - Confirm").GetComponent<Confirm>();
            }

            m_confirm._target = this.transform;
            // The dialog sends the named methods Confirm_YesForDisable and Confirm_NoForClose back
            // to this transform, and both only hide it.
            m_confirm.Set("NETWORKWAIT_title", "InventoryMaxWarningDesc", "Confirm_YesForDisable", "Confirm_NoForClose");

            m_confirm.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_kConfirm.SetActive(true);
        }
    }

    public void Confirm_YesForDisable()
    {
        m_confirm.gameObject.SetActiveRecursively(false);
    }

    public void Confirm_NoForClose()
    {
        m_confirm.gameObject.SetActiveRecursively(false);
    }

    // 구매.
    public void AddPageConfirm()
    {
        // 2013 / 11/ 12 For China. ( Network CheckItemCount )
        if (PlayerData.instance.cash < 10)
        {
            // With less than 10 cash nothing is sent and the prompt stays open.
            return;
        }
        else
        {
            Singleton<MDNetwork>.Instance.WebRequestStoryBuyInventoryPack(StoreItemID.InventoryPack);
            //  취소버튼 다시 보이게 할려면 이거 필요할듯.
            AddPageClose();
        }
    }

    public void AddPageClose()
    {
        m_kConfirm.SetActive(false);
    }

    public void StoreInventoryBuy_ReturnNotEnough()
    {
        // The 10 cash is taken when the purchase returns and saved to the network under
        // RS_SUMMON_MINUS, or locally otherwise; the page count is then raised and the inventory
        // rebuilt.
        PlayerData.instance.cash -= 10;

        if (GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_Cash_NET(ERubySource.RS_SUMMON_MINUS, 10);
        }
        else
        {
            PlayerData.instance.Cash_Save();
        }
        CashManager.instance.Rebuild();

        InventoryMan.inventory.m_iPageNum++;
        InventoryMan.Rebuild();

        m_kConfirm.SetActive(false);
    }


    /// <summary>
    /// Confirm_Yes and CloseOrBack_SendMessage both close the whole window.
    /// </summary>
    public void Confirm_Yes()
    {
        CloseInventory();
    }
    
    public void Confirm_No()
    {
        confirmPage.gameObject.SetActiveRecursively(false);
    }

    public void CloseOrBack_SendMessage()
    {
        CloseInventory();
    }

    public GameObject GetGameobject()
    {
        return this.gameObject;
    }

}
