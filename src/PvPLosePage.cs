/*
 * Handles the PvP defeat screen. Set_Reward shows the gold reward, replaces broken party equipment
 * and then starts a five-second auto close. OnOk is reached by the button, back input or that
 * timer; it grants the gold, resets the win streak, counts the Challenger achievement and asks the
 * server whether the last enemy can be invited. The answer arrives through CheckCanInvite, which
 * is subscribed to MDNetwork's CheckCanInvite_LoadPass only in league play, and either opens the
 * invite page or loads the battle-end scene on the way to the main scene. If no answer comes
 * within Wait_Time, Update invokes that delegate with false.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class PvPLosePage : MonoBehaviour, IpanelDepthManager
{

    public BattleEndInvite InvitePage;
    public int reward;
    public UILabel reward_gold;

    /// <summary>
    /// Counts down from AutoCloseTime once Set_Reward finishes. Update calls OnOk when it reaches
    /// zero, unless a close was already chosen.
    /// </summary>
    private float DeltaCloseTime;
    private float AutoCloseTime = 5.0f;     //5초.

    private List<CharactorUI> PlayerParty = new List<CharactorUI>();
    /// <summary>
    /// Makes OnOk grant the reward only once per Set_Reward.
    /// </summary>
    private bool selectClose = false;
    private string InviteName = string.Empty;


    // Battle Search Fail
    public float Wait_Time = 2.0f;
    private float delta_tick = 0;
    /// <summary>
    /// True from WebRequest until CheckCanInvite handles a reply. It blocks a second request and
    /// causes duplicate replies to be ignored.
    /// </summary>
    private bool wait_respone = false;

    public void Set_Reward(int _reward_gold)
    {
        InviteName = string.Empty;

        if (PlayerData.instance.bLeague)
        {
            // Outside league play nothing is subscribed here, so the invite reply and timeout
            // reach this page only in league mode.
            Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass += CheckCanInvite;
        }

        selectClose = false;
        reward = _reward_gold;
        Rebuild();

        //장비 차감
        PlayerData.instance.GetPlayerParty(ref PlayerParty);

        // GetPlayerParty fills the list passed by ref, and each hero's equipment is then checked
        // for broken pieces.
        for (int i = 0; i < PlayerParty.Count; ++i)
        {
            for (int j = 0; j < PlayerParty[i].heroinven.item.Count; ++j)
            {
                // IDs above 2000 are skipped, and base items with zero star are never replaced.
                if ((int)PlayerParty[i].heroinven.item[j].itemID > 2000) continue;         //검이나 방어구는 제외
                if (PlayerParty[i].heroinven.item[j].isbaseitem && PlayerParty[i].heroinven.item[j].star == 0) continue;    //Base 아이템은 보호됨
                // Durability at or below 0 marks the piece as broken.
                if (PlayerParty[i].heroinven.item[j].durability <= 0.0f)
                {
                    Debug.Log(PlayerParty[i].unitID.ToString() + " Item Broken!! - " + PlayerParty[i].heroinven.item[j].ToString());
                    //대체 아이템 있으면 착용해줌
                    ItemID item_id = PlayerParty[i].heroinven.item[j].itemID;
                    // Hero-specific IDs from h_sword to h_twinjavelin are mapped to the inventory
                    // ID by dropping the first two characters of the enum name, so h_sword becomes
                    // sword. Enum.Parse throws if no such name exists.
                    if (item_id >= ItemID.h_sword && item_id <= ItemID.h_twinjavelin) //인벤에 있는거면 Inven아이디로 치환 
                    {
                        string temp_str = item_id.ToString();
                        temp_str = temp_str.Substring(2, temp_str.Length - 2);
                        item_id = (ItemID)(int)Enum.Parse(typeof(ItemID), temp_str);
                    }
                    // Fallback piece with star Base and durability 10. It is used only if the
                    // inventory has no match and the ID counts as a base item.
                    ItemUI base_item = new ItemUI(item_id, -1);
                    base_item.durability = 10.0f;
                    base_item.star = ItemStar.Base;
                    base_item.isbaseitem = ItemUI.Check_BaseItem(item_id);

                    bool isHave = false;
                    //인벤토리 검색
                    for (int k = 0; k < PlayerData.instance.Have_inventory.item.Count; ++k)
                    {
                        ItemUI new_item = new ItemUI(PlayerData.instance.Have_inventory.item[k].itemID, -1);
                        new_item.durability = PlayerData.instance.Have_inventory.item[k].durability;
                        new_item.star = PlayerData.instance.Have_inventory.item[k].star;
                        new_item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[k].itemID);

                        // On the first inventory entry with the same ID, the scan below picks the
                        // best copy of that ID.
                        if (new_item.itemID == item_id)
                        {
                            isHave = true;

                            //별먹은 애를 대체해버림
                            bool star_rep_inven = false;
                            int change_item_index = k;
                            // An entry with the same ID replaces the current pick if it has a
                            // higher star, or the same star and higher durability compared as
                            // ints. For example, durabilities 7.9 and 7.2 at equal star both
                            // truncate to 7, so the earlier pick stays.
                            for (int l = 0; l < PlayerData.instance.Have_inventory.item.Count; ++l)
                            {
                                if (PlayerData.instance.Have_inventory.item[l].itemID == new_item.itemID)
                                {
                                    if (PlayerData.instance.Have_inventory.item[l].star > new_item.star)
                                    {
                                        star_rep_inven = true;
                                        new_item = new ItemUI(PlayerData.instance.Have_inventory.item[l].itemID, -1);
                                        new_item.durability = PlayerData.instance.Have_inventory.item[l].durability;
                                        new_item.star = PlayerData.instance.Have_inventory.item[l].star;
                                        new_item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[l].itemID);
                                        change_item_index = l;
                                    }
                                    else if (PlayerData.instance.Have_inventory.item[l].star == new_item.star &&
                                             (int)PlayerData.instance.Have_inventory.item[l].durability > (int)new_item.durability) //내구도가 더 높은애로 교체시켜줌
                                    {
                                        star_rep_inven = true;
                                        new_item = new ItemUI(PlayerData.instance.Have_inventory.item[l].itemID, -1);
                                        new_item.durability = PlayerData.instance.Have_inventory.item[l].durability;
                                        new_item.star = PlayerData.instance.Have_inventory.item[l].star;
                                        new_item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[l].itemID);
                                        change_item_index = l;
                                    }
                                }
                            }

                            // The inventory is saved after the chosen item is moved out of it.
                            
                            new_item.idx = (int)ItemDB.Get_ItemCategory(new_item.itemID) - 1;
                            // Before equipping, idx is set to the item category minus one.
                            Debug.Log("Add Item - " + new_item.ToString());
                            PlayerParty[i].heroinven.item.Add(new_item);    //착용
                            PlayerData.instance.Have_inventory.item.RemoveAt(change_item_index);    //인벤에서 삭제
                            PlayerData.instance.ReSortHaveInventory();
                            if (GameMain.instance.bNetworkPlayerData)
                                PlayerData.instance.Save_HaveInventory_NET();
                            else
                                PlayerData.instance.Save_Have_inventory();
                            // Only the first matching entry leads to a replacement, because the
                            // loop breaks here.
                            break;
                        }
                    }
                    if (!isHave) //인벤토리에 없으면 base로 채워줌.
                    {
                        // With no inventory copy, a piece that is not a base item is only removed,
                        // with nothing equipped in its place.
                        if (base_item.isbaseitem)
                        {
                            base_item.star = ItemStar.Base;
                            base_item.durability = 10.0f;
                            base_item.idx = (int)ItemDB.Get_ItemCategory(base_item.itemID) - 1;
                            Debug.Log("Add Item - " + base_item.ToString());
                            PlayerParty[i].heroinven.item.Add(base_item);
                        }
                    }

                    Debug.Log("Remove Item - " + PlayerParty[i].heroinven.item[j].ToString());
                    // Removing at j shifts the next item into slot j, so j is stepped back
                    // and the item right after a broken one is checked too.
                    PlayerParty[i].heroinven.item.RemoveAt(j);  //기존꺼 파괴
                    --j;
                }
            }

            // Apply_Inventory runs once per hero, after that hero's list has been edited.
            PlayerParty[i].Apply_Inventory();
        }

        // The auto-close timer starts only after all replacements and saves above are done.
        DeltaCloseTime = AutoCloseTime;
    }

    public void Update()
    {
        if (DeltaCloseTime > 0.0f && !selectClose)
        {
            DeltaCloseTime -= Time.deltaTime;
            if (DeltaCloseTime <= 0.0f)
                OnOk();
        }

        //Timer Delay 체크
        if (wait_respone && delta_tick > 0)
        {
            delta_tick -= Time.deltaTime;
            if (delta_tick <= 0)
            {
                if (Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass != null)
                    Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass(false);
            }
        }
    }

    public void Rebuild()
    {
        reward_gold.text = "+" + reward.ToString();
    }

    public void OnOk()
    {
        if (selectClose)
            return;

        selectClose = true;

        // The reward also adds to today's extra gold tally. Networked play saves through
        // Save_Gold_NET with the PvP loss source; otherwise the gold is saved locally.
        PlayerData.instance.gold += reward;
        PlayerData.instance.today_etc_addgold += reward;

        if (GameMain.instance.bNetworkPlayerData)
            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_PVPLOSS_PLUS, reward);
        else
            PlayerData.instance.Gold_Save();
        // A loss resets the consecutive win count and adds one to the Challenger achievement.
        PlayerData.instance.straight_win_Count = 0;
        PlayerData.instance.Str_Win_Save();
        PlayerData.instance.Achivement_value[(int)AchivementID.Challenger]++;

        if (!GameMain.instance.bNetworkPlayerData)
            PlayerData.instance.Save_One_Achivement(AchivementID.Challenger);
        else
            PlayerData.instance.Save_Achvmnt_Challenger_NET();

        PlayerData.instance.bCheckAchivement = false;

        // The enemy name is kept in InviteName so CheckCanInvite can pass it to the invite page.
        InviteName = PlayerData.instance._currentEnemyName;
        WebRequest(InviteName);
    }

    public void WebRequest(string _Name)
    {
        // Only one invite check runs at a time, and delta_tick starts the timeout that Update
        // watches.
        if (!wait_respone)
        {
            wait_respone = true;
            delta_tick = Wait_Time;
            Singleton<MDNetwork>.Instance.WebRequestCanInvite(_Name);
        }
    }

    public void CheckCanInvite(bool _canInvite)
    {
        if (wait_respone) //같이 정답지 나와야지 enemy object 두번생성시 문제 안생김  ex) 네트워크 끊겼을때 넘어오므로
        {
            wait_respone = false;
            // Unsubscribing here means each Set_Reward subscription handles exactly one reply.
            Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass -= CheckCanInvite;
            if (_canInvite)
            {
                InvitePage.gameObject.SetActiveRecursively(true);
                InvitePage.OnOpen();
                InvitePage.Set(InviteName);
                this.gameObject.SetActiveRecursively(false);
            }
            else
            {
                // invite 못함 
                // 결산창 다시 부를 필요 없고, tower로 나갈순 없지.. 두군데 다 가기위해 짬때리에서 loadingbattleend 호출후 결산창을 다시 부름.
                
                // 다음 스테이지 세팅 
                PlayerData.instance.TargetScene = SceneID.MainScene; 
                // The main scene is set as the target before the LoadingBattleEnd scene loads.
                SceneChangeManager.instance.SceneChange(SceneID.LoadingBattleEnd);
                GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";
                this.gameObject.SetActiveRecursively(false);
            }
        }
    }
    /// <summary>
    /// Back or close input acts as OK, and repeats are ignored through selectClose.
    /// </summary>
    public void CloseOrBack_SendMessage()
    {
        OnOk();
    }
    public GameObject GetGameobject() { return gameObject; }
}
