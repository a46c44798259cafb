/*
 * Shows a short-lived popup for an achievement reward, with a badge, a title and, in one form, a
 * currency icon and amount. A caller fills it through one of the two Set overloads. Each one sets
 * the widgets, asks uiShowHideMan to show the window and starts a countdown of showtime seconds.
 * Update runs the countdown each frame and hides the window through the same manager once it
 * reaches zero. Callers reach the popup through the static instance property, which stays null
 * until the first copy's Awake has run.
 */
using UnityEngine;

public class AchivementRewardWindow : MonoBehaviour
{
	/// <summary>
	/// Shows and hides the popup: both Set overloads call ShowWindow and Update calls HideWindow,
	/// so it must be assigned before either runs.
	/// </summary>
	public UiShowHideManager uiShowHideMan;

	/// <summary>
	/// Last achievement type passed to Set; nothing in this class reads it after Set stores it.
	/// </summary>
	public RewardType type;

	/// <summary>
	/// Achievement badge; hidden for RewardType.None and for any type not named in the Set
	/// branches.
	/// </summary>
	public UISprite icon;
	public UILabel title;
	/// <summary>
	/// Currency icon and amount; only the four-argument Set shows them, and the two-argument Set
	/// hides both.
	/// </summary>
	public UISprite reward_icon;
	public UILabel reward_val;

	/// <summary>
	/// True while the popup is counting down; Update does nothing while it is false.
	/// </summary>
	public bool bshow;
	/// <summary>
	/// Seconds left before the popup hides; each Set resets it to showtime, and it is clamped to
	/// zero when it runs out.
	/// </summary>
	public float showDeltatime;
	/// <summary>
	/// Display time per Set call: at 60 frames per second, 1.5 seconds is about 90 Update calls.
	/// </summary>
	private float showtime = 1.5f;
	
	public AudioClip Invasion_Sound;
	
	/// <summary>
	/// Backing field for instance; set by the first Awake and not replaced by later copies.
	/// </summary>
	private static AchivementRewardWindow Instance = null;
	public static AchivementRewardWindow instance
	{
		get
		{
			return Instance;
		}
	}
	
	/// <summary>
	/// Registers only the first window. A second copy in the scene keeps running, but Set calls
	/// made through instance still reach the first one.
	/// </summary>
	public void Awake()
	{
		if(Instance == null)
		{
			Instance = this;
		}
	}

	/// <summary>
	/// Counts showDeltatime down by the frame time and hides the window once it reaches zero or
	/// below. Example: with 0.01 left and a 0.016 frame, it drops to -0.006, is clamped to 0, and
	/// HideWindow runs in that frame. If bshow is true while showDeltatime is already zero, nothing
	/// counts down and the window stays until the next Set.
	/// </summary>
	public void Update()
	{
		if(bshow)
		{
			if(showDeltatime > 0.0f)
			{
				showDeltatime -= Time.deltaTime;
				if(showDeltatime <= 0.0f)
				{
					// Clamping to zero and clearing bshow make the hide run once; later frames
					// fail the bshow check.
					showDeltatime = 0.0f;
					bshow = false;
					uiShowHideMan.HideWindow();
				}
			}
		}
	}
	
