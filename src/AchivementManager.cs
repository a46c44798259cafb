/*
 * Compares player progress with milestone thresholds from PlayerData.instance.achivementDB, flags
 * reached milestones as ready to claim, and drives the reward popup and the achievement button's
 * notice. Progress for an ID lives at Achivement_value[ID-1]; claimed and ready flags per
 * milestone come from GetAchivementIsRewardData. The check methods select milestones that are
 * reached but neither claimed nor ready. ShowUp_Complete_RewardWindow shows the popup, sets the
 * ready flag so later checks skip that milestone, then refreshes the notice via Check_CanReward.
 */
using UnityEngine;
using System;

public class AchivementManager{

	/// <summary>
	/// Menu component holding the achievement button; it is found on the first popup and then
	/// reused.
	/// </summary>
	Main main;

	public AchivementManager()
	{

	}

	/// <summary>
	/// Visits IDs 1 to Count-1 of Achivement_value, so its last slot is not checked. With progress
	/// 25, thresholds 10, 20 and 50 and all flags false, popups open for milestones 0 and 1 in that
	/// order.
	/// </summary>
	public void Check_All_Achivement()
	{
		int CheckingID_count =  PlayerData.instance.Achivement_value.Count -1 ;
		if(PlayerData.instance.achivementDB != null)
		{
			for(int i =0; i < CheckingID_count ; i++)
			{
				AchivementID achivementID = (AchivementID)(i + 1);
				int current_value = PlayerData.instance.Achivement_value[i];
				
				AchivementData achivementData;
				achivementData = PlayerData.instance.achivementDB.GetAchivementData(achivementID);
				
				AchivementIsRewardData achivementIsReward;
				achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(achivementID);


				int counting = achivementData.milestone_value.Count;
				for(int j = 0; j < counting; j ++)
				{
					// The popup sets the ready flag, so this milestone fails the test on later
					// scans.
					if(current_value >= achivementData.milestone_value[j] 
					   && achivementIsReward.milestone_isrewards[j] == false
					   && achivementIsReward.milestone_readyrewards[j] == false
					   && achivementIsReward.milestone_isrewards[j] == false)
					{
						ShowUp_Complete_RewardWindow(achivementID,j);
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Same scan, but reached milestones are only flagged ready: no popup opens and the notice is
	/// not refreshed.
	/// </summary>
	public void Check_All_Achivement_NotShowReward()
	{
		int CheckingID_count =  PlayerData.instance.Achivement_value.Count -1 ;
		if(PlayerData.instance.achivementDB != null)
		{
			for(int i =0; i < CheckingID_count ; i++)
			{
				AchivementID achivementID = (AchivementID)(i + 1);
				int current_value = PlayerData.instance.Achivement_value[i];
				
				AchivementData achivementData;
				achivementData = PlayerData.instance.achivementDB.GetAchivementData(achivementID);
				
				AchivementIsRewardData achivementIsReward;
				achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(achivementID);
				
				
				int counting = achivementData.milestone_value.Count;
				for(int j = 0; j < counting; j ++)
				{
					if(current_value >= achivementData.milestone_value[j] 
					   && achivementIsReward.milestone_isrewards[j] == false
					   && achivementIsReward.milestone_readyrewards[j] == false)
					{
						PlayerData.instance.SetAchivement_ReadyReward(achivementID, j);
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// The ID must be at least 1, because its progress is read from slot ID-1.
	/// </summary>
	public void Check_One_Achivement(AchivementID _achivementID)
	{

		if(PlayerData.instance.achivementDB != null)
		{
			int current_value = PlayerData.instance.Achivement_value[(int)_achivementID -1] ;

			AchivementData achivementData;
			achivementData = PlayerData.instance.achivementDB.GetAchivementData(_achivementID);

			AchivementIsRewardData achivementIsReward;
			achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(_achivementID);

			int counting = achivementData.milestone_value.Count;
			for(int j = 0; j < counting; j ++)
			{
				if(current_value >= achivementData.milestone_value[j]
				   && achivementIsReward.milestone_isrewards[j] == false
				   && achivementIsReward.milestone_readyrewards[j] == false
				   && achivementIsReward.milestone_isrewards[j] == false)
				{
					ShowUp_Complete_RewardWindow(_achivementID, j);
				}
			}
		}
		
	}
	/// <summary>
	/// True when every milestone before the last is claimed or ready and the last is neither;
	/// progress values are not read. Claimed flags [true, true, false] with no ready flags give
	/// true, while an earlier milestone that is neither claimed nor ready gives false.
	/// </summary>
	public bool Check_LeftLast_One_Achivement(AchivementID _achivementID)
	{
		
		if(PlayerData.instance.achivementDB != null)
		{
			AchivementIsRewardData achivementIsReward;
			achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(_achivementID);
			// At least one milestone is required, since slot counting-1 is read below.
			int counting = achivementIsReward.milestone_readyrewards.Count;
			for(int j = 0; j < counting -1 ; j ++)
			{
				if(achivementIsReward.milestone_isrewards[j] == false
				   && achivementIsReward.milestone_readyrewards[j] == false
				   && achivementIsReward.milestone_isrewards[j] == false)
				{
					return false;
				}
			}

			if(achivementIsReward.milestone_readyrewards[counting -1] == true)
			{
				return false;
			}


			if(achivementIsReward.milestone_isrewards[counting -1] == true)
			{
				return false;
			}

			return true;
			
		}
		else
		{
			Debug.LogError("AchivementDB is null");
		}
		return false;
		
	}

	
	/// <summary>
	/// Indexes 0 to 5 get a Roman numeral suffix in the title; any other index leaves the suffix
	/// empty.
	/// </summary>
	public void ShowUp_Complete_RewardWindow(AchivementID _achivementID, int index)
	{
		string roman = string.Empty;
		string first = " I ";
		string second = " II ";
		string third = " III ";
		string forth = " IV ";
		string fifth = " V ";
		string sixth = " VI ";
		
		if(index == 0)
		{
			roman = first; 
		}
		else if(index == 1)
		{
			roman = second; 
		}
		else if(index == 2)
		{
			roman = third; 
		}
		else if(index == 3)
		{
			roman = forth; 
		}
		else if(index == 4)
		{
			roman = fifth; 
		}
		else if(index == 5)
		{
			roman = sixth; 
		}
		
		
		if(PlayerData.instance.achivementDB != null)
		{
			AchivementData achivementData;
			achivementData = PlayerData.instance.achivementDB.GetAchivementData(_achivementID);
			
			// RewardType needs a member named exactly like the achievement ID, or Enum.Parse
			// throws and the milestone is not marked ready.
			RewardType rewardtype = (RewardType)System.Enum.Parse(typeof(RewardType), _achivementID.ToString());
			
			// A None reward shows no popup, but the milestone is still marked ready below.
			if (achivementData.milestone_reward_types[index] != AchivementReWordType.None)
			{
				if(achivementData.milestone_reward_types[index] == AchivementReWordType.Key)
				{
					
					AchivementRewardWindow.instance.Set(rewardtype,Localization.instance.Get(rewardtype.ToString()) + roman + Localization.instance.Get("Complete"));
				}
				else if(achivementData.milestone_reward_types[index] == AchivementReWordType.Gold)
				{
					AchivementRewardWindow.instance.Set(rewardtype,Localization.instance.Get(rewardtype.ToString()) + roman +Localization.instance.Get("Complete"));
				}
				else if(achivementData.milestone_reward_types[index] == AchivementReWordType.Cash)
				{
					AchivementRewardWindow.instance.Set(rewardtype,Localization.instance.Get(rewardtype.ToString()) + roman +Localization.instance.Get("Complete"));
				}
				else if(achivementData.milestone_reward_types[index] == AchivementReWordType.Essence)
				{
					AchivementRewardWindow.instance.Set(rewardtype,Localization.instance.Get(rewardtype.ToString()) + roman +Localization.instance.Get("Complete"));
				}
			}


			PlayerData.instance.SetAchivement_ReadyReward(_achivementID, index);

			// SceneInGame must be loaded the first time, when Main is taken from its UI menu.
			if(main == null)
			{
				SceneInGame scene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
				main = scene.GetUIMenu().gameObject.GetComponent<Main>(); 
			}

			// The notice is recomputed over all achievements after the ready flag is set.
			main.Achivebutton.OnNotice(PlayerData.instance.AchivementMan.Check_CanReward());
		}
		
	}

	/// <summary>
	/// Returns true at the first achievement with something to claim. Diversity and the Master
	/// achievements count only through their last milestone via Check_LeftLast_One_Achivement. Any
	/// other achievement counts when an unclaimed milestone's threshold is met, whether or not it
	/// is already flagged ready.
	/// </summary>
	public bool Check_CanReward()
	{
		foreach ( AchivementData achievedata in PlayerData.instance.achivementDB.list_AchivementDatas) 
		{
		
			if(achievedata.achivementID == AchivementID.Diversity
			   || achievedata.achivementID == AchivementID.MasterSwordsman
			   || achievedata.achivementID == AchivementID.MasterDefender
			   || achievedata.achivementID == AchivementID.MasterMage
			   || achievedata.achivementID == AchivementID.MasterKnight
			   || achievedata.achivementID == AchivementID.MasterArcher
			   || achievedata.achivementID == AchivementID.MasterGoliath
			   || achievedata.achivementID == AchivementID.MasterSpearman
			   || achievedata.achivementID == AchivementID.MasterElementalist
			   || achievedata.achivementID == AchivementID.MasterRogue)
			{
				AchivementIsRewardData achivementIsReward;
				achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(achievedata.achivementID);
				int max = achivementIsReward.milestone_readyrewards.Count - 1 ;

				if(achivementIsReward.milestone_isrewards[max] == false)
				{
					if(PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(achievedata.achivementID))
					{
						return true;
					}
				}

				continue;

			}

			int milestonecount = achievedata.milestone_value.Count;
			for(int i =0; i < milestonecount; i ++)
			{
				AchivementIsRewardData achivementIsReward;
				achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(achievedata.achivementID);
				if(achivementIsReward.milestone_isrewards[i] == false)
				{
					if(PlayerData.instance.Achivement_value[(int)achievedata.achivementID -1 ] >= achievedata.milestone_value[i] )
					{

						return true;
					}
				}
			}
		}

		return false;
	}
}
