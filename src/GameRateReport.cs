/*
 * Two-step popup: Init(1) shows the first message, closing it advances to step 2 through Init(2),
 * and closing step 2 hides it. OnMove opens the store page on step 1 or the support page
 * otherwise, then hides the popup.
 */
using UnityEngine;

    public class GameRateReport : MonoBehaviour
    {
    	private Transform thisTransform;
    	private UILabel m_LabelTitle;
    	private UILabel m_LabelMag;

    	private int m_Step;

    	public void Init(int _step)
    	{
    		m_Step = _step;

    		InitUI();
    		ActivePopup(true);

    		if(m_Step == 1)
    		{
    			m_LabelTitle.text = Localization.instance.Get("GameReportTitle_step1");
    			m_LabelMag.text = Localization.instance.Get("GameReportMsg_step1");
    		}
    		else
    		{
    			m_LabelTitle.text = Localization.instance.Get("GameReportTitle_step1");
    			m_LabelMag.text = Localization.instance.Get("GameReportMsg_step2");
    		}
    	}

    	private void InitUI()
    	{
    		// Labels are looked up once; a non-null thisTransform marks them as cached.
    		if(thisTransform == null)
    		{
    			thisTransform = transform;
               
    			m_LabelTitle = thisTransform.FindChild("label title").GetComponent<UILabel>();
    			m_LabelMag = thisTransform.FindChild("label message").GetComponent<UILabel>();
    		}
    	}

    	private void ActivePopup(bool _isActive)
    	{
    		gameObject.SetActive(_isActive);
    	}

    	public void OnMove()
    	{
			if(m_Step == 1)
			{
				Application.OpenURL("market://details?id=com.example.game");
			}
			else
			{
				Application.OpenURL("http://www.support.example/contact_main.htm");
			}
			
			ActivePopup(false);
		}

		public void OnClose()
		{
			if(m_Step == 1)
			{
				Init(2);
			}
			else
			{
				ActivePopup (false);
			}
		}
    }
