/*
 * Runs a gift inbox panel: it copies the player's pending server gifts, pages them through a fixed
 * row of slots and, when the player accepts one, sends an accept request and shows a wait overlay.
 * When the server's answer arrives through a network callback, the reward is applied to PlayerData
 * according to the gift's kind, the gift is removed from both gift lists by its index, and the
 * panel is flagged for a rebuild. Character gifts build a fresh character, update achievement
 * counters, and place it in a free party position if one is allowed, or in the roster otherwise.
 * The shared field selectGift ties the steps together: OnAcceptGift sets it before the request
 * goes out, and ReceiveReward reads it and clears it once the callback confirms. Throughout,
 * GameMain.instance.bNetworkPlayerData decides whether each change is saved through network calls
 * or saved locally.
 */
using System;

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Overrides Awake, OnOpen, Rebuild and OnClose from BaseManager. GetGameobject returns the panel's
/// own GameObject, and CloseOrBack_SendMessage just closes the panel.
/// </summary>
public class ServerGiftPage : BaseManager, IpanelDepthManager
{
    public override void Awake()
    {
        // The base setup runs before the network callbacks are attached.
        base.Awake();
        // This callback carries the server's verdict on an accept request and is the only path
        // that clears the wait state. The other three deliver the results of the talisman and
        // support count requests made in ReceiveReward.
        MDNetwork.Instance.AcceptSeverGift_LoadPass += new MDNetwork.Callback_AcceptSeverGift_Load(this.CallBack_AcceptServerGift);
        MDNetwork.Instance.bigtalismanCount_Add += new MDNetwork.Callback_bigtalismanCount_Add(this.bigtalismanCount_Add);
        MDNetwork.Instance.KnightSupportCount_Add += new MDNetwork.Callback_KnightSupportCount_Add(this.KnightSupportCount_Add);
        MDNetwork.Instance.HeroSupportCount_Add += new MDNetwork.Callback_HeroSupportCount_Add(this.HeroSupportCount_Add);
    }

    public void OnDestroy()
    {
        // Removing a freshly built delegate works because delegates compare equal by target and
        // method. Without these removals the network singleton would keep calling into a destroyed
        // page.
        MDNetwork.Instance.AcceptSeverGift_LoadPass -= new MDNetwork.Callback_AcceptSeverGift_Load(this.CallBack_AcceptServerGift);
        MDNetwork.Instance.bigtalismanCount_Add -= new MDNetwork.Callback_bigtalismanCount_Add(this.bigtalismanCount_Add);
        MDNetwork.Instance.KnightSupportCount_Add -= new MDNetwork.Callback_KnightSupportCount_Add(this.KnightSupportCount_Add);
        MDNetwork.Instance.HeroSupportCount_Add -= new MDNetwork.Callback_HeroSupportCount_Add(this.HeroSupportCount_Add);
    }

    public override void OnOpen()
    {
        // The mode flag stays true while the panel is open and is cleared in OnClose.
        PlayerData.instance.ServerGiftmode = true;
        // Each opening starts with no selection, page zero and the request gate open, so a
        // leftover state from an earlier session cannot block or misroute a new accept.
        this.selectGift = null;
        this.firsttime_rebuild = true;
        this.currentIndex = 0;
        this.ready_sendRequest = true;
        this.ready_reciveData = false;
        // Page zero is the first page, so there is nothing above it to scroll to.
        this.UpButton.SetActiveRecursively(false);
        // GiftList is a separate list built from PlayerData's list, and paging reads only from it.
        // ReceiveReward removes an accepted gift from both lists by its index field so the two
        // stay matched.
        this.GiftList = new List<ServerGift>(PlayerData.instance.ServerGiftList);
        this.Wait_Obj.SetActiveRecursively(false);
        // The base open runs only after all the page state above has been reset.
        base.OnOpen();
    }

    public void WebRequest_AcceptSeverGift(ServerGift _serverGiftData)
    {
        // Only one accept request can be in flight at a time. The gate closes here and reopens in
        // CallBack_AcceptServerGift, so a repeated tap while waiting sends nothing.
        if (this.ready_sendRequest)
        {
            this.ready_sendRequest = false;
            // The enum fields are sent as ints next to the gift's index and amount, and the server
            // checks them against its own record of that gift.
            MDNetwork.Instance.WebRequestAcceptServerGifts(_serverGiftData.index, (int)_serverGiftData.why_ID, (int)_serverGiftData.what_ID, (int)_serverGiftData.itemID, (int)_serverGiftData.itemStar, (int)_serverGiftData.charID, (int)_serverGiftData.rarity, _serverGiftData.Amount);
        }
    }

