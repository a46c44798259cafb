/*
 * Shows a 28-day stamp calendar and grants the current day's reward once the server confirms the
 * claim. OnOpen fills each slot from the fixed reward table, using PlayerData.instance.daily_stemp
 * as today's index. It then sends the request, and the network singleton answers through the
 * success or fail handler subscribed in Start. On success, the table entry at daily_stemp is added
 * to currencies, the reward item stack or a newly rolled recruit. A recruit updates achievement
 * counters, gets a party from Can_UseReadySlot through the shared partyidx and addpartyname
 * fields, and is stored in a party ready slot or in storage. Every save goes over the network or
 * to local storage depending on GameMain.instance.bNetworkPlayerData.
 */
using UnityEngine;

public class DailyRewardPage : MonoBehaviour, IpanelDepthManager
{
	public AddUnitResult resultpage;
	/// <summary>
	/// Entry i is day i+1: it fills slot i and is granted when daily_stemp equals i. Charge is an
	/// amount for currencies and talismans, and the star for Item (1 or 2 here). The two character
	/// types ignore Charge and pass a rarity instead.
	/// </summary>
	private DailyRewardData[] DailyRewardDatas = new DailyRewardData[28]
	{
		new DailyRewardData(DayRewardType.Gold, 5000),
		new DailyRewardData(DayRewardType.Key, 5),
		new DailyRewardData(DayRewardType.Item, 1),
		
		new DailyRewardData(DayRewardType.Gold, 10000),
		new DailyRewardData(DayRewardType.Key, 10),
		new DailyRewardData(DayRewardType.Essence, 200),
		new DailyRewardData(DayRewardType.BigTalisman, 1),
		
		new DailyRewardData(DayRewardType.Gold, 10000),
		new DailyRewardData(DayRewardType.Key, 5),
		new DailyRewardData(DayRewardType.Item, 1),
		
		new DailyRewardData(DayRewardType.Gold, 15000),
		new DailyRewardData(DayRewardType.Key, 10),
		new DailyRewardData(DayRewardType.Essence, 400),
		new DailyRewardData(DayRewardType.Char3Star, 1),
		
		new DailyRewardData(DayRewardType.Gold, 20000),
		new DailyRewardData(DayRewardType.Key, 5),
		new DailyRewardData(DayRewardType.Item, 2),
		
		new DailyRewardData(DayRewardType.Gold, 25000),
		new DailyRewardData(DayRewardType.Key, 10),
		new DailyRewardData(DayRewardType.Essence, 600),
		new DailyRewardData(DayRewardType.BigTalisman, 1),
		
		new DailyRewardData(DayRewardType.Gold, 20000),
		new DailyRewardData(DayRewardType.Key, 5),
		new DailyRewardData(DayRewardType.Item, 2),
		
		new DailyRewardData(DayRewardType.Gold, 30000),
		new DailyRewardData(DayRewardType.Key, 10),
		new DailyRewardData(DayRewardType.Essence, 1000),
		new DailyRewardData(DayRewardType.Char4Star, 1)
	};

