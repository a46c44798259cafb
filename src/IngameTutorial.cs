/*
 * Steps the player through an in-battle tutorial. OnOn shows the localized text for a step, and
 * OnNext advances one step through the shared currentindex. Moving past step 4 saves completion,
 * resumes the battle and hides the panels through OnOFF.
 */
using UnityEngine;
using System.Collections.Generic;	// List<>

public class IngameTutorial : MonoBehaviour
{
	public UILabel _message;
	public GameObject TutoObj;					// Tutorial Panel

	public GameObject FocusObj;					// Focus Effect Panel
	public Collider iconCollider;

	/// <summary>
	/// OnNext reaches indices up to 4, so this needs at least five keys.
	/// </summary>
	public List<string> TutoStrKey = new List<string>();	// Tutorial First Text

	int currentindex=0;

	public BattleMain battlemain;

	public GameObject NextIcon;

	public void OnOn(int index)
	{
		currentindex = index;
		
		TutoObj.SetActiveRecursively(true);
		_message.text = Localization.instance.Get(TutoStrKey[index]);
		// Progress is written on every step, so an interrupted tutorial leaves the last shown
		// index stored.
		PlayerData.instance.tutorial_doneIdx[108] = currentindex;
		
		if(index == 4)
		{
			FocusObj.SetActiveRecursively(true);
			iconCollider.enabled = true;
			NextIcon.gameObject.SetActiveRecursively(false);
		}
		else
			NextIcon.gameObject.SetActiveRecursively(true);
	}

	public void OnNext()
	{
		currentindex = currentindex + 1;
		
		if (currentindex == 5) { // last index
			PlayerData.instance.tutorial_doneIdx[108] = 5;
			if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_Tutorial_NET();
			else
				PlayerData.instance.Tutorial_Save();
			
			battlemain.OnResume();
			OnOFF();
		} else {
			OnOn(currentindex);
		}
	}
	
	public void OnOFF()
	{
		TutoObj.SetActiveRecursively(false);
		FocusObj.SetActiveRecursively(false);
		NextIcon.gameObject.SetActiveRecursively(false);
	}
}
