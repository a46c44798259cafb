/*
 * Runs the settings panel, which has two tabs. The game-settings tab loads each option row from
 * player data through its Set method. The info tab shows version numbers and the player UID.
 * Closing the panel makes every row except the language one save its value through OnSave, then
 * clears Setupmode. Other actions reset the game to the loading scene, open external pages, or
 * route the back action to the language sub-panel when it is open.
 */
using UnityEngine;

public class Setup : MonoBehaviour, IpanelDepthManager
{
	public UISprite GameSet_tab;
	public UISprite GameInfo_tab;
	public Color UntabColor = Color.white;
	public Color TabColor = Color.white;
	
	public GameObject GameSetObj;	
	public SetupButton_battleBGM battleBGMButton;
	public SetupButton_battleCameraView battleCameraViewButton;
	public SetupButton_battleSpeed battleSpeedButton;
	public SetupButton_League battleLeagueButton;
	public SetupButton_AutoEquip m_kAutoEquip;
	public SetupButton_battleDifficulty battleDifficultyButton;
	public SetupButton_Language m_kLanguage;
	
	
	public GameObject GameInfoObj;
	public UILabel vernum;
	public UILabel m_phonUID;
	/// <summary>
	/// Resets both tab colours and hides the content and the language panel, then defers to
	/// OnGameSet, so the panel always opens on the settings tab.
	/// </summary>
	public void OnOpen()
	{		
		GameSet_tab.color = UntabColor;
		GameInfo_tab.color = UntabColor;
 
 		GameSetObj.gameObject.SetActiveRecursively(false);
		m_kLanguage.Hide();
		
		OnGameSet();
	}
	
	public void OnGameSet()
	{
		GameSet_tab.color = TabColor;
		GameInfo_tab.color = UntabColor;
		
		// Each row reloads its current value here, which discards any unsaved change made since
		// the last OnClose.
		battleBGMButton.Set();
		battleCameraViewButton.Set();
		battleSpeedButton.Set();
		battleLeagueButton.Set();
		m_kAutoEquip.Set();
		battleDifficultyButton.Set();
		
		GameSetObj.gameObject.SetActiveRecursively(true);
		GameInfoObj.gameObject.SetActiveRecursively(false);
		
		m_kLanguage.Hide();
	}
	
	public void OnGameInfo()
	{
		GameSet_tab.color = UntabColor;
		GameInfo_tab.color = TabColor;
		
		// Shows the client version and the network version as "VER. client / network".
		vernum.text = "VER. "+Singleton<MobileCreateAccount>.Instance.m_currentClientVersion + " / "+Singleton<MDNetwork>.Instance.version.ToString();
		
		m_phonUID.text = PlayerData.instance.UID;
		
		GameSetObj.gameObject.SetActiveRecursively(false);
		GameInfoObj.gameObject.SetActiveRecursively(true);
		
		m_kLanguage.Hide();
	}
	
	/// <summary>
	/// OnClose runs first so the pending option values are saved before the scene list is cleared
	/// and the campaign clear request is sent. The Loading scene is then told to go on to Main.
	/// </summary>
	public void OnGameReset()
	{
		OnClose();
		
		Singleton<SceneManager>.Instance.RemoveAllSceneList();
		
		Singleton<MDNetwork>.Instance.WebRequestClearCampaign(PlayerData.instance.Playername);
		
		PlayerData.instance.TargetScene_forFirstLoading = "Main";
		
		
		Application.LoadLevel("Loading");
		GameMain.instance.levelNameForQuit = "Loading";
	}
	
	public void OnClickLanguage()
	{
		m_kLanguage.Init();
	}
	
	
	
	public void View_Term1()
	{
				
		// The Localization component is found by object name on every call. The language "Korean"
		// opens the Korean page and every other language opens the default page.
		Localization localize = GameObject.Find("00 - Localization").GetComponent<Localization>();
		
		if (localize.currentLanguage != "Korean")
		{
			Application.OpenURL("http://www.studio.example/terms_of_service.htm");
		}
		else
		{
			Application.OpenURL("http://www.studio.example/terms_of_service-kr.htm");
		}
	}
	
	public void View_Term2()
	{
		
		
		Localization localize = GameObject.Find("00 - Localization").GetComponent<Localization>();
		
		if (localize.currentLanguage != "Korean")
		{
			Application.OpenURL("http://www.studio.example/privacy_policy.htm");
		}
		else
		{
			Application.OpenURL("http://www.studio.example/privacy_policy-kr.htm");
		}
		
	
	}
	
	public void View_Notice()
	{
		Application.OpenURL("http://www.studio.example/contact_main.htm");
	}
	
	public void View_facebook()
	{
		Application.OpenURL("https://www.facebook.com/examplegame?ref=hl");
	}
	
	public void View_HungryApp()
	{
		Application.OpenURL("http://www.hungryapp.co.kr/web/examplegame");
	}
	
	public void View_NaverCafe()
	{
		Application.OpenURL("http://cafe.naver.com/examplegame.cafe");
	}
	
	
	/// <summary>
	/// Saves the BGM, camera, speed, league, auto-equip and difficulty rows. The language row is
	/// left out because it writes its own preference when clicked.
	/// </summary>
	public void OnClose()
	{
		battleBGMButton.OnSave();
		battleCameraViewButton.OnSave();		
		battleSpeedButton.OnSave();
		battleLeagueButton.OnSave();
		m_kAutoEquip.OnSave();
		battleDifficultyButton.OnSave();
		PlayerData.instance.Setupmode = false;
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Back closes only the language sub-panel while it is active. This depends on a child object
	/// named "LanguageOptions".
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		if(transform.FindChild("LanguageOptions").gameObject.activeSelf)
		{
			transform.FindChild("LanguageOptions").gameObject.GetComponent<SetupButton_Language>().OnCloseClick();
		}
		else
		{
			OnClose();			
		}		
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