    /// <summary>
    /// _NotCheat is true when the server's record of the gift matches the local one.
    /// </summary>
    public void CallBack_AcceptServerGift(bool _NotCheat)
    {
        // The gate reopens and the overlay hides whatever the result, so a rejected gift leaves
        // the panel usable, with the gift still listed and selectGift still set.
        this.ready_sendRequest = true;
        this.Wait_Obj.SetActiveRecursively(false);
        if (_NotCheat)
        {
            // This applies the gift held in selectGift, which OnAcceptGift set before sending the
            // request.
            this.ReceiveReward();
        }
        else
        {
            // On a mismatch only a log line is written, and no reward or removal happens.
            Debug.Log("Sever And Local GiftData Not Same");
        }
    }

    /// <summary>
    /// Chooses a branch by what_ID and applies Amount to the matching PlayerData value, then
    /// removes the gift from both lists, clears selectGift, updates the main icon notice and sets
    /// bRebuild. When selectGift is null, nothing happens at all. A what_ID that matches no branch
    /// still gets the removal step.
    /// </summary>
    public void ReceiveReward()
    {
        if (this.selectGift != null)
        {
            if (this.selectGift.what_ID == What_ServerGift.Key)
            {
                // In network mode the key count is not changed here: a request to add keys is sent
                // instead. In local mode the count is added, saved, and KeyManager is flagged to
                // redraw with its animation.
                if (GameMain.instance.bNetworkPlayerData)
                {
                    MDNetwork.Instance.WebRequestAddKey(this.selectGift.Amount);
                }
                else
                {
                    PlayerData.instance.key += this.selectGift.Amount;
                    PlayerData.instance.Key_Save();
                    KeyManager.instance.bRebuild = true;
                    KeyManager.instance.bRebuildAnim = true;
                }
            }
            else if (this.selectGift.what_ID == What_ServerGift.Gold)
            {
                // The local gold value is raised in both modes. The network save also receives a
                // source tag and the amount, while the local save writes the new total.
                PlayerData.instance.gold += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SEVERGIFT_PLUS, this.selectGift.Amount);
                }
                else
                {
                    PlayerData.instance.Gold_Save();
                }
                GoldManager.instance.Rebuild();
            }
            else if (this.selectGift.what_ID == What_ServerGift.Ruby)
            {
                // Rubies follow the same pattern as gold, applied to the cash field with its own
                // source tag and redraw.
                PlayerData.instance.cash += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_Cash_NET(ERubySource.RS_SERVERGIFT_PLUS, this.selectGift.Amount);
                }
                else
                {
                    PlayerData.instance.Cash_Save();
                }
                CashManager.instance.Rebuild();
            }
            else if (this.selectGift.what_ID == What_ServerGift.Essence)
            {
                // Essence follows the same pattern as well, but its network save takes only the
                // amount.
                PlayerData.instance.current_Essence += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_Essence_NET(this.selectGift.Amount);
                }
                else
                {
                    PlayerData.instance.Save_Essence();
                }
                EssenceManager.instance.Rebuild();
            }
            else if (this.selectGift.what_ID == What_ServerGift.TreasureMapLv1)
            {
                // Each of the five treasure map levels adds to its own counter, but all five share
                // one save call in each mode.
                PlayerData.instance.lev1_treasuremap += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_TreasureMap_NET();
                }
                else
                {
                    PlayerData.instance.Save_TreasureMap();
                }
            }
            else if (this.selectGift.what_ID == What_ServerGift.TreasureMapLv2)
            {
                PlayerData.instance.lev2_treasuremap += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_TreasureMap_NET();
                }
                else
                {
                    PlayerData.instance.Save_TreasureMap();
                }
            }
            else if (this.selectGift.what_ID == What_ServerGift.TreasureMapLv3)
            {
                PlayerData.instance.lev3_treasuremap += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_TreasureMap_NET();
                }
                else
                {
                    PlayerData.instance.Save_TreasureMap();
                }
            }
            else if (this.selectGift.what_ID == What_ServerGift.TreasureMapLv4)
            {
                PlayerData.instance.lev4_treasuremap += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_TreasureMap_NET();
                }
                else
                {
                    PlayerData.instance.Save_TreasureMap();
                }
            }
            else if (this.selectGift.what_ID == What_ServerGift.TreasureMapLv5)
            {
                PlayerData.instance.lev5_treasuremap += this.selectGift.Amount;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_TreasureMap_NET();
                }
                else
                {
                    PlayerData.instance.Save_TreasureMap();
                }
            }
            else if (this.selectGift.what_ID == What_ServerGift.Item)
            {
                // Amount becomes a count of separate entries: for example, Amount 3 pushes three
                // ItemUI objects of that item and star onto the reward stack, followed by a single
                // save.
                for (int i = 0; i < this.selectGift.Amount; i++)
                {
                    ItemUI itemUI = new ItemUI(this.selectGift.itemID, -1);
                    itemUI.Set_Star(this.selectGift.itemStar);
                    PlayerData.instance.Stack_rewardItem.item.Add(itemUI);
                }
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_StackRewardItem_NET();
                }
                else
                {
                    PlayerData.instance.Stack_rewardItem.Save();
                }
            }
            else if (this.selectGift.what_ID == What_ServerGift.Charactor)
            {
                // A character gift ignores Amount and always yields exactly one character.
                this.RewardChar(this.selectGift.charID, this.selectGift.rarity);
            }
            else if (this.selectGift.what_ID == What_ServerGift.Exam_BigTalisman)
            {
                // The talisman and both support counts are not changed here. The matching *_Add
                // callback adds the amount once the server replies.
                MDNetwork.Instance.WebRequestBigtalismanCountADD(this.selectGift.Amount);
            }
            else if (this.selectGift.what_ID == What_ServerGift.KnightSupport)
            {
                MDNetwork.Instance.WebRequestKnightSupportCountADD(this.selectGift.Amount);
            }
            else if (this.selectGift.what_ID == What_ServerGift.HeroSupport)
            {
                MDNetwork.Instance.WebRequestHeroSupportCountADD(this.selectGift.Amount);
            }
            // A match is found by the gift's index field, and only the first match is removed. The
            // break matters because RemoveAt shifts the later entries down.
            for (int j = 0; j < PlayerData.instance.ServerGiftList.Count; j++)
            {
                if (PlayerData.instance.ServerGiftList[j].index == this.selectGift.index)
                {
                    PlayerData.instance.ServerGiftList.RemoveAt(j);
                    break;
                }
            }
            // The same removal keeps GiftList in step with PlayerData's list.
            for (int k = 0; k < this.GiftList.Count; k++)
            {
                if (this.GiftList[k].index == this.selectGift.index)
                {
                    this.GiftList.RemoveAt(k);
                    break;
                }
            }
            this.selectGift = null;
            // The notice on the main gift icon is driven by the PlayerData list, not by the page's
            // copy.
            if (PlayerData.instance.ServerGiftList.Count > 0)
            {
                this.serverGift_Button.OnNotice(true);
            }
            else
            {
                this.serverGift_Button.OnNotice(false);
            }
            // Instead of redrawing straight away, the method sets the rebuild flag.
            this.bRebuild = true;
        }
    }

    /// <summary>
    /// Moves back one page. Slot i shows GiftList entry currentIndex * Slots.Count + i: with 4
    /// slots, page 1 shows entries 4 through 7.
    /// </summary>
    public void OnUp()
    {
        this.currentIndex--;
        // The up arrow is hidden only on page zero.
        if (this.currentIndex == 0)
        {
            this.UpButton.SetActiveRecursively(false);
        }
        else
        {
            this.UpButton.SetActiveRecursively(true);
        }
        for (int i = 0; i < this.Slots.Count; i++)
        {
            int num = this.currentIndex * this.Slots.Count + i;
            // Slots past the end of the list are given null and false, which empties them.
            if (this.GiftList.Count > num)
            {
                this.Slots[i].Set(this.GiftList[num], true);
            }
            else
            {
                this.Slots[i].Set(null, false);
            }
        }
        this.bRebuild = true;
        // A later page must exist after stepping back, so the down arrow is always shown.
        this.DownButton.SetActiveRecursively(true);
    }

    /// <summary>
    /// Moves forward one page. If the new page would start past the end of the list, the step is
    /// undone and the current page is redrawn with the down arrow hidden.
    /// </summary>
    public void OnDown()
    {
        this.currentIndex++;
        this.UpButton.SetActiveRecursively(true);
        // The new page is used only if its first entry exists. For example, with 4 slots and 6
        // gifts, moving to page 1 checks 6 > 4, which passes, so entries 4 and 5 are shown.
        if (this.GiftList.Count > this.currentIndex * this.Slots.Count)
        {
            for (int i = 0; i < this.Slots.Count; i++)
            {
                int num = this.currentIndex * this.Slots.Count + i;
                if (this.GiftList.Count > num)
                {
                    this.Slots[i].Set(this.GiftList[num], true);
                }
                else
                {
                    // Any empty slot means this is the last page, so the down arrow goes. In the
                    // 6-gift example, slots 2 and 3 are empty.
                    this.DownButton.SetActiveRecursively(false);
                    this.Slots[i].Set(null, false);
                }
            }
            // num2 is the end of this page, exclusive. With 8 gifts and 4 slots on page 1, num2 is
            // 8, so the down arrow hides even though every slot is filled.
            int num2 = this.currentIndex * this.Slots.Count + this.Slots.Count;
            if (this.GiftList.Count == num2)
            {
                this.DownButton.SetActiveRecursively(false);
            }
            this.bRebuild = true;
        }
        else
        {
            // This reached page was empty: for example, with 8 gifts and 4 slots, stepping to page
            // 2 tests 8 > 8, which fails, so currentIndex returns to 1.
            this.currentIndex--;
            if (this.currentIndex == 0)
            {
                this.UpButton.SetActiveRecursively(false);
            }
            else
            {
                this.UpButton.SetActiveRecursively(true);
            }
            for (int j = 0; j < this.Slots.Count; j++)
            {
                int num3 = this.currentIndex * this.Slots.Count + j;
                if (this.GiftList.Count > num3)
                {
                    this.Slots[j].Set(this.GiftList[num3], true);
                }
                else
                {
                    this.Slots[j].Set(null, false);
                }
            }
            this.bRebuild = true;
            this.DownButton.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Covers three cases. An empty list after the first build only shows the empty notice and
    /// close object. An empty list on the first build also blanks and rebuilds every slot. A
    /// non-empty list hides the notice and fills the current page. In all three cases the close
    /// object is shown again, undoing the hide done in Wait.
    /// </summary>
    public override void Rebuild()
    {
        if (this.GiftList.Count <= 0 && !this.firsttime_rebuild)
        {
            this.None_Obj.SetActiveRecursively(true);
            this.Close_Obj.SetActiveRecursively(true);
        }
        else if (this.GiftList.Count <= 0)
        {
            this.None_Obj.SetActiveRecursively(true);
            for (int i = 0; i < this.Slots.Count; i++)
            {
                this.Slots[i].Set(null, false);
                this.Slots[i].Rebuild();
            }
            this.Close_Obj.SetActiveRecursively(true);
        }
        else
        {
            this.None_Obj.SetActiveRecursively(false);
            for (int j = 0; j < this.Slots.Count; j++)
            {
                // The page start is computed the same way as in OnUp and OnDown, so a rebuild
                // keeps the page the player scrolled to.
                int num = this.currentIndex * this.Slots.Count + j;
                if (this.GiftList.Count > num)
                {
                    this.Slots[j].Set(this.GiftList[num], true);
                }
                else
                {
                    this.Slots[j].Set(null, false);
                }
                // Each slot is rebuilt after Set so it draws the values just given.
                this.Slots[j].Rebuild();
            }
            this.Close_Obj.SetActiveRecursively(true);
        }
    }

    public void OnAcceptGift(ServerGift _serverGiftData)
    {
        // selectGift must be set before the request goes out, because ReceiveReward reads it when
        // the callback arrives.
        this.selectGift = _serverGiftData;
        // Wait runs before the request, so the overlay is already showing when the reply comes
        // back.
        this.Wait();
        this.WebRequest_AcceptSeverGift(_serverGiftData);
    }

    /// <summary>
    /// Shows the wait overlay and redraws the current page with false as the second argument for
    /// every slot, including the filled ones. It also hides the close object until Rebuild shows it
    /// again.
    /// </summary>
    public void Wait()
    {
        // This flag is set here and cleared in OnClose.
        this.ready_reciveData = true;
        this.Wait_Obj.SetActiveRecursively(true);
        this.None_Obj.SetActiveRecursively(false);
        for (int i = 0; i < this.Slots.Count; i++)
        {
            int num = this.currentIndex * this.Slots.Count + i;
            if (this.GiftList.Count > num)
            {
                this.Slots[i].Set(this.GiftList[num], false);
            }
            else
            {
                this.Slots[i].Set(null, false);
            }
            this.Slots[i].Rebuild();
        }
        this.Close_Obj.SetActiveRecursively(false);
    }

    /// <summary>
    /// Builds a provisional character with index -1, level 1, base stats of 10 and standard traits,
    /// and names it at random by gender. It then updates achievements and hands it to
    /// Check_LeftReadySlot. This provisional object is not stored itself: Store_ReadySlot or
    /// Store_HaveSlot copies its values into a new character that takes the next WholeUnitIdx.
    /// </summary>
    public void RewardChar(EUnitID UnitID, Rarity _rarity)
    {
        EUnitID unitID = UnitID;
        CharactorUI charactorUI = new CharactorUI(-1, unitID, _rarity, 1, 0f, false, -1);
        charactorUI.VITAL = 10f;
        charactorUI.ATK = 10f;
        charactorUI.DEF = 10f;
        // addPoint rises by 5 per rarity step, from Common at 0 to Legendary at 25. Any rarity not
        // listed keeps 0.
        int num = 0;
        if (_rarity == Rarity.Common)
        {
            num = 0;
        }
        else if (_rarity == Rarity.Veteran)
        {
            num = 5;
        }
        else if (_rarity == Rarity.Elite)
        {
            num = 10;
        }
        else if (_rarity == Rarity.Ace)
        {
            num = 15;
        }
        else if (_rarity == Rarity.Hero)
        {
            num = 20;
        }
        else if (_rarity == Rarity.Legendary)
        {
            num = 25;
        }
        charactorUI.addPoint = num;
        charactorUI.diligence = Diligence.Standard;
        charactorUI.intelligence = Intelligence.Standard;
        charactorUI.physical = Physical.Standard;
        charactorUI.courages = Courage.Standard;
        // The unit ID is cast to UnitID for the gender lookup. Random.Range with ints excludes the
        // upper bound, so male indices run from 1 to 175 and female from 1 to 280. A gender that
        // is neither leaves the name fields as the constructor set them.
        if (PlayerData.instance.unitpackDB.GetUnitGender((global::UnitID)charactorUI.unitID) == UnitGender.Male)
        {
            charactorUI.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 176), UnitGender.Male);
            charactorUI.Name = CharactorUI.Find_Name(charactorUI.nameidx, UnitGender.Male);
        }
        else if (PlayerData.instance.unitpackDB.GetUnitGender((global::UnitID)charactorUI.unitID) == UnitGender.Female)
        {
            charactorUI.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 281), UnitGender.Female);
            charactorUI.Name = CharactorUI.Find_Name(charactorUI.nameidx, UnitGender.Female);
        }
        // Achievements are updated first, then placement creates the stored character.
        this.Check_Achivement(charactorUI);
        this.Check_LeftReadySlot(charactorUI);
    }

    /// <summary>
    /// Bumps fixed slots of Achivement_value and, after each bump, saves locally or over the
    /// network and then calls Check_One_Achivement for that achievement. Slot 13 rises for every
    /// character, 15 only for Hero and 16 only for Legendary, and slot 17 grows by the character's
    /// lev.
    /// </summary>
    private void Check_Achivement(CharactorUI _selectChar)
    {
        PlayerData.instance.Achivement_value[13]++;
        if (!GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.Warlord);
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_Warlord_NET();
        }
        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.Warlord);
        if (_selectChar.rarity == Rarity.Hero)
        {
            PlayerData.instance.Achivement_value[15]++;
            if (!GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.EliteKnightage);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_EliteKnightage_NET();
            }
            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.EliteKnightage);
        }
        else if (_selectChar.rarity == Rarity.Legendary)
        {
            PlayerData.instance.Achivement_value[16]++;
            if (!GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.UniqueKnightage);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_UniqueKnightage_NET();
            }
            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.UniqueKnightage);
        }
        PlayerData.instance.Achivement_value[17] += _selectChar.lev;
        if (!GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.ExpertKnitage);
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_ExpertKnitage_NET();
        }
        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.ExpertKnitage);
        // Each of the nine listed unit IDs marks its own Diversity sub-index, from 0 to 8. Any
        // other unit ID marks nothing.
        if (_selectChar.unitID == EUnitID.C_SWORDSMAN)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 0);
        }
        else if (_selectChar.unitID == EUnitID.C_ARCHER)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 1);
        }
        else if (_selectChar.unitID == EUnitID.C_MAGE)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 2);
        }
        else if (_selectChar.unitID == EUnitID.C_DEFENDER)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 3);
        }
        else if (_selectChar.unitID == EUnitID.C_KNIGHT)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 4);
        }
        else if (_selectChar.unitID == EUnitID.C_ELEMENTALIST)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 5);
        }
        else if (_selectChar.unitID == EUnitID.C_SPEARMAN)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 6);
        }
        else if (_selectChar.unitID == EUnitID.C_GOLIATH)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 7);
        }
        else if (_selectChar.unitID == EUnitID.C_ROGUE)
        {
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 8);
        }
        // When the check returns true, sub-index 9 is marked ready, its reward window is shown,
        // and Diversity is saved in the current mode.
        if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.Diversity))
        {
            PlayerData.instance.SetAchivement_ReadyReward(AchivementID.Diversity, 9);
            PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.Diversity, 9);
            if (!GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.Diversity);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_Diversity_NET();
            }
        }
    }

    /// <summary>
    /// Ready slot indices 0 to 24 form five parties of five. The method finds the lowest index that
    /// no ready character holds, then picks a party through nested checks. It returns true and sets
    /// partyidx and addpartyname only when the chosen party's PartySlotLock entry is true.
    /// </summary>
    public bool Can_UseReadySlot()
    {
        int num = -1;
        // Every character is scanned for each candidate index, and a match needs GetCharactorUI to
        // succeed, the idx to equal i, and isreadyslot to be set.
        for (int i = 0; i < 25; i++)
        {
            bool flag = false;
            CharactorUI charactorUI = null;
            for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
            {
                if (PlayerData.instance.GetCharactorUI(j, ref charactorUI) && i == charactorUI.idx && charactorUI.isreadyslot)
                {
                    flag = true;
                }
            }
            if (!flag)
            {
                num = i;
                break;
            }
        }
        // When all 25 indices are held, readyslotCount is used instead. A value of 25 or more then
        // fails the first check below, and the method returns false.
        if (num == -1)
        {
            num = PlayerData.instance.readyslotCount;
        }
        // These fields are reset first, so a false result always leaves partyidx at -1 and the
        // name empty.
        this.partyidx = -1;
        this.addpartyname = string.Empty;
        // Normally the party that holds num is chosen: num 7 with every PartyslotStat at 0 passes
        // the checks down to 10, fails num < 5, and lands on party 1. A nonzero PartyslotStat[k]
        // moves the choice up to party k + 1, and a nonzero entry 4 returns false.
        if (num < 25 && PlayerData.instance.PartyslotStat[4] == 0)
        {
            if (num < 20 && PlayerData.instance.PartyslotStat[3] == 0)
            {
                if (num < 15 && PlayerData.instance.PartyslotStat[2] == 0)
                {
                    if (num < 10 && PlayerData.instance.PartyslotStat[1] == 0)
                    {
                        if (num < 5 && PlayerData.instance.PartyslotStat[0] == 0)
                        {
                            if (num >= 0 && PlayerData.instance.PartySlotLock[0])
                            {
                                this.partyidx = 0;
                                this.addpartyname = PlayerData.instance.party_name[0];
                                return true;
                            }
                        }
                        else if (PlayerData.instance.PartySlotLock[1])
                        {
                            this.partyidx = 1;
                            this.addpartyname = PlayerData.instance.party_name[1];
                            return true;
                        }
                    }
                    else if (PlayerData.instance.PartySlotLock[2])
                    {
                        this.partyidx = 2;
                        this.addpartyname = PlayerData.instance.party_name[2];
                        return true;
                    }
                }
                else if (PlayerData.instance.PartySlotLock[3])
                {
                    this.partyidx = 3;
                    this.addpartyname = PlayerData.instance.party_name[3];
                    return true;
                }
            }
            else if (PlayerData.instance.PartySlotLock[4])
            {
                this.partyidx = 4;
                this.addpartyname = PlayerData.instance.party_name[4];
                return true;
            }
        }
        return false;
    }

    public void Check_LeftReadySlot(CharactorUI _selectChar)
    {
        // Can_UseReadySlot must run first, because it sets the partyidx that both the loop below
        // and Store_ReadySlot read.
        if (this.Can_UseReadySlot())
        {
            // This searches the chosen party's five slots, partyidx * 5 to partyidx * 5 + 4, for
            // the first one no ready character holds. If none is free, the character goes to the
            // roster.
            for (int i = this.partyidx * 5; i < 5 + this.partyidx * 5; i++)
            {
                bool flag = true;
                CharactorUI charactorUI = null;
                for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
                {
                    if (PlayerData.instance.GetCharactorUI(j, ref charactorUI) && charactorUI.isreadyslot && charactorUI.idx == i)
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    this.Store_ReadySlot(_selectChar, i);
                    return;
                }
            }
            this.Store_HaveSlot(_selectChar);
        }
        else
        {
            this.Store_HaveSlot(_selectChar);
        }
    }

    /// <summary>
    /// Creates the stored character as a ready one at slot _index, with the next WholeUnitIdx, and
    /// copies over the name, name index, stats, traits, addPoint and added stats. Skills and
    /// default items are set before the inventory pass, so that the default items can be compared
    /// against the held ones.
    /// </summary>
    public void Store_ReadySlot(CharactorUI _selectChar, int _index)
    {
        PlayerData.instance.SalaryCheck = false;
        int wholeIdx = PlayerData.instance.WholeUnitIdx;
        EUnitID unitID = _selectChar.unitID;
        Rarity rarity = _selectChar.rarity;
        int lev = _selectChar.lev;
        float exp = _selectChar.exp;
        int index = _index;
        CharactorUI charactorUI = new CharactorUI(wholeIdx, unitID, rarity, lev, exp, true, index);
        string name = _selectChar.Name;
        charactorUI.Name = name;
        string nameidx = _selectChar.nameidx;
        charactorUI.nameidx = nameidx;
        float vital = _selectChar.VITAL;
        float atk = _selectChar.ATK;
        float def = _selectChar.DEF;
        Diligence diligence = _selectChar.diligence;
        Intelligence intelligence = _selectChar.intelligence;
        Physical physical = _selectChar.physical;
        Courage courages = _selectChar.courages;
        charactorUI.Set_Stat(vital, atk, def, diligence, intelligence, physical, courages);
        charactorUI.addPoint = _selectChar.addPoint;
        float vital2 = _selectChar.VITAL_ADD;
        float atk2 = _selectChar.ATK_ADD;
        float def2 = _selectChar.DEF_ADD;
        float exam_ratio_ADD = _selectChar.Exam_ratio_ADD;
        charactorUI.Set_ADDStat(vital2, atk2, def2, exam_ratio_ADD);
        charactorUI.Set_Skill();
        charactorUI.Set_DefaultItem();
        for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; i++)
        {
            // Each held item that Can_Check_Item accepts for this character is moved from
            // Have_inventory to the reward stack. It is kept back only if the character's own
            // inventory already has the same itemID at a strictly higher star, so an equal star
            // still moves.
            if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], charactorUI))
            {
                bool flag = false;
                for (int j = 0; j < charactorUI.heroinven.item.Count; j++)
                {
                    if (charactorUI.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID && (int)charactorUI.heroinven.item[j].star > (int)PlayerData.instance.Have_inventory.item[i].star)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    PlayerData.instance.Stack_rewardItem.item.Add(PlayerData.instance.Have_inventory.item[i]);
                    PlayerData.instance.Have_inventory.item.RemoveAt(i);
                    // Stepping i back after RemoveAt keeps the item that slid into position i from
                    // being skipped. The re-sort and both saves run once for every item that
                    // moves.
                    i--;
                    PlayerData.instance.ReSortHaveInventory();
                    if (GameMain.instance.bNetworkPlayerData)
                    {
                        PlayerData.instance.Save_StackRewardItem_NET();
                        PlayerData.instance.Save_HaveInventory_NET();
                    }
                    else
                    {
                        PlayerData.instance.Stack_rewardItem.Save();
                        PlayerData.instance.Have_inventory.Save();
                    }
                }
            }
        }
        // Apply_Inventory runs only after the whole inventory pass is finished.
        charactorUI.Apply_Inventory();
        this.resultpage.gameObject.SetActiveRecursively(true);
        // The result page receives the party index and name that Can_UseReadySlot chose.
        this.resultpage.Set_ready(charactorUI, this.partyidx, this.addpartyname);
        // The character is stored under the current WholeUnitIdx, and the index is raised only
        // afterwards, so the next character gets the following number.
        PlayerData.instance.AddCharactorUI(charactorUI.WholeIdx, charactorUI);
        PlayerData.instance.WholeUnitIdx++;
        PlayerData.instance.readyslotCount++;
        // The ready slot save and the unit or campaign save are two separate calls, and both run
        // in each mode.
        if (GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_ReadySlot_NET();
        }
        else
        {
            PlayerData.instance.Save_ReadySlot();
        }
        if (GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.AddUnit_NET();
        }
        else
        {
            PlayerData.instance.SaveCampaignData();
        }
    }

    /// <summary>
    /// Mirrors Store_ReadySlot, but with the ready flag false and the slot set to haveslotCount,
    /// which then rises by one. Here the character is stored and the counters are raised before the
    /// result page is shown.
    /// </summary>
    public void Store_HaveSlot(CharactorUI _selectChar)
    {
        PlayerData.instance.SalaryCheck = false;
        int wholeIdx = PlayerData.instance.WholeUnitIdx;
        EUnitID unitID = _selectChar.unitID;
        Rarity rarity = _selectChar.rarity;
        int lev = _selectChar.lev;
        float exp = _selectChar.exp;
        int haveslotCount = PlayerData.instance.haveslotCount;
        CharactorUI charactorUI = new CharactorUI(wholeIdx, unitID, rarity, lev, exp, false, haveslotCount);
        string name = _selectChar.Name;
        charactorUI.Name = name;
        string nameidx = _selectChar.nameidx;
        charactorUI.nameidx = nameidx;
        float vital = _selectChar.VITAL;
        float atk = _selectChar.ATK;
        float def = _selectChar.DEF;
        Diligence diligence = _selectChar.diligence;
        Intelligence intelligence = _selectChar.intelligence;
        Physical physical = _selectChar.physical;
        Courage courages = _selectChar.courages;
        charactorUI.Set_Stat(vital, atk, def, diligence, intelligence, physical, courages);
        charactorUI.addPoint = _selectChar.addPoint;
        float vital2 = _selectChar.VITAL_ADD;
        float atk2 = _selectChar.ATK_ADD;
        float def2 = _selectChar.DEF_ADD;
        float exam_ratio_ADD = _selectChar.Exam_ratio_ADD;
        charactorUI.Set_ADDStat(vital2, atk2, def2, exam_ratio_ADD);
        charactorUI.Set_Skill();
        charactorUI.Set_DefaultItem();
        for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; i++)
        {
            if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], charactorUI))
            {
                bool flag = false;
                for (int j = 0; j < charactorUI.heroinven.item.Count; j++)
                {
                    // The same star test applies as in Store_ReadySlot: an item is kept back only
                    // when the character already has a strictly higher star of it.
                    if (charactorUI.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID && (int)charactorUI.heroinven.item[j].star > (int)PlayerData.instance.Have_inventory.item[i].star)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    PlayerData.instance.Stack_rewardItem.item.Add(PlayerData.instance.Have_inventory.item[i]);
                    PlayerData.instance.Have_inventory.item.RemoveAt(i);
                    i--;
                    PlayerData.instance.ReSortHaveInventory();
                    if (GameMain.instance.bNetworkPlayerData)
                    {
                        PlayerData.instance.Save_StackRewardItem_NET();
                        PlayerData.instance.Save_HaveInventory_NET();
                    }
                    else
                    {
                        PlayerData.instance.Stack_rewardItem.Save();
                        PlayerData.instance.Have_inventory.Save();
                    }
                }
            }
        }
        charactorUI.Apply_Inventory();
        PlayerData.instance.AddCharactorUI(charactorUI.WholeIdx, charactorUI);
        PlayerData.instance.WholeUnitIdx++;
        PlayerData.instance.haveslotCount++;
        this.resultpage.gameObject.SetActiveRecursively(true);
        // The result page gets only the character, with no party details.
        this.resultpage.Set_have(charactorUI);
        if (GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_HaveSlot_NET();
        }
        else
        {
            PlayerData.instance.Save_HaveSlot();
        }
        if (GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.AddUnit_NET();
        }
        else
        {
            PlayerData.instance.SaveCampaignData();
        }
    }

    /// <summary>
    /// This network callback is where the talisman count actually changes, using the amount the
    /// server sends back.
    /// </summary>
    public void bigtalismanCount_Add(int _amount)
    {
        PlayerData.instance.bigtalismanCount += _amount;
    }

    /// <summary>
    /// The knight support count changes only here, when the server's reply arrives.
    /// </summary>
    public void KnightSupportCount_Add(int _amount)
    {
        PlayerData.instance.KnightSupportCount += _amount;
    }

    /// <summary>
    /// The hero support count changes only here, when the server's reply arrives.
    /// </summary>
    public void HeroSupportCount_Add(int _amount)
    {
        PlayerData.instance.HeroSupportCount += _amount;
    }

    public override void OnClose()
    {
        // Clears the mode flag set in OnOpen and the flag set in Wait, then runs the base close
        // and deactivates the whole panel object.
        PlayerData.instance.ServerGiftmode = false;
        this.ready_reciveData = false;
        base.OnClose();
        base.gameObject.SetActiveRecursively(false);
    }

    public void CloseOrBack_SendMessage()
    {
        // Closing or going back runs the same path as OnClose.
        this.OnClose();
    }

    public GameObject GetGameobject()
    {
        return base.gameObject;
    }

    /// <summary>
    /// Zero-based page number; the page's first entry is currentIndex * Slots.Count.
    /// </summary>
    public int currentIndex;

    /// <summary>
    /// Shown after a character gift is placed, in its ready or roster form.
    /// </summary>
    public AddUnitResult resultpage;

    public GameObject UpButton;

    public GameObject DownButton;

    /// <summary>
    /// The wait overlay, shown by Wait and hidden when the accept callback arrives or on open.
    /// </summary>
    public GameObject Wait_Obj;

    /// <summary>
    /// The notice shown when GiftList is empty.
    /// </summary>
    public GameObject None_Obj;

    /// <summary>
    /// Hidden by Wait and shown again by every Rebuild case.
    /// </summary>
    public GameObject Close_Obj;

    /// <summary>
    /// Set by Wait and cleared in OnClose.
    /// </summary>
    private bool ready_reciveData;

    /// <summary>
    /// The gift waiting for server confirmation, or null. It is cleared only after a confirmed
    /// reward.
    /// </summary>
    public ServerGift selectGift;

    public MainIconGift serverGift_Button;

    /// <summary>
    /// The page's own copy of the gifts, filled in OnOpen and shrunk by ReceiveReward.
    /// </summary>
    public List<ServerGift> GiftList = new List<ServerGift>();

    /// <summary>
    /// The number of slots sets the page size used by every paging calculation.
    /// </summary>
    public List<ServerGiftSlot> Slots = new List<ServerGiftSlot>();

    /// <summary>
    /// True when a new accept request may be sent, false while one is waiting for the callback.
    /// </summary>
    private bool ready_sendRequest = true;

    /// <summary>
    /// Set true in OnOpen; while true, an empty list also blanks and rebuilds the slots.
    /// </summary>
    private bool firsttime_rebuild = true;

    /// <summary>
    /// Party chosen by Can_UseReadySlot, 0 to 4, or -1 when none is chosen.
    /// </summary>
    private int partyidx = -1;

    /// <summary>
    /// Name of the chosen party, passed to the result page.
    /// </summary>
    private string addpartyname = string.Empty;
}
