/*
 * Rebuilds the achievement state held by PlayerData from saved data, replacing whatever was there.
 * For each achievement it takes one progress number and a list of milestone claimed flags.
 * Achivement_value and AchivementIsRewardDataList are cleared and then filled in one fixed order,
 * so entry k of each list refers to the same achievement. For every achievement a new
 * AchivementIsRewardData is appended and then fetched back by its AchivementID. That entry then
 * receives one saved claimed flag and one false ready flag per milestone. Load_AchivementLoad_Done
 * is set only after all 39 achievements have been filled.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PlayerData : MonoBehaviour {

	/// <summary>
	/// Each progress value and flag list is consumed in the order its block appears below. Each
	/// flag list is read by fixed index, so it must hold at least as many entries as its block
	/// reads: five for most, four for Warlord, ExpertKnightage and Diplomatic, and ten for
	/// Diversity. A shorter list makes the List indexer throw ArgumentOutOfRangeException, and a
	/// null list throws NullReferenceException. In both cases the shared lists are left partly
	/// filled. Entries beyond the ones read are ignored.
	/// </summary>
	private void Achievements_LoadPass(int _Achievement_Count, int _Warmonger_value, List<bool> _Warmonger_isrewards, int _HeadHunter_value, List<bool> _HeadHunter_isrewards, int _DungeonMaster_value, List<bool> _DungeonMaster_isrewards, int _MixMaster_value, List<bool> _MixMaster_isrewards, int _MasterOfSuppression_value, List<bool> _MasterOfSuppression_isrewards, int _GodOfExam_value, List<bool> _GodOfExam_isrewards, int _MostFailure_value, List<bool> _MostFailure_isrewards, int _BookWorm_value, List<bool> _BookWorm_isrewards, int _PracticeBug_value, List<bool> _PracticeBug_isrewards, int _Adventurer_value, List<bool> _Adventurer_isrewards, int _SpendThrift_value, List<bool> _SpendThrift_isrewards, int _TopCEO_value, List<bool> _TopCEO_isrewards, int _Champion_value, List<bool> _Champion_isrewards, int _Warlord_value, List<bool> _Warlord_isrewards, int _Challenger_value, List<bool> _Challenger_isrewards, int  _EliteKnightage_value, List<bool> _EliteKnightage_isrewards, int _UniqueKnightage_value, List<bool> _UniqueKnightage_isrewards, int _ExpertKnightage_value, List<bool> _ExpertKnightage_isrewards, int _CompleteKnightage_value, List<bool> _CompleteKnightage_isrewards, int _WitchHunter_value, List<bool> _WitchHunter_isrewards, int _EssenceAddictive_value, List<bool> _EssenceAddictive_isrewards, int _BadBoss_value, List<bool> _BadBoss_isrewards, int _Slaughter_value, List<bool> _Slaughter_isrewards, int _Moneybag_value, List<bool> _Moneybag_isrewards, int _Diversity_value, List<bool> _Diversity_isrewards, int _Diplomatic_value, List<bool> _Diplomatic_isrewards, int _Goodjoe_value, List<bool> _Goodjoe_isrewards, int _HireToWin_value, List<bool> _HireToWin_isrewards, int _ManOfAction_value, List<bool> _ManOfAction_isrewards, int _MasterSoldier_value, List<bool> _MasterSoldier_isrewards, int _MasterSwordsman_value, List<bool> _MasterSwordsman_isrewards, int _MasterDefender_value, List<bool> _MasterDefender_isrewards, int _MasterMage_value, List<bool> _MasterMage_isrewards, int _MasterKnight_value, List<bool> _MasterKnight_isrewards, int _MasterArcher_value, List<bool> _MasterArcher_isrewards, int _MasterGoliath_value, List<bool> _MasterGoliath_isrewards, int _MasterSpearman_value, List<bool> _MasterSpearman_isrewards, int _MasterElementalist_value, List<bool> _MasterElementalist_isrewards, int _MasterRogue_value, List<bool> _MasterRogue_isrewards) {
		// Clearing first makes the load a full replace rather than an append. Calling this method
		// twice leaves 39 values, not 78. Because the list starts empty, the k-th block below
		// decides what index k holds.
		Achivement_value.Clear();
		// This list is cleared together with Achivement_value so the two stay index-aligned.
		// Clearing only one of them would shift every pairing. After the clear, each AchivementID
		// used below is added exactly once, so the list holds a single entry per ID: the one its
		// block creates.
		AchivementIsRewardDataList.Clear();
		
		
		//업적 - Warmonger
		Achivement_value.Add(_Warmonger_value);
		// The new entry is appended right after its progress value, so Achivement_value[0] and
		// AchivementIsRewardDataList[0] both describe Warmonger. Each later block repeats this
		// pair, and k goes up by one per block.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Warmonger));
		// The new entry is fetched back by ID instead of being kept from the constructor call. The
		// flags below are written into whatever GetAchivementIsRewardData returns. They only reach
		// the list if that lookup resolves to the object appended on the line above.
		AchivementIsRewardData _temp_Warmonger = GetAchivementIsRewardData(AchivementID.Warmonger);
		// Milestone flags are copied one index at a time from the saved list. Warmonger reads
		// indices 0 to 4, so _Warmonger_isrewards needs at least five entries. Each claimed flag
		// goes into milestone_isrewards, and in the same step milestone_readyrewards gets a false.
		// Position i in both lists therefore refers to milestone i.
		_temp_Warmonger.milestone_isrewards.Add(_Warmonger_isrewards[0]);
		// Ready-to-claim state does not come from the arguments: the load itself never marks a
		// milestone ready, whatever its saved claimed flag says. Only the claimed flags survive a
		// save and load round trip through this method.
		_temp_Warmonger.milestone_readyrewards.Add(false);
		_temp_Warmonger.milestone_isrewards.Add(_Warmonger_isrewards[1]);
		_temp_Warmonger.milestone_readyrewards.Add(false);
		_temp_Warmonger.milestone_isrewards.Add(_Warmonger_isrewards[2]);
		_temp_Warmonger.milestone_readyrewards.Add(false);
		_temp_Warmonger.milestone_isrewards.Add(_Warmonger_isrewards[3]);
		_temp_Warmonger.milestone_readyrewards.Add(false);
		_temp_Warmonger.milestone_isrewards.Add(_Warmonger_isrewards[4]);
		// Fifth and last Warmonger milestone. Worked example: given saved flags {true, true,
		// false, false, false}, Warmonger ends with milestone_isrewards {true, true, false, false,
		// false} and milestone_readyrewards {false, false, false, false, false}.
		_temp_Warmonger.milestone_readyrewards.Add(false);
		
		//업적 - HeadHunter
		Achivement_value.Add (_HeadHunter_value);
		// HeadHunter now takes index 1 in both shared lists. It follows the same five-milestone
		// pattern, reading _HeadHunter_isrewards[0] to [4].
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.HeadHunter));
		AchivementIsRewardData _temp_HeadHunter = GetAchivementIsRewardData(AchivementID.HeadHunter);
		_temp_HeadHunter.milestone_isrewards.Add(_HeadHunter_isrewards[0]);
		_temp_HeadHunter.milestone_readyrewards.Add(false);
		_temp_HeadHunter.milestone_isrewards.Add(_HeadHunter_isrewards[1]);
		_temp_HeadHunter.milestone_readyrewards.Add(false);
		_temp_HeadHunter.milestone_isrewards.Add(_HeadHunter_isrewards[2]);
		_temp_HeadHunter.milestone_readyrewards.Add(false);
		_temp_HeadHunter.milestone_isrewards.Add(_HeadHunter_isrewards[3]);
		_temp_HeadHunter.milestone_readyrewards.Add(false);
		_temp_HeadHunter.milestone_isrewards.Add(_HeadHunter_isrewards[4]);
		_temp_HeadHunter.milestone_readyrewards.Add(false);
		
		
		//업적 - DungeonMaster
		Achivement_value.Add(_DungeonMaster_value);
		// DungeonMaster takes index 2 in both shared lists and reads five saved flags, indices 0
		// to 4.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.DungeonMaster));
		AchivementIsRewardData _temp_DungeonMaster = GetAchivementIsRewardData(AchivementID.DungeonMaster);
		_temp_DungeonMaster.milestone_isrewards.Add(_DungeonMaster_isrewards[0]);
		_temp_DungeonMaster.milestone_readyrewards.Add(false);
		_temp_DungeonMaster.milestone_isrewards.Add(_DungeonMaster_isrewards[1]);
		_temp_DungeonMaster.milestone_readyrewards.Add(false);
		_temp_DungeonMaster.milestone_isrewards.Add(_DungeonMaster_isrewards[2]);
		_temp_DungeonMaster.milestone_readyrewards.Add(false);
		_temp_DungeonMaster.milestone_isrewards.Add(_DungeonMaster_isrewards[3]);
		_temp_DungeonMaster.milestone_readyrewards.Add(false);
		_temp_DungeonMaster.milestone_isrewards.Add(_DungeonMaster_isrewards[4]);
		_temp_DungeonMaster.milestone_readyrewards.Add(false);
		
		//업적 - MixMaster
		Achivement_value.Add(_MixMaster_value);
		// MixMaster takes index 3. The five-flag pattern repeats, so each of its two milestone
		// lists grows from empty to five entries.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MixMaster));
		AchivementIsRewardData _temp_MixMaster = GetAchivementIsRewardData(AchivementID.MixMaster);
		_temp_MixMaster.milestone_isrewards.Add(_MixMaster_isrewards[0]);
		_temp_MixMaster.milestone_readyrewards.Add(false);
		_temp_MixMaster.milestone_isrewards.Add(_MixMaster_isrewards[1]);
		_temp_MixMaster.milestone_readyrewards.Add(false);
		_temp_MixMaster.milestone_isrewards.Add(_MixMaster_isrewards[2]);
		_temp_MixMaster.milestone_readyrewards.Add(false);
		_temp_MixMaster.milestone_isrewards.Add(_MixMaster_isrewards[3]);
		_temp_MixMaster.milestone_readyrewards.Add(false);
		_temp_MixMaster.milestone_isrewards.Add(_MixMaster_isrewards[4]);
		_temp_MixMaster.milestone_readyrewards.Add(false);
		
		//업적 - MasterOfSuppression
		Achivement_value.Add(_MasterOfSuppression_value);
		// MasterOfSuppression takes index 4 and reads _MasterOfSuppression_isrewards[0] to [4].
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterOfSuppression));
		AchivementIsRewardData _temp_MasterOfSuppression = GetAchivementIsRewardData(AchivementID.MasterOfSuppression);
		_temp_MasterOfSuppression.milestone_isrewards.Add(_MasterOfSuppression_isrewards[0]);
		_temp_MasterOfSuppression.milestone_readyrewards.Add(false);
		_temp_MasterOfSuppression.milestone_isrewards.Add(_MasterOfSuppression_isrewards[1]);
		_temp_MasterOfSuppression.milestone_readyrewards.Add(false);
		_temp_MasterOfSuppression.milestone_isrewards.Add(_MasterOfSuppression_isrewards[2]);
		_temp_MasterOfSuppression.milestone_readyrewards.Add(false);
		_temp_MasterOfSuppression.milestone_isrewards.Add(_MasterOfSuppression_isrewards[3]);
		_temp_MasterOfSuppression.milestone_readyrewards.Add(false);
		_temp_MasterOfSuppression.milestone_isrewards.Add(_MasterOfSuppression_isrewards[4]);
		_temp_MasterOfSuppression.milestone_readyrewards.Add(false);
		
		//업적 - GodOfExam
		Achivement_value.Add(_GodOfExam_value);
		// GodOfExam takes index 5. As in every block, its progress value was appended on the line
		// above, before this entry, which keeps the two shared lists the same length after each
		// block.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.GodOfExam));
		AchivementIsRewardData _temp_GodOfExam = GetAchivementIsRewardData(AchivementID.GodOfExam);
		_temp_GodOfExam.milestone_isrewards.Add(_GodOfExam_isrewards[0]);
		_temp_GodOfExam.milestone_readyrewards.Add(false);
		_temp_GodOfExam.milestone_isrewards.Add(_GodOfExam_isrewards[1]);
		_temp_GodOfExam.milestone_readyrewards.Add(false);
		_temp_GodOfExam.milestone_isrewards.Add(_GodOfExam_isrewards[2]);
		_temp_GodOfExam.milestone_readyrewards.Add(false);
		_temp_GodOfExam.milestone_isrewards.Add(_GodOfExam_isrewards[3]);
		_temp_GodOfExam.milestone_readyrewards.Add(false);
		_temp_GodOfExam.milestone_isrewards.Add(_GodOfExam_isrewards[4]);
		_temp_GodOfExam.milestone_readyrewards.Add(false);
		
		//업적 - MostFailure
		Achivement_value.Add(_MostFailure_value);
		// MostFailure takes index 6 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MostFailure));
		AchivementIsRewardData _temp_MostFailure = GetAchivementIsRewardData(AchivementID.MostFailure);
		_temp_MostFailure.milestone_isrewards.Add(_MostFailure_isrewards[0]);
		_temp_MostFailure.milestone_readyrewards.Add(false);
		_temp_MostFailure.milestone_isrewards.Add(_MostFailure_isrewards[1]);
		_temp_MostFailure.milestone_readyrewards.Add(false);
		_temp_MostFailure.milestone_isrewards.Add(_MostFailure_isrewards[2]);
		_temp_MostFailure.milestone_readyrewards.Add(false);
		_temp_MostFailure.milestone_isrewards.Add(_MostFailure_isrewards[3]);
		_temp_MostFailure.milestone_readyrewards.Add(false);
		_temp_MostFailure.milestone_isrewards.Add(_MostFailure_isrewards[4]);
		_temp_MostFailure.milestone_readyrewards.Add(false);
		
		//업적 - BookWorm
		Achivement_value.Add(_BookWorm_value);
		// BookWorm takes index 7 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.BookWorm));
		AchivementIsRewardData _temp_BookWorm = GetAchivementIsRewardData(AchivementID.BookWorm);
		_temp_BookWorm.milestone_isrewards.Add(_BookWorm_isrewards[0]);
		_temp_BookWorm.milestone_readyrewards.Add(false);
		_temp_BookWorm.milestone_isrewards.Add(_BookWorm_isrewards[1]);
		_temp_BookWorm.milestone_readyrewards.Add(false);
		_temp_BookWorm.milestone_isrewards.Add(_BookWorm_isrewards[2]);
		_temp_BookWorm.milestone_readyrewards.Add(false);
		_temp_BookWorm.milestone_isrewards.Add(_BookWorm_isrewards[3]);
		_temp_BookWorm.milestone_readyrewards.Add(false);
		_temp_BookWorm.milestone_isrewards.Add(_BookWorm_isrewards[4]);
		_temp_BookWorm.milestone_readyrewards.Add(false);
		
		//업적 - PracticeBug
		Achivement_value.Add(_PracticeBug_value);
		// PracticeBug takes index 8 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.PracticeBug));
		AchivementIsRewardData _temp_PracticeBug = GetAchivementIsRewardData(AchivementID.PracticeBug);
		_temp_PracticeBug.milestone_isrewards.Add(_PracticeBug_isrewards[0]);
		_temp_PracticeBug.milestone_readyrewards.Add(false);
		_temp_PracticeBug.milestone_isrewards.Add(_PracticeBug_isrewards[1]);
		_temp_PracticeBug.milestone_readyrewards.Add(false);
		_temp_PracticeBug.milestone_isrewards.Add(_PracticeBug_isrewards[2]);
		_temp_PracticeBug.milestone_readyrewards.Add(false);
		_temp_PracticeBug.milestone_isrewards.Add(_PracticeBug_isrewards[3]);
		_temp_PracticeBug.milestone_readyrewards.Add(false);
		_temp_PracticeBug.milestone_isrewards.Add(_PracticeBug_isrewards[4]);
		_temp_PracticeBug.milestone_readyrewards.Add(false);
		
		//업적 - Adventurer
		Achivement_value.Add(_Adventurer_value);
		// Adventurer takes index 9 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Adventurer));
		AchivementIsRewardData _temp_Adventurer = GetAchivementIsRewardData(AchivementID.Adventurer);
		_temp_Adventurer.milestone_isrewards.Add(_Adventurer_isrewards[0]);
		_temp_Adventurer.milestone_readyrewards.Add(false);
		_temp_Adventurer.milestone_isrewards.Add(_Adventurer_isrewards[1]);
		_temp_Adventurer.milestone_readyrewards.Add(false);
		_temp_Adventurer.milestone_isrewards.Add(_Adventurer_isrewards[2]);
		_temp_Adventurer.milestone_readyrewards.Add(false);
		_temp_Adventurer.milestone_isrewards.Add(_Adventurer_isrewards[3]);
		_temp_Adventurer.milestone_readyrewards.Add(false);
		_temp_Adventurer.milestone_isrewards.Add(_Adventurer_isrewards[4]);
		_temp_Adventurer.milestone_readyrewards.Add(false);
		
		//업적 - SpendThrift
		Achivement_value.Add(_SpendThrift_value);
		// SpendThrift takes index 10 and reads _SpendThrift_isrewards[0] to [4].
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.SpendThrift));
		AchivementIsRewardData _temp_SpendThrift = GetAchivementIsRewardData(AchivementID.SpendThrift);
		_temp_SpendThrift.milestone_isrewards.Add(_SpendThrift_isrewards[0]);
		_temp_SpendThrift.milestone_readyrewards.Add(false);
		_temp_SpendThrift.milestone_isrewards.Add(_SpendThrift_isrewards[1]);
		_temp_SpendThrift.milestone_readyrewards.Add(false);
		_temp_SpendThrift.milestone_isrewards.Add(_SpendThrift_isrewards[2]);
		_temp_SpendThrift.milestone_readyrewards.Add(false);
		_temp_SpendThrift.milestone_isrewards.Add(_SpendThrift_isrewards[3]);
		_temp_SpendThrift.milestone_readyrewards.Add(false);
		_temp_SpendThrift.milestone_isrewards.Add(_SpendThrift_isrewards[4]);
		_temp_SpendThrift.milestone_readyrewards.Add(false);
		
		//업적 - TopCEO
		Achivement_value.Add(_TopCEO_value);
		// TopCEO takes index 11 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.TopCEO));
		AchivementIsRewardData _temp_TopCEO = GetAchivementIsRewardData(AchivementID.TopCEO);
		_temp_TopCEO.milestone_isrewards.Add(_TopCEO_isrewards[0]);
		_temp_TopCEO.milestone_readyrewards.Add(false);
		_temp_TopCEO.milestone_isrewards.Add(_TopCEO_isrewards[1]);
		_temp_TopCEO.milestone_readyrewards.Add(false);
		_temp_TopCEO.milestone_isrewards.Add(_TopCEO_isrewards[2]);
		_temp_TopCEO.milestone_readyrewards.Add(false);
		_temp_TopCEO.milestone_isrewards.Add(_TopCEO_isrewards[3]);
		_temp_TopCEO.milestone_readyrewards.Add(false);
		_temp_TopCEO.milestone_isrewards.Add(_TopCEO_isrewards[4]);
		_temp_TopCEO.milestone_readyrewards.Add(false);
		
		//업적 - Champion
		Achivement_value.Add(_Champion_value);
		// Champion takes index 12 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Champion));
		AchivementIsRewardData _temp_Champion = GetAchivementIsRewardData(AchivementID.Champion);
		_temp_Champion.milestone_isrewards.Add(_Champion_isrewards[0]);
		_temp_Champion.milestone_readyrewards.Add(false);
		_temp_Champion.milestone_isrewards.Add(_Champion_isrewards[1]);
		_temp_Champion.milestone_readyrewards.Add(false);
		_temp_Champion.milestone_isrewards.Add(_Champion_isrewards[2]);
		_temp_Champion.milestone_readyrewards.Add(false);
		_temp_Champion.milestone_isrewards.Add(_Champion_isrewards[3]);
		_temp_Champion.milestone_readyrewards.Add(false);
		_temp_Champion.milestone_isrewards.Add(_Champion_isrewards[4]);
		_temp_Champion.milestone_readyrewards.Add(false);
		
		//업적 - Warlord
		Achivement_value.Add(_Warlord_value);
		// Warlord takes index 13 and has four milestones instead of five.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Warlord));
		AchivementIsRewardData _temp_Warlord = GetAchivementIsRewardData(AchivementID.Warlord);
		// Warlord reads only indices 0 to 3, so each of its milestone lists ends with four
		// entries, one fewer than the blocks around it. A fifth flag in _Warlord_isrewards, if the
		// caller supplies one, is not copied.
		_temp_Warlord.milestone_isrewards.Add(_Warlord_isrewards[0]);
		_temp_Warlord.milestone_readyrewards.Add(false);
		_temp_Warlord.milestone_isrewards.Add(_Warlord_isrewards[1]);
		_temp_Warlord.milestone_readyrewards.Add(false);
		_temp_Warlord.milestone_isrewards.Add(_Warlord_isrewards[2]);
		_temp_Warlord.milestone_readyrewards.Add(false);
		_temp_Warlord.milestone_isrewards.Add(_Warlord_isrewards[3]);
		// Last Warlord pair. After it both Warlord milestone lists have length 4, so valid
		// milestone positions for this achievement are 0 to 3.
		_temp_Warlord.milestone_readyrewards.Add(false);
		
		//업적 - Challenger
		Achivement_value.Add(_Challenger_value);
		// Challenger takes index 14 and returns to the five-milestone pattern.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Challenger));
		AchivementIsRewardData _temp_Challenger = GetAchivementIsRewardData(AchivementID.Challenger);
		_temp_Challenger.milestone_isrewards.Add(_Challenger_isrewards[0]);
		_temp_Challenger.milestone_readyrewards.Add(false);
		_temp_Challenger.milestone_isrewards.Add(_Challenger_isrewards[1]);
		_temp_Challenger.milestone_readyrewards.Add(false);
		_temp_Challenger.milestone_isrewards.Add(_Challenger_isrewards[2]);
		_temp_Challenger.milestone_readyrewards.Add(false);
		_temp_Challenger.milestone_isrewards.Add(_Challenger_isrewards[3]);
		_temp_Challenger.milestone_readyrewards.Add(false);
		_temp_Challenger.milestone_isrewards.Add(_Challenger_isrewards[4]);
		_temp_Challenger.milestone_readyrewards.Add(false);
		
		//업적 - EliteKnightage
		Achivement_value.Add(_EliteKnightage_value);
		// EliteKnightage takes index 15 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.EliteKnightage));
		AchivementIsRewardData _temp_EliteKnightage = GetAchivementIsRewardData(AchivementID.EliteKnightage);
		_temp_EliteKnightage.milestone_isrewards.Add(_EliteKnightage_isrewards[0]);
		_temp_EliteKnightage.milestone_readyrewards.Add(false);
		_temp_EliteKnightage.milestone_isrewards.Add(_EliteKnightage_isrewards[1]);
		_temp_EliteKnightage.milestone_readyrewards.Add(false);
		_temp_EliteKnightage.milestone_isrewards.Add(_EliteKnightage_isrewards[2]);
		_temp_EliteKnightage.milestone_readyrewards.Add(false);
		_temp_EliteKnightage.milestone_isrewards.Add(_EliteKnightage_isrewards[3]);
		_temp_EliteKnightage.milestone_readyrewards.Add(false);
		_temp_EliteKnightage.milestone_isrewards.Add(_EliteKnightage_isrewards[4]);
		_temp_EliteKnightage.milestone_readyrewards.Add(false);
		
		//업적 - UniqueKnightage
		Achivement_value.Add(_UniqueKnightage_value);
		// UniqueKnightage takes index 16 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.UniqueKnightage));
		AchivementIsRewardData _temp_UniqueKnightage = GetAchivementIsRewardData(AchivementID.UniqueKnightage);
		_temp_UniqueKnightage.milestone_isrewards.Add(_UniqueKnightage_isrewards[0]);
		_temp_UniqueKnightage.milestone_readyrewards.Add(false);
		_temp_UniqueKnightage.milestone_isrewards.Add(_UniqueKnightage_isrewards[1]);
		_temp_UniqueKnightage.milestone_readyrewards.Add(false);
		_temp_UniqueKnightage.milestone_isrewards.Add(_UniqueKnightage_isrewards[2]);
		_temp_UniqueKnightage.milestone_readyrewards.Add(false);
		_temp_UniqueKnightage.milestone_isrewards.Add(_UniqueKnightage_isrewards[3]);
		_temp_UniqueKnightage.milestone_readyrewards.Add(false);
		_temp_UniqueKnightage.milestone_isrewards.Add(_UniqueKnightage_isrewards[4]);
		_temp_UniqueKnightage.milestone_readyrewards.Add(false);
		
		//업적 - ExpertKnightage
		Achivement_value.Add(_ExpertKnightage_value);
		// The _ExpertKnightage_ arguments are stored under AchivementID.ExpertKnitage, spelled as
		// the enum member is. This entry takes index 17 in both shared lists.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.ExpertKnitage));
		AchivementIsRewardData _temp_ExpertKnightage = GetAchivementIsRewardData(AchivementID.ExpertKnitage);
		// Like Warlord, ExpertKnightage has only four milestones: indices 0 to 3 of
		// _ExpertKnightage_isrewards are read, and each milestone list ends with four entries.
		_temp_ExpertKnightage.milestone_isrewards.Add(_ExpertKnightage_isrewards[0]);
		_temp_ExpertKnightage.milestone_readyrewards.Add(false);
		_temp_ExpertKnightage.milestone_isrewards.Add(_ExpertKnightage_isrewards[1]);
		_temp_ExpertKnightage.milestone_readyrewards.Add(false);
		_temp_ExpertKnightage.milestone_isrewards.Add(_ExpertKnightage_isrewards[2]);
		_temp_ExpertKnightage.milestone_readyrewards.Add(false);
		_temp_ExpertKnightage.milestone_isrewards.Add(_ExpertKnightage_isrewards[3]);
		_temp_ExpertKnightage.milestone_readyrewards.Add(false);
		
		//업적 - CompleteVictory
		Achivement_value.Add(_CompleteKnightage_value);
		// The _CompleteKnightage_ value and flags are filed under AchivementID.CompleteVictory at
		// index 18. The local variable is named after the parameters rather than the ID, so
		// searching for only one of the two names finds only one side of this pairing.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.CompleteVictory));
		AchivementIsRewardData _temp_CompleteKnightage = GetAchivementIsRewardData(AchivementID.CompleteVictory);
		// CompleteVictory reads five flags, indices 0 to 4 of _CompleteKnightage_isrewards.
		_temp_CompleteKnightage.milestone_isrewards.Add(_CompleteKnightage_isrewards[0]);
		_temp_CompleteKnightage.milestone_readyrewards.Add(false);
		_temp_CompleteKnightage.milestone_isrewards.Add(_CompleteKnightage_isrewards[1]);
		_temp_CompleteKnightage.milestone_readyrewards.Add(false);
		_temp_CompleteKnightage.milestone_isrewards.Add(_CompleteKnightage_isrewards[2]);
		_temp_CompleteKnightage.milestone_readyrewards.Add(false);
		_temp_CompleteKnightage.milestone_isrewards.Add(_CompleteKnightage_isrewards[3]);
		_temp_CompleteKnightage.milestone_readyrewards.Add(false);
		_temp_CompleteKnightage.milestone_isrewards.Add(_CompleteKnightage_isrewards[4]);
		_temp_CompleteKnightage.milestone_readyrewards.Add(false);
		
		//업적 - WitchHunter: 마녀 사냥꾼
		Achivement_value.Add(_WitchHunter_value);
		// WitchHunter takes index 19 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.WitchHunter));
		AchivementIsRewardData _temp_WitchHunter = GetAchivementIsRewardData(AchivementID.WitchHunter);
		_temp_WitchHunter.milestone_isrewards.Add(_WitchHunter_isrewards[0]);
		_temp_WitchHunter.milestone_readyrewards.Add(false);
		_temp_WitchHunter.milestone_isrewards.Add(_WitchHunter_isrewards[1]);
		_temp_WitchHunter.milestone_readyrewards.Add(false);
		_temp_WitchHunter.milestone_isrewards.Add(_WitchHunter_isrewards[2]);
		_temp_WitchHunter.milestone_readyrewards.Add(false);
		_temp_WitchHunter.milestone_isrewards.Add(_WitchHunter_isrewards[3]);
		_temp_WitchHunter.milestone_readyrewards.Add(false);
		_temp_WitchHunter.milestone_isrewards.Add(_WitchHunter_isrewards[4]);
		_temp_WitchHunter.milestone_readyrewards.Add(false);
		
		
		//업적 - EssenceAddictive
		Achivement_value.Add(_EssenceAddictive_value);
		// EssenceAddictive takes index 20 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.EssenceAddictive));
		AchivementIsRewardData _temp_EssenceAddictive = GetAchivementIsRewardData(AchivementID.EssenceAddictive);
		_temp_EssenceAddictive.milestone_isrewards.Add(_EssenceAddictive_isrewards[0]);
		_temp_EssenceAddictive.milestone_readyrewards.Add(false);
		_temp_EssenceAddictive.milestone_isrewards.Add(_EssenceAddictive_isrewards[1]);
		_temp_EssenceAddictive.milestone_readyrewards.Add(false);
		_temp_EssenceAddictive.milestone_isrewards.Add(_EssenceAddictive_isrewards[2]);
		_temp_EssenceAddictive.milestone_readyrewards.Add(false);
		_temp_EssenceAddictive.milestone_isrewards.Add(_EssenceAddictive_isrewards[3]);
		_temp_EssenceAddictive.milestone_readyrewards.Add(false);
		_temp_EssenceAddictive.milestone_isrewards.Add(_EssenceAddictive_isrewards[4]);
		_temp_EssenceAddictive.milestone_readyrewards.Add(false);
		
		//업적 - BadBoss
		Achivement_value.Add(_BadBoss_value);
		// BadBoss takes index 21 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.BadBoss));
		AchivementIsRewardData _temp_BadBoss = GetAchivementIsRewardData(AchivementID.BadBoss);
		_temp_BadBoss.milestone_isrewards.Add(_BadBoss_isrewards[0]);
		_temp_BadBoss.milestone_readyrewards.Add(false);
		_temp_BadBoss.milestone_isrewards.Add(_BadBoss_isrewards[1]);
		_temp_BadBoss.milestone_readyrewards.Add(false);
		_temp_BadBoss.milestone_isrewards.Add(_BadBoss_isrewards[2]);
		_temp_BadBoss.milestone_readyrewards.Add(false);
		_temp_BadBoss.milestone_isrewards.Add(_BadBoss_isrewards[3]);
		_temp_BadBoss.milestone_readyrewards.Add(false);
		_temp_BadBoss.milestone_isrewards.Add(_BadBoss_isrewards[4]);
		_temp_BadBoss.milestone_readyrewards.Add(false);
		
		//업적 - Slaughterer
		Achivement_value.Add(_Slaughter_value);
		// The _Slaughter_ arguments go to AchivementID.Slaughterer, which takes index 22 and reads
		// five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Slaughterer));
		AchivementIsRewardData _temp_Slaughter = GetAchivementIsRewardData(AchivementID.Slaughterer);
		_temp_Slaughter.milestone_isrewards.Add(_Slaughter_isrewards[0]);
		_temp_Slaughter.milestone_readyrewards.Add(false);
		_temp_Slaughter.milestone_isrewards.Add(_Slaughter_isrewards[1]);
		_temp_Slaughter.milestone_readyrewards.Add(false);
		_temp_Slaughter.milestone_isrewards.Add(_Slaughter_isrewards[2]);
		_temp_Slaughter.milestone_readyrewards.Add(false);
		_temp_Slaughter.milestone_isrewards.Add(_Slaughter_isrewards[3]);
		_temp_Slaughter.milestone_readyrewards.Add(false);
		_temp_Slaughter.milestone_isrewards.Add(_Slaughter_isrewards[4]);
		_temp_Slaughter.milestone_readyrewards.Add(false);
		
		//업적 - Moneybag
		Achivement_value.Add(_Moneybag_value);
		// Moneybag takes index 23 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Moneybag));
		AchivementIsRewardData _temp_Moneybag = GetAchivementIsRewardData(AchivementID.Moneybag);
		_temp_Moneybag.milestone_isrewards.Add(_Moneybag_isrewards[0]);
		_temp_Moneybag.milestone_readyrewards.Add(false);
		_temp_Moneybag.milestone_isrewards.Add(_Moneybag_isrewards[1]);
		_temp_Moneybag.milestone_readyrewards.Add(false);
		_temp_Moneybag.milestone_isrewards.Add(_Moneybag_isrewards[2]);
		_temp_Moneybag.milestone_readyrewards.Add(false);
		_temp_Moneybag.milestone_isrewards.Add(_Moneybag_isrewards[3]);
		_temp_Moneybag.milestone_readyrewards.Add(false);
		_temp_Moneybag.milestone_isrewards.Add(_Moneybag_isrewards[4]);
		_temp_Moneybag.milestone_readyrewards.Add(false);
		
		//업적 - Diversity
		Achivement_value.Add(_Diversity_value);
		// Diversity takes index 24 and has the most milestones of any block.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Diversity));
		AchivementIsRewardData _temp_Diversity = GetAchivementIsRewardData(AchivementID.Diversity);
		// Diversity reads indices 0 through 9, so _Diversity_isrewards must hold at least ten
		// flags. Both of its milestone lists end with ten entries, twice the usual five.
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[0]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[1]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[2]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[3]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[4]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[5]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[6]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[7]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[8]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		// Tenth and last Diversity milestone, index 9. A list of only five flags, like the other
		// blocks receive, would already fail at index 5 above.
		_temp_Diversity.milestone_isrewards.Add(_Diversity_isrewards[9]);
		_temp_Diversity.milestone_readyrewards.Add(false);
		
		//업적 - Diplomatic: 외교술
		Achivement_value.Add(_Diplomatic_value);
		// Diplomatic takes index 25 and has four milestones.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.Diplomatic));
		AchivementIsRewardData _temp_Diplomatic = GetAchivementIsRewardData(AchivementID.Diplomatic);
		// Only indices 0 to 3 of _Diplomatic_isrewards are read, matching the four-entry shape of
		// Warlord and ExpertKnightage.
		_temp_Diplomatic.milestone_isrewards.Add(_Diplomatic_isrewards[0]);
		_temp_Diplomatic.milestone_readyrewards.Add(false);
		_temp_Diplomatic.milestone_isrewards.Add(_Diplomatic_isrewards[1]);
		_temp_Diplomatic.milestone_readyrewards.Add(false);
		_temp_Diplomatic.milestone_isrewards.Add(_Diplomatic_isrewards[2]);
		_temp_Diplomatic.milestone_readyrewards.Add(false);
		// Last Diplomatic pair. After it both Diplomatic milestone lists have length 4.
		_temp_Diplomatic.milestone_isrewards.Add(_Diplomatic_isrewards[3]);
		_temp_Diplomatic.milestone_readyrewards.Add(false);
		
		//업적 - GoodJoe
		Achivement_value.Add(_Goodjoe_value);
		// The _Goodjoe_ arguments are stored under AchivementID.GoodJoe, which takes index 26 and
		// reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.GoodJoe));
		AchivementIsRewardData _temp_Goodjoe = GetAchivementIsRewardData(AchivementID.GoodJoe);
		_temp_Goodjoe.milestone_isrewards.Add(_Goodjoe_isrewards[0]);
		_temp_Goodjoe.milestone_readyrewards.Add(false);
		_temp_Goodjoe.milestone_isrewards.Add(_Goodjoe_isrewards[1]);
		_temp_Goodjoe.milestone_readyrewards.Add(false);
		_temp_Goodjoe.milestone_isrewards.Add(_Goodjoe_isrewards[2]);
		_temp_Goodjoe.milestone_readyrewards.Add(false);
		_temp_Goodjoe.milestone_isrewards.Add(_Goodjoe_isrewards[3]);
		_temp_Goodjoe.milestone_readyrewards.Add(false);
		_temp_Goodjoe.milestone_isrewards.Add(_Goodjoe_isrewards[4]);
		_temp_Goodjoe.milestone_readyrewards.Add(false);
		
		//업적 - HireToWin
		Achivement_value.Add(_HireToWin_value);
		// HireToWin takes index 27 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.HireToWin));
		AchivementIsRewardData _temp_HireToWin = GetAchivementIsRewardData(AchivementID.HireToWin);
		_temp_HireToWin.milestone_isrewards.Add(_HireToWin_isrewards[0]);
		_temp_HireToWin.milestone_readyrewards.Add(false);
		_temp_HireToWin.milestone_isrewards.Add(_HireToWin_isrewards[1]);
		_temp_HireToWin.milestone_readyrewards.Add(false);
		_temp_HireToWin.milestone_isrewards.Add(_HireToWin_isrewards[2]);
		_temp_HireToWin.milestone_readyrewards.Add(false);
		_temp_HireToWin.milestone_isrewards.Add(_HireToWin_isrewards[3]);
		_temp_HireToWin.milestone_readyrewards.Add(false);
		_temp_HireToWin.milestone_isrewards.Add(_HireToWin_isrewards[4]);
		_temp_HireToWin.milestone_readyrewards.Add(false);
		
		//업적 - ManOfAction
		Achivement_value.Add(_ManOfAction_value);
		// ManOfAction takes index 28 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.ManOfAction));
		AchivementIsRewardData _temp_ManOfAction = GetAchivementIsRewardData(AchivementID.ManOfAction);
		_temp_ManOfAction.milestone_isrewards.Add(_ManOfAction_isrewards[0]);
		_temp_ManOfAction.milestone_readyrewards.Add(false);
		_temp_ManOfAction.milestone_isrewards.Add(_ManOfAction_isrewards[1]);
		_temp_ManOfAction.milestone_readyrewards.Add(false);
		_temp_ManOfAction.milestone_isrewards.Add(_ManOfAction_isrewards[2]);
		_temp_ManOfAction.milestone_readyrewards.Add(false);
		_temp_ManOfAction.milestone_isrewards.Add(_ManOfAction_isrewards[3]);
		_temp_ManOfAction.milestone_readyrewards.Add(false);
		_temp_ManOfAction.milestone_isrewards.Add(_ManOfAction_isrewards[4]);
		_temp_ManOfAction.milestone_readyrewards.Add(false);
		
		//업적 - MasterSoldier
		Achivement_value.Add(_MasterSoldier_value);
		// MasterSoldier takes index 29. It is the first of ten consecutive Master blocks, running
		// through MasterRogue at index 38. Each of them reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterSoldier));
		AchivementIsRewardData _temp_MasterSoldier = GetAchivementIsRewardData(AchivementID.MasterSoldier);
		_temp_MasterSoldier.milestone_isrewards.Add(_MasterSoldier_isrewards[0]);
		_temp_MasterSoldier.milestone_readyrewards.Add(false);
		_temp_MasterSoldier.milestone_isrewards.Add(_MasterSoldier_isrewards[1]);
		_temp_MasterSoldier.milestone_readyrewards.Add(false);
		_temp_MasterSoldier.milestone_isrewards.Add(_MasterSoldier_isrewards[2]);
		_temp_MasterSoldier.milestone_readyrewards.Add(false);
		_temp_MasterSoldier.milestone_isrewards.Add(_MasterSoldier_isrewards[3]);
		_temp_MasterSoldier.milestone_readyrewards.Add(false);
		_temp_MasterSoldier.milestone_isrewards.Add(_MasterSoldier_isrewards[4]);
		_temp_MasterSoldier.milestone_readyrewards.Add(false);
		
		//업적 - MasterSwordsman
		Achivement_value.Add(_MasterSwordsman_value);
		// MasterSwordsman takes index 30 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterSwordsman));
		AchivementIsRewardData _temp_MasterSwordsman = GetAchivementIsRewardData(AchivementID.MasterSwordsman);
		_temp_MasterSwordsman.milestone_isrewards.Add(_MasterSwordsman_isrewards[0]);
		_temp_MasterSwordsman.milestone_readyrewards.Add(false);
		_temp_MasterSwordsman.milestone_isrewards.Add(_MasterSwordsman_isrewards[1]);
		_temp_MasterSwordsman.milestone_readyrewards.Add(false);
		_temp_MasterSwordsman.milestone_isrewards.Add(_MasterSwordsman_isrewards[2]);
		_temp_MasterSwordsman.milestone_readyrewards.Add(false);
		_temp_MasterSwordsman.milestone_isrewards.Add(_MasterSwordsman_isrewards[3]);
		_temp_MasterSwordsman.milestone_readyrewards.Add(false);
		_temp_MasterSwordsman.milestone_isrewards.Add(_MasterSwordsman_isrewards[4]);
		_temp_MasterSwordsman.milestone_readyrewards.Add(false);
		
		//업적 - MasterDefender
		Achivement_value.Add(_MasterDefender_value);
		// MasterDefender takes index 31 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterDefender));
		AchivementIsRewardData _temp_MasterDefender = GetAchivementIsRewardData(AchivementID.MasterDefender);
		_temp_MasterDefender.milestone_isrewards.Add(_MasterDefender_isrewards[0]);
		_temp_MasterDefender.milestone_readyrewards.Add(false);
		_temp_MasterDefender.milestone_isrewards.Add(_MasterDefender_isrewards[1]);
		_temp_MasterDefender.milestone_readyrewards.Add(false);
		_temp_MasterDefender.milestone_isrewards.Add(_MasterDefender_isrewards[2]);
		_temp_MasterDefender.milestone_readyrewards.Add(false);
		_temp_MasterDefender.milestone_isrewards.Add(_MasterDefender_isrewards[3]);
		_temp_MasterDefender.milestone_readyrewards.Add(false);
		_temp_MasterDefender.milestone_isrewards.Add(_MasterDefender_isrewards[4]);
		_temp_MasterDefender.milestone_readyrewards.Add(false);
		
		//업적 - MasterMage
		Achivement_value.Add(_MasterMage_value);
		// MasterMage takes index 32 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterMage));
		AchivementIsRewardData _temp_MasterMage = GetAchivementIsRewardData(AchivementID.MasterMage);
		_temp_MasterMage.milestone_isrewards.Add(_MasterMage_isrewards[0]);
		_temp_MasterMage.milestone_readyrewards.Add(false);
		_temp_MasterMage.milestone_isrewards.Add(_MasterMage_isrewards[1]);
		_temp_MasterMage.milestone_readyrewards.Add(false);
		_temp_MasterMage.milestone_isrewards.Add(_MasterMage_isrewards[2]);
		_temp_MasterMage.milestone_readyrewards.Add(false);
		_temp_MasterMage.milestone_isrewards.Add(_MasterMage_isrewards[3]);
		_temp_MasterMage.milestone_readyrewards.Add(false);
		_temp_MasterMage.milestone_isrewards.Add(_MasterMage_isrewards[4]);
		_temp_MasterMage.milestone_readyrewards.Add(false);
		
		//업적 - MasterKnight
		Achivement_value.Add(_MasterKnight_value);
		// MasterKnight takes index 33 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterKnight));
		AchivementIsRewardData _temp_MasterKnight = GetAchivementIsRewardData(AchivementID.MasterKnight);
		_temp_MasterKnight.milestone_isrewards.Add(_MasterKnight_isrewards[0]);
		_temp_MasterKnight.milestone_readyrewards.Add(false);
		_temp_MasterKnight.milestone_isrewards.Add(_MasterKnight_isrewards[1]);
		_temp_MasterKnight.milestone_readyrewards.Add(false);
		_temp_MasterKnight.milestone_isrewards.Add(_MasterKnight_isrewards[2]);
		_temp_MasterKnight.milestone_readyrewards.Add(false);
		_temp_MasterKnight.milestone_isrewards.Add(_MasterKnight_isrewards[3]);
		_temp_MasterKnight.milestone_readyrewards.Add(false);
		_temp_MasterKnight.milestone_isrewards.Add(_MasterKnight_isrewards[4]);
		_temp_MasterKnight.milestone_readyrewards.Add(false);
		
		//업적 - MasterArcher
		Achivement_value.Add(_MasterArcher_value);
		// MasterArcher takes index 34 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterArcher));
		AchivementIsRewardData _temp_MasterArcher = GetAchivementIsRewardData(AchivementID.MasterArcher);
		_temp_MasterArcher.milestone_isrewards.Add(_MasterArcher_isrewards[0]);
		_temp_MasterArcher.milestone_readyrewards.Add(false);
		_temp_MasterArcher.milestone_isrewards.Add(_MasterArcher_isrewards[1]);
		_temp_MasterArcher.milestone_readyrewards.Add(false);
		_temp_MasterArcher.milestone_isrewards.Add(_MasterArcher_isrewards[2]);
		_temp_MasterArcher.milestone_readyrewards.Add(false);
		_temp_MasterArcher.milestone_isrewards.Add(_MasterArcher_isrewards[3]);
		_temp_MasterArcher.milestone_readyrewards.Add(false);
		_temp_MasterArcher.milestone_isrewards.Add(_MasterArcher_isrewards[4]);
		_temp_MasterArcher.milestone_readyrewards.Add(false);
		
		//업적 - MasterGoliath
		Achivement_value.Add(_MasterGoliath_value);
		// MasterGoliath takes index 35 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterGoliath));
		AchivementIsRewardData _temp_MasterGoliath = GetAchivementIsRewardData(AchivementID.MasterGoliath);
		_temp_MasterGoliath.milestone_isrewards.Add(_MasterGoliath_isrewards[0]);
		_temp_MasterGoliath.milestone_readyrewards.Add(false);
		_temp_MasterGoliath.milestone_isrewards.Add(_MasterGoliath_isrewards[1]);
		_temp_MasterGoliath.milestone_readyrewards.Add(false);
		_temp_MasterGoliath.milestone_isrewards.Add(_MasterGoliath_isrewards[2]);
		_temp_MasterGoliath.milestone_readyrewards.Add(false);
		_temp_MasterGoliath.milestone_isrewards.Add(_MasterGoliath_isrewards[3]);
		_temp_MasterGoliath.milestone_readyrewards.Add(false);
		_temp_MasterGoliath.milestone_isrewards.Add(_MasterGoliath_isrewards[4]);
		_temp_MasterGoliath.milestone_readyrewards.Add(false);
		
		//업적 - MasterSpearman
		Achivement_value.Add(_MasterSpearman_value);
		// MasterSpearman takes index 36 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterSpearman));
		AchivementIsRewardData _temp_MasterSpearman = GetAchivementIsRewardData(AchivementID.MasterSpearman);
		_temp_MasterSpearman.milestone_isrewards.Add(_MasterSpearman_isrewards[0]);
		_temp_MasterSpearman.milestone_readyrewards.Add(false);
		_temp_MasterSpearman.milestone_isrewards.Add(_MasterSpearman_isrewards[1]);
		_temp_MasterSpearman.milestone_readyrewards.Add(false);
		_temp_MasterSpearman.milestone_isrewards.Add(_MasterSpearman_isrewards[2]);
		_temp_MasterSpearman.milestone_readyrewards.Add(false);
		_temp_MasterSpearman.milestone_isrewards.Add(_MasterSpearman_isrewards[3]);
		_temp_MasterSpearman.milestone_readyrewards.Add(false);
		_temp_MasterSpearman.milestone_isrewards.Add(_MasterSpearman_isrewards[4]);
		_temp_MasterSpearman.milestone_readyrewards.Add(false);
		
		
		//업적 - MasterElementalist
		Achivement_value.Add(_MasterElementalist_value);
		// MasterElementalist takes index 37 and reads five saved flags.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterElementalist));
		AchivementIsRewardData _temp_MasterElementalist = GetAchivementIsRewardData(AchivementID.MasterElementalist);
		_temp_MasterElementalist.milestone_isrewards.Add(_MasterElementalist_isrewards[0]);
		_temp_MasterElementalist.milestone_readyrewards.Add(false);
		_temp_MasterElementalist.milestone_isrewards.Add(_MasterElementalist_isrewards[1]);
		_temp_MasterElementalist.milestone_readyrewards.Add(false);
		_temp_MasterElementalist.milestone_isrewards.Add(_MasterElementalist_isrewards[2]);
		_temp_MasterElementalist.milestone_readyrewards.Add(false);
		_temp_MasterElementalist.milestone_isrewards.Add(_MasterElementalist_isrewards[3]);
		_temp_MasterElementalist.milestone_readyrewards.Add(false);
		_temp_MasterElementalist.milestone_isrewards.Add(_MasterElementalist_isrewards[4]);
		_temp_MasterElementalist.milestone_readyrewards.Add(false);
		
		//업적 - MasterRogue
		Achivement_value.Add(_MasterRogue_value);
		// MasterRogue is the 39th and last block, at index 38. When it finishes, Achivement_value
		// and AchivementIsRewardDataList each hold 39 entries. Across all entries there are 197
		// claimed flags and 197 ready flags: 35 blocks of five, three of four and one of ten.
		AchivementIsRewardDataList.Add(new AchivementIsRewardData(AchivementID.MasterRogue));
		AchivementIsRewardData _temp_MasterRogue = GetAchivementIsRewardData(AchivementID.MasterRogue);
		_temp_MasterRogue.milestone_isrewards.Add(_MasterRogue_isrewards[0]);
		_temp_MasterRogue.milestone_readyrewards.Add(false);
		_temp_MasterRogue.milestone_isrewards.Add(_MasterRogue_isrewards[1]);
		_temp_MasterRogue.milestone_readyrewards.Add(false);
		_temp_MasterRogue.milestone_isrewards.Add(_MasterRogue_isrewards[2]);
		_temp_MasterRogue.milestone_readyrewards.Add(false);
		_temp_MasterRogue.milestone_isrewards.Add(_MasterRogue_isrewards[3]);
		_temp_MasterRogue.milestone_readyrewards.Add(false);
		_temp_MasterRogue.milestone_isrewards.Add(_MasterRogue_isrewards[4]);
		_temp_MasterRogue.milestone_readyrewards.Add(false);
		
		
		
		// This flag is set only after all 39 blocks have run. If any block throws on a short or
		// null flag list, execution never reaches this line. In that case this call does not set
		// the flag, even though both shared lists have already been cleared and partly rebuilt.
		Load_AchivementLoad_Done = true;
	}

}
