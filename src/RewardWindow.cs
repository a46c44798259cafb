/*
 * Shows a short notification popup with a title, a type icon and, in one form, a currency reward.
 * Either Set overload picks the icon from the reward type, fills the labels, shows the window
 * through uiShowHideMan and starts a 1.5 second timer. Update counts the timer down and hides the
 * window when it runs out. A static accessor exposes the registered instance.
 */
using UnityEngine;

public class RewardWindow : MonoBehaviour
{
	
	/// <summary>
	/// Shows and hides the window; both Set overloads and Update go through it.
	/// </summary>
	public UiShowHideManager	uiShowHideMan;
	
	public RewardType			type;
	public UISprite				icon;
	public UILabel				title;
	
	public UISprite				reward_icon;
	public UILabel				reward_val;
	
	public bool					bshow = false;
	
	/// <summary>
	/// Display time in seconds, copied into showDeltatime by each Set; calling Set again while the
	/// window is shown restarts the full time.
	/// </summary>
	float						showtime = 1.5f;
	public float				showDeltatime;


	public AudioClip Invasion_Sound;

	
	
	///////////////static///////////////
	private static RewardWindow					Instance = null;
	
	/// <summary>
	/// Returns the instance registered in Awake, or null before any has registered.
	/// </summary>
	public static RewardWindow					instance
	{
		get { return Instance; }
	}