	/// <summary>
	/// Slots pair with table entries by position. Table entries with no matching slot are skipped,
	/// and slots past the 28th are never filled.
	/// </summary>
	public System.Collections.Generic.List<DailyRewardSlot> DailyRewardSlots = new System.Collections.Generic.List<DailyRewardSlot>();
	/// <summary>
	/// Written by Can_UseReadySlot and read by Check_LeftReadySlot and Store_ReadySlot, so
	/// Can_UseReadySlot must run first; -1 and empty when no party fits.
	/// </summary>
	private int partyidx = -1;
	private string addpartyname = string.Empty;
	public void Start()
	{
		// The handlers are instance methods on the shared network singleton, so a reply reaches
		// this page whether or not it is currently shown.
		Singleton<MDNetwork>.Instance.Recive_DailyReward_Success += new MDNetwork.Callback_Recive_DailyReward_Success(Recive_DailyReward_Success);
		Singleton<MDNetwork>.Instance.Recive_DailyReward_Fail += new MDNetwork.Callback_Recive_DailyReward_Fail(Recive_DailyReward_Fail);
	}
	// Removed with the page (a game reset reloads the scenes), so a late reply never reaches a destroyed page.
	public void OnDestroy()
	{
		Singleton<MDNetwork>.Instance.Recive_DailyReward_Success -= Recive_DailyReward_Success;
		Singleton<MDNetwork>.Instance.Recive_DailyReward_Fail -= Recive_DailyReward_Fail;
	}
	public void OnOpen()
	{
		// Stays true while the page is open; OnClose clears it.
		PlayerData.instance.DailyRewardmode = true;

		for (int i = 0; i < DailyRewardDatas.Length; i++)
		{
			if (DailyRewardSlots.Count > i)
			{
				DailyRewardSlots[i].dayRewardID = (DayRewardID)(i + 1);
				DailyRewardSlots[i].dayRewardType = DailyRewardDatas[i].dayRewardType;
				DailyRewardSlots[i].Charge = DailyRewardDatas[i].Charge;

				// Example: with daily_stemp 3, slots 0 to 2 show a settled stamp, slot 3 plays the
				// stamp animation and slots 4 to 27 stay blank.
				if (PlayerData.instance.daily_stemp == i)
				{
					DailyRewardSlots[i].rewardDone = false;
					DailyRewardSlots[i].rewardDoing = true;

				}
				else if (PlayerData.instance.daily_stemp > i)
				{
					DailyRewardSlots[i].rewardDone = true;
					DailyRewardSlots[i].rewardDoing = false;
				}
				else
				{
					DailyRewardSlots[i].rewardDone = false;
					DailyRewardSlots[i].rewardDoing = false;
				}

				DailyRewardSlots[i].Rebuild();
			}
		}

		// Sent after the slots are drawn, so today's stamp is already animating when the reply
		// arrives through Recive_DailyReward_Success or Recive_DailyReward_Fail.
		Call_ReciveReward();
	}
	public void Call_ReciveReward()
	{
		// Only sends the request; the outcome comes back later through the handlers subscribed in
		// Start.
		Singleton<MDNetwork>.Instance.WebRequestCanRECIVE_DAILYREWARD();
	}
	public void Recive_DailyReward_Success()
	{
		// Reads daily_stemp as it stands when the reply arrives; this method does not change it.
		// An index of 28 or more grants nothing.
		int index = PlayerData.instance.daily_stemp;
		if (DailyRewardDatas.Length > index)
		{
			DailyRewardData reward = DailyRewardDatas[index];
			// No table entry uses Ruby, KnightSupport or HeroSupport; those branches run only if
			// the table gains such entries.
			switch (reward.dayRewardType)
			{
				case DayRewardType.Gold:
					// The local total and today's counter change first; the server is then told
					// the amount and its source.
					PlayerData.instance.gold += reward.Charge;
					PlayerData.instance.today_etc_addgold += reward.Charge;
					PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DAILY_PLUS, reward.Charge);
					GoldManager.instance.Rebuild();
					break;
				case DayRewardType.Ruby:
					PlayerData.instance.cash += reward.Charge;
					PlayerData.instance.Save_Cash_NET(ERubySource.RS_DAILY_PLUS, reward.Charge);
					CashManager.instance.Rebuild();
					break;
				case DayRewardType.Item:
					// The item is not equipped or placed in storage; it is queued in
					// Stack_rewardItem. Example: Charge 2 gives a 2-star item.
					ItemStar _star = (ItemStar)reward.Charge;
					PlayerData.instance.Stack_rewardItem.item.Add(Check_itemUI(_star));
					break;
				case DayRewardType.Essence:
					PlayerData.instance.current_Essence += reward.Charge;
					PlayerData.instance.Save_Essence_NET(reward.Charge);
					EssenceManager.instance.Rebuild();
					break;
				case DayRewardType.Key:
					// Keys go only through AddKey_NET; nothing is added locally here.
					PlayerData.instance.AddKey_NET(reward.Charge);
					break;
				case DayRewardType.Char3Star:
					// Charge is ignored: Char3Star always gives an Elite recruit and Char4Star an
					// Ace.
					DailyRewardChar(Rarity.Elite);
					break;
				case DayRewardType.Char4Star:
					DailyRewardChar(Rarity.Ace);
					break;
				case DayRewardType.BigTalisman:
					PlayerData.instance.bigtalismanCount += reward.Charge;
					Singleton<MDNetwork>.Instance.WebRequestBigtalismanCountADD(reward.Charge);
					break;
				case DayRewardType.KnightSupport:
					PlayerData.instance.KnightSupportCount += reward.Charge;
					Singleton<MDNetwork>.Instance.WebRequestKnightSupportCountADD(reward.Charge);
					break;
				case DayRewardType.HeroSupport:
					PlayerData.instance.HeroSupportCount += reward.Charge;
					Singleton<MDNetwork>.Instance.WebRequestHeroSupportCountADD(reward.Charge);
					break;

			}
		}
	}
	public void Recive_DailyReward_Fail()
	{
		// Removes running stamp tweens first, so no stamp keeps scaling after the redraw below.
		for (int i = 0; i < DailyRewardSlots.Count; i++)
		{
			iTween it = DailyRewardSlots[i].reward_DoneObj.GetComponent<iTween>();
			if(it != null)
			{
				Object.Destroy(it);
			}
		}
		for (int i = 0; i < DailyRewardDatas.Length; i++)
		{
			if (DailyRewardSlots.Count > i)
			{
				DailyRewardSlots[i].dayRewardID = (DayRewardID)(i + 1);
				DailyRewardSlots[i].dayRewardType = DailyRewardDatas[i].dayRewardType;
				DailyRewardSlots[i].Charge = DailyRewardDatas[i].Charge;

				// Every slot is redrawn with both flags false, which hides every stamp.
				DailyRewardSlots[i].rewardDone = false;
				DailyRewardSlots[i].rewardDoing = false;

				DailyRewardSlots[i].Rebuild();
			}
		}
	}
	/// <summary>
	/// Picks an item type at random from a fixed list and gives it the requested star.
	/// </summary>
	public ItemUI Check_itemUI(ItemStar _star)
	{
		System.Collections.Generic.List<EItemID> ItemNames = new System.Collections.Generic.List<EItemID>();
		ItemNames.Add(EItemID.WR_SWORD);
		ItemNames.Add(EItemID.WR_BOW);
		ItemNames.Add(EItemID.WR_STAFF);
		ItemNames.Add(EItemID.WR_SPEAR);
		ItemNames.Add(EItemID.WR_MACE);
		ItemNames.Add(EItemID.WR_CLUB);
		ItemNames.Add(EItemID.WR_DAGGER);
		ItemNames.Add(EItemID.WL_SHIELD);
		ItemNames.Add(EItemID.A_CLOTHARMOR);
		ItemNames.Add(EItemID.M_BOOTS);
		ItemNames.Add(EItemID.M_HORSE);
		ItemNames.Add(EItemID.AC_RING);
		ItemNames.Add(EItemID.AC_SMALLTALISMAN);

		// The int overload of Random.Range excludes its upper bound, so with 13 entries the index
		// is 1 to 11. The EItemID value is cast to ItemID.
		ItemID name = (ItemID)ItemNames[UnityEngine.Random.Range(1, ItemNames.Count - 1)];

		ItemUI newinven = new ItemUI(name, -1);
		ItemStar star = _star;
		newinven.Set_Star(star);


		return newinven;
	}
	/// <summary>
	/// Rolls a level-1 recruit of a random class at the given rarity, with random bonus stats,
	/// traits and name. It then records achievements and stores the recruit.
	/// </summary>
	public void DailyRewardChar(Rarity _rarity)
	{
		System.Collections.Generic.List<EUnitID> UnitNames = new System.Collections.Generic.List<EUnitID>();
		UnitNames.Add(EUnitID.C_SWORDSMAN);
		UnitNames.Add(EUnitID.C_ARCHER);
		UnitNames.Add(EUnitID.C_MAGE);
		UnitNames.Add(EUnitID.C_KNIGHT);
		UnitNames.Add(EUnitID.C_DEFENDER);
		UnitNames.Add(EUnitID.C_ELEMENTALIST);
		UnitNames.Add(EUnitID.C_SPEARMAN);
		UnitNames.Add(EUnitID.C_GOLIATH);
		UnitNames.Add(EUnitID.C_ROGUE);

		// Covers all nine classes, since the upper bound is excluded.
		int nameIndex = UnityEngine.Random.Range(0, UnitNames.Count);
		EUnitID name = UnitNames[nameIndex];

		// Serves only as a template: Store_ReadySlot and Store_HaveSlot copy its fields into a new
		// CharactorUI with real indices.
		CharactorUI newcharUI = new CharactorUI(-1, name, _rarity, 1, 0f, false, -1);

		newcharUI.VITAL = 10f;
		newcharUI.ATK = 10f;
		newcharUI.DEF = 10f;

		// Bonus points rise by 5 per rarity step, from 0 for Common to 25 for Legendary; the daily
		// rewards use Elite (10) and Ace (15).
		int point = 0;

		if (_rarity == Rarity.Common)
		{
			point = 0;
		}
		else if (_rarity == Rarity.Veteran)
		{
			point = 5;
		}
		else if (_rarity == Rarity.Elite)
		{
			point = 10;
		}
		else if (_rarity == Rarity.Ace)
		{
			point = 15;
		}
		else if (_rarity == Rarity.Hero)
		{
			point = 20;
		}
		else if (_rarity == Rarity.Legendary)
		{
			point = 25;
		}
		
		// Every branch spends one point on a random stat, so the loop runs exactly point times.
		// Example: an Ace ends with VITAL_ADD, ATK_ADD and DEF_ADD summing to 15.
		while (point > 0)
		{
			int extra = UnityEngine.Random.Range(0, 3); // 0 ~2
			
			switch (extra)
			{
				case 0:
					newcharUI.VITAL_ADD += 1;
					point--;
					break;
				case 1:
					newcharUI.ATK_ADD += 1;
					point--;
					break;
				case 2:
					newcharUI.DEF_ADD += 1;
					point--;
					break;
			}
		}

		// Each trait gets a value from 1 to 5.
		newcharUI.diligence = (Diligence)UnityEngine.Random.Range(1, 6);
		newcharUI.intelligence = (Intelligence)UnityEngine.Random.Range(1, 6);
		newcharUI.physical = (Physical)UnityEngine.Random.Range(1, 6);
		newcharUI.courages = (Courage)UnityEngine.Random.Range(1, 6);

		// Male names come from indices 1 to 175 and female names from 1 to 280. Any other gender
		// keeps the name set by the constructor.
		if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)newcharUI.unitID) == UnitGender.Male)
		{
			newcharUI.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 176), UnitGender.Male);
			newcharUI.Name = CharactorUI.Find_Name(newcharUI.nameidx, UnitGender.Male);
		}
		else if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)newcharUI.unitID) == UnitGender.Female)
		{
			newcharUI.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 281), UnitGender.Female);
			newcharUI.Name = CharactorUI.Find_Name(newcharUI.nameidx, UnitGender.Female);
		}

		Check_Achivement(newcharUI);
		Check_LeftReadySlot(newcharUI);
	}
	/// <summary>
	/// Every recruit bumps the Warlord counter and adds its level to ExpertKnitage. Each counter is
	/// saved by the active storage mode and then checked for completion.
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

		// Daily recruits are level 1, so this adds 1.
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
		// Marks this class's Diversity entry, 0 to 8.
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

		// Only when Diversity has just its last entry left are entry 9, the reward window and the
		// save applied.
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
	/// Treats ready slots 0 to 24 as five parties of five, so party = slot / 5. Finds the lowest
	/// free ready slot, then walks down from party 4. A nonzero PartyslotStat[k] stops the descent
	/// and picks party k+1. Example: slot 7 with all stats zero picks party 1; with
	/// PartyslotStat[2] nonzero it picks party 3. Returns true only if the picked party is usable.
	/// </summary>
	public bool Can_UseReadySlot()
	{
		int slot = -1;

		// For each index, scans every unit for a ready-slot unit at that index; the first index
		// with none is free.
		for (int i = 0; i < 25; i++)
		{
			bool canstore = false;
			CharactorUI slotunit = null;
			for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
			{
				if (PlayerData.instance.GetCharactorUI(j, ref slotunit))
				{
					if (i == slotunit.idx && slotunit.isreadyslot)
					{
						canstore = true;
					}
				}
			}
			if (!canstore)
			{
				slot = i;
				break;
			}
		}

		if (slot == -1)
		{
			// All 25 are occupied, so readyslotCount stands in and is tested against 25 below.
			slot = PlayerData.instance.readyslotCount;
		}

		// Cleared first so that a false result leaves no party chosen.
		partyidx = -1;
		addpartyname = string.Empty;

		if (slot < 25 && PlayerData.instance.PartyslotStat[4] == 0)
		{
			if (slot < 20 && PlayerData.instance.PartyslotStat[3] == 0)
			{
				if (slot < 15 && PlayerData.instance.PartyslotStat[2] == 0)
				{
					if (slot < 10 && PlayerData.instance.PartyslotStat[1] == 0)
					{
						if (slot < 5 && PlayerData.instance.PartyslotStat[0] == 0)
						{
							
							// Party 0 is gated by PartyslotCanUse; the other parties use
							// PartySlotLock.
							if (slot >= 0 && PlayerData.instance.PartyslotCanUse[0])
							{
								partyidx = 0;
								addpartyname = PlayerData.instance.party_name[0];
								return true;
							}
						}
						else
						{
							if (PlayerData.instance.PartySlotLock[1])
							{
								partyidx = 1;
								addpartyname = PlayerData.instance.party_name[1];
								return true;
							}
						}
					}
					else
					{
						if (PlayerData.instance.PartySlotLock[2])
						{
							partyidx = 2;
							addpartyname = PlayerData.instance.party_name[2];
							return true;
						}
					}
				}
				else
				{
					if (PlayerData.instance.PartySlotLock[3])
					{
						partyidx = 3;
						addpartyname = PlayerData.instance.party_name[3];
						return true;
					}
				}
			}
			else
			{
				if (PlayerData.instance.PartySlotLock[4])
				{
					partyidx = 4;
					addpartyname = PlayerData.instance.party_name[4];
					return true;
				}
			}
		}
		return false;
	}
	public void Check_LeftReadySlot(CharactorUI _selectChar)
	{
		// partyidx is only valid when this returns true.
		if (Can_UseReadySlot())
		{
			// Takes the first free slot in the chosen party's five slots. For example, party 2
			// scans 10 to 14. If none is free, the recruit goes to storage.
			for (int i = partyidx * 5; i < 5 + partyidx * 5; i++)
			{
				bool canstore = true;

				CharactorUI slotunit = null;
				for (int j = 0; j < PlayerData.instance.WholeUnitIdx; j++)
				{
					if (PlayerData.instance.GetCharactorUI(j, ref slotunit))
					{
						if (slotunit.isreadyslot && slotunit.idx == i)
						{
							canstore = false;
							break;
						}
					}

				}

				if (canstore)
				{
					Store_ReadySlot(_selectChar, i);
					return;
				}
			}
			Store_HaveSlot(_selectChar);
		}
		else
		{
			Store_HaveSlot(_selectChar);
		}
	}
	/// <summary>
	/// Copies the template into a new unit at whole index WholeUnitIdx and ready slot _index. It
	/// gives the unit its default gear, pulls suitable items out of storage and shows it on the
	/// result page. Both counters and the unit are then saved.
	/// </summary>
	public void Store_ReadySlot(CharactorUI _selectChar, int _index)
	{
		PlayerData.instance.SalaryCheck = false;

		int newWhole = PlayerData.instance.WholeUnitIdx;
		EUnitID newtype = _selectChar.unitID;
		Rarity newrarity = _selectChar.rarity;
		int newlev = _selectChar.lev;
		float newexp = _selectChar.exp;
		int newindex = _index;
		CharactorUI newCharUI = new CharactorUI(newWhole, newtype, newrarity, newlev, newexp, true, newindex);

		string newname = _selectChar.Name;
		newCharUI.Name = newname;
		string newnameidx = _selectChar.nameidx;
		newCharUI.nameidx = newnameidx;
		float _VITAL = _selectChar.VITAL;
		float _ATK = _selectChar.ATK;
		float _DEF = _selectChar.DEF;
		Diligence _diligence = _selectChar.diligence;
		Intelligence _intelligence = _selectChar.intelligence;
		Physical _physical = _selectChar.physical;
		Courage _courages = _selectChar.courages;
		newCharUI.Set_Stat(_VITAL, _ATK, _DEF, _diligence, _intelligence, _physical, _courages);
		newCharUI.addPoint = _selectChar.addPoint;
		float _VITAL_ADD = _selectChar.VITAL_ADD;
		float _ATK_ADD = _selectChar.ATK_ADD;
		float _DEF_ADD = _selectChar.DEF_ADD;
		float _Exam_ratio_ADD = _selectChar.Exam_ratio_ADD;
		newCharUI.Set_ADDStat(_VITAL_ADD, _ATK_ADD, _DEF_ADD, _Exam_ratio_ADD);
		newCharUI.Set_Skill();
		newCharUI.Set_DefaultItem();

	
			// Any storage item the recruit can use is moved to Stack_rewardItem, unless the
			// recruit already holds the same item at a higher star. Setting i to -1 restarts the
			// scan after each move, because the list was shortened and re-sorted. The loop ends
			// after a full pass that moves nothing.
			for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; i++)
			{
				if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], newCharUI))
				{
					bool needcheck = false;
					for (int j = 0; j < newCharUI.heroinven.item.Count; j++)
					{
						if (newCharUI.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID &&
							(int)newCharUI.heroinven.item[j].star > (int)PlayerData.instance.Have_inventory.item[i].star)
							needcheck = true;
					}
					if (!needcheck)
					{
						PlayerData.instance.Stack_rewardItem.item.Add(PlayerData.instance.Have_inventory.item[i]);
						PlayerData.instance.Have_inventory.item.RemoveAt(i);
						i = -1;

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
		
		// Runs after all items have moved, so the recruit's stats reflect the final inventory.
		newCharUI.Apply_Inventory();

		resultpage.gameObject.SetActiveRecursively(true);
		// Passes the party chosen by Can_UseReadySlot.
		resultpage.Set_ready(newCharUI, partyidx, addpartyname);

		// Registered under the pre-increment WholeUnitIdx; the increment keeps the next recruit's
		// index unique.
		PlayerData.instance.AddCharactorUI(newCharUI.WholeIdx, newCharUI);

		PlayerData.instance.WholeUnitIdx++;
		PlayerData.instance.readyslotCount++;
		// Ready-slot data is saved before the unit itself is added or saved.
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
	/// Same steps as Store_ReadySlot, but the unit goes to storage at index haveslotCount, and the
	/// counters are incremented before the result page is shown.
	/// </summary>
	public void Store_HaveSlot(CharactorUI _selectChar)
	{
		PlayerData.instance.SalaryCheck = false;

		int newWhole = PlayerData.instance.WholeUnitIdx;
		EUnitID newtype = _selectChar.unitID;
		Rarity newrarity = _selectChar.rarity;
		int newlev = _selectChar.lev;
		float newexp = _selectChar.exp;
		int newindex = PlayerData.instance.haveslotCount;
		// The false argument marks a storage unit rather than a ready-slot unit.
		CharactorUI newCharUI = new CharactorUI(newWhole, newtype, newrarity, newlev, newexp, false, newindex);

		string newname = _selectChar.Name;
		newCharUI.Name = newname;
		string newnameidx = _selectChar.nameidx;
		newCharUI.nameidx = newnameidx;
		float _VITAL = _selectChar.VITAL;
		float _ATK = _selectChar.ATK;
		float _DEF = _selectChar.DEF;
		Diligence _diligence = _selectChar.diligence;
		Intelligence _intelligence = _selectChar.intelligence;
		Physical _physical = _selectChar.physical;
		Courage _courages = _selectChar.courages;
		newCharUI.Set_Stat(_VITAL, _ATK, _DEF, _diligence, _intelligence, _physical, _courages);
		newCharUI.addPoint = _selectChar.addPoint;
		float _VITAL_ADD = _selectChar.VITAL_ADD;
		float _ATK_ADD = _selectChar.ATK_ADD;
		float _DEF_ADD = _selectChar.DEF_ADD;
		float _Exam_ratio_ADD = _selectChar.Exam_ratio_ADD;
		newCharUI.Set_ADDStat(_VITAL_ADD, _ATK_ADD, _DEF_ADD, _Exam_ratio_ADD);
		newCharUI.Set_Skill();
		newCharUI.Set_DefaultItem();

		
			for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; i++)
			{
				if (PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], newCharUI))
				{
					bool needcheck = false;
					for (int j = 0; j < newCharUI.heroinven.item.Count; j++)
					{
						if (newCharUI.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID &&
							(int)newCharUI.heroinven.item[j].star > (int)PlayerData.instance.Have_inventory.item[i].star)
							needcheck = true;
					}
					if (!needcheck)
					{
						PlayerData.instance.Stack_rewardItem.item.Add(PlayerData.instance.Have_inventory.item[i]);
						PlayerData.instance.Have_inventory.item.RemoveAt(i);
						i = -1;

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
		
		newCharUI.Apply_Inventory();

		PlayerData.instance.AddCharactorUI(newCharUI.WholeIdx, newCharUI);

		PlayerData.instance.WholeUnitIdx++;
		PlayerData.instance.haveslotCount++;

		resultpage.gameObject.SetActiveRecursively(true);

		resultpage.Set_have(newCharUI);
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
	/// Removes running stamp tweens, clears the daily-reward mode flag and hides the page.
	/// </summary>
	public void OnClose()
	{
		for (int i = 0; i < DailyRewardSlots.Count; i++)
		{
			iTween it = DailyRewardSlots[i].reward_DoneObj.GetComponent<iTween>();
			if (it != null)
			{
				Object.Destroy(it);
			}
		}
		PlayerData.instance.DailyRewardmode = false;
		this.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Back or close input takes the same path as OnClose.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}

	/// <summary>
	/// Lets the panel depth handling reach this page's GameObject.
	/// </summary>
	public GameObject GetGameobject()
	{
		return this.gameObject;
	}
}
