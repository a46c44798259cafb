/*
 * Handles the language sub-panel. Init reads the saved language. Each language button writes
 * "localize_switch" at once and then, after a delay, quits the app if the choice differs from the
 * language read in Init.
 */
using UnityEngine;
using System.Collections;

public class SetupButton_Language : MonoBehaviour
{
	public enum SelectLanguage { Korean = 0, English, japanese }; 
	SelectLanguage m_eSelectLanguage;
	string m_currentLang;
	bool m_isSelcted = false;
	

	public void Init()
	{
		gameObject.SetActive(true);
		m_isSelcted = false;
		
		if(PlayerPrefs.HasKey("localize_switch"))
		{
			string curlang = PlayerPrefs.GetString("localize_switch");			
			// Enum.Parse needs the stored string to match a member name exactly, such as the
			// "japanese" written by OnClick_jap.
			m_eSelectLanguage = (SelectLanguage)(System.Enum.Parse(typeof(SelectLanguage), curlang));
		}
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);	
	}
	
	public void OnClick_kor()
	{		
		PlayerPrefs.SetString("localize_switch", "Korean");
		m_currentLang = SelectLanguage.Korean.ToString();
		StartCoroutine(QuitApplication());
	}
	
	public void OnClick_eng()
	{		
		PlayerPrefs.SetString("localize_switch", "English");
		m_currentLang = SelectLanguage.English.ToString();
		StartCoroutine(QuitApplication());
	}
	
	public void OnClick_jap()
	{
		PlayerPrefs.SetString("localize_switch", "japanese");
		m_currentLang = SelectLanguage.japanese.ToString();
		StartCoroutine(QuitApplication());
	}
	
	/// <summary>
	/// Waits 1.5 seconds, then compares the chosen language with the one loaded in Init. The
	/// preference is already saved, so the next launch uses it.
	/// </summary>
	IEnumerator QuitApplication()
	{
		if(m_isSelcted)
			yield return null;
		
		m_isSelcted = true;
		
		
		Debug.Log("에디터 모드에서는 게임을 강제로 꺼야합니다.");		
		yield return new WaitForSeconds(1.5f);
		
		if(m_currentLang.ToString() != m_eSelectLanguage.ToString())
		{
			Application.Quit();
		}
		
	}
	
	public void OnCloseClick()
	{		
		gameObject.SetActive(false);
	}
}