	/// <summary>
	/// Registers only when no instance is held yet; later ones leave the existing reference in
	/// place.
	/// </summary>
	public void Awake()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}

	public void Update()
	{
		// Counts down only while the window is shown; reaching zero clears bshow, so the window is
		// hidden once and not again every frame.
		if(bshow && showDeltatime > 0.0f)
		{
			showDeltatime -= Time.deltaTime;
			
			if(showDeltatime <= 0.0f)
			{
				
				showDeltatime = 0.0f;
				bshow = false;
				
				uiShowHideMan.HideWindow();
			}
		}		
	}


	
	
	/// <summary>
	/// Title-only form: sets the type icon and the title and hides the reward icon and value.
	/// </summary>
	public void Set(RewardType _type, string _title)
	{
		type=_type;
		
		// Only Quest, Acheivement, UnlockStore, UnlockFriend, UnlockSummon and Invasion show the
		// icon with a sprite, and Bandit is handled below; every other type, including unlisted
		// ones, hides the icon.
		if(_type == RewardType.None)
		{
			icon.gameObject.SetActiveRecursively(false);			
		}
		else if(_type == RewardType.Quest)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName="quest_icon";
		}		
		else if(_type == RewardType.Acheivement)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName="achivement";
		}		
		else if(_type == RewardType.FinancialTrouble)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}		
		else if(_type == RewardType.UnlockTax)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockSearchUnit)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockStore)
		{
			icon.gameObject.SetActiveRecursively(true);						
			icon.spriteName="shop_icon";
		}
		else if(_type == RewardType.UnlockLeague)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockTraining)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockMachine)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockDungeon1)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockExplor)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockFriend)
		{
			icon.gameObject.SetActiveRecursively(true);						
			icon.spriteName="summon_Friend";
		}
		else if(_type == RewardType.UnlockSummon)
		{
			icon.gameObject.SetActiveRecursively(true);						
			icon.spriteName="portrait_summon_ignis";
		}
		else if(_type == RewardType.UnlockParty2)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockParty3)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockParty4)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockParty5)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian1)
		{
			icon.gameObject.SetActiveRecursively(false);										
		}
		else if(_type == RewardType.UnlockGuardian2)
		{
		 	icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian3)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian4)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian5)
		{
			icon.gameObject.SetActiveRecursively(false);
		}
		else if(_type == RewardType.UnlockGuardian6)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian7)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian8)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}

		else if(_type == RewardType.Invasion)
		{
			// The sound plays only when a SoundManager instance exists.
			if(SoundManager.instance!=null)
			{
				SoundManager.instance.PlaySEAudioProcess(Invasion_Sound, false);	
			}

			icon.gameObject.SetActiveRecursively(true);						
			icon.spriteName="invade_icon";


		}

		else if(_type == RewardType.Bandit)
		{
			// Bandit reuses the invasion sound and sprite but leaves the icon's active state
			// unchanged, so it stays as the previous Set left it.
			if(SoundManager.instance!=null)
			{
				SoundManager.instance.PlaySEAudioProcess(Invasion_Sound, false);	
			}
			icon.spriteName="invade_icon";
			

		}

		else if(_type == RewardType.FirstTaxCollect)
		{
			
			icon.gameObject.SetActiveRecursively(false);						
		}
		else
		{
			icon.gameObject.SetActiveRecursively(false);			
		}
		
		title.text=_title;
		
		// This form carries no reward amount, so both reward widgets are hidden.
		reward_icon.gameObject.SetActiveRecursively(false);
		reward_val.gameObject.SetActiveRecursively(false);
		
		// The window is shown before the timer starts, and Update hides it once showtime has run
		// out.
		uiShowHideMan.ShowWindow();
		
		bshow = true;
		showDeltatime = showtime;
	}
	
	
	/// <summary>
	/// Reward form: the same icon handling plus a currency icon and the amount.
	/// </summary>
	public void Set(RewardType _type, string _title, Buytype _buytype, int _reward_val)
	{
		type=_type;
		// Unlike the title-only form, this chain has no Invasion, Bandit or final else branch, so
		// those types keep the icon's previous state and sprite.
		if(_type == RewardType.None)
		{
			icon.gameObject.SetActiveRecursively(false);			
		}
		else if(_type == RewardType.Quest)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName="quest_icon";
		}		
		else if(_type == RewardType.Acheivement)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName="achivement";
		}		
		else if(_type == RewardType.FinancialTrouble)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}		
		else if(_type == RewardType.UnlockTax)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockSearchUnit)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockStore)
		{
			icon.gameObject.SetActiveRecursively(true);						
			icon.spriteName="shop_icon";
		}
		else if(_type == RewardType.UnlockLeague)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockTraining)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockMachine)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockDungeon1)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockExplor)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockFriend)
		{
			icon.gameObject.SetActiveRecursively(true);						
			icon.spriteName="summon_Friend";
		}
		else if(_type == RewardType.UnlockSummon)
		{
			icon.gameObject.SetActiveRecursively(true);						
			icon.spriteName="portrait_summon_ignis";
		}
		else if(_type == RewardType.UnlockParty2)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockParty3)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockParty4)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockParty5)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian1)
		{
			icon.gameObject.SetActiveRecursively(false);										
		}
		else if(_type == RewardType.UnlockGuardian2)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian3)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian4)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian5)
		{
			icon.gameObject.SetActiveRecursively(false);
		}
		else if(_type == RewardType.UnlockGuardian6)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian7)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.UnlockGuardian8)
		{
			icon.gameObject.SetActiveRecursively(false);						
		}
		else if(_type == RewardType.FirstTaxCollect)
		{
			
			icon.gameObject.SetActiveRecursively(false);						
		}
		
		title.text=_title;
		
		reward_icon.gameObject.SetActiveRecursively(true);

		// CashItem shows gem, Key shows key and Essence shows essence-icon; any other buy type
		// falls back to gold.
		if(_buytype == Buytype.CashItem)
		{
			reward_icon.spriteName="gem";
		}
		else if(_buytype == Buytype.Key)
		{
			reward_icon.spriteName="key";
		}
		else if(_buytype == Buytype.Essence)
		{
			reward_icon.spriteName="essence-icon";
		}
		else
		{
			reward_icon.spriteName="gold";
		}
		reward_val.gameObject.SetActiveRecursively(true);
		// The amount gets a plus-sign prefix, so 50 becomes + 50.
		reward_val.text="+ "+_reward_val.ToString();

		uiShowHideMan.ShowWindow();
		
		bshow = true;
		// Resetting the timer here means a second reward replaces the first and gets the full
		// display time.
		showDeltatime = showtime;
		
	}	
}
