/*
 * Keeps the mobile account UID in PlayerPrefs under MOBILEUID and acts on request flags set from
 * outside. Each Update checks the PC-login, create and connect flags in that order, carries out
 * each raised request once and clears its flag. Awake restores the saved UID into Connect_UID.
 */
using UnityEngine;

public class MobileCreateAccount : Singleton<MobileCreateAccount> {
	
	public string Create_NickName;
	public string Create_UID;
	public bool Create=false;
	
	public string Connect_UID;
	public bool ConnectStart = false;
    public bool m_ConnectPc = false;

    public bool m_IOSMode = false;
    public string m_currentClientVersion;

	// Use this for initialization
	void Awake () {

		if(PlayerPrefs.HasKey("MOBILEUID"))
		{
			Connect_UID = PlayerPrefs. GetString("MOBILEUID");
		}

        m_ConnectPc = false;
	}
	
	// Update is called once per frame
	void Update () {

        if (m_ConnectPc)
        {
            GameObject.Find("Intro Root").transform.FindChild("fadein").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("LogIn Root").transform.FindChild("Pages").FindChild("lobby").FindChild("main").gameObject.GetComponent<UIButtonMessage>().functionName = "OnPcVersionStart";
            // The PC path logs in with an empty UID.
            PlayerData.instance.UID = string.Empty;
            PlayerData.instance.Login();

            GameObject.Find("LogIn Root").transform.FindChild("GoogleLoginDesc").gameObject.SetActive(false);
            m_ConnectPc = false;
        }

		// Also copies the new UID into Connect_UID, so a ConnectStart raised in the same frame
		// logs in with the account just created.
		if(Create)
		{
			Singleton<MDNetwork>.Instance.WebRequestNewCreateAccount(Create_NickName,Create_UID,"google","MOBILE");
			PlayerPrefs.SetString("MOBILEUID",Create_UID);
            PlayerPrefs.SetInt("GameRateReport",1);
			
			Connect_UID = Create_UID;
			Create = false;
		}
		if(ConnectStart)
		{
			PlayerPrefs.SetString("MOBILEUID",Connect_UID);
			Singleton<MDNetwork>.Instance.WebRequestNewLogin(Connect_UID,"google", Singleton<MobileCreateAccount>.Instance.m_currentClientVersion);
			ConnectStart = false;
		}		
	}
	
}
