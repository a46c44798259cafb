/*
 * Builds and shows the achievement panel's two lists: milestones still in progress and milestones
 * already claimed. OnOpen sets the achievement mode flag and hides both lists. OnReady then
 * rebuilds Doing_UI and Done_UI from the database and player flags and, through SortDoingList,
 * shows the in-progress tab. The tab handlers only switch which prebuilt list is active and
 * recolour the tabs, so the lists reflect the data as of the last OnReady. The illustration is
 * hidden while the panel opens or the collection book is shown, and restored otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchivementPage : MonoBehaviour , IpanelDepthManager{

	public AchivementUIManager DoingList;
	public AchivementUIManager DoneList;
	public CollectBook CollectBookPage;
	
	public UISprite doing_tab;
	public UISprite done_tab;
	
	public UISprite illust;


	public AudioClip AchivementClick_Sound;
	
	public Color UntabColor = Color.white;
	public Color TabColor = Color.white;
	
	/// <summary>
	/// Entries for the in-progress tab, refilled by OnReady and reordered by SortDoingList.
	/// </summary>
	public List<AchivementUI> Doing_UI = new List<AchivementUI>();
	public List<AchivementUI> Done_UI = new List<AchivementUI>();

	/// <summary>
	/// Suffixes appended to milestone names, chosen by milestone index 0 to 5.
	/// </summary>
	string first =" I";
	string second = " II";
	string third = " III";
	string forth = " IV";
	string fifth = " V";
	string sixth = " VI";

	public void OnOpen () 
	{
		PlayerData.instance.Achivementmode = true;

		DoingList.gameObject.SetActiveRecursively(false);
		DoneList.gameObject.SetActiveRecursively(false);

		doing_tab.color = UntabColor;
		done_tab.color = UntabColor;

		illust.alpha = 0.0f;
	}

	/// <summary>
	/// Rebuilds both lists from scratch. Diversity and the Master achievements get one entry whose
	/// progress counts the claimed milestones before the last and whose goal is the number of those
	/// earlier milestones. With four milestones and the first two claimed, progress is 2 of 3.
	/// Other achievements list each claimed milestone as done, in order, and the first unclaimed
	/// one as in progress, so later milestones stay hidden.
	/// </summary>
	public void OnReady()
	{
		Doing_UI.Clear();
		Done_UI.Clear();
		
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
				int currentCompleted = 0;
				int milestone_value = achivementIsReward.milestone_readyrewards.Count - 1;
				for(int q =0; q < max; q ++)
				{
					if(achivementIsReward.milestone_isrewards[q])
					{
						currentCompleted ++;
					}
				}
				
				// A grouped entry uses the last milestone's index, reward and claimed flag, gets
				// no numeral suffix, and goes to Done only once that last milestone is claimed.
				AchivementUI achivementUI = new AchivementUI (max
				                                              , achievedata.achivementID
				                                              , currentCompleted
				                                              ,milestone_value
				                                              , achievedata.milestone_reward_types[max]
				                                              , achievedata.milestone_reward_valus[max]
				                                              , achivementIsReward.milestone_isrewards[max]);
				

				if(achivementIsReward.milestone_isrewards[max])
				{
					Done_UI.Add(achivementUI);
				}
				else
				{
					Doing_UI.Add(achivementUI);
				}
				
				continue;
				
			}
			
			int milestonecount = achievedata.milestone_value.Count;
			for(int i =0; i < milestonecount; i ++)
			{
				AchivementIsRewardData achivementIsReward;
				achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(achievedata.achivementID);

				// An ordinary entry shows the raw progress value against this milestone's
				// threshold.
				AchivementUI achivementUI = new AchivementUI (i,
				                                              achievedata.achivementID,
				                                              PlayerData.instance.Achivement_value[(int)achievedata.achivementID -1 ],
				                                              achievedata.milestone_value[i],
				                                              achievedata.milestone_reward_types[i],
				                                              achievedata.milestone_reward_valus[i],
				                                              achivementIsReward.milestone_isrewards[i]);

				if(i ==0)
				{
					achivementUI.achivement_name += first;
				}
				else if(i ==1)
				{
					achivementUI.achivement_name += second;
				}
				else if(i ==2)
				{
					achivementUI.achivement_name += third;
				}
				else if(i ==3)
				{
					achivementUI.achivement_name += forth;
				}
				else if(i ==4)
				{
					achivementUI.achivement_name += fifth;
				}
				else if(i ==5)
				{
					achivementUI.achivement_name += sixth;
				}

				if(achivementIsReward.milestone_isrewards[i])
				{
					Done_UI.Add(achivementUI);
				}
				else
				{
					Doing_UI.Add(achivementUI);
					break;
				}
			}
		}


		SortDoingList();
	}

	/// <summary>
	/// Moves entries whose progress has reached their goal to the front of Doing_UI, keeping the
	/// relative order inside each group. It then shows the in-progress tab, even when the list is
	/// empty.
	/// </summary>
	public void SortDoingList()
	{
		if(Doing_UI.Count >0)
		{
			List<AchivementUI> temp_Completed = new List<AchivementUI>();
			temp_Completed.Clear();
			List<AchivementUI> temp_NotCompleted = new List<AchivementUI>();
			temp_NotCompleted.Clear();


			foreach(AchivementUI go in Doing_UI)
			{
				// Grouped entries use the same reached-goal test as the others.
				if(go.ID == 	AchivementID.Diversity
				   || go.ID == AchivementID.MasterSwordsman
				   || go.ID == AchivementID.MasterDefender
				   || go.ID == AchivementID.MasterMage
				   || go.ID == AchivementID.MasterKnight
				   || go.ID == AchivementID.MasterArcher
				   || go.ID == AchivementID.MasterGoliath
				   || go.ID == AchivementID.MasterSpearman
				   || go.ID == AchivementID.MasterElementalist
				   || go.ID == AchivementID.MasterRogue)
				{

					AchivementIsRewardData achivementIsReward;
					achivementIsReward = PlayerData.instance.GetAchivementIsRewardData(go.ID);
					int max = achivementIsReward.milestone_readyrewards.Count - 1 ;

					if(go.current_value >= go.milstone_value)
					{
						temp_Completed.Add(go);
					}
					else
					{
						temp_NotCompleted.Add(go);
					}

					continue;

				}
				


				if(go.milstone_value <= go.current_value)
				{
					temp_Completed.Add(go);
				}
				else
				{
					temp_NotCompleted.Add(go);
				}
			}

			Doing_UI.Clear();


			// Completed entries are appended first, so claimable milestones appear at the top.
			foreach(AchivementUI go in temp_Completed)
			{
				Doing_UI.Add(go);
			}

			foreach(AchivementUI go in temp_NotCompleted)
			{
				Doing_UI.Add(go);
			}


		}

		DoingList.gameObject.SetActiveRecursively(true);
		DoneList.gameObject.SetActiveRecursively(false);
		
		DoingList.Set (Doing_UI);
		
		doing_tab.color = TabColor;
		done_tab.color = UntabColor;
		illust.alpha = 1.0f;
	}

	/// <summary>
	/// Switches back to the in-progress list without rebuilding or re-sorting it.
	/// </summary>
	public void OnDoingTab()
	{
		if(SoundManager.instance != null)
		{
			SoundManager.instance.PlaySEAudioProcess(AchivementClick_Sound,false);
		}

		DoingList.gameObject.SetActiveRecursively(true);
		DoneList.gameObject.SetActiveRecursively(false);
		
		DoingList.Set (Doing_UI);
		
		doing_tab.color = TabColor;
		done_tab.color = UntabColor;
		illust.alpha = 1.0f;
	}

	/// <summary>
	/// Opens the collection book over this panel and hides the illustration; CloseCollectBookPage
	/// brings the illustration back.
	/// </summary>
	public void OnCollectBookPage()
	{
		if(SoundManager.instance != null)
		{
			SoundManager.instance.PlaySEAudioProcess(AchivementClick_Sound,false);
		}
		CollectBookPage.gameObject.SetActiveRecursively(true);
		CollectBookPage.OnOpen();
		illust.alpha = 0.0f;
	}

	public void CloseCollectBookPage()
	{
		illust.alpha = 1.0f;
	}

	public void OnDoneTab()
	{
		if(SoundManager.instance != null)
		{
			SoundManager.instance.PlaySEAudioProcess(AchivementClick_Sound,false);
		}
		DoingList.gameObject.SetActiveRecursively(false);
		DoneList.gameObject.SetActiveRecursively(true);
		DoneList.Set (Done_UI);
		
		doing_tab.color = UntabColor;
		done_tab.color = TabColor;
		illust.alpha = 1.0f;
	}

	/// <summary>
	/// Clears achievement mode, then deactivates the whole panel hierarchy.
	/// </summary>
	public void OnClose()
	{
		PlayerData.instance.Achivementmode = false;
		this.gameObject.SetActiveRecursively(false);
	}
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}
	
	public GameObject GetGameobject()
	{
		return this.gameObject;
	}
}