	/// <summary>
	/// Title-only form: sets the badge and title, hides the currency widgets and restarts the
	/// timer. Calling it while the popup is open replaces the content and gives it a fresh 1.5
	/// seconds.
	/// </summary>
	public void Set(RewardType _type, string _title)
	{
		type = _type;
		
		// Each named achievement type turns the badge on with the same sprite name; None hides it.
		if(type == RewardType.None)
		{
			icon.gameObject.SetActiveRecursively(false);
		}
		else if(_type == RewardType.Warmonger)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.HeadHunter)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.DungeonMaster)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MixMaster)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterOfSuppression)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.GodOfExam)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MostFailure)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.BookWorm)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.PracticeBug)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Adventurer)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.SpendThrift)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.TopCEO)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Champion)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Warlord)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Challenger)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.EliteKnightage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
        else if (_type == RewardType.UniqueKnightage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.ExpertKnitage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.CompleteVictory)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.WitchHunter)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.EssenceAddictive)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.BadBoss)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Slaughterer)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Moneybag)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Diversity)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Diplomatic)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.GoodJoe)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.HireToWin)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.ManOfAction)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterSoldier)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterSwordsman)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterDefender)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterMage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterKnight)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterArcher)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterGoliath)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterSpearman)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterElementalist)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterRogue)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else
		{
			// Reached by any RewardType value not named in the chain, so such a type shows no
			// badge.
			icon.gameObject.SetActiveRecursively(false);
		}
		
		// The caller passes the finished title, so any localization happens before this call.
		title.text = _title;
		
		// Both currency widgets are hidden here, so an earlier four-argument call does not leave
		// its amount on screen.
		reward_icon.gameObject.SetActiveRecursively(false);
		reward_val.gameObject.SetActiveRecursively(false);
		
		// ShowWindow runs first, then the timer is armed; Update only hides the window after
		// showDeltatime has counted down from showtime.
		uiShowHideMan.ShowWindow();
		bshow = true;
		showDeltatime = showtime;
	}


	/// <summary>
	/// Full form used when a claimed achievement pays out. It applies the same badge and title
	/// logic as the two-argument Set, plus a currency icon chosen from _buytype and the amount as
	/// text.
	/// </summary>
	public void Set(RewardType _type, string _title, Buytype _buytype, int _reward_val)
	{
		type = _type;
		
		if(type == RewardType.None)
		{
			icon.gameObject.SetActiveRecursively(false);
		}
		else if(_type == RewardType.Warmonger)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.HeadHunter)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.DungeonMaster)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MixMaster)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterOfSuppression)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.GodOfExam)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MostFailure)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.BookWorm)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.PracticeBug)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Adventurer)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.SpendThrift)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.TopCEO)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Champion)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Warlord)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Challenger)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.EliteKnightage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
        else if (_type == RewardType.UniqueKnightage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.ExpertKnitage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.CompleteVictory)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.WitchHunter)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.EssenceAddictive)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.BadBoss)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Slaughterer)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Moneybag)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Diversity)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.Diplomatic)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.GoodJoe)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.HireToWin)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.ManOfAction)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterSoldier)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterSwordsman)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterDefender)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterMage)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterKnight)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterArcher)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterGoliath)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterSpearman)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterElementalist)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else if(_type == RewardType.MasterRogue)
		{
			icon.gameObject.SetActiveRecursively(true);
			icon.spriteName = "achivement";
		}
		else
		{
			icon.gameObject.SetActiveRecursively(false);
		}
		
		title.text = _title;
		
		// The currency widgets are switched on before their sprite and text are set, undoing the
		// hide done by the title-only form.
		reward_icon.gameObject.SetActiveRecursively(true);
		
		// CashItem, Key and Essence have their own sprites. Every other Buytype, such as the
		// gameGold passed for gold rewards, falls through to the gold sprite.
		if(_buytype == Buytype.CashItem)
		{
			reward_icon.spriteName = "gem";
		}
		else if(_buytype == Buytype.Key)
		{
			reward_icon.spriteName = "key";
		}
		else if(_buytype == Buytype.Essence)
		{
			reward_icon.spriteName = "essence-icon";
		}
		else
		{
			reward_icon.spriteName = "gold";
		}
		
		reward_val.gameObject.SetActiveRecursively(true);
		// The amount is shown with a plus sign and a space, so 50 becomes "+ 50".
		reward_val.text = "+ " + _reward_val.ToString();

		// Restarts the 1.5 second countdown, as the other overload does.
		uiShowHideMan.ShowWindow();
		bshow = true;
		showDeltatime = showtime;
	}


}
