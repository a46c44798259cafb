/*
 * Login description panel. On start it hides itself unless connected to a PC outside iOS mode.
 * After 2 s it shows any of the placement contents Event1 to Event10, and 1 s later it either
 * starts Google sign-in, when the GoogleLoginStart key is saved, or shows itself.
 */
using UnityEngine;


public class GoogleLoginDesc : MonoBehaviour
{
 	public NerdGPG m_gpg;

	private MobileCreateAccount m_kMCA;
	
	void Start()
	{
		m_kMCA = GameObject.Find("MobileLogin").GetComponent<MobileCreateAccount>();
		
		if(m_kMCA.m_ConnectPc == true && m_kMCA.m_IOSMode == false)
		{
			return;
		}
		
		gameObject.SetActive(false);
		
		Invoke("CheckFiveRocksBanner", 2.0f);
	}

	void CheckFiveRocksBanner()
	{
		for(int i = 0, EndNum = 10; i < EndNum; ++i)
		{
			int _num = i + 1;

			if(FiveRocksUnity.FiveRocks.HasPlacementContent("Event" + _num))
			{
				FiveRocksUnity.FiveRocks.ShowPlacementContent("Event" + _num);	
			}
		}

		Invoke ("GoogleLoginCheck", 1.0f);
	}

	void GoogleLoginCheck()
	{
		if(PlayerPrefs.HasKey("GoogleLoginStart") == true)
		{
			m_gpg.GetComponent<GPG>().GoogleLoginStart();
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);			
		}
	}

	void IOSLoginCheck(float _time)
	{
		gameObject.SetActive(false);
	}
	
	public void OnConfirm()
	{
		// Points the lobby's main button at OnMobileVersionStart before signing in.
		GameObject.Find("LogIn Root").transform.FindChild("Pages").FindChild("lobby").FindChild("main").GetComponent<UIButtonMessage>().functionName = "OnMobileVersionStart";
		
		m_gpg.GetComponent<GPG>().GoogleLoginStart();
		
		gameObject.SetActive(false);
	}
}
