/*
 * An event popup that pays a gold reward. OnOpen sets FinancialTroublemode. Set shows the text,
 * opens the reward window, adds reward_gold to the player's gold, saves it, plays the voice line
 * for index and refreshes the gold display. OnOk clears the mode and hides the popup.
 */
using UnityEngine;

public class FinancialTrouble : MonoBehaviour {


	public UILabel message;	
	
	public void OnOpen()
	{
		PlayerData.instance.FinancialTroublemode = true;
	}
	
	public void Set(string desc, int reward_gold, int index)
	{
		

		message.text = desc;

		RewardWindow.instance.Set(RewardType.FinancialTrouble, Localization.instance.Get("tutorial_event_5_reward"), Buytype.gameGold, reward_gold);
		

		PlayerData.instance.gold += reward_gold;
		

		// Saves through the network when player data is network-backed, and to local storage
		// otherwise.
		if (GameMain.instance.bNetworkPlayerData)
			PlayerData.instance.Save_Gold_NET(EGoldSource.GS_FINANCIALTROUBLE_PLUS, reward_gold);
		
		else
			PlayerData.instance.Gold_Save();		

		if(SoundManager.instance != null) SoundManager.instance.PlayVoiceProcess(VoiceEventType.FinancialTrouble, index, false);
		

		GoldManager.instance.Rebuild();
	}

	public void OnOk()
	{
		PlayerData.instance.FinancialTroublemode = false;
		gameObject.SetActiveRecursively(false);
	}
}
