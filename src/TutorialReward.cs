/*
 * Drives a tutorial reward popup. Each public handler sets PlayerData's reward-mode flag, plays
 * Show_Sound when a SoundManager exists, then fills or hides the title, message, reward, value and
 * icon widgets by setting their alpha, text and sprite. The filled variants show localized text
 * and a fixed gem or gold amount. Their _Done twins add Complete_Sound, the complete icon and an
 * achievement call. OnConfirm is reached directly by three handlers or through
 * CloseOrBack_SendMessage. It reads the shared tutorial_doneIdx progress array to pick the next
 * tutorial step, sometimes credits 7 cash, then clears the reward flag and deactivates the panel.
 */
using UnityEngine;

/// <summary>
/// Implements IpanelDepthManager through the two members in the panel managing region. The
/// component stores no state of its own: the code only reads its public widget and clip fields and
/// never assigns them, and all progress lives in PlayerData.
/// </summary>
public class TutorialReward : MonoBehaviour , IpanelDepthManager {

	/// <summary>
	/// Every handler writes the alpha of these labels, and alpha 0 is the only way they are hidden.
	/// Text set by an earlier handler therefore stays in a label that a later handler only fades
	/// out.
	/// </summary>
	public UILabel title_label , message_label , reward_label , val_label;
	/// <summary>
	/// The filled handlers switch this sprite by name between "gem" and "gold". The hiding handlers
	/// leave the last sprite name in place.
	/// </summary>
	public UISprite type_icon;

	/// <summary>
	/// Every handler sets this to alpha 0, and no method here makes it visible.
	/// </summary>
	public UISprite talk_icon;
	/// <summary>
	/// Shown only by a _Done handler, which sets alpha 1. Every other handler resets it to 0, so a
	/// plain quest handler called after its _Done twin hides the mark again.
	/// </summary>
	public UISprite complete_icon;
	
	/// <summary>
	/// Played by every handler whenever SoundManager.instance is not null.
	/// </summary>
	public AudioClip Show_Sound;
	/// <summary>
	/// Played only by the _Done handlers, started right after Show_Sound inside the same null
	/// check.
	/// </summary>
	public AudioClip Complete_Sound;
	
	/// <summary>
	/// Shows the quest 1-1 popup before completion: localized title and message, the shared
	/// tutorial_reward caption, and a value of 7 beside the gem icon. The complete mark stays
	/// hidden. It does not call OnConfirm, so the panel stays up until CloseOrBack_SendMessage or
	/// another caller confirms it.
	/// </summary>
	public void OnQuest_1_1_Reward()
	{
		// Raised before any widget is touched. Only OnConfirm lowers it again, so the flag stays
		// true for as long as the popup is up.
		PlayerData.instance.TutorialRewordmode = true;
		
		// With no SoundManager the sound is simply skipped, and the widgets are still updated
		// below.
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_1_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_1_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		// string.Format with a single placeholder only turns the number into text, so 7 becomes
		// "7". The amount is fixed here, not read from any data.
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	/// <summary>
	/// Same popup as OnQuest_1_1_Reward plus the completion state: both clips play, the complete
	/// icon is shown, and the quest 1 achievement key is passed to SetAchievement.
	/// </summary>
	public void OnQuest_1_1_Reward_Done()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
			SoundManager.instance.PlaySEAudioProcess( Complete_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_1_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_1_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 1;
		// The achievement is requested every time this handler runs, after all widgets are set.
		// Repeated calls pass the same key.
		PlayerData.instance.m_GPG.SetAchievement("ACHIEVEMENT_ID_QUEST_1");
	}
	/// <summary>
	/// Shows nothing. Every widget is faded to alpha 0 and the title and message are cleared, then
	/// OnConfirm runs at once. The reward flag raised on the first line is therefore lowered again,
	/// and the panel is deactivated before this call returns.
	/// </summary>
	public void OnQuest_1_2_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 0;
		title_label.text = string.Empty;
		message_label.alpha = 0;
		message_label.text = string.Empty;
		// reward_label keeps whatever text a previous handler gave it, and only its alpha hides it
		// here.
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
		// Calling OnConfirm directly makes this handler a silent pass-through to the next tutorial
		// step chosen from tutorial_doneIdx.
		OnConfirm();
	}
	
