/*
 * Slide-out Google Play menu. A click tweens the goMove panel in from x 3 to x -9.23; a second
 * click or CloseOrBack_SendMessage tweens it back and hides it when done. The leaderboard and
 * achievement buttons authenticate the local user first and fall back to starting sign-in.
 */
using UnityEngine;

public class GooglePlayAnim : MonoBehaviour, IpanelDepthManager
{
	TweenPosition m_tsGoMove;
	bool m_isClickbg;
	Vector3 m_v3StartPos = new Vector3(3f, 0f, 0f);
	Vector3 m_v3EndPos = new Vector3(-9.23f, 0f, 0f);
	
	void Start()
	{
		InitUI();
	}
	
	void InitUI()
	{
		if (m_kGpg == null)
			m_kGpg = GameObject.Find("GameManager").transform.FindChild("NerdGPG").GetComponent<GPG>();
		
		m_tsGoMove  = transform.FindChild("background").FindChild("goMove").GetComponent<TweenPosition>();
		// Snaps to the start position and hides the panel, so the first click slides it in.
		TweenPosition.Begin(m_tsGoMove.gameObject, 0.2f, m_v3StartPos);
		m_isClickbg = false;
		m_tsGoMove.gameObject.SetActive(false);
	}
	
	public void OnClickGooglePlay()
	{
		if(m_isClickbg == false)
		{
			TweenPosition.Begin(m_tsGoMove.gameObject, 0.2f, m_v3EndPos);
			m_tsGoMove.gameObject.SetActive(true);
			m_isClickbg = true;
		}
		else
		{
			// m_isClickbg stays true until the slide back finishes, so a click during those 0.2 s
			// restarts the slide back rather than reopening the panel.
			TweenPosition.Begin(m_tsGoMove.gameObject, 0.2f, m_v3StartPos).onFinished = delegate(UITweener tween)
			{
				m_tsGoMove.gameObject.SetActive(false);
				m_isClickbg = false;
			};
		}
	}

	GPG m_kGpg;
	
	public void OnClickLeaderBoard()
	{
		Debug.Log("OnClickLeaderBoard");
		
		// On success the board is shown through PlayerData's GPG; on failure, sign-in starts with
		// the GPG found in InitUI.
		Social.localUser.Authenticate((success) =>
		{
			if(success == true)
			{			
				PlayerData.instance.m_GPG.ShowLeaderBoard();
			}
			else
			{
				m_kGpg.GoogleLoginStart();
			}
		});
	}
	
	
	public void OnClickAchivment()
	{
		Debug.Log("OnClickAchivment");	
		
		Social.localUser.Authenticate((success) =>
		{
			if(success == true)
			{			
				PlayerData.instance.m_GPG.ShowArchvment();
			}
			else
			{
				m_kGpg.GoogleLoginStart();
			}
		});
	}
	
	public void CloseOrBack_SendMessage()
	{
		TweenPosition.Begin(m_tsGoMove.gameObject, 0.2f, m_v3StartPos).onFinished = delegate(UITweener tween)
		{
			m_tsGoMove.gameObject.SetActive(false);
			m_isClickbg = false;
		};
	}
	
	/// <summary>
	/// Returns the sliding panel; valid only after Start has run InitUI.
	/// </summary>
	public GameObject GetGameobject()
	{
		return m_tsGoMove.gameObject;
	}
}
