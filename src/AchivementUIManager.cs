/*
 * Builds a paged list of achievement rows and lets the player claim their rewards. AchivementUI
 * holds one row's data with its localized name and description. Set stores a list of these, and
 * Rebuild copies one page into parallel widget lists, where slot i on page p shows entry p times
 * the slot count plus i. PageUP and PageDown move between pages, and the Try_Reward buttons map a
 * slot to its entry and pass it to Recive_Reward. That method checks the milestone, adds the
 * reward to PlayerData, saves it over the network or locally, shows AchivementRewardWindow, marks
 * the entry claimed, and refreshes the page and the notice button.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One achievement row: current progress, milestone and reward, plus whether the reward was
/// claimed.
/// </summary>
public class AchivementUI
{
	public int index;
	
	public AchivementID ID;

	/// <summary>
	/// Placeholders that the constructor always overwrites with localized text.
	/// </summary>
	public string achivement_name = "achivement_name";
	public string achivement_desc = "achivement_desc";
	
	public int current_value;
	public int milstone_value;
	
	public AchivementReWordType reward_type;
	public int reward_value;
	public bool reward_done;

	public AchivementUI(int _index, AchivementID _achivementID, int _current_value, int _milstone_value, AchivementReWordType _reward_type, int _reward_value, bool _reward_done)
	{
		index = _index;
		ID = _achivementID;
		// Localization keys come from the enum name: an ID named X looks up key X for the name and
		// X_desc for the description.
		achivement_name = Localization.instance.Get(_achivementID.ToString());
		achivement_desc = Localization.instance.Get(_achivementID.ToString() + "_desc");
		
		current_value = _current_value;
		milstone_value = _milstone_value;
		
		reward_type = _reward_type;
		reward_value = _reward_value;
		reward_done = _reward_done;
	}
}

public class AchivementUIManager : MonoBehaviour 
{

	public AchivementPage _AchivementPage;
	
	public List<AchivementUI> AchivementUI_List = new List<AchivementUI>();
	
	/// <summary>
	/// Parallel widget lists with one element per visible slot. Rebuild indexes each list by its
	/// own Count, so all of them need the same length for a slot to show one entry across every
	/// widget.
	/// </summary>
	public List<UISprite> Backs = new List<UISprite>();
	public List<UILabel> Names = new List<UILabel>();
	public List<UILabel> Descs = new List<UILabel>();

	public List<UILabel> CurValues = new List<UILabel>();
	public List<UILabel> MaxValues = new List<UILabel>();
	
	public List<UISprite> RewardTypes = new List<UISprite>();
	public List<UILabel> RewardValues = new List<UILabel>();
	
	public List<UISprite> ValueBars = new List<UISprite>();
	public List<UISprite> ValueBarBacks = new List<UISprite>();
	
	/// <summary>
	/// Objects shown when a slot's progress has reached its milestone, whether or not the reward
	/// was claimed.
	/// </summary>
	public List<GameObject> RewardReadyRewards = new List<GameObject>();
	/// <summary>
	/// Labels shown only for entries whose reward was claimed.
	/// </summary>
	public List<UILabel> RewardDons = new List<UILabel>();
			
	/// <summary>
	/// When set, the progress label shows the milestone value instead of current progress.
	/// </summary>
	public bool donelist;
	
	/// <summary>
	/// Zero-based page index; Set resets it to 0.
	/// </summary>
	public int currentPage = 0;
	
	public AudioClip RewardClick_Sound;
	public AudioClip AchivementClickArrow_Sound;
	
	/// <summary>
	/// Notice button refreshed after each claim; it must be assigned before a reward is claimed.
	/// </summary>
	public MainIconAchivement Achivebutton = null;
	
	
	/// <summary>
	/// Keeps a reference to the caller's list, so changes made through it, such as reward_done set
	/// by Recive_Reward, are shared with the caller.
	/// </summary>
	public void Set(List<AchivementUI> _achivementUI_List)
	{
		AchivementUI_List = _achivementUI_List;
		
		currentPage = 0;
		
		Rebuild();
	}
	
	
	public void Rebuild()
	{
		// Slot i on page p shows entry p * Names.Count + i. With 5 slots, page 1 slot 2 shows
		// entry 7. Slots past the end of the list are hidden by alpha 0, while Backs stay visible
		// on empty slots too.
		for(int i=0; i<Names.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * Names.Count + i)
			{
				Backs[i].alpha = 1.0f;
				Names[i].alpha = 1.0f;
				Names[i].text = AchivementUI_List[currentPage * Names.Count + i].achivement_name;
			}
			else
			{
				Backs[i].alpha = 1.0f;
				Names[i].alpha = 0.0f;
			}
		}
		
		for(int i=0; i<Descs.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * Descs.Count + i)
			{
				Descs[i].alpha = 1.0f;
				Descs[i].text = AchivementUI_List[currentPage * Descs.Count + i].achivement_desc;
			}
			else
			{
				Descs[i].alpha = 0.0f;
			}
		}
		
		// donelist only changes where the progress label gets its value; the max label below shows
		// the milestone either way.
		if(donelist)
		{
			for(int i=0; i<CurValues.Count; i++)
			{
				if(AchivementUI_List.Count > currentPage * CurValues.Count + i)
				{
					CurValues[i].alpha = 1.0f;
					CurValues[i].text = AchivementUI_List[currentPage * MaxValues.Count + i].milstone_value.ToString();
				}
				else
				{
					CurValues[i].alpha = 0.0f;
				}
			}
		}
		else
		{
			for(int i=0; i<CurValues.Count; i++)
			{
				if(AchivementUI_List.Count > currentPage * CurValues.Count + i)
				{
					CurValues[i].alpha = 1.0f;
					CurValues[i].text = AchivementUI_List[currentPage * CurValues.Count + i].current_value.ToString();
				}
				else
				{
					CurValues[i].alpha = 0.0f;
				}
			}
		}

		for(int i=0; i<MaxValues.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * MaxValues.Count + i)
			{
				MaxValues[i].alpha = 1.0f;
				MaxValues[i].text = "/ " + AchivementUI_List[currentPage * MaxValues.Count + i].milstone_value.ToString();
			}
			else
			{
				MaxValues[i].alpha = 0.0f;
			}
		}

		for(int i=0; i<RewardTypes.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * RewardTypes.Count + i)
			{
				RewardTypes[i].alpha = 1.0f;
				
				if(AchivementUI_List[currentPage * RewardTypes.Count + i].reward_type == AchivementReWordType.Cash)
				{
					RewardTypes[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					RewardTypes[i].spriteName = "gem";
				}
				else if(AchivementUI_List[currentPage * RewardTypes.Count + i].reward_type == AchivementReWordType.Key)
				{
					RewardTypes[i].transform.localScale = new Vector3(0.7f, 1.0f, 1.0f);
					RewardTypes[i].spriteName = "key";
				}
				else if(AchivementUI_List[currentPage * RewardTypes.Count + i].reward_type == AchivementReWordType.Essence)
				{
					RewardTypes[i].transform.localScale = new Vector3(0.9f, 1.0f, 1.0f);
					RewardTypes[i].spriteName = "essence-icon";
				}
				else
				{
					RewardTypes[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					RewardTypes[i].spriteName = "gold";
				}
			}
			else
			{
				RewardTypes[i].alpha = 0.0f;
			}
		}

		for(int i=0; i<RewardValues.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * RewardValues.Count + i)
			{
				RewardValues[i].alpha = 1.0f;
				RewardValues[i].text = "+ " + AchivementUI_List[currentPage * RewardValues.Count + i].reward_value.ToString();
			}
			else
			{
				RewardValues[i].alpha = 0.0f;
			}
		}
		
		for(int i=0; i<ValueBars.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * ValueBars.Count + i)
			{
				ValueBars[i].alpha = 1.0f;
				
				// Progress fraction used for the bar's x scale, clamped to at most 1. Example: 30
				// of 120 gives 0.25. A value of 0 or less becomes 0.01 so a sliver stays drawn,
				// and a milestone of 0 with positive progress divides to infinity and clamps to 1.
				float valF = (float)AchivementUI_List[currentPage * CurValues.Count + i].current_value;
				float vmaxF = (float)AchivementUI_List[currentPage * MaxValues.Count + i].milstone_value;
								
				float percent = valF / vmaxF; 	

				if(percent > 1.0f)
				{
					percent = 1.0f;
				}
				else if(percent <= 0.0f)
				{
					percent = 0.01f;
				}
								
				ValueBars[i].transform.localScale = new Vector3(percent, ValueBars[i].transform.localScale.y, ValueBars[i].transform.localScale.z);
			}
			else
			{
				ValueBars[i].alpha = 0.0f;
			}
		}
		
		for(int i=0; i<ValueBarBacks.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * ValueBarBacks.Count + i)
			{
				ValueBarBacks[i].alpha = 1.0f;
			}
			else
			{
				ValueBarBacks[i].alpha = 0.0f;
			}
		}
		
		
		for(int i=0; i<RewardReadyRewards.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * RewardReadyRewards.Count + i)
			{
				// The ready marker depends on progress alone; RewardDons shows reward_done
				// separately.
				if(AchivementUI_List[currentPage * RewardReadyRewards.Count + i].current_value >= AchivementUI_List[currentPage * RewardReadyRewards.Count + i].milstone_value)
				{
					RewardReadyRewards[i].SetActiveRecursively(true);
				}
				else
				{
					RewardReadyRewards[i].SetActiveRecursively(false);
				}
			}
			else
			{
				RewardReadyRewards[i].SetActiveRecursively(false);
			}
		}

		for(int i=0; i<RewardDons.Count; i++)
		{
			if(AchivementUI_List.Count > currentPage * RewardDons.Count + i)
			{
				if(AchivementUI_List[currentPage * RewardDons.Count + i].reward_done)
				{
					RewardDons[i].alpha = 1.0f;
				}
				else
				{
					RewardDons[i].alpha = 0.0f;
				}
			}
			else
			{
				RewardDons[i].alpha = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Plays the arrow sound on every press, but moves only when not on the first page.
	/// </summary>
	public void PageUP()
	{
		if(SoundManager.instance != null)
		{
			SoundManager.instance.PlaySEAudioProcess(AchivementClickArrow_Sound);
		}
		
		if(currentPage != 0)
		{
			currentPage--;
			Rebuild();
		}
	}
	
	/// <summary>
	/// Moves forward only if the next page starts inside the list. Example with 12 entries and 5
	/// slots: page 0 goes to 1 (12 &gt; 5), page 1 goes to 2 (12 &gt; 10), page 2 stays (12 &gt; 15
	/// is false), and page 2 shows entries 10 and 11.
	/// </summary>
	public void PageDown()
	{
		if(SoundManager.instance != null)
		{
			SoundManager.instance.PlaySEAudioProcess(AchivementClickArrow_Sound);
		}
		
		if(AchivementUI_List.Count > (currentPage+1) * Names.Count)
		{
			currentPage++;
			Rebuild();
		}
	}
	
	/// <summary>
	/// Handlers for the five claim buttons. Each one finds its entry as currentPage *
	/// RewardValues.Count plus its slot number, so the slot must hold an entry or the List indexer
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	public void Try_Reward1()
	{
		AchivementUI A = AchivementUI_List[currentPage * RewardValues.Count + 0];
		Recive_Reward(A);
	}
	
	public void Try_Reward2()
	{
		AchivementUI A = AchivementUI_List[currentPage * RewardValues.Count + 1];
		Recive_Reward(A);
	}
	
	public void Try_Reward3()
	{
		AchivementUI A = AchivementUI_List[currentPage * RewardValues.Count + 2];
		Recive_Reward(A);
	}
	
	public void Try_Reward4()
	{
		AchivementUI A = AchivementUI_List[currentPage * RewardValues.Count + 3];
		Recive_Reward(A);
	}
	
	public void Try_Reward5()
	{
		AchivementUI A = AchivementUI_List[currentPage * RewardValues.Count + 4];
		Recive_Reward(A);
	}
	
	
	/// <summary>
	/// Grants one entry's reward once. It returns silently, without sound, for null, an entry
	/// already claimed, or progress below the milestone.
	/// </summary>
	public void Recive_Reward(AchivementUI _achivementUI)
	{
		if(_achivementUI == null || _achivementUI.reward_done || _achivementUI.current_value < _achivementUI.milstone_value)
		{
			return;
		}

		if(SoundManager.instance != null)
		{
			SoundManager.instance.PlaySEAudioProcess(RewardClick_Sound);
		}

		// An entry with reward type None grants nothing and shows no popup, but is still marked
		// claimed below.
		if(_achivementUI.reward_type == AchivementReWordType.None)
		{
			//nothing
		}
		else
		{
			// Maps the achievement ID to the popup's RewardType by enum name, so RewardType needs
			// a member with the same name; Enum.Parse throws ArgumentException otherwise.
			RewardType _reward = (RewardType)System.Enum.Parse (typeof(RewardType), _achivementUI.ID.ToString());
			
			string _achivement_level_str = string.Empty;
			
			string _I = " I ";
			string _II = " II ";
			string _III = " III ";
			string _IV = " IV ";
			string _V = " V ";
			string _VI = " VI ";
			
			// Index 0 to 5 becomes a numeral padded with spaces, and any other index leaves it
			// empty. Example: index 2 gives the title localized name + " III " + localized
			// "Reward".
			if(_achivementUI.index == 0)
			{
				_achivement_level_str = _I;
			}
			else if(_achivementUI.index == 1)
			{
				_achivement_level_str = _II;
			}
			else if(_achivementUI.index == 2)
			{
				_achivement_level_str = _III;
			}
			else if(_achivementUI.index == 3)
			{
				_achivement_level_str = _IV;
			}
			else if(_achivementUI.index == 4)
			{
				_achivement_level_str = _V;
			}
			else if(_achivementUI.index == 5)
			{
				_achivement_level_str = _VI;
			}
			
			
			// Each currency branch adds the amount to PlayerData and refreshes its display. It
			// saves through the network when bNetworkPlayerData is set, or locally otherwise, then
			// shows the popup with the matching Buytype. A reward type outside these four branches
			// grants nothing and shows no popup.
			if(_achivementUI.reward_type == AchivementReWordType.Key)
			{
				PlayerData.instance.key += _achivementUI.reward_value;
		
				if(GameMain.instance.bNetworkPlayerData)
				{
					Singleton<MDNetwork>.Instance.WebRequestSaveKey(PlayerData.instance.key);
				}
				else
				{
					PlayerData.instance.Key_Save();
				}
				
				// Keys set a rebuild flag instead of calling Rebuild directly as the other
				// currencies do.
				KeyManager.instance.bRebuild = true;
				
				AchivementRewardWindow.instance.Set(_reward, Localization.instance.Get(_reward.ToString()) + _achivement_level_str + Localization.instance.Get("Reward"), Buytype.Key, _achivementUI.reward_value);
			}
			else if(_achivementUI.reward_type == AchivementReWordType.Gold)
			{
				PlayerData.instance.gold += _achivementUI.reward_value;
				GoldManager.instance.Rebuild();
			
				if(GameMain.instance.bNetworkPlayerData)
				{
					PlayerData.instance.Save_Gold_NET(EGoldSource.GS_ACHIEVEMENT_PLUS, (int)_achivementUI.reward_value);
				}
				else
				{
					PlayerData.instance.Gold_Save();
				}
				
				// Gold passes Buytype.gameGold, which the popup draws with its fallback gold
				// sprite.
				AchivementRewardWindow.instance.Set(_reward, Localization.instance.Get(_reward.ToString()) + _achivement_level_str + Localization.instance.Get("Reward"), Buytype.gameGold, _achivementUI.reward_value);
			}
			else if(_achivementUI.reward_type == AchivementReWordType.Cash)
			{
				PlayerData.instance.cash += _achivementUI.reward_value;
				CashManager.instance.Rebuild();
			
				if(GameMain.instance.bNetworkPlayerData)
				{
					PlayerData.instance.Save_Cash_NET(ERubySource.RS_ACHIEVEMENT_PLUS, (int)_achivementUI.reward_value);
				}
				else
				{
					PlayerData.instance.Cash_Save();
				}
			
				AchivementRewardWindow.instance.Set(_reward, Localization.instance.Get(_reward.ToString()) + _achivement_level_str + Localization.instance.Get("Reward"),  Buytype.CashItem, _achivementUI.reward_value);
			}
			else if(_achivementUI.reward_type == AchivementReWordType.Essence)
			{
				PlayerData.instance.current_Essence += _achivementUI.reward_value;
				EssenceManager.instance.Rebuild();
			
				if(GameMain.instance.bNetworkPlayerData)
				{
					PlayerData.instance.Save_Essence_NET(_achivementUI.reward_value);
				}
				else
				{
					PlayerData.instance.Save_Essence();
				}
			
				AchivementRewardWindow.instance.Set(_reward, Localization.instance.Get(_reward.ToString()) + _achivement_level_str + Localization.instance.Get("Reward"), Buytype.Essence, _achivementUI.reward_value);
			}
		}
		
		
		// The claim is recorded on the shared entry and in PlayerData before the page and notice
		// refreshes run.
		_achivementUI.reward_done = true;
		PlayerData.instance.SetAchivement_isReward(_achivementUI.ID, _achivementUI.index);
			
		_AchivementPage.OnReady();		
		
		_AchivementPage.OnDoingTab();
		
		// Updates the notice button from PlayerData's reward check; it is called last, after the
		// claim is recorded.
		Achivebutton.OnNotice(PlayerData.instance.AchivementMan.Check_CanReward());
	}
}