	/// <summary>
	/// Identical in effect to OnQuest_1_2_Reward: hide all widgets, play Show_Sound, then confirm
	/// immediately.
	/// </summary>
	public void OnQuest_1_3_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 0;
		title_label.text = string.Empty;
		message_label.alpha = 0;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
		OnConfirm();
	}

	/// <summary>
	/// Same silent pass-through as the quest 1-2 and 1-3 handlers, ending in OnConfirm.
	/// </summary>
	public void OnEvent_1_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 0;
		title_label.text = string.Empty;
		message_label.alpha = 0;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
		OnConfirm();
	}
	
	/// <summary>
	/// Keeps the title and message labels at alpha 1 but with empty text, and hides the reward row,
	/// so the panel is up without any reward content. Unlike the hide-all handlers, it waits for a
	/// confirm.
	/// </summary>
	public void OnEvent_2_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward, with no OnConfirm call.
	/// </summary>
	public void OnEvent_3_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}

	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward.
	/// </summary>
	public void OnEvent_4_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward.
	/// </summary>
	public void OnEvent_5_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Localized event 6 text with a value of 5 beside the gem icon, unlike the 7 of the quest
	/// popups.
	/// </summary>
	public void OnEvent_6_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_event_6_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_event_6_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 5);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Shows the localized event 7 title and message but hides the reward row, so no amount
	/// appears.
	/// </summary>
	public void OnEvent_7_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_event_7_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_event_7_message");
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward.
	/// </summary>
	public void OnEvent_8_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward.
	/// </summary>
	public void OnEvent_9_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}

	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward.
	/// </summary>
	public void OnEvent_10_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}

	/// <summary>
	/// The only handler that shows gold: the value is 5000 and the icon sprite is switched to
	/// "gold". A later gem handler switches it back.
	/// </summary>
	public void OnEvent_11_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_event_11_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_event_11_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		// Default integer formatting adds no digit grouping, so the label reads "5000".
		val_label.text = string.Format("{0}", 5000);
		type_icon.alpha = 1;
		type_icon.spriteName = "gold";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}

	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward.
	/// </summary>
	public void OnEvent_12_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Same empty-text, no-reward layout as OnEvent_2_Reward.
	/// </summary>
	public void OnEvent_13_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = string.Empty;
		message_label.alpha = 1;
		message_label.text = string.Empty;
		reward_label.alpha = 0;
		val_label.alpha = 0;
		type_icon.alpha = 0;
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}


	/// <summary>
	/// Pre-completion quest 2-1 popup, with the same 7-gem layout as quest 1-1.
	/// </summary>
	public void OnQuest_2_1_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_2_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_2_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	/// <summary>
	/// Completion twin of OnQuest_2_1_Reward. It adds Complete_Sound and the complete icon, and
	/// sends the quest 2 achievement key.
	/// </summary>
	public void OnQuest_2_1_Reward_Done()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
			SoundManager.instance.PlaySEAudioProcess( Complete_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_2_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_2_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 1;
		PlayerData.instance.m_GPG.SetAchievement("ACHIEVEMENT_ID_QUEST_2");
	}

	/// <summary>
	/// Localized event 19 text with a value of 1 beside the gem icon.
	/// </summary>
	public void OnEvent_19_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_event_19_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_event_19_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 1);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}


	/// <summary>
	/// Pre-completion quest 3-1 popup, 7 beside the gem icon, complete mark hidden.
	/// </summary>
	public void OnQuest_3_1_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_3_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_3_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	/// <summary>
	/// Completion twin for quest 3-1, ending with the quest 3 achievement key.
	/// </summary>
	public void OnQuest_3_1_Reward_Done()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
			SoundManager.instance.PlaySEAudioProcess( Complete_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_3_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_3_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 1;
		PlayerData.instance.m_GPG.SetAchievement("ACHIEVEMENT_ID_QUEST_3");
	}




	/// <summary>
	/// Pre-completion quest 4-1 popup, 7 beside the gem icon.
	/// </summary>
	public void OnQuest_4_1_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_4_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_4_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	/// <summary>
	/// Completion twin for quest 4-1, ending with the quest 4 achievement key.
	/// </summary>
	public void OnQuest_4_1_Reward_Done()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
			SoundManager.instance.PlaySEAudioProcess( Complete_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_4_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_4_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 1;
		PlayerData.instance.m_GPG.SetAchievement("ACHIEVEMENT_ID_QUEST_4");
	}

	/// <summary>
	/// Pre-completion quest 5-1 popup, 7 beside the gem icon.
	/// </summary>
	public void OnQuest_5_1_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_5_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_5_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	/// <summary>
	/// Completion twin for quest 5-1, ending with the quest 5 achievement key.
	/// </summary>
	public void OnQuest_5_1_Reward_Done()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
			SoundManager.instance.PlaySEAudioProcess( Complete_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_5_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_5_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 1;
		PlayerData.instance.m_GPG.SetAchievement("ACHIEVEMENT_ID_QUEST_5");
	}

	/// <summary>
	/// Pre-completion quest 6-1 popup, 7 beside the gem icon.
	/// </summary>
	public void OnQuest_6_1_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_6_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_6_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Completion twin for quest 6-1, ending with the quest 6 achievement key.
	/// </summary>
	public void OnQuest_6_1_Reward_Done()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
			SoundManager.instance.PlaySEAudioProcess( Complete_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_6_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_6_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 1;
		PlayerData.instance.m_GPG.SetAchievement("ACHIEVEMENT_ID_QUEST_6");
	}
	
	/// <summary>
	/// Pre-completion quest 7-1 popup, 7 beside the gem icon.
	/// </summary>
	public void OnQuest_7_1_Reward()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_7_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_7_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 0;
	}
	
	/// <summary>
	/// Completion twin for quest 7-1, ending with the quest 7 achievement key.
	/// </summary>
	public void OnQuest_7_1_Reward_Done()
	{
		PlayerData.instance.TutorialRewordmode = true;
		
		if( SoundManager.instance != null )
		{
			SoundManager.instance.PlaySEAudioProcess( Show_Sound , false );
			SoundManager.instance.PlaySEAudioProcess( Complete_Sound , false );
		}
		
		title_label.alpha = 1;
		title_label.text = Localization.instance.Get("tutorial_quest_7_1_title");
		message_label.alpha = 1;
		message_label.text = Localization.instance.Get("tutorial_quest_7_1_message");
		reward_label.alpha = 1;
		reward_label.text = Localization.instance.Get("tutorial_reward");
		val_label.alpha = 1;
		val_label.text = string.Format("{0}", 7);
		type_icon.alpha = 1;
		type_icon.spriteName = "gem";
		
		talk_icon.alpha = 0;
		complete_icon.alpha = 1;
		PlayerData.instance.m_GPG.SetAchievement("ACHIEVEMENT_ID_QUEST_7");
	}
	
	/// <summary>
	/// Advances the tutorial from the first matching entry of PlayerData.instance.tutorial_doneIdx,
	/// checked in the fixed order below, so at most one branch runs. A matched branch loads the
	/// TutorialDB step whose type and index pair with the tested value, stores it as
	/// TutorialManager's current data and calls OnOk. For example, doneIdx[13] == 6 loads Event_11
	/// step 6. Matched or not, the method ends by clearing the reward flag and deactivating the
	/// panel.
	/// </summary>
	public void OnConfirm()
	{
		// Order is priority. If doneIdx[0] is 9 and doneIdx[27] is 3 at the same time, only this
		// branch runs, and the Main2_3 branch's 7 cash is not granted on this call.
		if( PlayerData.instance.tutorial_doneIdx[0] == 9)
		{
			// TutorialDB is found by object name on first need and cached on PlayerData, so later
			// branches and calls reuse it. If no active object is named TutorialDB, Find returns
			// null and GetComponent throws before the panel is closed.
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			// The step number passed here equals the value just tested, so the lookup fetches the
			// entry at the recorded progress point.
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main1_1 , 9 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[8] == 2)
		{
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Event_6 , 2 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[9] == 2 && PlayerData.instance.tutorial_doneIdx[10] < 0 )
		{
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Event_7 , 2 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[13] == 6)
		{
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Event_11 , 6 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[1] == 0)
		{
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main1_2 , 0 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[1] == 1)
		{
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main1_2 , 1 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[27] == 3)
		{
			// The in-memory balance is raised first, then persisted through one of two paths.
			PlayerData.instance.cash += 7;
			
			// With network player data, the change is sent as a delta of 7 tagged
			// ERubySource.RS_TAX_PLUS. Otherwise Cash_Save stores the balance locally.
			if( GameMain.instance.bNetworkPlayerData )
			{
				PlayerData.instance.Save_Cash_NET( ERubySource.RS_TAX_PLUS , 7);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			
			// Rebuild is called after the balance changes, on both save paths.
			CashManager.instance.Rebuild();
			
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main2_3 , 3 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[35] == 5)
		{
			PlayerData.instance.cash += 7;
			
			if( GameMain.instance.bNetworkPlayerData )
			{
				PlayerData.instance.Save_Cash_NET( ERubySource.RS_TAX_PLUS , 7);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			
			CashManager.instance.Rebuild();
			
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main3_3 , 5 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[36] == 11)
		{
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main4_1 , 11 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[42] == 5)
		{
			PlayerData.instance.cash += 7;
			
			if( GameMain.instance.bNetworkPlayerData )
			{
				PlayerData.instance.Save_Cash_NET( ERubySource.RS_TAX_PLUS , 7);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			
			CashManager.instance.Rebuild();
			
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main4_3 , 5 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[49] == 11)
		{
			PlayerData.instance.cash += 7;
			
			if( GameMain.instance.bNetworkPlayerData )
			{
				PlayerData.instance.Save_Cash_NET( ERubySource.RS_TAX_PLUS , 7);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			
			CashManager.instance.Rebuild();
			
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main5_3 , 11 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[58] == 4)
		{
			PlayerData.instance.cash += 7;
			
			if( GameMain.instance.bNetworkPlayerData )
			{
				PlayerData.instance.Save_Cash_NET( ERubySource.RS_TAX_PLUS , 7);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			
			CashManager.instance.Rebuild();
			
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Main6_3 , 4 );
			TutorialManager.instance.OnOk();
		}
		else if( PlayerData.instance.tutorial_doneIdx[70] == 40)
		{
			PlayerData.instance.cash += 7;
			
			if( GameMain.instance.bNetworkPlayerData )
			{
				PlayerData.instance.Save_Cash_NET( ERubySource.RS_TAX_PLUS , 7);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			
			CashManager.instance.Rebuild();
			
			if( PlayerData.instance.tutorialDB == null )
			{
				PlayerData.instance.tutorialDB = GameObject.Find( "TutorialDB" ).GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Ending , 40 );
			TutorialManager.instance.OnOk();
		}

		
		
		// Runs whether or not a branch matched. Confirming with no matching progress therefore
		// still closes the popup, without advancing the tutorial or crediting cash.
		PlayerData.instance.TutorialRewordmode = false;
		// Deactivates this object and all its children. Nothing in this class reactivates it.
		gameObject.SetActiveRecursively(false);
	}
	
	#region panel managing
	
	/// <summary>
	/// Close or back on the panel goes through the full confirm path. It can therefore also credit
	/// cash and advance the tutorial, exactly like the hide-all handlers.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnConfirm();
	}
	
	
	/// <summary>
	/// Returns the component's own GameObject, the same one OnConfirm deactivates.
	/// </summary>
	public GameObject GetGameobject()
	{
		return this.gameObject;
	}
	
	#endregion
}
