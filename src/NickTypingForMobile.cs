/*
 * Collects a nickname on mobile and validates it character by character. On success it hands the
 * nickname and the player's UID to the MobileCreateAccount singleton and sets its Create flag; on
 * failure it shows a warning popup.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;

public class NickTypingForMobile : MonoBehaviour
{
	public UIInput		 m_InputName;
	
	public WebServerWarning m_warnning;
	
	public void Init()
	{
		gameObject.SetActive(true);
	}

	public void OnClick_Submit()
	{
		string strNickname = m_InputName.text.Trim();
		if(CheckEnglishNumber(strNickname) == true)
		{
			strNickname = strNickname.Trim();
			Singleton<MobileCreateAccount>.Instance.Create_NickName = strNickname;
			Singleton<MobileCreateAccount>.Instance.Create_UID = PlayerData.instance.UID;
			Singleton<MobileCreateAccount>.Instance.Create = true;
			gameObject.SetActive(false);
		}
		else
		{
			m_warnning.gameObject.SetActive(true);
			m_warnning.Set("NETWORKWAIT_title","Invalid_Name",true);
		}

	}
	
	private bool CheckEnglishNumber(string letter)
	{
		if(string.IsNullOrEmpty(letter))
		{
			return false;
		}
		// Each character must match an ASCII letter, a digit or the Hangul syllable range. "Kim 7"
		// fails on the inner space, while leading and trailing spaces were already trimmed by the
		// caller.
		Regex chkEn = new Regex("[a-zA-Z0-9가-힣]");
		char[] letterConvert = letter.ToCharArray();
		for (int i = 0; i < letterConvert.Length; i++)
		{
			string checkEn = letterConvert[i].ToString();
			bool bCheck = chkEn.IsMatch(checkEn);
			if (bCheck == false)
			{
				return false;
			}
		}
		return true;
	}
}
