/*
 * Drives the victory panel shown after a won battle. It takes the battle rewards from the caller
 * or rolls them at random, adds them to the shared PlayerData singleton, saves each change locally
 * or through the network layer according to GameMain.instance.bNetworkPlayerData, and then shows
 * them. A caller first invokes one of the two Set_Reward overloads, or Set_ChallengeMode(true) for
 * challenge battles. Both overloads repair broken party equipment, credit gold, essence, treasure
 * maps and items, choose whether a retry button appears, and call Rebuild to fill the widgets. The
 * panel closes through Retry, through OnOk, or through the countdown in Update, which calls OnOk
 * after AutoCloseTime seconds unless a button has already set selectClose. OnOk does campaign,
 * achievement and bandit bookkeeping, then loads the main scene, opens the invite page or waits on
 * a server invite check, and finally stores any captured unit in a free ready slot or in the
 * owned-unit list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// <summary>
// 스테이지 클리어시 출력하는 승리 페이지입니다.
// </summary>
public class WinPage : MonoBehaviour, IpanelDepthManager
{
	/// <summary>
	/// Stage this victory belongs to. Only the first Set_Reward overload sets it from the stage id.
	/// Retry and OnOk compare it with PlayerData.currentStageidx to decide whether campaign
	/// progress advances.
	/// </summary>
	public StageID currentStageID = StageID.Start;
	
	/// <summary>
	/// Rewards granted by the latest Set_Reward call, cleared at the start of each call. Rebuild
	/// indexes reward_item_icon at the same positions, so that list must have at least as many
	/// entries as this one.
	/// </summary>
	public List<ItemUI> reward_item = new List<ItemUI>();
	public List<UISprite> reward_item_icon = new List<UISprite>();

	/// <summary>
	/// Invite page that OnOk or CheckCanInvite opens for the summoned friend or the league
	/// opponent.
	/// </summary>
	public BattleEndInvite InvitePage;
    
	//보상 골드
	public int reward;
	/// <summary>
	/// Shows reward as "+" followed by the amount, for example "+120".
	/// </summary>
	public UILabel reward_gold;

	//파워스킬 추가
	public UISprite reward_powerskill;

	//보상 특수재료
	public EssenseID reward_specialitem;
	public UISprite reward_specialitem_icon;
	public UILabel reward_specialitem_label;
	
	//보상 지도
	public MapID reward_map;
	public UISprite reward_map_icon;
	public UILabel reward_map_label;
	
	//보상 연승
	public int str_reward_gold;
	/// <summary>
	/// Rebuild shows this container only when str_reward_gold is above zero. day_reward and
	/// dayreward follow the same rule.
	/// </summary>
	public GameObject str_reward;
	public UILabel str_reward_val;
	
	public int dayreward;
	public GameObject day_reward;
	public UILabel day_reward_val;

	/// <summary>
	/// Seconds before Update closes the panel on its own by calling OnOk.
	/// </summary>
	private float AutoCloseTime = 5;
	/// <summary>
	/// Countdown that each Set_Reward restarts from AutoCloseTime and that Update decrements.
	/// </summary>
	private float DeltaCloseTime;

    /// <summary>
    /// Set when the player picks Retry or OnOk, so the countdown in Update cannot call OnOk a
    /// second time. Set_Reward and Set_ChallengeMode(true) reset it to false.
    /// </summary>
    private bool selectClose = false;
	
	/// <summary>
	/// Party cache that PlayerData.GetPlayerParty refills in each Set_Reward. The repair and
	/// experience loops change these units in place.
	/// </summary>
	private List<CharactorUI> PlayerParty = new List<CharactorUI>();
    /// <summary>
    /// Unit won in this battle, or null. A non-null value shows its avatar in Rebuild, changes
    /// which confirm button the first Set_Reward overload shows, and makes OnOk store the unit in a
    /// slot.
    /// </summary>
    private CharactorUI m_kCaptureUnit = null;

    /// <summary>
    /// Power-skill reward. When it is set, the first Set_Reward overload skips the item list and
    /// stacks only this item.
    /// </summary>
    private ItemUI m_kPSkill = null;

    /// <summary>
    /// Experience the first Set_Reward overload adds to each party member. Rebuild shows it as
    /// "+n".
    /// </summary>
    private int m_iXP = 0;

    /// <summary>
    /// Name handed to InvitePage. OnOk sets it to the summoned friend's name or to the league
    /// opponent's name.
    /// </summary>
    private string InviteName = string.Empty;
    /// <summary>
    /// Seconds left before the invite check times out. WebRequest loads it from Wait_Time and
    /// Update counts it down.
    /// </summary>
    private float delta_tick = 0.0f;
    public float Wait_Time = 2.0f;
    /// <summary>
    /// True from the moment WebRequest sends the invite check until CheckCanInvite handles an
    /// answer. It blocks repeated requests and makes CheckCanInvite ignore calls when no check is
    /// pending.
    /// </summary>
    private bool wait_respone = false;

	/// <summary>
	/// Each branch of Set_Reward that reaches the button choice turns on exactly one of these two
	/// objects. Confirm_Retry_Obj offers a retry and Confirm_Obj only confirms.
	/// </summary>
	public GameObject Confirm_Retry_Obj;
	public GameObject Confirm_Obj;
    public AddUnitResult resultpage;

    /// <summary>
    /// Party index and party name chosen by Can_UseReadySlot and read by Check_LeftReadySlot and
    /// Store_ReadySlot. partyidx is -1 when no party qualifies.
    /// </summary>
    private int partyidx;
    private string addpartyname = string.Empty;

    /// <summary>
    /// Level-up popup that the first Set_Reward overload opens when any party member gains a level.
    /// </summary>
    public LevelupUnit m_kLevelUp;

	/// <summary>
	/// Clears the power skill, the captured unit and the experience each time the panel is enabled.
	/// Only the first Set_Reward overload assigns these three. The second overload and Rebuild use
	/// whatever values remain, which are null and zero right after enabling.
	/// </summary>
	void OnEnable()
	{
        m_kCaptureUnit = null;
        m_kPSkill = null;
        m_iXP = 0;
	}
    
	/// <summary>
	/// Switches the panel between the challenge-mode layout and the normal reward layout. With true
	/// it also sends the challenge result to the server and registers a handler for the reply. With
	/// false it only restores the widgets, which is why both Set_Reward overloads call it first.
	/// </summary>
	public void Set_ChallengeMode(bool _isChallenge)
	{
		if (_isChallenge)
		{
			selectClose = false;
			
			Singleton<MDNetwork>.Instance.WebRequestSaveChallengeResult(PlayerData.instance.Playername, 0);	//도전모드 승리  결과

			// The reply handler is stored on the shared network singleton, and
			// CallbackSaveChallengeResult clears it again, so it handles one reply only.
			Singleton<MDNetwork>.Instance.CallbackSaveChallengeResult = CallbackSaveChallengeResult; // 도전모드 승리 결과를 팝업창에 활성화시키기 위해 네트워크 리턴함수를 함수포인터에 넣어준다


			// Hides the normal reward widgets so only the challenge message and the honor reward
			// stay visible. The else branch turns each of them back on.
			reward_powerskill.gameObject.SetActive(false);
			
			GameObject icon_Unit_obj = transform.Find("icon_unit").gameObject;
			icon_Unit_obj.SetActiveRecursively(false);

			GameObject xp_gain_obj = transform.Find("xp gain").gameObject;
			xp_gain_obj.SetActiveRecursively(false);

			transform.FindChild("gold").gameObject.SetActiveRecursively(false);
			transform.FindChild("MapList").gameObject.SetActiveRecursively(false);
			transform.FindChild("OkButton_retry").gameObject.SetActiveRecursively(false);
			transform.FindChild("str_gold").gameObject.SetActiveRecursively(false);
			transform.FindChild("itemList").gameObject.SetActiveRecursively(false);
			transform.FindChild("SpecailList").gameObject.SetActiveRecursively(false);
			transform.FindChild("day_reward").gameObject.SetActiveRecursively(false);
			
			// Children are looked up by name on every call. If one of these names does not exist
			// under this object, Find returns null and the gameObject access after it throws.
			UnityEngine.Transform VictoryMessage_transform = this.transform.FindChild("victoryMessageByChallengeMode");
			VictoryMessage_transform.gameObject.SetActiveRecursively(true);
			
			// 도전모드를 클리어처럼 보이게 하기 위해 텍스트를 바꿔준다.
			VictoryMessage_transform.FindChild("Label_Message").GetComponent<UILabel>().text = Localization.instance.Get("ChallengeMode_win_desc_ingame");
			
			// 도전모드 보상 이미지, 레이블 추가
			this.transform.FindChild("RewardHonor").gameObject.SetActiveRecursively(true);
		}
		else
		{
			reward_powerskill.gameObject.SetActive(true);
			
			GameObject icon_Unit_obj = transform.Find("icon_unit").gameObject;
			icon_Unit_obj.SetActiveRecursively(true);

			GameObject xp_gain_obj = transform.Find("xp gain").gameObject;
			xp_gain_obj.SetActiveRecursively(true);
			
			transform.FindChild("gold").gameObject.SetActiveRecursively(true);
			transform.FindChild("MapList").gameObject.SetActiveRecursively(true);
			transform.FindChild("OkButton_retry").gameObject.SetActiveRecursively(true);
			transform.FindChild("str_gold").gameObject.SetActiveRecursively(true);
			transform.FindChild("itemList").gameObject.SetActiveRecursively(true);
			transform.FindChild("SpecailList").gameObject.SetActiveRecursively(true);
			transform.FindChild("day_reward").gameObject.SetActiveRecursively(true);
			transform.FindChild("victoryMessageByChallengeMode").gameObject.SetActiveRecursively(false);
			this.transform.FindChild("RewardHonor").gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Handles the challenge-mode reply. It passes the reward count, win points, win count and best
	/// win count unchanged to the ChallengeMode panel under the "04 - SubUI" object, then requests
	/// an honor save of 10.
	/// </summary>
	public void CallbackSaveChallengeResult(int _rewardCount, int _winPoint, int _winCount, int _maxWinCount)
	{
		// ChallengeMode 값을 승리의 결과를 저장하고 출력시켜준다 스킬, 승리포인트, 승리회수, 승리 최고회수
		GameObject subUI = GameObject.Find("04 - SubUI");
		ChallengeMode tempChallengeMode = subUI.transform.FindChild("55 - ChallengeMode").GetComponent<ChallengeMode>();
		tempChallengeMode.Init(_rewardCount,_winPoint,_winCount,_maxWinCount);

		Singleton<HonorManager>.Instance.RequestHonorSave(10);

		// Unregisters itself, so later replies are not routed to this page.
		Singleton<MDNetwork>.Instance.CallbackSaveChallengeResult = null;
	}
	
	/// <summary>
	/// Grants the rewards of a stage victory from values the caller passes in. The fields are
	/// stored before Rebuild reads them. Party equipment is repaired and experience applied before
	/// the retry button is chosen. Items, essence, maps and gold are credited and saved last, and a
	/// level-up popup follows when anyone gained a level.
	/// </summary>
	public void Set_Reward(int _stageID, int _reward_gold, int str_reward_gold, List<int> itemsIDs, List<int> itemStars,int _reward_specialitem, ItemUI kPSkill, int dayreward, CharactorUI kUnit, int treasureMap, int iXp)
	{
        selectClose = false;
		Set_ChallengeMode(false);

        InviteName = string.Empty;
        // In league battles the page listens for the server's invite check. CheckCanInvite removes
        // the handler once it has handled a reply.
        if (PlayerData.instance.bLeague)
        {
            Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass += CheckCanInvite;
        }
        reward_item.Clear();

        SceneInGame ingame = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
        // With no in-game scene the method stops here, after the layout reset and the clearing of
        // reward_item, so no rewards are granted or shown.
        if (ingame == null)
        {
            return;
        }

        m_iXP = iXp;
        m_kPSkill = kPSkill;
        // Item rewards are built only when no power skill was given; with a power skill,
        // reward_item stays empty. Item i takes its star from itemStars[i], so itemStars needs at
        // least as many entries as itemsIDs.
        if (m_kPSkill == null)
        {
            for (int i = 0; i < itemsIDs.Count; ++i)
            {
                ItemUI _tmpItem = new ItemUI((ItemID)itemsIDs[i], -1);
                _tmpItem.Set_Star((ItemStar)itemStars[i]);
                reward_item.Add(_tmpItem);
            }
        }

        // The caller's ints are cast to enums without range checks. The essence and map blocks
        // below act only on values strictly between None and Max_Count.
        currentStageID = (StageID)_stageID;
        reward = _reward_gold;

        this.str_reward_gold = str_reward_gold;
        this.dayreward = dayreward;
		reward_specialitem = (EssenseID)_reward_specialitem;
        reward_map = (MapID)treasureMap;
        m_kCaptureUnit = kUnit;

        // Rebuild runs once every display field is set. The inventory changes below come after it,
        // and it does not read them.
        Rebuild();

        // Units whose level rose in the experience step. They are handed to m_kLevelUp at the end.
        List<CharactorUI> _newLevCharactorUI = new List<CharactorUI>();

		// 선수 리스트를 캐싱해 둔다
        PlayerData.instance.GetPlayerParty(ref PlayerParty);

        // For each party member, broken equipment is replaced first and experience is added after.
        for (int i = 0; i < PlayerParty.Count; ++i)
        {
            for (int j = 0; j < PlayerParty[i].heroinven.item.Count; ++j)
            {
                // 2000번 이후의 아이템은 내구도가 없으므로 체크하지 않는다.
                if (  (int) PlayerParty[i].heroinven.item[j].itemID > 2000  )
                { continue;  }

                // Only non-base items, or base items with a star, are checked. A plain base item
                // at Base star is never replaced here.
                if (!PlayerParty[i].heroinven.item[j].isbaseitem || PlayerParty[i].heroinven.item[j].star != ItemStar.Base)
                {
                    // A broken item is swapped for the best matching copy in Have_inventory. If
                    // there is none and the id is a base item, a fresh base copy is used instead.
                    // In both cases the broken item itself is removed.
                    if (PlayerParty[i].heroinven.item[j].durability <= 0)
                    {
                        Debug.Log(PlayerParty[i].unitID.ToString() + " Item Broken!! - " + PlayerParty[i].heroinven.item[j].ToString());
                        ItemID _itemid = PlayerParty[i].heroinven.item[j].itemID;

                        //블러드 스톤 특수처리
                        // 블러드 아이템은 아이템창에 있는 원 템으로 교환 시켜 준다.
                        if (_itemid >= ItemID.h_sword && _itemid <= ItemID.h_twinjavelin)
                        {
                            // A blood item maps back to its plain item by dropping the first two
                            // characters of its enum name, so "h_sword" becomes "sword".
                            // Enum.Parse throws if no member has the shortened name.
                            string temp = _itemid.ToString();
                            temp = temp.Substring(2, temp.Length - 2);
                            _itemid = (ItemID)Enum.Parse(typeof(ItemID), temp);
                        }

                        // Fresh replacement, used only when Have_inventory holds no item with the
                        // same id. It starts at Base star with durability 10.
                        ItemUI _transferItem = new ItemUI(_itemid, -1);
                        _transferItem.durability = 10.0f;
                        _transferItem.star = ItemStar.Base;
                        _transferItem.isbaseitem = ItemUI.Check_BaseItem(_itemid);

                        //분해 배경템이 2개의 슬롯에 장착되어 있는 경우 처리

                        bool bIsSameItem = false;
                        // Scans the spare inventory for the first entry whose id matches the
                        // broken item. Only a match triggers a replacement, and the loop breaks
                        // after it, so at most one item moves per broken item.
                        for (int Have_item_index = 0; Have_item_index < PlayerData.instance.Have_inventory.item.Count; ++Have_item_index)
                        {
                            ItemUI _item = new ItemUI(PlayerData.instance.Have_inventory.item[Have_item_index].itemID, -1);
                            _item.durability = PlayerData.instance.Have_inventory.item[Have_item_index].durability;
                            _item.star = PlayerData.instance.Have_inventory.item[Have_item_index].star;
                            _item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[Have_item_index].itemID);

                            if (_item.itemID == _itemid)
                            {
                                bIsSameItem = true;
								
								bool bresort = false;
								int removeIndex = Have_item_index;
								// Among all entries with the same id, picks the one with the
								// highest star and breaks ties by the larger durability truncated
								// to an int. Example: a Base entry with durability 3 at index 2
								// and a Star1 entry with durability 1 at index 5 give removeIndex
								// 5, because the higher star wins whatever the durability.
								for(int haveindex = 0; haveindex < PlayerData.instance.Have_inventory.item.Count; haveindex++)
								{
									if(PlayerData.instance.Have_inventory.item[haveindex].itemID == _item.itemID)
									{
										if(PlayerData.instance.Have_inventory.item[haveindex].star > _item.star)
										{
											bresort = true;
											_item = new ItemUI(PlayerData.instance.Have_inventory.item[haveindex].itemID, -1);
					                        _item.durability = PlayerData.instance.Have_inventory.item[haveindex].durability;
					                        _item.star = PlayerData.instance.Have_inventory.item[haveindex].star;
					                        _item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[haveindex].itemID);
											removeIndex = haveindex;
										}
										else if(PlayerData.instance.Have_inventory.item[haveindex].star == _item.star && (int)PlayerData.instance.Have_inventory.item[haveindex].durability > (int)_item.durability)
										{
											bresort = true;
											_item = new ItemUI(PlayerData.instance.Have_inventory.item[haveindex].itemID, -1);
					                        _item.durability = PlayerData.instance.Have_inventory.item[haveindex].durability;
					                        _item.star = PlayerData.instance.Have_inventory.item[haveindex].star;
					                        _item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[haveindex].itemID);
											removeIndex = haveindex;
										}
									}
								}
								
                                // The equipment slot index is the item's category minus one.
                                _item.idx = (int)ItemDB.Get_ItemCategory(_item.itemID) - 1;
                                Debug.Log("Add Item - " + _item.ToString());
                                PlayerParty[i].heroinven.item.Add(_item);
                                // removeIndex points at the chosen entry, which can be a different
                                // index from the entry that first matched.
                                PlayerData.instance.Have_inventory.item.RemoveAt(removeIndex);
                                // The inventory is re-sorted after the removal and before it is
                                // saved.
                                PlayerData.instance.ReSortHaveInventory();

                                if (GameMain.instance.bNetworkPlayerData)
                                {
                                    PlayerData.instance.Save_HaveInventory_NET();
                                }
                                else
                                {
                                    PlayerData.instance.Save_Have_inventory();
                                    }
                                break;
                            }
                        }

                        // Reached when no spare copy exists. A non-base item then gets no
                        // replacement, and the broken item is still removed below.
                        if (bIsSameItem == false && _transferItem.isbaseitem == true)
                        {
                            _transferItem.star = ItemStar.Base;
                            _transferItem.durability = 10.0f;
                            _transferItem.idx = (int)ItemDB.Get_ItemCategory(_transferItem.itemID) - 1;

                            Debug.Log("Add Item - " + _transferItem.ToString());
                            PlayerParty[i].heroinven.item.Add(_transferItem);
                        }

                        Debug.Log("Remove Item - " + PlayerParty[i].heroinven.item[j].ToString());
                        // Removing at j shifts later items down, so j is decremented to visit the
                        // same index again. Replacements appended at the end are visited later by
                        // this loop.
                        PlayerParty[i].heroinven.item.RemoveAt(j);
                        --j;
                    }
                }
            }

				// 레벨업 유무 체크
	            int _lev = PlayerParty[i].lev;
	            
	            // The level is recomputed from total experience. Progress within the level,
	            // current_exp, is measured from CalcMaxEXP of the level below, and current_exp_Max
	            // is the span between that value and CalcMaxEXP of the new level.
	            PlayerParty[i].exp += m_iXP;
				PlayerParty[i].lev = CharactorUI.CalcLevel((int) PlayerParty[i].exp);
				PlayerParty[i].exp_Max = CharactorUI.CalcMaxEXP(PlayerParty[i].lev);
                PlayerParty[i].current_exp = PlayerParty[i].exp - CharactorUI.CalcMaxEXP(PlayerParty[i].lev - 1);
                PlayerParty[i].current_exp_Max = CharactorUI.CalcMaxEXP(PlayerParty[i].lev) - CharactorUI.CalcMaxEXP(PlayerParty[i].lev - 1);

                //만약 레벨이 올랐으면, 선수의 레벨을 증가시키고, addPoint에 저장.
                if (PlayerParty[i].lev > _lev)
                {
                    // Each level gained adds one point. A unit going from level 3 to level 5 gets
                    // 2 more addPoint and is listed once for the popup.
                    PlayerParty[i].addPoint += (PlayerParty[i].lev - _lev);

                    _newLevCharactorUI.Add(PlayerParty[i]);
                }

            //슬롯 xp 적용
            PlayerParty[i].m_iSkillXp += m_iXP;
            // Apply_Inventory is called once per unit, after its equipment and its experience have
            // both changed.
            PlayerParty[i].Apply_Inventory();
        }

        // Restarts the auto-close countdown now that the rewards are set.
        DeltaCloseTime = AutoCloseTime;

		// Chooses the buttons. When an already cleared stage is replayed outside defend and league
		// modes, retry is offered if the player holds at least lastkeyCost keys and no unit was
		// captured; otherwise only confirm is shown. In every other case the retry object is shown
		// only when a unit with a nonzero unitID was captured.
		if(!PlayerData.instance.bDefend && !PlayerData.instance.bLeague && currentStageID <= (StageID)PlayerData.instance.currentStageidx)
		{
			int keyCost = PlayerData.instance.lastkeyCost;
			if(PlayerData.instance.key >= keyCost)
			{
				bool m_bFirstWin = false;
				if(m_kCaptureUnit != null && m_kCaptureUnit.unitID != 0)
				{
					m_bFirstWin = true;
				}
				
				Confirm_Retry_Obj.SetActiveRecursively(!m_bFirstWin);
				Confirm_Obj.SetActiveRecursively(m_bFirstWin);
			}
			else
			{
				Confirm_Retry_Obj.SetActiveRecursively(false);
				Confirm_Obj.SetActiveRecursively(true);
			}
		}
		else
		{
			bool m_bFirstWin = false;
			if(m_kCaptureUnit != null && m_kCaptureUnit.unitID != 0)
			{
				m_bFirstWin = true;
			}
		
			Confirm_Retry_Obj.SetActiveRecursively(m_bFirstWin);
			Confirm_Obj.SetActiveRecursively(!m_bFirstWin);
		}

        if (m_kPSkill != null)
        {
            // The power skill, or each reward item, is appended to Stack_rewardItem and saved. In
            // the item loop the save runs once per item.
            PlayerData.instance.Stack_rewardItem.item.Add(m_kPSkill);
            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_StackRewardItem_NET();
            }
            else
            {
                PlayerData.instance.Save_Stack_rewardItem();
            }
        }
        else
        {
            for (int i = 0; i < reward_item.Count; ++i)
            {
                // A new ItemUI is built from the id and star, so the stacked item is a separate
                // object from the displayed reward_item entry.
                ItemUI _item = new ItemUI(reward_item[i].itemID, -1);
                _item.Set_Star(reward_item[i].star);
                PlayerData.instance.Stack_rewardItem.item.Add(_item);
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_StackRewardItem_NET();
                }
                else
                {
                    PlayerData.instance.Save_Stack_rewardItem();
                }
            }
        }

		//보상 특수재료 획득
		if (reward_specialitem > EssenseID.None && reward_specialitem < EssenseID.Max_Count)
		{
			// Each XP_n value adds n to current_Essence and to the same achievement counter, then
			// saves the EssenceAddictive achievement and clears bCheckAchivement. An id inside the
			// range but not in this list leaves EssenceCost at 0, and the essence save below still
			// runs, with 0.
			int EssenceCost = 0;
			if (reward_specialitem == EssenseID.XP_50)
			{
				EssenceCost = 50;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 50;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
				
			}
			else if (reward_specialitem == EssenseID.XP_100)
			{
				EssenceCost = 100;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 100;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_200)
			{
				EssenceCost = 200;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 200;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_300)
			{
				EssenceCost = 300;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 300;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_400)
			{
				EssenceCost = 400;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 400;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_500)
			{
				EssenceCost = 500;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 500;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_1000)
			{
				EssenceCost = 1000;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 1000;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			
			// The network save gets only the amount just added, for example 200 for XP_200. The
			// local save takes no amount.
			if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_Essence_NET(EssenceCost);
			else
				PlayerData.instance.Save_Essence();
		}

        // Each map level increments its own counter. MapID.None and values at or above Max_Count
        // grant nothing and skip the save.
        if (reward_map > MapID.None && reward_map < MapID.Max_Count)
        {
            if (reward_map == MapID.Level1_Map)
            {
                ++PlayerData.instance.lev1_treasuremap;
            }
            if (reward_map == MapID.Level2_Map)
            {
                ++PlayerData.instance.lev2_treasuremap;
            }
            if (reward_map == MapID.Level3_Map)
            {
                ++PlayerData.instance.lev3_treasuremap;
            }
            if (reward_map == MapID.Level4_Map)
            {
                ++PlayerData.instance.lev4_treasuremap;
            }
            if (reward_map == MapID.Level5_Map)
            {
                ++PlayerData.instance.lev5_treasuremap;
            }


            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_TreasureMap_NET();
            }
            else
            {
                PlayerData.instance.Save_TreasureMap();
            }
        }

        // The base reward and the win-streak gold are both added to the total and to today's
        // added-gold tally. The network save sends their sum with a source label, for example 120
        // + 30 = 150.
        PlayerData.instance.gold += reward;
		PlayerData.instance.gold += str_reward_gold;
		
        PlayerData.instance.today_etc_addgold += reward;
		PlayerData.instance.today_etc_addgold += str_reward_gold;
        // GoldManager.Rebuild is called right after the gold total changes.
        GoldManager.instance.Rebuild();

		if (GameMain.instance.bNetworkPlayerData)
		{
            // The source label is chosen in this order: league win, then dungeon, then stage.
            // League wins when both flags are set.
            if (PlayerData.instance.bLeague)
                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_PVPWIN_PLUS, reward + str_reward_gold);
            else if(PlayerData.instance.bDungeon)
                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_PLUS, reward + str_reward_gold);
            else
                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_STAGE_PLUS, reward + str_reward_gold);
		}
		else
		{
			PlayerData.instance.Gold_Save();
		}

        // The level-up popup is enabled before OnOpen and Set are called, and only when someone
        // gained a level.
        if (_newLevCharactorUI.Count > 0)
        {
            m_kLevelUp.gameObject.SetActiveRecursively(true);
            m_kLevelUp.OnOpen();
            m_kLevelUp.Set(_newLevCharactorUI);
        }
	}
	
	
	/// <summary>
	/// Rolls random rewards from the given probabilities instead of taking them from the caller,
	/// then grants them. Item, tier, star and map ratios are compared with uniform rolls in [0, 1]
	/// and used as cumulative thresholds. Equipment is repaired as in the other overload, but no
	/// experience or level is applied, and the retry button depends on keys, gold and the bandit
	/// event.
	/// </summary>
	public void Set_Reward(int _reward_gold, int str_reward_gold, float reward_item_ratio, 
		float reward_tier1_item_ratio, 
		float reward_tier2_item_ratio, 
		float reward_tier3_item_ratio, 
		float reward_star1_item_ratio, 
		float reward_star2_item_ratio, 
		float reward_star3_item_ratio, EssenseID _reward_specialitem, int dayreward
        ,float reward_treasuremap_ratio
        ,float reward_lev1_treasuremap_ratio
        ,float reward_lev2_treasuremap_ratio
        ,float reward_lev3_treasuremap_ratio
        ,float reward_lev4_treasuremap_ratio
        ,float reward_lev5_treasuremap_ratio)
	{
        selectClose = false;
		Set_ChallengeMode(false);

        if (PlayerData.instance.bLeague)
        {
            Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass += CheckCanInvite;
        }
        reward_item.Clear();

		reward = _reward_gold;
		
		this.str_reward_gold = str_reward_gold;

        // The day reward goes straight into cash. When it is positive, it is also reported to the
        // server as a win-streak ruby addition.
        PlayerData.instance.cash += dayreward;
		this.dayreward = dayreward;
        if (dayreward > 0)
        {
            Singleton<MDNetwork>.Instance.WebRequestADDCash(ERubySource.RS_WINSTREAK_PLUS, dayreward);
        }

        // Makes three item attempts. Each attempt needs two separate rolls at or below
        // reward_item_ratio, so with a ratio of 0.5 an attempt yields an item with probability
        // 0.25, and the page shows zero to three items.
        for (int i = 0; i < 3; ++i)
        {
            float _ratio = UnityEngine.Random.Range(0, 1.0f);
            if (_ratio <= reward_item_ratio)
            {
                float _ratio2 = UnityEngine.Random.Range(0, 1.0f);
                if (_ratio2 <= reward_item_ratio)
                {
                    // Tier and star use independent rolls. Tiers are chosen cumulatively: with
                    // tier ratios 0.6, 0.3 and 0.1, a roll of 0.75 is above 0.6 but not above 0.9,
                    // so tier 2 is used. A roll above the sum of all three gives no item.
                    float _tier = UnityEngine.Random.Range(0, 1.0f);
                    float _star = UnityEngine.Random.Range(0, 1.0f);
                    if (_tier <= reward_tier1_item_ratio)
                    {
                        List<ItemID> _tier1 = ItemDB.Get_tier1_Item();
                        // Random.Range with int bounds excludes the upper bound, so the index
                        // stays inside the tier list.
                        int _index = UnityEngine.Random.Range(0, _tier1.Count);

                        // Stars are chosen the same cumulative way: the first ratio gives Base,
                        // the second Star1 and the third Star2. A roll above their sum drops the
                        // item even though a tier was chosen.
                        if (_star <= reward_star1_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier1[_index], -1);
                            _item.Set_Star(ItemStar.Base);
                            reward_item.Add(_item);
                        }
                        else if (_star <= reward_star1_item_ratio + reward_star2_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier1[_index], -1);
                            _item.Set_Star(ItemStar.Star1);
                            reward_item.Add(_item);
                        }
                        else if (_star <= reward_star1_item_ratio + reward_star2_item_ratio + reward_star3_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier1[_index], -1);
                            _item.Set_Star(ItemStar.Star2);
                            reward_item.Add(_item);
                        }

                    }
                    else if (_tier <= reward_tier1_item_ratio + reward_tier2_item_ratio)
                    {
                        List<ItemID> _tier2 = ItemDB.Get_tier2_Item();
                        int _index = UnityEngine.Random.Range(0, _tier2.Count);

                        if (_star <= reward_star1_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier2[_index], -1);
                            _item.Set_Star(ItemStar.Base);
                            reward_item.Add(_item);
                        }
                        else if (_star <= reward_star1_item_ratio + reward_star2_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier2[_index], -1);
                            _item.Set_Star(ItemStar.Star1);
                            reward_item.Add(_item);
                        }
                        else if (_star <= reward_star1_item_ratio + reward_star2_item_ratio + reward_star3_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier2[_index], -1);
                            _item.Set_Star(ItemStar.Star2);
                            reward_item.Add(_item);
                        }
                    }
                    else if (_tier <= reward_tier1_item_ratio + reward_tier2_item_ratio + reward_tier3_item_ratio)
                    {
                        List<ItemID> _tier3 = ItemDB.Get_tier3_Item();
                        int _index = UnityEngine.Random.Range(0, _tier3.Count);

                        if (_star <= reward_star1_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier3[_index], -1);
                            _item.Set_Star(ItemStar.Base);
                            reward_item.Add(_item);
                        }
                        else if (_star <= reward_star1_item_ratio + reward_star2_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier3[_index], -1);
                            _item.Set_Star(ItemStar.Star1);
                            reward_item.Add(_item);
                        }
                        else if (_star <= reward_star1_item_ratio + reward_star2_item_ratio + reward_star3_item_ratio)
                        {
                            ItemUI _item = new ItemUI(_tier3[_index], -1);
                            _item.Set_Star(ItemStar.Star2);
                            reward_item.Add(_item);
                        }
                    }
                }
            }
        }

        // Reset first, so a failed roll leaves no map from an earlier call.
        reward_map = MapID.None;
        float _ratioTreasureMap = UnityEngine.Random.Range(0, 1.0f);
        // A map needs one roll at or under reward_treasuremap_ratio, then a level roll against
        // cumulative ratios. Example: level ratios 0.4, 0.3, 0.2, 0.1 and 0 with a roll of 0.65
        // give Level2_Map, because 0.65 is above 0.4 and not above 0.7.
        if (_ratioTreasureMap <= reward_treasuremap_ratio)
        {
            float _ratioTreasureMapLv = UnityEngine.Random.Range(0, 1.0f);
            if (_ratioTreasureMapLv <= reward_lev1_treasuremap_ratio)
            {
                reward_map = MapID.Level1_Map;
            }
            else if (_ratioTreasureMapLv <= reward_lev1_treasuremap_ratio + reward_lev2_treasuremap_ratio)
            {
                reward_map = MapID.Level2_Map;
            }
            else if (_ratioTreasureMapLv <= reward_lev1_treasuremap_ratio + reward_lev2_treasuremap_ratio + reward_lev3_treasuremap_ratio)
            {
                reward_map = MapID.Level3_Map;
            }
            else if (_ratioTreasureMapLv <= reward_lev1_treasuremap_ratio + reward_lev2_treasuremap_ratio + reward_lev3_treasuremap_ratio + reward_lev4_treasuremap_ratio)
            {
                reward_map = MapID.Level4_Map;
            }
            else if (_ratioTreasureMapLv <= reward_lev1_treasuremap_ratio + reward_lev2_treasuremap_ratio + reward_lev3_treasuremap_ratio + reward_lev4_treasuremap_ratio + reward_lev5_treasuremap_ratio)
            {
                reward_map = MapID.Level5_Map;
            }
        }

		// The essence reward is taken as given, not rolled.
		reward_specialitem = _reward_specialitem;

        // Rebuild here also reads m_iXP, m_kPSkill and m_kCaptureUnit, which this overload does
        // not assign.
        Rebuild();


		// 선수 리스트를 캐싱해 둔다
        PlayerData.instance.GetPlayerParty(ref PlayerParty);

        // Same broken-equipment replacement as in the other overload, with the same selection
        // rules.
        for (int i = 0; i < PlayerParty.Count; ++i)
        {
            for (int j = 0; j < PlayerParty[i].heroinven.item.Count; ++j)
            {
                // 2000번 이후의 아이템은 내구도가 없으므로 체크하지 않는다.
                if ((int)PlayerParty[i].heroinven.item[j].itemID > 2000)
                { continue; }

                if (!PlayerParty[i].heroinven.item[j].isbaseitem || PlayerParty[i].heroinven.item[j].star != ItemStar.Base)
                {
                    if (PlayerParty[i].heroinven.item[j].durability <= 0)
                    {
                        Debug.Log(PlayerParty[i].unitID.ToString() + " Item Broken!! - " + PlayerParty[i].heroinven.item[j].ToString());
                        ItemID _itemid = PlayerParty[i].heroinven.item[j].itemID;

                        //블러드 스톤 특수처리
                        // 블러드 아이템은 아이템창에 있는 원 템으로 교환 시켜 준다.
                        if (_itemid >= ItemID.h_sword && _itemid <= ItemID.h_twinjavelin)
                        {
                            string temp = _itemid.ToString();
                            temp = temp.Substring(2, temp.Length - 2);
                            _itemid = (ItemID)Enum.Parse(typeof(ItemID), temp);
                        }

                        ItemUI _transferItem = new ItemUI(_itemid, -1);
                        _transferItem.durability = 10.0f;
                        _transferItem.star = ItemStar.Base;
                        _transferItem.isbaseitem = ItemUI.Check_BaseItem(_itemid);

                        //분해 배경템이 2개의 슬롯에 장착되어 있는 경우 처리

                        bool bIsSameItem = false;
                        for (int Have_item_index = 0; Have_item_index < PlayerData.instance.Have_inventory.item.Count; ++Have_item_index)
                        {
                            ItemUI _item = new ItemUI(PlayerData.instance.Have_inventory.item[Have_item_index].itemID, -1);
                            _item.durability = PlayerData.instance.Have_inventory.item[Have_item_index].durability;
                            _item.star = PlayerData.instance.Have_inventory.item[Have_item_index].star;
                            _item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[Have_item_index].itemID);

                            if (_item.itemID == _itemid)
                            {
                                bIsSameItem = true;

								bool bresort = false;
								int removeIndex = Have_item_index;
								for(int haveindex = 0; haveindex < PlayerData.instance.Have_inventory.item.Count; haveindex++)
								{
									if(PlayerData.instance.Have_inventory.item[haveindex].itemID == _item.itemID)
									{
										if(PlayerData.instance.Have_inventory.item[haveindex].star > _item.star)
										{
											bresort = true;
											_item = new ItemUI(PlayerData.instance.Have_inventory.item[haveindex].itemID, -1);
					                        _item.durability = PlayerData.instance.Have_inventory.item[haveindex].durability;
					                        _item.star = PlayerData.instance.Have_inventory.item[haveindex].star;
					                        _item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[haveindex].itemID);
											removeIndex = haveindex;
										}
										else if(PlayerData.instance.Have_inventory.item[haveindex].star == _item.star && (int)PlayerData.instance.Have_inventory.item[haveindex].durability > (int)_item.durability)
										{
											bresort = true;
											_item = new ItemUI(PlayerData.instance.Have_inventory.item[haveindex].itemID, -1);
					                        _item.durability = PlayerData.instance.Have_inventory.item[haveindex].durability;
					                        _item.star = PlayerData.instance.Have_inventory.item[haveindex].star;
					                        _item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[haveindex].itemID);
											removeIndex = haveindex;
										}
									}
								}

                                _item.idx = (int)ItemDB.Get_ItemCategory(_item.itemID) - 1;

                                Debug.Log("Add Item - " + _item.ToString());
                                PlayerParty[i].heroinven.item.Add(_item);
                                PlayerData.instance.Have_inventory.item.RemoveAt(removeIndex);
                                PlayerData.instance.ReSortHaveInventory();

                                if (GameMain.instance.bNetworkPlayerData)
                                {
                                    PlayerData.instance.Save_HaveInventory_NET();
                                }
                                else
                                {
                                    PlayerData.instance.Save_Have_inventory();
                                }
                                break;
                            }
                        }

                        if (bIsSameItem == false && _transferItem.isbaseitem == true)
                        {
                            _transferItem.star = ItemStar.Base;
                            _transferItem.durability = 10.0f;
                            _transferItem.idx = (int)ItemDB.Get_ItemCategory(_transferItem.itemID) - 1;

                            Debug.Log("Add Item - " + _transferItem.ToString());
                            PlayerParty[i].heroinven.item.Add(_transferItem);
                        }

                        Debug.Log("Remove Item - " + PlayerParty[i].heroinven.item[j].ToString());
                        PlayerParty[i].heroinven.item.RemoveAt(j);
                        --j;
                    }
                }
            }

            // Called once per unit, after its equipment changes.
            PlayerParty[i].Apply_Inventory();


        }

        DeltaCloseTime = AutoCloseTime;

		// Retry is offered only outside league battles, when the bandit event is not running in
		// Dungeon_1, and when the player holds at least lastkeyCost keys and lastgoldCost gold.
		// Every other case shows only the confirm object.
		if(!PlayerData.instance.bLeague)
		{
			if(!PlayerData.instance.BanditOutbreak || PlayerData.instance.Dungeonidx != (int)DungeonID.Dungeon_1)
			{
				int keyCost = PlayerData.instance.lastkeyCost;
				int goldCost = PlayerData.instance.lastgoldCost;
				if(PlayerData.instance.key >= keyCost)
				{
					if(PlayerData.instance.gold >= goldCost)
					{
						UnityEngine.Debug.Log("***CAN RETRY");
						Confirm_Retry_Obj.SetActiveRecursively(true);
						Confirm_Obj.SetActiveRecursively(false);
					}
					else
					{
						UnityEngine.Debug.Log("***CANT RETRY(less gold)"+ goldCost);
						Confirm_Retry_Obj.SetActiveRecursively(false);
						Confirm_Obj.SetActiveRecursively(true);
					}
				}
				else
				{
					UnityEngine.Debug.Log("***CANT RETRY(less key)"+ keyCost);
					Confirm_Retry_Obj.SetActiveRecursively(false);
					Confirm_Obj.SetActiveRecursively(true);
				}
			}
			else
			{
				UnityEngine.Debug.Log("***CANT RETRY(bLeague or bandit)");
				Confirm_Retry_Obj.SetActiveRecursively(false);
				Confirm_Obj.SetActiveRecursively(true);
			}
		}
		else
		{
			UnityEngine.Debug.Log("***CANT RETRY(bLeague or bandit)");
			Confirm_Retry_Obj.SetActiveRecursively(false);
			Confirm_Obj.SetActiveRecursively(true);
		}
		
		// Each rolled item is copied into Stack_rewardItem, and a save follows each addition.
		for (int i = 0; i < reward_item.Count; ++i)
        {
            ItemUI _item = new ItemUI(reward_item[i].itemID, -1);
            _item.Set_Star(reward_item[i].star);
            PlayerData.instance.Stack_rewardItem.item.Add(_item);
            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_StackRewardItem_NET();
            }
            else
            {
                PlayerData.instance.Save_Stack_rewardItem();
            }
        }

		//보상 특수재료 획득
		if (reward_specialitem > EssenseID.None && reward_specialitem < EssenseID.Max_Count)
		{
			// Same essence rules as in the other overload.
			int EssenceCost = 0;
			if (reward_specialitem == EssenseID.XP_50)
			{
				EssenceCost = 50;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 50;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
				
			}
			else if (reward_specialitem == EssenseID.XP_100)
			{
				EssenceCost = 100;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 100;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_200)
			{
				EssenceCost = 200;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 200;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_300)
			{
				EssenceCost = 300;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 300;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_400)
			{
				EssenceCost = 400;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 400;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_500)
			{
				EssenceCost = 500;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 500;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			else if (reward_specialitem == EssenseID.XP_1000)
			{
				EssenceCost = 1000;
				PlayerData.instance.current_Essence += EssenceCost;
				PlayerData.instance.Achivement_value[20] += 1000;
				if (!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				else
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				PlayerData.instance.bCheckAchivement = false;
			}
			
			if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_Essence_NET(EssenceCost);
			else
				PlayerData.instance.Save_Essence();
		}

        if (reward_map > MapID.None && reward_map < MapID.Max_Count)
        {
            if (reward_map == MapID.Level1_Map)
            {
                ++PlayerData.instance.lev1_treasuremap;
            }
            if (reward_map == MapID.Level2_Map)
            {
                ++PlayerData.instance.lev2_treasuremap;
            }
            if (reward_map == MapID.Level3_Map)
            {
                ++PlayerData.instance.lev3_treasuremap;
            }
            if (reward_map == MapID.Level4_Map)
            {
                ++PlayerData.instance.lev4_treasuremap;
            }
            if (reward_map == MapID.Level5_Map)
            {
                ++PlayerData.instance.lev5_treasuremap;
            }


            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_TreasureMap_NET();
            }
            else
            {
                PlayerData.instance.Save_TreasureMap();
            }
        }

        // Gold is credited after the retry check above, so that check compares lastgoldCost with
        // the balance from before this win's gold.
        PlayerData.instance.gold += reward;
		PlayerData.instance.gold += str_reward_gold;
		
        PlayerData.instance.today_etc_addgold += reward;
		PlayerData.instance.today_etc_addgold += str_reward_gold;

		if (GameMain.instance.bNetworkPlayerData)
		{
            if (PlayerData.instance.bLeague)
                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_PVPWIN_PLUS, reward + str_reward_gold);
            else if(PlayerData.instance.bDungeon)
                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_PLUS, reward + str_reward_gold);
            else
                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_STAGE_PLUS, reward + str_reward_gold);
		}
		else
		{
			PlayerData.instance.Gold_Save();
		}
	}

    /// <summary>
    /// Runs two timers every frame. One is the auto-close countdown, which calls OnOk when it
    /// reaches zero unless selectClose is set. The other is the invite-check timeout started by
    /// WebRequest.
    /// </summary>
    public void Update()
    {
        // DeltaCloseTime stays at or below zero once the countdown fires, so the countdown calls
        // OnOk at most once.
        if (DeltaCloseTime > 0.0f && !selectClose)
        {
            DeltaCloseTime -= Time.deltaTime;

            if (DeltaCloseTime <= 0.0f)
            {
                OnOk();
            }
        }

        if (wait_respone)
        {
            if (delta_tick > 0.0f)
            {
                delta_tick -= Time.deltaTime;
                // On timeout the registered invite handler is called with false. When
                // CheckCanInvite is that handler, it treats this as a refusal and loads the main
                // scene. The null check covers the case where no handler is registered.
                if (delta_tick <= 0.0f)
                {
                    if (Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass != null)
                    {
                        Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass(false);
                    }
                }
			}
		}
    }

	/// <summary>
	/// Refreshes every widget from the reward fields. Each optional widget is hidden first and
	/// turned back on only for rewards that exist, so nothing from an earlier battle stays visible.
	/// </summary>
	public void Rebuild()
    {
		foreach (UISprite item_icon in reward_item_icon)
		{
			item_icon.gameObject.SetActiveRecursively(false);
		}
        reward_specialitem_icon.gameObject.SetActiveRecursively(false);
        reward_specialitem_label.gameObject.SetActiveRecursively(false);
        reward_map_icon.gameObject.SetActiveRecursively(false);
        reward_map_label.gameObject.SetActiveRecursively(false);

		reward_gold.text = "+" + reward.ToString();
		
		if(str_reward_gold > 0)
		{
			str_reward.SetActiveRecursively(true);
			str_reward_val.text = "+" + str_reward_gold.ToString();
		}
		else { str_reward.SetActiveRecursively(false); }
		
		if(dayreward > 0)
		{
			day_reward.SetActiveRecursively(true);
			day_reward_val.text = "+" + dayreward.ToString();
		}
		else { day_reward.SetActiveRecursively(false); }

        // Experience label, found by path under this object. It shows "+0" when no experience was
        // given.
        UILabel xp_gain = transform.Find("xp gain/value").GetComponent<UILabel>();
        xp_gain.text = "+" + m_iXP.ToString();

        GameObject icon_Unit_obj = transform.Find("icon_unit").gameObject;
        if (m_kCaptureUnit == null)
        {
            icon_Unit_obj.SetActiveRecursively(false);
        }
        else
        {
            UISprite _kCharAvata = icon_Unit_obj.GetComponent<UISprite>();
            _kCharAvata.spriteName = m_kCaptureUnit.spriteName;
            icon_Unit_obj.SetActiveRecursively(true);
        }

        bool _isPSkill = false;
        if (m_kPSkill != null)
        {
            // The power-skill sprite name is "power_" followed by the item id's name in lowercase.
            reward_powerskill.spriteName = "power_" + m_kPSkill.itemID.ToString().ToLowerInvariant();
            _isPSkill = true;
        }

		//파워 스킬
        reward_powerskill.gameObject.SetActive(_isPSkill);


        // Icons are filled by position. Icons past reward_item.Count stay hidden from the loop
        // above.
        for (int i = 0; i < reward_item.Count; ++i)
        {
            reward_item_icon[i].gameObject.SetActiveRecursively(true);
            reward_item_icon[i].spriteName = reward_item[i].spritename;
		}

        //보상 특수재료
		if (reward_specialitem != EssenseID.None)
		{
			// Each essence amount has its own "x" label. An id not in this list still shows the
			// label, with its previous text.
			reward_specialitem_icon.gameObject.SetActiveRecursively(true);
			reward_specialitem_label.gameObject.SetActiveRecursively(true);
			
			if (reward_specialitem == EssenseID.XP_50)
			{
				reward_specialitem_label.text = "x50";
			}
			else if (reward_specialitem == EssenseID.XP_100)
			{
				reward_specialitem_label.text = "x100";
			}
			else if (reward_specialitem == EssenseID.XP_200)
			{
				reward_specialitem_label.text = "x200";
			}
			else if (reward_specialitem == EssenseID.XP_300)
			{
				reward_specialitem_label.text = "x300";
			}
			else if (reward_specialitem == EssenseID.XP_400)
			{
				reward_specialitem_label.text = "x400";
			}
			else if (reward_specialitem == EssenseID.XP_500)
			{
				reward_specialitem_label.text = "x500";
			}
			else if (reward_specialitem == EssenseID.XP_1000)
			{
				reward_specialitem_label.text = "x1000";
			}
		}

        // The map sprite name and the Localization key are the same string for each level.
        if (reward_map != MapID.None)
        {
            reward_map_icon.gameObject.SetActiveRecursively(true);
            reward_map_label.gameObject.SetActiveRecursively(true);

            if (reward_map == MapID.Level1_Map)
            {
                reward_map_icon.spriteName = "level1_treasuremap";
                reward_map_label.text = Localization.instance.Get("level1_treasuremap");
            }
            if (reward_map == MapID.Level2_Map)
            {
                reward_map_icon.spriteName = "level2_treasuremap";
                reward_map_label.text = Localization.instance.Get("level2_treasuremap");
            }
            if (reward_map == MapID.Level3_Map)
            {
                reward_map_icon.spriteName = "level3_treasuremap";
                reward_map_label.text = Localization.instance.Get("level3_treasuremap");
            }
            if (reward_map == MapID.Level4_Map)
            {
                reward_map_icon.spriteName = "level4_treasuremap";
                reward_map_label.text = Localization.instance.Get("level4_treasuremap");
            }
            if (reward_map == MapID.Level5_Map)
            {
                reward_map_icon.spriteName = "level5_treasuremap";
                reward_map_label.text = Localization.instance.Get("level5_treasuremap");
            }
        }
    }

	/// <summary>
	/// Handles the retry button. It pays the retry cost, does the same progress, achievement and
	/// bandit bookkeeping as OnOk, clears the summon state, and reloads a battle through the
	/// local-battle loading scene.
	/// </summary>
	public void Retry()
	{
        selectClose = true;

        // Dungeon retries cost keys by dungeon: 3 for Dungeon_1 and two more for each later one,
        // up to 15 for Dungeon_7; any other index costs 0 keys. They also cost lastgoldCost gold,
        // which is added to today's spent-gold tally.
        if(PlayerData.instance.bDungeon)
        {
            int costKey = 0;
            
            if(PlayerData.instance.Dungeonidx == (int)DungeonID.Dungeon_1) { costKey = 3; }
            if(PlayerData.instance.Dungeonidx == (int)DungeonID.Dungeon_2) { costKey = 5; }
            if(PlayerData.instance.Dungeonidx == (int)DungeonID.Dungeon_3) { costKey = 7; }
            if(PlayerData.instance.Dungeonidx == (int)DungeonID.Dungeon_4) { costKey = 9; }
            if(PlayerData.instance.Dungeonidx == (int)DungeonID.Dungeon_5) { costKey = 11; }
            if(PlayerData.instance.Dungeonidx == (int)DungeonID.Dungeon_6) { costKey = 13; }
            if(PlayerData.instance.Dungeonidx == (int)DungeonID.Dungeon_7) { costKey = 15; }
            
			int gold = PlayerData.instance.lastgoldCost;
			PlayerData.instance.gold -= gold;
			PlayerData.instance.today_etc_subgold += gold;
			
            if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_MINUS, gold);
			else
				PlayerData.instance.Gold_Save();

            if (GameMain.instance.bNetworkPlayerData)
            {
                // The network path gets the current key count and the cost. The local path
                // subtracts the cost and saves on its own.
                PlayerData.instance.UseKey_NET(PlayerData.instance.key, costKey);
            }
            else
            {
                PlayerData.instance.key -= costKey;
                PlayerData.instance.Key_Save();
            }
        }
        else
        {
			// Outside dungeons only lastkeyCost keys are spent, and no gold is charged.
			int costKey = PlayerData.instance.lastkeyCost;

            if (GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.UseKey_NET(PlayerData.instance.key, costKey);
            }
            else
            {
                PlayerData.instance.key -= costKey;
                PlayerData.instance.Key_Save();
            }
        }
		
		// Campaign progress: a stage beyond currentStageidx becomes the new current stage.
		// firstanimation, the tax flags and prevBattle are reset before the campaign data is
		// saved.
		if (!PlayerData.instance.bLeague && !PlayerData.instance.bDungeon)
        {
            if (currentStageID > (StageID)PlayerData.instance.currentStageidx)
            {
                PlayerData.instance.firstanimation = false;
                PlayerData.instance.currentStageidx = (int)currentStageID;
                PlayerData.instance.TaxCheck = false;
                PlayerData.instance.CollectTaxCheck = false;
                PlayerData.instance.prevBattle = BattleType.None;

                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_CampaignData_NET();
                }
                else
                {
                    PlayerData.instance.SaveCampaignData();
                }
            }
			// A won defense bumps the achievement counter and removes the first invasion entry
			// whose stage matches Stageidx. The loop breaks after one removal, so its index stays
			// valid.
			if(PlayerData.instance.bDefend)
			{
				PlayerData.instance.Achivement_value[4]++;
				
				if(!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.MasterOfSuppression);
				else
					PlayerData.instance.Save_Achvmnt_MasterOfSuppression_NET();
				
				PlayerData.instance.bCheckAchivement = false;

                for (int i = 0; i < PlayerData.instance.InvasionStage_List.Count; ++i)
                {
                    if ((int)PlayerData.instance.InvasionStage_List[i].stageID == PlayerData.instance.Stageidx)
                    {
                        PlayerData.instance.InvasionStage_List.RemoveAt(i);
						PlayerData.instance.InvasionNoticeCheck = false;

                        if (GameMain.instance.bNetworkPlayerData)
                        {
                            PlayerData.instance.Save_StageState_NET();
                        }
                        else
                        {
                            PlayerData.instance.StageState_Save();
                        }

                        break;
                    }
                }
			}
        }
        
        if (PlayerData.instance.bLeague)
        {
            // The tutorial entry at index 8 moves from 4 to 5, and only when it is exactly 4.
            if (PlayerData.instance.tutorial_doneIdx[8] == 4)
            {
                PlayerData.instance.tutorial_doneIdx[8] = 5;

                if (GameMain.instance.bNetworkPlayerData)
                {
					PlayerData.instance.Save_Tutorial_NET();
                }
                else
                {
                    PlayerData.instance.Tutorial_Save();
                }
            }
            PlayerData.instance.Achivement_value[12]++;
            if (!GameMain.instance.bNetworkPlayerData)
                PlayerData.instance.Save_One_Achivement(AchivementID.Champion);
            else
                PlayerData.instance.Save_Achvmnt_Champion_NET();

			PlayerData.instance.bCheckAchivement = false;
        }

		if (PlayerData.instance.bDungeon)
		{
			PlayerData.instance.Achivement_value[2]++;
			if (!GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_One_Achivement(AchivementID.DungeonMaster);
			else
				PlayerData.instance.Save_Achvmnt_DungeonMaster_NET();
			
			PlayerData.instance.bCheckAchivement = false;
			
			
			//도둑단 토벌대 처리
            if(PlayerData.instance.BanditOutbreak && 
				PlayerData.instance.Dungeonidx == (int)GameMain.instance._banditTimerMan._WhereBandit)
			{
				// Clearing the dungeon that holds the bandits ends the event and restarts its
				// timer at 300 seconds with no location. Only the network mode saves the timer
				// here.
				GameMain.instance._banditTimerMan.Seconds = 300f; //5분
				GameMain.instance._banditTimerMan._WhereBandit = DungeonID.Start;
				PlayerData.instance.BanditOutbreak = false;
                PlayerData.instance.BanditNoticeCheck = false;
				if (GameMain.instance.bNetworkPlayerData) PlayerData.instance.BanditTime_Save_NET();
			}
		}
		
        // The complete-victory counter increases only when no member of the player's team died and
        // the battle was a dungeon, defense or league fight, or Stageidx is at least 13.
        if (GameMain.instance != null && GameMain.instance.MyteamNotDie == true)
        {
			bool CheckVictory = false;
			
			if(PlayerData.instance.bDungeon) 					{ CheckVictory = true; }
			if(PlayerData.instance.bDefend) 					{ CheckVictory = true; }
			if(PlayerData.instance.bLeague) 					{ CheckVictory = true; }
			if(PlayerData.instance.Stageidx >= 13) 				{ CheckVictory = true; }
			
			if(CheckVictory == true)
			{
	            PlayerData.instance.Achivement_value[18]++;
				
				if(!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.CompleteVictory);
				else
					PlayerData.instance.Save_Achvmnt_CompleteVictory_NET();
				
				PlayerData.instance.bCheckAchivement = false;
	        }
		}

		// The summon and opponent state is cleared and the object factory emptied before the scene
		// change.
		PlayerData.instance._currentSummonID = SummonID.None;
		PlayerData.instance.currentStageOppLeagueItem.Clear();
		
		PlayerData.instance._currentSummonFriend = null;
		
		GameMain.instance.OBJFACTORY.ClearObjectFactory();

        PlayerData.instance.TargetScene = SceneID.BattleScene;
        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
        
        // Deactivating the page also stops Update, so the countdown cannot fire during the load.
        gameObject.SetActiveRecursively(false);
    }
    
	/// <summary>
	/// Closes the panel. Challenge or campaign handling comes first. The league, dungeon,
	/// campaign-milestone and victory steps below run after either branch. The last block picks the
	/// exit: the invite page, a server invite check, or the main scene. A captured unit is stored
	/// at the very end.
	/// </summary>
	public void OnOk()
	{
	    //여기에 샘플팀에서 정의한 UI 객체들을 다 지우는 작업이나, 다음 씬으로 넘어가는 작업을 수행한다.
        selectClose = true;

        // In challenge mode the main scene loads here, and the campaign progress and defense steps
        // are skipped.
        if (PlayerData.instance.GetSetChallengeModeBattleFalg)
        {
            PlayerData.instance.TargetScene = SceneID.MainScene;
            SceneChangeManager.instance.SceneChange(SceneID.LoadingBattleEnd);
            GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";
            gameObject.SetActiveRecursively(false);
        }
        else if (!PlayerData.instance.bLeague && !PlayerData.instance.bDungeon)
        {
            if (currentStageID > (StageID)PlayerData.instance.currentStageidx)
            {
                PlayerData.instance.firstanimation = false;
                PlayerData.instance.currentStageidx = (int)currentStageID;
                PlayerData.instance.TaxCheck = false;
                PlayerData.instance.CollectTaxCheck = false;
                PlayerData.instance.prevBattle = BattleType.None;

                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_CampaignData_NET();
                }
                else
                {
                    PlayerData.instance.SaveCampaignData();
                }
            }
			if(PlayerData.instance.bDefend)
			{
                // Reports the invasion to the server under the attacker's name, as INVASION with
                // result LOSE and count 1, before the defense counter and the invasion list are
                // updated.
                Singleton<MDNetwork>.Instance.WebRequestSaveAwayMath(PlayerData.instance.GetSetInvasionAttackerName
                    , CONSTANT.E_AWAYMATCH.INVASION, CONSTANT.E_AWAYMATCH_RESULT.LOSE, 1);

				PlayerData.instance.Achivement_value[4]++;
				
				if(!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.MasterOfSuppression);
				else
					PlayerData.instance.Save_Achvmnt_MasterOfSuppression_NET();
				
				PlayerData.instance.bCheckAchivement = false;

                for (int i = 0; i < PlayerData.instance.InvasionStage_List.Count; ++i)
                {
                    if ((int)PlayerData.instance.InvasionStage_List[i].stageID == PlayerData.instance.Stageidx)
                    {
                        PlayerData.instance.InvasionStage_List.RemoveAt(i);
                        PlayerData.instance.InvasionNoticeCheck = false;

                        if (GameMain.instance.bNetworkPlayerData)
                        {
                            PlayerData.instance.Save_StageState_NET(); // 침공 격퇴시 정보 갱신 보내기
                        }
                        else
                        {
                            PlayerData.instance.StageState_Save();
                        }

                        break;
                    }
                }
			}
        }

        if (PlayerData.instance.bLeague)
        {

            Debug.Log("Win 마지막 통신 Request!!!");

            // League wins send the opponent's name to the server as LEAGUE with result LOSE and
            // count 1.
            Singleton<MDNetwork>.Instance.WebRequestSaveAwayMath(GameMain.instance.oppName
                , CONSTANT.E_AWAYMATCH.LEAGUE, CONSTANT.E_AWAYMATCH_RESULT.LOSE, 1);

            if (PlayerData.instance.tutorial_doneIdx[8] == 4)
            {
                PlayerData.instance.tutorial_doneIdx[8] = 5;

                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_Tutorial_NET();
                }
                else
                {
                    PlayerData.instance.Tutorial_Save();
                }
            }
            PlayerData.instance.Achivement_value[12]++;
            if (!GameMain.instance.bNetworkPlayerData)
                PlayerData.instance.Save_One_Achivement(AchivementID.Champion);
            else
                PlayerData.instance.Save_Achvmnt_Champion_NET();

            PlayerData.instance.bCheckAchivement = false;
        }

        if (PlayerData.instance.bDungeon)
        {
            PlayerData.instance.Achivement_value[2]++;
            if (!GameMain.instance.bNetworkPlayerData)
                PlayerData.instance.Save_One_Achivement(AchivementID.DungeonMaster);
            else
                PlayerData.instance.Save_Achvmnt_DungeonMaster_NET();

            PlayerData.instance.bCheckAchivement = false;

            //도둑단 토벌대 처리
            if (PlayerData.instance.BanditOutbreak &&
                PlayerData.instance.Dungeonidx == (int)GameMain.instance._banditTimerMan._WhereBandit)
            {
                GameMain.instance._banditTimerMan.Seconds = 300f; //5분
                GameMain.instance._banditTimerMan._WhereBandit = DungeonID.Start;

                PlayerData.instance.BanditOutbreak = false;
                PlayerData.instance.BanditNoticeCheck = false;
                if (GameMain.instance.bNetworkPlayerData) PlayerData.instance.BanditTime_Save_NET();
            }
        }

        //캠페인 1회 클리어
        if (!PlayerData.instance.bDungeon && !PlayerData.instance.bLeague && !PlayerData.instance.bDefend)
        {
            // Milestones for campaign stages only. Act7_12 saves campaign data for a difficulty
            // change, and Act2_9 opens the rating prompt.
            StageID _id = currentStageID;

            if (_id == StageID.Act7_12)
            {
                PlayerData.instance.Save_CampaignData_NET_ForDifficultyChange((int)_id, (int)PlayerData.instance.battleDifficulty);
            }

            if (_id == StageID.Act2_9)
            {
                // The key is deleted before the prompt opens, so the prompt appears at most once
                // unless something sets the key again.
                if (PlayerPrefs.HasKey("GameRateReport"))
                {
                    PlayerPrefs.DeleteKey("GameRateReport");

                    // The prompt prefab is loaded from Resources and parented under "04 - SubUI".
                    GameObject _ch = Instantiate(Resources.Load("Prefabs/GameRateReport")) as GameObject;
                    _ch.transform.parent = GameObject.Find("04 - SubUI").transform;
                    GameRateReport gameReport = _ch.GetComponent<GameRateReport>();
                    gameReport.Init(1);

                }
            }
        }

        if (GameMain.instance != null && GameMain.instance.MyteamNotDie == true)
        {
			bool CheckVictory = false;
			
			if(PlayerData.instance.bDungeon) 					{ CheckVictory = true; }
			if(PlayerData.instance.bDefend) 					{ CheckVictory = true; }
			if(PlayerData.instance.bLeague) 					{ CheckVictory = true; }
			if(PlayerData.instance.Stageidx >= 13) 				{ CheckVictory = true; }
			
			if(CheckVictory == true)
			{
                PlayerData.instance.Achivement_value[18]++;
				
				if(!GameMain.instance.bNetworkPlayerData)
					PlayerData.instance.Save_One_Achivement(AchivementID.CompleteVictory);
				else
					PlayerData.instance.Save_Achvmnt_CompleteVictory_NET();
				
				PlayerData.instance.bCheckAchivement = false;
			}
		}
		
        // Chooses the exit. A friend summoned on a recommendation, outside league, opens the
        // invite page with the friend's name. A league win asks the server whether the opponent
        // can be invited and keeps this page open until the reply. Anything else loads the main
        // scene.
        if (!PlayerData.instance.bLeague && PlayerData.instance._currentSummonID == SummonID.Friend && PlayerData.instance.recommandFriend)
        {
            InviteName = PlayerData.instance._currentSummonFriend.Name;

            InvitePage.gameObject.SetActiveRecursively(true);
            InvitePage.OnOpen();
            InvitePage.Set(InviteName);

            PlayerData.instance._currentSummonID = SummonID.None;
            PlayerData.instance.currentStageOppLeagueItem.Clear();
			PlayerData.instance._currentSummonFriend = null;
			
	        gameObject.SetActiveRecursively(false);
        }
        else if(PlayerData.instance.bLeague)
        {
            InviteName = PlayerData.instance._currentEnemyName;
            PlayerData.instance._currentSummonID = SummonID.None;
            PlayerData.instance.currentStageOppLeagueItem.Clear();
			PlayerData.instance._currentSummonFriend = null;
			
            // The page stays active here so that Update can time out the request.
            WebRequest(InviteName);
        }
        else
        {
            PlayerData.instance._currentSummonID = SummonID.None;
            PlayerData.instance.currentStageOppLeagueItem.Clear();
			PlayerData.instance._currentSummonFriend = null;

            PlayerData.instance.TargetScene = SceneID.MainScene;
            SceneChangeManager.instance.SceneChange(SceneID.LoadingBattleEnd);
            GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";
            gameObject.SetActiveRecursively(false);
        }

		// Runs after the exit is chosen, so the captured unit is stored even when the page has
		// already been deactivated.
		if(m_kCaptureUnit != null)
			Check_LeftReadySlot();
	}

    /// <summary>
    /// Sends one invite check at a time and starts the Wait_Time timeout. Calls made while a check
    /// is pending are ignored.
    /// </summary>
    public void WebRequest(string _Name)
    {
        if (!wait_respone)
        {
            wait_respone = true;
            delta_tick = Wait_Time;

            Singleton<MDNetwork>.Instance.WebRequestCanInvite(_Name);
        }
    }

    /// <summary>
    /// Handles the invite-check reply or the timeout from Update. True opens the invite page for
    /// InviteName and false loads the main scene. Either way the page is deactivated and the
    /// handler removed, so a second reply for the same request does nothing.
    /// </summary>
    public void CheckCanInvite(bool _canInvite)
    {
        if (wait_respone)
        {
            wait_respone = false;

            if (_canInvite)
            {
                InvitePage.gameObject.SetActiveRecursively(true);
                InvitePage.OnOpen();
                InvitePage.Set(InviteName);

                gameObject.SetActiveRecursively(false);
            }
            else
            {
                PlayerData.instance.TargetScene = SceneID.MainScene;
                SceneChangeManager.instance.SceneChange(SceneID.LoadingBattleEnd);
                GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";

                gameObject.SetActiveRecursively(false);
            }

            Singleton<MDNetwork>.Instance.CheckCanInvite_LoadPass -= CheckCanInvite;
        }
    }

    /// <summary>
    /// Finds the lowest ready-slot index from 0 to 24 that no ready unit occupies, maps it to a
    /// party of five slots, and returns whether that party's PartySlotLock entry is true. On
    /// success it sets partyidx and addpartyname.
    /// </summary>
    public bool Can_UseReadySlot()
    {
        int _idx = -1;
        for (int i = 0; i < 25; ++i)
        {
            // _empty is set when a ready unit sits at slot i, so false means the slot is free.
            bool _empty = false;

            CharactorUI _charUI = null;

            // Each slot check scans all WholeUnitIdx units, so the search does at most 25 times
            // the unit count lookups.
            for (int j = 0; j < PlayerData.instance.WholeUnitIdx; ++j)
            {
                if (PlayerData.instance.GetCharactorUI(j, ref _charUI) == true)
                {
                    if (i == _charUI.idx && _charUI.isreadyslot == true)
                    {
                        _empty = true;
                    }
                }
            }

            if (_empty == false)
            {
                _idx = i;
                break;
            }
        }

        // When all 25 slots are taken, readyslotCount is used as the index. If that is 25 or more,
        // no party matches and the method returns false.
        if (_idx == -1)
        {
            _idx = PlayerData.instance.readyslotCount;
        }

        addpartyname = string.Empty;

        partyidx = -1;
        // Slots 0-4 belong to MY_TEAM_1, 5-9 to MY_TEAM_2, 10-14 to MY_TEAM_3, 15-19 to MY_TEAM_4
        // and 20-24 to MY_TEAM_5. Example: with slots 0 to 6 occupied, index 7 selects MY_TEAM_2.
        if (_idx < 25)
        {
            if (_idx < 20)
            {
                if (_idx < 15)
                {
                    if (_idx < 10)
                    {
                        if (_idx < 5)
                        {
                            if (_idx >= 0)
                            {
                                if (PlayerData.instance.PartySlotLock[(int)TEAMPARTY.MY_TEAM_1] == true)
                                {
                                    partyidx = (int)TEAMPARTY.MY_TEAM_1;
                                    addpartyname = PlayerData.instance.party_name[partyidx];
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            if (PlayerData.instance.PartySlotLock[(int)TEAMPARTY.MY_TEAM_2] == true)
                            {
                                partyidx = (int)TEAMPARTY.MY_TEAM_2;
                                addpartyname = PlayerData.instance.party_name[partyidx];
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if (PlayerData.instance.PartySlotLock[(int)TEAMPARTY.MY_TEAM_3] == true)
                        {
                            partyidx = (int)TEAMPARTY.MY_TEAM_3;
                            addpartyname = PlayerData.instance.party_name[partyidx];
                            return true;
                        }
                    }
                }
                else
                {
                    if (PlayerData.instance.PartySlotLock[(int)TEAMPARTY.MY_TEAM_4] == true)
                    {
                        partyidx = (int)TEAMPARTY.MY_TEAM_4;
                        addpartyname = PlayerData.instance.party_name[partyidx];
                        return true;
                    }
                }
            }
            else
            {
                if (PlayerData.instance.PartySlotLock[(int)TEAMPARTY.MY_TEAM_5] == true)
                {
                    partyidx = (int)TEAMPARTY.MY_TEAM_5;
                    addpartyname = PlayerData.instance.party_name[partyidx];
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Stores the captured unit in the first free slot of the party chosen by Can_UseReadySlot, or
    /// in the owned-unit list when no party qualifies.
    /// </summary>
    public void Check_LeftReadySlot()
    {
        if (Can_UseReadySlot() == true)
        {
            // Party p owns slots 5p to 5p+4, for example 5 to 9 for partyidx 1. If all five turn
            // out to be occupied, the unit is not stored.
            for (int i = 5 * partyidx; i < 5 + (5 * partyidx); ++i)
            {
                bool _empty = true;

                CharactorUI _charUI = null;

                for (int j = 0; j < PlayerData.instance.WholeUnitIdx; ++j)
                {
                    if (PlayerData.instance.GetCharactorUI(j, ref _charUI) == true)
                    {
                        if (_charUI.isreadyslot == true)
                        {
                            if (_charUI.idx == i)
                            {
                                _empty = false;
                                break;
                            }
                        }
                    }
                }

                if (_empty == true)
                {
                    Store_ReadySlot(i);
                    return;
                }
            }
        }
        else
        {
            Store_HaveSlot();
        }
    }

    /// <summary>
    /// Puts the captured unit in ready slot _index and moves spare items it can use from
    /// Have_inventory into Stack_rewardItem. It then registers the unit, raises WholeUnitIdx and
    /// readyslotCount, saves, and shows the result page.
    /// </summary>
    public void Store_ReadySlot(int _index)
    {
        m_kCaptureUnit.isreadyslot = true;
        m_kCaptureUnit.idx = _index;
		
		PlayerData.instance.SalaryCheck = false;

		List<ItemUI> _newitems = new List<ItemUI>();

        // At most one item per item id is collected. Later entries whose id is already in
        // _newitems are skipped.
        for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; ++i)
        {
            bool bExist = false;
            foreach (ItemUI _item in _newitems)
            {
                if (_item.itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                {
                    bExist = true;
                    break;
                }
            }

            if (bExist == false)
            {
                if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], m_kCaptureUnit) == true)
                {
                    if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], m_kCaptureUnit) == true)
                    {
                        // Starts with the inventory entry. A same-id item the unit already carries
                        // takes its place when it has a higher star, or the same star and exactly
                        // the same durability.
                        ItemUI _item = PlayerData.instance.Have_inventory.item[i];
                        for (int j = 0; j < m_kCaptureUnit.heroinven.item.Count; ++j)
                        {
                            if (m_kCaptureUnit.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                            {
                                if (m_kCaptureUnit.heroinven.item[j].star > PlayerData.instance.Have_inventory.item[i].star
                                    || (m_kCaptureUnit.heroinven.item[j].star == PlayerData.instance.Have_inventory.item[i].star && m_kCaptureUnit.heroinven.item[j].durability == PlayerData.instance.Have_inventory.item[i].durability))
                                {
                                    _item = m_kCaptureUnit.heroinven.item[j];
                                }
                            }
                        }

                        Debug.Log("Want to Add Stack_rewardItem - " + _item.ToString());
                        _newitems.Add(_item);
                    }
                }
            }
        }

        // Items are moved only after the scan has finished, so Have_inventory does not change
        // while it is being iterated.
        foreach (ItemUI _newitem in _newitems)
        {
            Debug.Log("Add Stack_rewardItem - " + _newitem.ToString());
            PlayerData.instance.Stack_rewardItem.item.Add(_newitem);

            Debug.Log("Remove Have_inventory - " + _newitem.ToString());
            PlayerData.instance.Have_inventory.item.Remove(_newitem);
            PlayerData.instance.ReSortHaveInventory();
        }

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

        resultpage.gameObject.SetActiveRecursively(true);
        resultpage.Set_ready(m_kCaptureUnit, partyidx, addpartyname);
        // The unit is added at its WholeIdx before WholeUnitIdx is incremented.
        PlayerData.instance.AddCharactorUI(m_kCaptureUnit.WholeIdx, m_kCaptureUnit);
        ++PlayerData.instance.WholeUnitIdx;
        ++PlayerData.instance.readyslotCount;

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
    /// Works like Store_ReadySlot, but the unit goes to the owned-unit list at index haveslotCount,
    /// and haveslotCount is raised instead of readyslotCount.
    /// </summary>
    public void Store_HaveSlot()
    {
        m_kCaptureUnit.isreadyslot = false;
        m_kCaptureUnit.idx = PlayerData.instance.haveslotCount;
		
		PlayerData.instance.SalaryCheck = false;
	
		List<ItemUI> _newitems = new List<ItemUI>();

        for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; ++i)
        {
            bool bExist = false;
            foreach(ItemUI _item in _newitems)
            {
                if (_item.itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                {
                    bExist = true;
                    break;
                }
            }

            if (bExist == false)
            {
                if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], m_kCaptureUnit) == true)
                {
                    if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], m_kCaptureUnit) == true)
                    {
                        ItemUI _item = PlayerData.instance.Have_inventory.item[i];
                        for (int j = 0; j < m_kCaptureUnit.heroinven.item.Count; ++j)
                        {
                            if (m_kCaptureUnit.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                            {
                                if (m_kCaptureUnit.heroinven.item[j].star > PlayerData.instance.Have_inventory.item[i].star
                                    || (m_kCaptureUnit.heroinven.item[j].star == PlayerData.instance.Have_inventory.item[i].star && m_kCaptureUnit.heroinven.item[j].durability == PlayerData.instance.Have_inventory.item[i].durability))
                                {
                                    _item = m_kCaptureUnit.heroinven.item[j];
                                }
                            }
                        }

                        Debug.Log("Want to Add Stack_rewardItem - " + _item.ToString());
                        _newitems.Add(_item);
                    }
                }
            }
        }

        foreach (ItemUI _newitem in _newitems)
        {
            Debug.Log("Add Stack_rewardItem - " + _newitem.ToString());
            PlayerData.instance.Stack_rewardItem.item.Add(_newitem);

            Debug.Log("Remove Have_inventory - " + _newitem.ToString());
            PlayerData.instance.Have_inventory.item.Remove(_newitem);
            PlayerData.instance.ReSortHaveInventory();
        }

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

        // Here the unit is registered before the result page opens, the reverse of the order in
        // Store_ReadySlot.
        PlayerData.instance.AddCharactorUI(m_kCaptureUnit.WholeIdx, m_kCaptureUnit);
        ++PlayerData.instance.WholeUnitIdx;
        ++PlayerData.instance.haveslotCount;

        resultpage.gameObject.SetActiveRecursively(true);
        resultpage.Set_have(m_kCaptureUnit);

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
	/// Sends the close or back action through OnOk, so it does the same bookkeeping and takes the
	/// same exit as the OK button.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnOk();
	}
  
    /// <summary>
    /// Returns the GameObject this panel component is attached to.
    /// </summary>
    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
