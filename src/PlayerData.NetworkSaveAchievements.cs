/*
 * Sends parts of the player's state to the server through the MDNetwork singleton, one public
 * method per kind of data. Save_StageState_NET flattens the invasion, restore and auto-restore
 * stage lists into parallel lists plus counts and passes them all in one call. The inventory and
 * stacked reward saves hand the work to objects that build their own requests.
 * Save_Achievements_NET sends all 39 achievement value/reward pairs at once, while each
 * Save_Achvmnt_*_NET method sends one pair using the same Achivement_value index and AchivementID.
 * Apart from the four count fields that Save_StageState_NET refreshes, the methods here only read
 * PlayerData state, and none of them calls another.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq.Expressions;
using System.Linq;

public partial class PlayerData : MonoBehaviour {

    /// <summary>
    /// Callback that receives the clipboard text as a string.
    /// </summary>
    public delegate void CallBack_PasteClipboard(string clip);

	/// <summary>
	/// Flattens the nested invasion data into parallel lists so it can be sent in one request. Each
	/// *_Count list says how many flat entries belong to each stage. For example, two stages with
	/// parties of 3 and 2 heroes give PartyInfo_Count = [3, 2] and 5 entries in every PartyInfo_*
	/// list, where the first 3 belong to stage 0.
	/// </summary>
	public void Save_StageState_NET()
	{
        // Network logging only happens when bDebugLogNetwork is set. The send itself runs either
        // way.
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - STAGESTATE] Save_StageState_NET()");

		// The lists from here to iPartyGuardian_Lev, plus the count lists, get exactly one entry
		// per invasion stage, so each has InvasionStage_Count entries when the request is sent.
		List<int>			aStagdID = new List<int>();
		List<string>		sAttackerName = new List<string>();
		List<float>			fSeconds = new List<float>();
        List<float>         fDeltaseconds = new List<float>();
		List<int>			iPartyGuardianID = new List<int>();
		List<int>			iPartyGuardian_Lev = new List<int>();
		// This list holds one entry per stage. iLeagueItem_ID and iLeagueItem_Lev hold one entry
		// per league item across all stages.
		List<int>			iLeagueItem_Count = new List<int>();
		List<int>			iLeagueItem_ID = new List<int>();
		List<int>			iLeagueItem_Lev = new List<int>();
		List<int>			PartyInfo_Count = new List<int>();
		List<int>			PartyInfo_UnitID = new List<int>();
		List<int>			PartyInfo_Rarity = new List<int>();
		List<string>		PartyInfo_Name = new List<string>();
		List<int>			PartyInfo_Lev = new List<int>();
		List<int>			PartyInfo_HeroIDX = new List<int>();
		List<float>			PartyInfo_VITAL = new List<float>();
		List<float>			PartyInfo_VITAL_ADD = new List<float>();
		List<float>			PartyInfo_ATK = new List<float>();
		List<float>			PartyInfo_ATK_ADD = new List<float>();
		List<float>			PartyInfo_DEF = new List<float>();
		List<float>			PartyInfo_DEF_ADD = new List<float>();
		// This count is a single int rather than a list. It is overwritten for each hero and used
		// as the bound of that hero's item loop.
		int			        IvenItem_Count = 0;
		List<int>			IvenItem_ID = new List<int>();
		List<int>			IvenItem_Star = new List<int>();
		List<int>			IvenItem_IDX = new List<int>();
		// The restore lists get one entry per RestoreStage_List element, in list order, and are
		// independent of the invasion stages above.
		List<int>			aRestoreStageID = new List<int>();
		List<float>		    aRestoreSeconds = new List<float>();
		List<float>			aRestoreDeltaseconds = new List<float>();
        // The auto-restore lists are filled from AutoRestoreStage_List only. They carry no Seconds
        // value, unlike the restore lists.
        List<int>           aAutoRestoreStageID = new List<int>();
        List<float>         aAutoRestoreDeltaseconds = new List<float>();

        // The count fields are refreshed from their lists right before sending, so each count
        // always equals the length of the list it describes.
        InvasionStage_Count = InvasionStage_List.Count;
		// InvasionStage_Count was just read from the list, so every stage is visited. An empty
		// InvasionStage_List sends a count of 0 and empty per-stage, hero, item and league lists.
		for (int i = 0; i < InvasionStage_Count; ++i)
		{
			// stageID is cast to int because aStagdID is a List<int>. The other (int) casts below
			// convert for the same reason.
			aStagdID.Add((int)InvasionStage_List[i].stageID);
			// AttackerName is added as it stands. List<string> accepts null, so a missing name is
			// still sent as one entry and keeps the stage lists aligned.
			sAttackerName.Add(InvasionStage_List[i].AttackerName);
			fSeconds.Add(InvasionStage_List[i].Seconds);
            // Seconds and Deltaseconds are copied as floats without rounding. Stage i's pair sits
            // at index i of fSeconds and fDeltaseconds.
            fDeltaseconds.Add(InvasionStage_List[i].Deltaseconds);
			// All PartyInfo_* lists get exactly one Add per hero, in the same order. Hero j of
			// stage i sits at flat index (sum of earlier PartyInfo_Count values) + j in every one
			// of them. Adding or skipping an Add in only some lists shifts every later hero.
			PartyInfo_Count.Add(InvasionStage_List[i].party.Count);
			// A stage with an empty party adds 0 to PartyInfo_Count and nothing to the hero lists,
			// so the running-sum index rule still holds for later stages.
			for (int j = 0; j < InvasionStage_List[i].party.Count; ++j)
			{
				// unitID and rarity are cast to int for the List<int> fields. lev and idx are
				// added without a cast.
				PartyInfo_UnitID.Add((int)InvasionStage_List[i].party[j].unitID);
				PartyInfo_Rarity.Add((int)InvasionStage_List[i].party[j].rarity);
				PartyInfo_Name.Add(InvasionStage_List[i].party[j].Name);
				PartyInfo_Lev.Add(InvasionStage_List[i].party[j].lev);
				PartyInfo_HeroIDX.Add(InvasionStage_List[i].party[j].idx);
				// The six stat values go in as floats, a base value followed by its _ADD value for
				// VITAL, ATK and DEF. Each goes into its own list at the same hero index.
				PartyInfo_VITAL.Add(InvasionStage_List[i].party[j].VITAL);
				PartyInfo_VITAL_ADD.Add(InvasionStage_List[i].party[j].VITAL_ADD);
				PartyInfo_ATK.Add(InvasionStage_List[i].party[j].ATK);
				PartyInfo_ATK_ADD.Add(InvasionStage_List[i].party[j].ATK_ADD);
				PartyInfo_DEF.Add(InvasionStage_List[i].party[j].DEF);
				PartyInfo_DEF_ADD.Add(InvasionStage_List[i].party[j].DEF_ADD);
				// This is reassigned for every hero, and it bounds the item loop for that hero
				// only. A hero with an empty inventory adds nothing to the three item lists.
				IvenItem_Count =  InvasionStage_List[i].party[j].heroinven.item.Count;
				// Items are appended in hero order, and within each hero in inventory order. ID,
				// star and idx are added together, so the three item lists stay index-aligned.
				for (int item = 0; item < IvenItem_Count; ++item)
				{
					// itemID and star are cast to int to fit the List<int> item fields. idx is
					// added without a cast.
					IvenItem_ID.Add((int)InvasionStage_List[i].party[j].heroinven.item[item].itemID);
					IvenItem_Star.Add((int)InvasionStage_List[i].party[j].heroinven.item[item].star);
					IvenItem_IDX.Add(InvasionStage_List[i].party[j].heroinven.item[item].idx);
				}
			}
			// Guardian ID and level are added once per stage, so these two lists stay the same
			// length as aStagdID.
			iPartyGuardianID.Add((int)InvasionStage_List[i].PartyGuardianID);
			iPartyGuardian_Lev.Add(InvasionStage_List[i].PartyGuardian_Lev);
			// The league item count per stage lets the flat iLeagueItem_ID and iLeagueItem_Lev
			// lists be split back by stage. ID and level are added together, so they stay
			// index-aligned.
			iLeagueItem_Count.Add(InvasionStage_List[i].oppLeagueItem.Count);
			// A stage with no opponent league items adds 0 to iLeagueItem_Count and nothing to the
			// ID and level lists.
			for (int j = 0; j < InvasionStage_List[i].oppLeagueItem.Count; ++j)
			{
				// leagueitemID is cast to int for iLeagueItem_ID. lev is stored without a cast.
				iLeagueItem_ID.Add((int)InvasionStage_List[i].oppLeagueItem[j].leagueitemID);
				iLeagueItem_Lev.Add(InvasionStage_List[i].oppLeagueItem[j].lev);
			}
		}
		// StageCount is taken from StageCurrentHP, so the count sent always matches the HP list
		// sent beside it.
		StageCount = StageCurrentHP.Count;
        // RestoreStage_Count is refreshed from its list in the same way as InvasionStage_Count, so
        // the loop covers every restore entry.
        RestoreStage_Count = RestoreStage_List.Count;
        for (int i = 0; i < RestoreStage_Count; ++i)
        {
            // This log line and the warning below run on every save, for each restore entry,
            // whether or not bDebugLogNetwork is set.
            Debug.Log("*********" + string.Format("{0},{1},{2}", RestoreStage_List[i].stageID, RestoreStage_List[i].Seconds, RestoreStage_List[i].Deltaseconds));

            // The stage ID, Seconds and Deltaseconds are added together, so the three restore
            // lists stay index-aligned with RestoreStage_List.
            aRestoreStageID.Add((int)RestoreStage_List[i].stageID);
            aRestoreSeconds.Add(RestoreStage_List[i].Seconds);
            aRestoreDeltaseconds.Add(RestoreStage_List[i].Deltaseconds);

            // GetRemainTime is only logged. Its value is not added to any list that is sent.
            Debug.LogWarning("Total Time : " + RestoreStage_List[i].GetRemainTime().ToString());
        }

        // Auto-restore stages send only a stage ID and a delta. The two lists are filled together,
        // so they keep the same length as AutoRestoreStage_Count.
        AutoRestoreStage_Count = AutoRestoreStage_List.Count;
        // An empty AutoRestoreStage_List sends a count of 0 and two empty lists.
        for (int i = 0; i < AutoRestoreStage_Count; ++i)
        {
            // stageID is cast to int for aAutoRestoreStageID. Deltaseconds is copied as a float,
            // the same as in the restore lists.
            aAutoRestoreStageID.Add((int)AutoRestoreStage_List[i].stageID);
            aAutoRestoreDeltaseconds.Add(AutoRestoreStage_List[i].Deltaseconds);
        }

        // Many arguments share a type (List<int>, List<float>), so swapping two of them still
        // compiles and sends misaligned data. The order here must match the parameter order of
        // WebRequestSaveStageState exactly.
        Singleton<MDNetwork>.Instance.WebRequestSaveStageState (
					InvasionStage_Count,
					aStagdID,
					sAttackerName,
					fSeconds,
					fDeltaseconds,
					iPartyGuardianID,
					iPartyGuardian_Lev,
					iLeagueItem_Count,
					iLeagueItem_ID,
					iLeagueItem_Lev,
					PartyInfo_Count,
					PartyInfo_UnitID,
					PartyInfo_Rarity,
					PartyInfo_Name,
					PartyInfo_Lev,
					PartyInfo_HeroIDX,
					PartyInfo_VITAL,
					PartyInfo_VITAL_ADD,
					PartyInfo_ATK,
					PartyInfo_ATK_ADD,
					PartyInfo_DEF,
					PartyInfo_DEF_ADD,
					IvenItem_Count,
					IvenItem_ID,
					IvenItem_Star,
					IvenItem_IDX,
					StageCount,
					StageCurrentHP,
                    RestoreStage_Count,
                    aRestoreStageID,
        			aRestoreSeconds,
					aRestoreDeltaseconds,
                    AutoRestoreStage_Count,
                    aAutoRestoreStageID,
                    aAutoRestoreDeltaseconds
					);
	}

	/// <summary>
	/// Have_inventory builds and sends its own request. This method only adds the optional log
	/// line.
	/// </summary>
	public void Save_HaveInventory_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - HAVEINVENTORY] Save_HaveInventory_NET()");

		// Nothing is flattened or counted here. What SaveHave_NET sends is decided inside
		// Have_inventory.
		Have_inventory.SaveHave_NET ();
	}

	/// <summary>
	/// Stack_rewardItem builds and sends its own request. This method only adds the optional log
	/// line.
	/// </summary>
	public void Save_StackRewardItem_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - STACKREWARD] Save_StackRewardItem_NET()");

		// As with the inventory save, this method builds no data of its own and only forwards the
		// call.
		Stack_rewardItem.SaveStackReward_NET ();
	}

    /// <summary>
    /// Sends the five treasure map fields in one request, with no count argument. The call's
    /// parameter list fixes the number of levels at five.
    /// </summary>
    public void Save_TreasureMap_NET ()
    {
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - TREASUREMAP] Save_TreasureMap_NET()");

		// The five treasure map values are sent in level order, 1 through 5. The receiving call
		// identifies each level by position, not by name.
		Singleton<MDNetwork>.Instance.WebRequestSaveTreasureMap(
            lev1_treasuremap,
            lev2_treasuremap,
            lev3_treasuremap,
            lev4_treasuremap,
		    lev5_treasuremap
            );
    }

    /// <summary>
    /// Sends Guardian_exp as the only argument of its request. No other guardian state is read
    /// here.
    /// </summary>
    public void Save_GuardianEXP_NET ()
    {
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - GUARDIAN] Save_GuardianEXP_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveGuardianEXP (Guardian_exp);
    }

	/// <summary>
	/// Sends every achievement in one request. Each pair is the progress value from
	/// Achivement_value, followed by the milestone_isrewards of the reward data looked up for its
	/// AchivementID at the moment of the call.
	/// </summary>
	public void Save_Achievements_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achievements_NET()");

        // The leading 39 is the number of value/reward pairs that follow. Achivement_value must
        // hold at least 39 entries, or indexing throws ArgumentOutOfRangeException (for a List) or
        // IndexOutOfRangeException (for an array). Each index is paired with a fixed AchivementID,
        // and that pairing must match the single-achievement methods below. Adding an achievement
        // means changing this count, the argument list and those methods together.
        Singleton<MDNetwork>.Instance.WebRequestSaveAchievements(
				39,
				Achivement_value[0], this.GetAchivementIsRewardData(AchivementID.Warmonger).milestone_isrewards,
				Achivement_value[1], this.GetAchivementIsRewardData(AchivementID.HeadHunter).milestone_isrewards,
				Achivement_value[2], this.GetAchivementIsRewardData(AchivementID.DungeonMaster).milestone_isrewards,
				Achivement_value[3], this.GetAchivementIsRewardData(AchivementID.MixMaster).milestone_isrewards,
				Achivement_value[4], this.GetAchivementIsRewardData(AchivementID.MasterOfSuppression).milestone_isrewards,
				Achivement_value[5], this.GetAchivementIsRewardData(AchivementID.GodOfExam).milestone_isrewards,
				Achivement_value[6], this.GetAchivementIsRewardData(AchivementID.MostFailure).milestone_isrewards,
				Achivement_value[7], this.GetAchivementIsRewardData(AchivementID.BookWorm).milestone_isrewards,
				Achivement_value[8], this.GetAchivementIsRewardData(AchivementID.PracticeBug).milestone_isrewards,
				Achivement_value[9], this.GetAchivementIsRewardData(AchivementID.Adventurer).milestone_isrewards,
				Achivement_value[10], this.GetAchivementIsRewardData(AchivementID.SpendThrift).milestone_isrewards,
				Achivement_value[11], this.GetAchivementIsRewardData(AchivementID.TopCEO).milestone_isrewards,
				Achivement_value[12], this.GetAchivementIsRewardData(AchivementID.Champion).milestone_isrewards,
				Achivement_value[13], this.GetAchivementIsRewardData(AchivementID.Warlord).milestone_isrewards,
				Achivement_value[14], this.GetAchivementIsRewardData(AchivementID.Challenger).milestone_isrewards,
				Achivement_value[15], this.GetAchivementIsRewardData(AchivementID.EliteKnightage).milestone_isrewards,
				Achivement_value[16], this.GetAchivementIsRewardData(AchivementID.UniqueKnightage).milestone_isrewards,
				Achivement_value[17], this.GetAchivementIsRewardData(AchivementID.ExpertKnitage).milestone_isrewards,
				Achivement_value[18], this.GetAchivementIsRewardData(AchivementID.CompleteVictory).milestone_isrewards,
				Achivement_value[19], this.GetAchivementIsRewardData(AchivementID.WitchHunter).milestone_isrewards,
				Achivement_value[20], this.GetAchivementIsRewardData(AchivementID.EssenceAddictive).milestone_isrewards,
				Achivement_value[21], this.GetAchivementIsRewardData(AchivementID.BadBoss).milestone_isrewards,
				Achivement_value[22], this.GetAchivementIsRewardData(AchivementID.Slaughterer).milestone_isrewards,
				Achivement_value[23], this.GetAchivementIsRewardData(AchivementID.Moneybag).milestone_isrewards,
				Achivement_value[24], this.GetAchivementIsRewardData(AchivementID.Diversity).milestone_isrewards,
				Achivement_value[25], this.GetAchivementIsRewardData(AchivementID.Diplomatic).milestone_isrewards,
				Achivement_value[26], this.GetAchivementIsRewardData(AchivementID.GoodJoe).milestone_isrewards,
				Achivement_value[27], this.GetAchivementIsRewardData(AchivementID.HireToWin).milestone_isrewards,
				Achivement_value[28], this.GetAchivementIsRewardData(AchivementID.ManOfAction).milestone_isrewards,
				Achivement_value[29], this.GetAchivementIsRewardData(AchivementID.MasterSoldier).milestone_isrewards,
				Achivement_value[30], this.GetAchivementIsRewardData(AchivementID.MasterSwordsman).milestone_isrewards,
				Achivement_value[31], this.GetAchivementIsRewardData(AchivementID.MasterDefender).milestone_isrewards,
				Achivement_value[32], this.GetAchivementIsRewardData(AchivementID.MasterMage).milestone_isrewards,
				Achivement_value[33], this.GetAchivementIsRewardData(AchivementID.MasterKnight).milestone_isrewards,
				Achivement_value[34], this.GetAchivementIsRewardData(AchivementID.MasterArcher).milestone_isrewards,
				Achivement_value[35], this.GetAchivementIsRewardData(AchivementID.MasterGoliath).milestone_isrewards,
				Achivement_value[36], this.GetAchivementIsRewardData(AchivementID.MasterSpearman).milestone_isrewards,
				Achivement_value[37], this.GetAchivementIsRewardData(AchivementID.MasterElementalist).milestone_isrewards,
				Achivement_value[38], this.GetAchivementIsRewardData(AchivementID.MasterRogue).milestone_isrewards
			);
	}

	/// <summary>
	/// Each Save_Achvmnt_*_NET sends one value/reward pair. Its Achivement_value index must be the
	/// same one used for that AchivementID in Save_Achievements_NET.
	/// </summary>
	public void Save_Achvmnt_Warmonger_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Warmonger_NET()");

		// Index 0 is paired with AchivementID.Warmonger, matching the first pair in
		// Save_Achievements_NET.
		Singleton<MDNetwork>.Instance.WebRequestSaveWRMNGR(
			Achivement_value[0],
			this.GetAchivementIsRewardData(AchivementID.Warmonger).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 1 with HeadHunter, the second pair of the full save.
	/// </summary>
	public void Save_Achvmnt_HeadHunter_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_HeadHunter_NET()");

		// The reward data is looked up again on each call, so the flags sent are those held at
		// send time.
		Singleton<MDNetwork>.Instance.WebRequestSaveHDHNTR(
			Achivement_value[1],
			this.GetAchivementIsRewardData(AchivementID.HeadHunter).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 2 with DungeonMaster.
	/// </summary>
	public void Save_Achvmnt_DungeonMaster_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_DungeonMaster_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveDNGNMSTR(
			Achivement_value[2],
			this.GetAchivementIsRewardData(AchivementID.DungeonMaster).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 3 with MixMaster.
	/// </summary>
	public void Save_Achvmnt_MixMaster_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MixMaster_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMXMSTR(
			Achivement_value[3],
			this.GetAchivementIsRewardData(AchivementID.MixMaster).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 4 with MasterOfSuppression.
	/// </summary>
	public void Save_Achvmnt_MasterOfSuppression_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterOfSuppression_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTOSPRSN(
			Achivement_value[4],
			this.GetAchivementIsRewardData(AchivementID.MasterOfSuppression).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 5 with GodOfExam.
	/// </summary>
	public void Save_Achvmnt_GodOfExam_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_GodOfExam_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveGDFEXM(
			Achivement_value[5],
			this.GetAchivementIsRewardData(AchivementID.GodOfExam).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 6 with MostFailure.
	/// </summary>
	public void Save_Achvmnt_MostFailure_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MostFailure_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTFLR(
			Achivement_value[6],
			this.GetAchivementIsRewardData(AchivementID.MostFailure).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 7 with BookWorm.
	/// </summary>
	public void Save_Achvmnt_BookWorm_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_BookWorm_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveBKWRM(
			Achivement_value[7],
			this.GetAchivementIsRewardData(AchivementID.BookWorm).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 8 with PracticeBug.
	/// </summary>
	public void Save_Achvmnt_PracticeBug_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_PracticeBug_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSavePRCTCEBG(
			Achivement_value[8],
			this.GetAchivementIsRewardData(AchivementID.PracticeBug).milestone_isrewards
			);
	}

	/// <summary>
	/// _mapLevel defaults to -1 when no map level is given. It is passed through unchanged after
	/// the Adventurer pair.
	/// </summary>
	public void Save_Achvmnt_Adventurer_NET(int _mapLevel = -1)
	{
		// This is the only single-achievement save here that takes a parameter. The others read
		// everything they send from PlayerData.
		if(bDebugLogNetwork)
			Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Adventurer_NET()");

		// Index 9 is paired with Adventurer, the tenth pair in Save_Achievements_NET.
		Singleton<MDNetwork>.Instance.WebRequestSaveADVNTR(
			Achivement_value[9],
			GetAchivementIsRewardData(AchivementID.Adventurer).milestone_isrewards,
			_mapLevel
		);
	}

	/// <summary>
	/// Sends index 10 with SpendThrift.
	/// </summary>
	public void Save_Achvmnt_SpendThrift_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_SpendThrift_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveSPNDTHRFT(
			Achivement_value[10],
			this.GetAchivementIsRewardData(AchivementID.SpendThrift).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 11 with TopCEO.
	/// </summary>
	public void Save_Achvmnt_TopCEO_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_TopCEO_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveTPCEO(
			Achivement_value[11],
			this.GetAchivementIsRewardData(AchivementID.TopCEO).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 12 with Champion.
	/// </summary>
	public void Save_Achvmnt_Champion_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Champion_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveCHPN(
			Achivement_value[12],
			this.GetAchivementIsRewardData(AchivementID.Champion).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 13 with Warlord.
	/// </summary>
	public void Save_Achvmnt_Warlord_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Warlord_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveWRLRD(
			Achivement_value[13],
			this.GetAchivementIsRewardData(AchivementID.Warlord).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 14 with Challenger.
	/// </summary>
	public void Save_Achvmnt_Challenger_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Challenger_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveCHLNGR(
			Achivement_value[14],
			this.GetAchivementIsRewardData(AchivementID.Challenger).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 15 with EliteKnightage.
	/// </summary>
	public void Save_Achvmnt_EliteKnightage_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_EliteKnightage_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveELTKNGHT(
			Achivement_value[15],
			this.GetAchivementIsRewardData(AchivementID.EliteKnightage).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 16 with UniqueKnightage.
	/// </summary>
	public void Save_Achvmnt_UniqueKnightage_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_UniqueKnightage_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveUNQKNGHT(
			Achivement_value[16],
			this.GetAchivementIsRewardData(AchivementID.UniqueKnightage).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 17 with ExpertKnitage.
	/// </summary>
	public void Save_Achvmnt_ExpertKnitage_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_ExpertKnitage_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveEXPKNGHT(
			Achivement_value[17],
			this.GetAchivementIsRewardData(AchivementID.ExpertKnitage).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 18 with CompleteVictory.
	/// </summary>
	public void Save_Achvmnt_CompleteVictory_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_CompleteVictory_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveCPLTKNGHT(
			Achivement_value[18],
			this.GetAchivementIsRewardData(AchivementID.CompleteVictory).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 19 with WitchHunter.
	/// </summary>
	public void Save_Achvmnt_WitchHunter_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_WitchHunter_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveWCHHNTR(
			Achivement_value[19],
			this.GetAchivementIsRewardData(AchivementID.WitchHunter).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 20 with EssenceAddictive.
	/// </summary>
	public void Save_Achvmnt_EssenceAddictive_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_EssenceAddictive_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveESSADD(
			Achivement_value[20],
			this.GetAchivementIsRewardData(AchivementID.EssenceAddictive).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 21 with BadBoss.
	/// </summary>
	public void Save_Achvmnt_BadBoss_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_BadBoss_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveBDBSS(
			Achivement_value[21],
			this.GetAchivementIsRewardData(AchivementID.BadBoss).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 22 with Slaughterer.
	/// </summary>
	public void Save_Achvmnt_Slaughterer_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Slaughterer_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveSLGHTR(
			Achivement_value[22],
			this.GetAchivementIsRewardData(AchivementID.Slaughterer).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 23 with Moneybag.
	/// </summary>
	public void Save_Achvmnt_Moneybag_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Moneybag_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMNYBG(
			Achivement_value[23],
			this.GetAchivementIsRewardData(AchivementID.Moneybag).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 24 with Diversity.
	/// </summary>
	public void Save_Achvmnt_Diversity_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Diversity_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveDVRT(
			Achivement_value[24],
			this.GetAchivementIsRewardData(AchivementID.Diversity).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 25 with Diplomatic.
	/// </summary>
	public void Save_Achvmnt_Diplomatic_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_Diversity_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveDPLMT(
			Achivement_value[25],
			this.GetAchivementIsRewardData(AchivementID.Diplomatic).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 26 with GoodJoe.
	/// </summary>
	public void Save_Achvmnt_GoodJoe_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_GoodJoe_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveGDJ(
			Achivement_value[26],
			this.GetAchivementIsRewardData(AchivementID.GoodJoe).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 27 with HireToWin.
	/// </summary>
	public void Save_Achvmnt_HireToWin_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_HireToWin_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveHRTWN(
			Achivement_value[27],
			this.GetAchivementIsRewardData(AchivementID.HireToWin).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 28 with ManOfAction.
	/// </summary>
	public void Save_Achvmnt_ManOfAction_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_ManOfAction_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMNFACTN(
			Achivement_value[28],
			this.GetAchivementIsRewardData(AchivementID.ManOfAction).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 29 with MasterSoldier.
	/// </summary>
	public void Save_Achvmnt_MasterSoldier_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_ManOfAction_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRSLDR(
			Achivement_value[29],
			this.GetAchivementIsRewardData(AchivementID.MasterSoldier).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 30 with MasterSwordsman.
	/// </summary>
	public void Save_Achvmnt_MasterSwordsman_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterSwordsman_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRSWRD(
			Achivement_value[30],
			this.GetAchivementIsRewardData(AchivementID.MasterSwordsman).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 31 with MasterDefender.
	/// </summary>
	public void Save_Achvmnt_MasterDefender_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterDefender_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRDFNDR(
			Achivement_value[31],
			this.GetAchivementIsRewardData(AchivementID.MasterDefender).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 32 with MasterMage.
	/// </summary>
	public void Save_Achvmnt_MasterMage_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterMage_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRMGE(
			Achivement_value[32],
			this.GetAchivementIsRewardData(AchivementID.MasterMage).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 33 with MasterKnight.
	/// </summary>
	public void Save_Achvmnt_MasterKnight_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterKnight_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRKNGHT(
			Achivement_value[33],
			this.GetAchivementIsRewardData(AchivementID.MasterKnight).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 34 with MasterArcher.
	/// </summary>
	public void Save_Achvmnt_MasterArcher_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterArcher_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRRCHR(
			Achivement_value[34],
			this.GetAchivementIsRewardData(AchivementID.MasterArcher).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 35 with MasterGoliath.
	/// </summary>
	public void Save_Achvmnt_MasterGoliath_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterGoliath_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRGLTH(
			Achivement_value[35],
			this.GetAchivementIsRewardData(AchivementID.MasterGoliath).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 36 with MasterSpearman.
	/// </summary>
	public void Save_Achvmnt_MasterSpearman_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterSpearman_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRSPRMN(
			Achivement_value[36],
			this.GetAchivementIsRewardData(AchivementID.MasterSpearman).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 37 with MasterElementalist.
	/// </summary>
	public void Save_Achvmnt_MasterElementalist_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterElementalist_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRLMN(
			Achivement_value[37],
			this.GetAchivementIsRewardData(AchivementID.MasterElementalist).milestone_isrewards
			);
	}

	/// <summary>
	/// Sends index 38 with MasterRogue, the last pair of the full save. This is the highest index
	/// read here, so Achivement_value needs all 39 entries for this call not to throw.
	/// </summary>
	public void Save_Achvmnt_MasterRogue_NET()
	{
        if(bDebugLogNetwork)
            Debug.Log("[NETWORK - ACHIEVEMENT] Save_Achvmnt_MasterRogue_NET()");

		Singleton<MDNetwork>.Instance.WebRequestSaveMSTRRGE(
			Achivement_value[38],
			this.GetAchivementIsRewardData(AchivementID.MasterRogue).milestone_isrewards
			);
	}


}
