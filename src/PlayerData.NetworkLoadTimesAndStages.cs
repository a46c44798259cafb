/*
 * Loads the player's server-held state: day, bandit and tax timers, friend count, rescue (coma)
 * data, stage state, hero inventories, treasure maps and achievements. Each public Load method, or
 * TaxCollectTime_Load_NET, asks the MDNetwork singleton to send a web request, and a matching
 * LoadPass method applies the parsed reply to PlayerData fields or GameMain managers. Most
 * LoadPass methods end by setting a Load_..._Done flag. The hero inventory load subscribes its
 * handler to an MDNetwork event and counts outstanding replies in partyCounter, so it is done only
 * when every request has been answered.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class PlayerData : MonoBehaviour {

    /// <summary>
    /// Returns 0 for Idle. Otherwise it takes the largest valid time from the list, converts it
    /// with CommonUtil.GetSeverTime, and subtracts the result from the WorkData start time for this
    /// state and level. For example, a start time of 3600 and a converted time of 600 give 3000.
    /// </summary>
    float ResetWorkTime(PartyState _state, int _workLevel, WorkDataGetServerTime _serverTimeList)
    {
        if (_state == PartyState.Idle)
        {
            return 0;
        }

        long startServerTime = _serverTimeList.GetVaildMaxTime();
        double currentServerTime = CommonUtil.GetSeverTime(startServerTime);

        float startTime = WorkData.Get_StartTime(_state, _workLevel);
        float currentTime = startTime - (float)currentServerTime;

        return currentTime;
    }

	#region DayTime
	public void Load_DayTime_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - DAYTIME] - Load_DayTime_NET");
		}

		// Only sends the request. DayTime_LoadPass applies the reply, so GameMain.instance and its
		// day-time manager must exist before the reply arrives.
		MDNetwork.Instance.WebRequestGetDayTime();
	}

	void DayTime_LoadPass(float _Daytime_Seconds)
	{
		GameMain.instance._daytimeMan.Seconds = _Daytime_Seconds;
		Load_DayTime_Done = true;
	}
	#endregion

	#region BanditTime
	public void Load_BanditTime_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - BANDIT] - Load_BanditTime_NET");
		}

		MDNetwork.Instance.WebRequestGetBandit();
	}
	
	void BanditTime_LoadPass(int _BanditTime_WHERE, float _BanditTime_Seconds, bool _BanditTime_Outbreak)
	{
		// The int from the reply is cast to DungeonID without a range check.
		GameMain.instance._banditTimerMan._WhereBandit = (DungeonID)_BanditTime_WHERE;
		GameMain.instance._banditTimerMan.Seconds = _BanditTime_Seconds;

		PlayerData.instance.BanditOutbreak = (_BanditTime_Outbreak);
		PlayerData.instance.Load_BanditTime_Done = true;
	}
	#endregion

	#region TaxCollectTIme
	public void TaxCollectTime_Load_NET()
	{
		MDNetwork.Instance.WebRequestGetTaxCollection();
	}

	/// <summary>
	/// Public, unlike the other handlers. It writes both the tax timer and the gold, then marks the
	/// tax load done.
	/// </summary>
	public void TaxCollection_Load (float _CollectTax_Time, int _CollectTax_Gold)
	{
		GameMain.instance._collectTaxTimeMan.Seconds = _CollectTax_Time;
		collect_tax_gold = _CollectTax_Gold;
		PlayerData.instance.Load_TaxCollectTime_Done = true;
	}
	#endregion
    
	#region MyFriend
	public void Load_MyFriendCount_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - MyFriendCount] - Load_MyFriendCount_NET");
		}
		
		MDNetwork.Instance.WebRequestFriendCount();
	}
	
	void MyFriendCount_LoadPass(int _FriendCount)
	{
		// Slot 25 of Achivement_value receives the count, and only the Diplomatic achievement is
		// rechecked. This handler sets no done flag.
		PlayerData.instance.Achivement_value [25] = _FriendCount;
		PlayerData.instance.AchivementMan.Check_One_Achivement (AchivementID.Diplomatic);
	}

	#endregion

	#region UnitComaData
	public void Load_UnitComaDatas_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - UNITCOMADATA] - Load_UnitComaDatas_NET");
		}

		MDNetwork.Instance.WebRequestGetUnitComaDatas();
	}

	void UnitComaDatas_LoadPass(int _unitComaData_Count, List<int> _unitComaData_searchPlaceID, List<int>  _unitComaData_rarity, 
	                            int DayChance_unitComaDatas_searchPlaceID, int DayChance_unitComaDatas_rarity)
	
	{
		// The count comes from the caller, and both lists must hold at least that many entries or
		// indexing throws. The list is cleared first, so a reload replaces the old entries instead
		// of appending to them.
		unitComaData_Count = _unitComaData_Count;
		unitComaDatas.Clear();
		for(int i = 0; i < unitComaData_Count; i++)
		{
			UnitComaData _unitComaData = 
				new UnitComaData((SearchPlaceID) _unitComaData_searchPlaceID[i], (Rarity) _unitComaData_rarity[i]);
			unitComaDatas.Add(_unitComaData);
		}
		// The day-chance entry is built from its own two values, separately from the list.
		DayChance_unitComaDatas = 
			new UnitComaData((SearchPlaceID) DayChance_unitComaDatas_searchPlaceID, (Rarity) DayChance_unitComaDatas_rarity);

		Load_UnitComaDatas_Done = true;
	}

	#endregion

	#region StageState
	public void Load_StageState_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - STAGESTATE] - Load_StageState_NET");
		}

		MDNetwork.Instance.WebRequestGetStageState();
	}

	public void RecoverTime (Dictionary<int, long> _recover)
	{
		// Stores the caller's dictionary reference. StageState_LoadPass keeps only the restore
		// stages that have an entry here, so this must run before the stage state reply is
		// applied.
		instance.stageGetRecoverTimer = _recover;
	}

	/// <summary>
	/// The reply arrives as flat lists. Per-stage lists are read at index i. Unit lists are read at
	/// partyPos and league item lists at leaguePos, each advancing across all stages. Item lists
	/// are read at itemPos, which advances across all units.
	/// </summary>
	void StageState_LoadPass(int _InvasionStage_Count, 
	                         List<int > _InvasionStage_ID,
	                         List<string > _InvasionStage_AttackName,
	                         List<float > _InvasionStage_seconds,
	                         List<float > _InvasionStage_deltaseconds,
	                         List<int > _InvasionStage_PartyGuardianID,
	                         List<int > _InvasionStage_PartyGuardianLev,
	                         List<int > _InvasionStage_LeagueItemCount,
	                         List<int > _InvasionStage_LeagueItemID,
	                         List<int > _InvasionStage_LeagueItemLev,
	                         List<int > _InvasionStage_partyCount,
	                         List<int > _InvasionStage_party_ID,
				             List<int > _InvasionStage_party_rarity,
	                         List<string > _InvasionStage_party_name,
	                         List<int > _InvasionStage_party_lev,
	                         List<int > _InvasionStage_party_idx,
	                         List<float > _InvasionStage_party_vital,
	                         List<float > _InvasionStage_party_vital_add,
	                         List<float > _InvasionStage_party_atk,
	                         List<float > _InvasionStage_party_atk_add,
	                         List<float > _InvasionStage_party_def,
	                         List<float > _InvasionStage_party_def_add,
	                         int _InvasionStage_party_itemCount,
	                         List<int > _InvasionStage_party_item_id,
				             List<int > _InvasionStage_party_item_star,
	                         List<int > _InvasionStage_party_item_idx,
	                         int _StageCount,
	                         List<float> _StageCurrentHP,
	                         int _RestoreStage_Count,
	                         List<int> _RestoreStage_ID,
	                         List<float> _RestoreStage_restore_seconds,
	                         List<float> _RestoreStage_deltaseconds,
	                         int  _AutoRestoreStage_Count,
				             List<int> _AutoRestoreStage_ID,
				             List<float> _AutoRestoreStage_seconds)
	{
		InvasionStage_Count = _InvasionStage_Count;
		InvasionStage_List.Clear();
		// For example, with two units in stage 0 and one in stage 1, the units are read at
		// positions 0 and 1, then 2.
		int partyPos = 0;
		int itemPos = 0;
		int leaguePos = 0;
		for(int i = 0; i < InvasionStage_Count; i++)
		{
			InvasionData invasionData = new InvasionData((StageID) _InvasionStage_ID[i], _InvasionStage_AttackName[i]);
			invasionData.Seconds = _InvasionStage_seconds[i];
			invasionData.Deltaseconds = _InvasionStage_deltaseconds[i];

			int _InvasionStage_partyCountTmp = _InvasionStage_partyCount[i];
			invasionData.party.Clear();
			for(int j = 0; j < _InvasionStage_partyCountTmp; j++)
			{
				// Built with placeholder values; every field below is overwritten from the reply.
				CharactorUI oppUiUnit = new CharactorUI (-1, EUnitID.C_NONE, Rarity.Common, 1);
				
				// Unit fields are read at a running position that advances over all units of
				// all stages in order.
				oppUiUnit.unitID = (EUnitID) _InvasionStage_party_ID[partyPos];
				oppUiUnit.rarity = (Rarity) _InvasionStage_party_rarity[partyPos];
				oppUiUnit.Name = _InvasionStage_party_name[partyPos];
				oppUiUnit.lev = _InvasionStage_party_lev[partyPos];
				oppUiUnit.idx = _InvasionStage_party_idx[partyPos];
				oppUiUnit.VITAL = _InvasionStage_party_vital[partyPos];
				oppUiUnit.VITAL_ADD = _InvasionStage_party_vital_add[partyPos];
				oppUiUnit.ATK = _InvasionStage_party_atk[partyPos];
				oppUiUnit.ATK_ADD = _InvasionStage_party_atk_add[partyPos];
				oppUiUnit.DEF = _InvasionStage_party_def[partyPos];
				oppUiUnit.DEF_ADD = _InvasionStage_party_def_add[partyPos];
				partyPos++;
				
				// Every unit reads the same number of items, the single
				// _InvasionStage_party_itemCount. With 3 items and two units, the first unit takes
				// positions 0–2 and the second takes 3–5.
				int _InvasionStage_party_itemCountTmp = _InvasionStage_party_itemCount;
				oppUiUnit.heroinven.item.Clear();
				
				for(int k = 0; k < _InvasionStage_party_itemCountTmp; k++)
				{
					ItemUI itemUi = new ItemUI(ItemID.none, -1);
					// Item values are read at a running position that advances over all items of
					// all units and stages in order; changing the reply layout means changing
					// this too.
					itemUi.itemID = (ItemID) _InvasionStage_party_item_id[itemPos];
					itemUi.star = (ItemStar) _InvasionStage_party_item_star[itemPos];
					itemPos++;
					// The slot index is the item's category minus one, so category 1 goes to slot
					// 0.
					itemUi.idx = (int) ItemDB.Get_ItemCategory(itemUi.itemID) - 1;
					oppUiUnit.heroinven.item.Add(itemUi);
				}
				
				invasionData.party.Add(oppUiUnit);
			}

			invasionData.PartyGuardianID = (GuardianID) _InvasionStage_PartyGuardianID[i];
			invasionData.PartyGuardian_Lev = _InvasionStage_PartyGuardianLev[i];

			int _InvasionStage_LeagueItemCountTmp = _InvasionStage_LeagueItemCount[i];
			for(int j = 0; j < _InvasionStage_LeagueItemCountTmp; j++)
			{
				// League items are read at a running position in the flat lists, in the same
				// way as party units.
				LeagueItemID _id = ((LeagueItemID) _InvasionStage_LeagueItemID[leaguePos]);
				int lv = _InvasionStage_LeagueItemLev[leaguePos];
				leaguePos++;
				LeagueItem league = new LeagueItem (_id);
				league.lev = lv;
				invasionData.oppLeagueItem.Add ( league );
			}

			InvasionStage_List.Add(invasionData);
			// These flags are cleared once per stage added. With zero invasion stages they keep
			// their earlier values.
			InvasionNoticeCheck = false;

			TaxCheck = false;
			CollectTaxCheck = false;
		}

		StageCount = _StageCount;
		// Copies the list, so later changes to the caller's list do not reach StageCurrentHP.
		StageCurrentHP = new List<float>(_StageCurrentHP);

		RestoreStage_Count = _RestoreStage_Count;
		RestoreStage_List.Clear();
		for(int i = 0; i < RestoreStage_Count; i++)
		{
			// Check RecoverTime
			long _recoverTime = 0;

			// A restore stage is added only when stageGetRecoverTimer has an entry for its ID.
			// That stored time is applied with SetRestoreTime, and any stage without an entry is
			// skipped.
			if(PlayerData.instance.stageGetRecoverTimer.TryGetValue(_RestoreStage_ID[i], out _recoverTime) )
			{
				RestoreData restoreData 
					= new RestoreData((StageID) _RestoreStage_ID[i], _RestoreStage_restore_seconds[i]);
				restoreData.SetRestoreTime( _recoverTime );
				RestoreStage_List.Add( restoreData );

				TaxCheck = false;
				CollectTaxCheck = false;
			}


		}

		AutoRestoreStage_Count = _AutoRestoreStage_Count;
		AutoRestoreStage_List.Clear();
		for(int i = 0; i < AutoRestoreStage_Count; i++)
		{
			AutoRestoreData autoRestoreData 
				= new AutoRestoreData((StageID) _AutoRestoreStage_ID[i]);
			// Only the ID and the seconds value are taken for each auto-restore stage.
			autoRestoreData.Deltaseconds = _AutoRestoreStage_seconds[i];
			AutoRestoreStage_List.Add( autoRestoreData );
		}

		// Set only after all three lists are rebuilt.
		Load_StageState_Done = true;
		
	}

	#endregion

	#region HeroInventory
	public void Load_HeroInventory()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - HEROINVENTORY] - Load_HeroInventory");
		}

		// Subscribes UnitInv_LoadPass to MDNetwork's event, so each inventory reply is routed to
		// it.
		MDNetwork.Instance.UnitInv_LoadPass += UnitInv_LoadPass;

		// Walks every unit index below WholeUnitIdx. GetCharactorUI reports whether a unit exists
		// there and fills _ui when it does.
		for (int i = 0; i < WholeUnitIdx; i++) 
		{
			CharactorUI _ui = null;
			
			if (GetCharactorUI(i, ref _ui))
			{
				// Count each request before sending it. UnitInv_LoadPass decrements the counter
				// and marks the load done when it reaches zero; with no units none is sent, so the
				// load is done here.
				partyCounter ++;
				MDNetwork.Instance.WebRequestGetHeroInventory(_ui.WholeIdx);
			}
		}
		if (partyCounter == 0)
		{
			Load_UnitInvLoad_Done = true;
		}
	}

	void UnitInv_LoadPass (int _WholeIdx, int InventoryCount, 
              List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, 
              List<float> InventoryDurability, List<int> kLevel, int iXp) 
	{
		CharactorUI _ui = null;

		// A reply for an unknown unit index returns here, before partyCounter is decremented.
		if (!GetCharactorUI (_WholeIdx, ref _ui))
		{	
			return;
		}

		// The inventory is cleared and rebuilt, so the reply fully replaces the unit's items.
		_ui.heroinven.item.Clear();
		_ui.heroinven.OwnerIdx = _WholeIdx;

		for (int i = 0; i < InventoryCount; i++)
		{
			ItemID _itemID = (ItemID) InventoryID[i];
			ItemUI itemUI = new ItemUI(_itemID, InventoryIndex[i]);
			itemUI.Set_Star((ItemStar) InventoryStar[i]);
			itemUI.m_iLevel = kLevel[i];

			// IDs 2001 to 2020 map to a PowerSkillID by subtracting 2000, so 2005 gives 5, and the
			// item's level becomes the skill level. If several such items appear, the last one
			// wins.
			if ((int) _itemID > 2000 && (int) _itemID < 2021)
			{
				_ui.m_ePSkillID = (PowerSkillID) (((int) _itemID) - 2000);
				_ui.m_iPSkillLevel = itemUI.m_iLevel;
			}
			_ui.heroinven.item.Add (itemUI);
		}

		// The skill XP applies to the unit once per reply, not per item.
		_ui.m_iSkillXp = iXp;
		
		// Each answered request lowers the counter. The load is done when the last outstanding
		// reply arrives.
		partyCounter --;
		if (partyCounter == 0)
		{
			Load_UnitInvLoad_Done = true;
		}

	}


	#endregion
	#region TreasureMap
	public void Load_TreasureMap_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - TREASUREMAP] - Load_TreasureMap_NET");
		}

		MDNetwork.Instance.WebRequestGetTreasureMap();
	}

	void TreasureMap_LoadPass (int _lev1_treasuremap, 
	                         int _lev2_treasuremap,
	                         int _lev3_treasuremap,
	                         int _lev4_treasuremap,
	                         int _lev5_treasuremap)
	{
		// The five counts are copied as given, one field per level, before the done flag is set.
		lev1_treasuremap = _lev1_treasuremap;
		lev2_treasuremap = _lev2_treasuremap;
		lev3_treasuremap = _lev3_treasuremap;
		lev4_treasuremap = _lev4_treasuremap;
		lev5_treasuremap = _lev5_treasuremap;


		Load_TreasureMap_Done = true;
	}
	#endregion

	#region Achievement
	public void Load_Achievements_NET()
	{
		if (bDebugLogNetwork)
		{
			Debug.Log("[NETWORK - ACHIEVEMENTS] - Load_Achievements_NET");
		}
		
		// Only sends the request; this region holds no handler for the reply.
		MDNetwork.Instance.WebRequestGetAchievements();
	}
	#endregion
}
