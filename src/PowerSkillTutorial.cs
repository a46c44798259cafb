/*
 * Steps through localized tutorial messages by index and records the current step in
 * tutorial_doneIdx. At index 1 the back panel is swapped for the container and the next icon is
 * hidden. OnNext advances one step, and reaching 5 saves progress over the network or locally,
 * resumes the battle and hides the tutorial.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerSkillTutorial : MonoBehaviour {
	
	public UILabel _message;
	
	public GameObject TutoObj;
	
	public GameObject m_kBack;
	public GameObject m_kContainer;
	
	public List<string> TutoStrKey = new List<string>();
	int currentindex;
	
	public BattleMain battlemain;
	
	public GameObject NextIcon;
	
	public void OnOn(int index)
	{
		currentindex = index;
		TutoObj.SetActive(true);
		_message.text = Localization.instance.Get(TutoStrKey[index]);
		PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_89] = currentindex;
		if(index == 1){
			m_kBack.SetActive(false);
			m_kContainer.SetActive(true);
			NextIcon.gameObject.SetActive(false);
		}else{
			m_kBack.SetActive(true);
			m_kContainer.SetActive(false);
			NextIcon.gameObject.SetActive(true);
		}
	}
	
	public void OnNext()
	{
		currentindex++;
		if(currentindex == 5)
		{
			PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_89] = 5;
			if(GameMain.instance.bNetworkPlayerData){
				PlayerData.instance.Save_Tutorial_NET();
			}else{
				PlayerData.instance.Tutorial_Save();
			}
			battlemain.OnResume();
			OnOFF();
			
		}else{
			OnOn(currentindex);
		}
	}
	
	public void OnOFF()
	{
		TutoObj.SetActive(false);
	}
}
