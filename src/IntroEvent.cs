/*
 * ProcessCheckLogin points the lobby main button's UIButtonMessage at OnMobileVersionStart and
 * then deactivates this object; EndFadeIn returns early when there is no PlayerData.
 */
using UnityEngine;

public class IntroEvent : MonoBehaviour
{
	public UIButtonMessage m_mainButtonmessage;
	public MobileCreateAccount m_goMobileCreateAccount;
	

	public IntroEvent()
	{
		
	}

	public void EndFadeIn()
	{
		if(PlayerData.instance == null)
		{
			return;
		}
	}

	public void ProcessCheckLogin()
	{
		string szUid = PlayerData.instance.UID; 
		UIButtonMessage goMobileVersionStart = GameObject.Find("LogIn Root").transform.FindChild("Pages").FindChild("lobby").FindChild("main").GetComponent<UIButtonMessage>();
		goMobileVersionStart.functionName = "OnMobileVersionStart";
		PlayerData.instance.UID = szUid;
		
		gameObject.SetActive(false);	
	}
}
