/*
 * Shows a timed promotion icon and publishes the matching bonus value. Every ten seconds
 * CheckEvent clears the promotion fields in PlayerData and reads the local clock. On weekdays
 * within set hours it writes "1.5" into one field and activates the child icon of the same key
 * through SetIconSwitch. Tapping the icon opens a shared Warning popup with a key built from the
 * last icon shown.
 */
using UnityEngine;

public class EventPromotion : MonoBehaviour {

    string						m_currentState;	
    Warning						m_warning;

    #region public senders	
    
	/// <summary>
	/// Activates only the direct child whose name equals the argument. A name with no matching
	/// child, such as "none", hides every icon and leaves m_currentState unchanged.
	/// </summary>
	public void SetIconSwitch(string _iconName)
    {
		foreach(Transform item in transform)
		{
			if(item.name == _iconName)
			{
				item.gameObject.SetActive(true);					
				m_currentState = "EventPromotion_" + item.name;	
			}
			else{
				item.gameObject.SetActive(false);
			}
		}
    }   

    #endregion	
	
	void Start()
	{
		// The first check runs ten seconds after start, then every ten seconds, so the icon can
		// lag an hour change by up to that long.
		InvokeRepeating("CheckEvent", 10.0f, 10.0f);
	}
	
	void CheckEvent()
	{
		// Fields are reset on every tick, so a promotion ends at the first check after its window.
		// TreasureBoxAdd is only cleared in this method.
		PlayerData.instance. m_TimeEventPromotion_Essence = string.Empty;
		PlayerData.instance. m_TimeEventPromotion_Tranning = string.Empty;
		PlayerData.instance. m_TimeEventPromotion_StarFall = string.Empty;
		PlayerData.instance. m_TimeEventPromotion_TreasureBoxAdd = string.Empty;
		
		System.DateTime		t_curTime	= System.DateTime.Now;
        int					t_nHour		= t_curTime.Hour;
		
		// 월화수목금 이벤트 
        SetIconSwitch("none");

        if (t_curTime.DayOfWeek >= System.DayOfWeek.Monday && t_curTime.DayOfWeek <= System.DayOfWeek.Friday)
        {

            // Windows are end-exclusive local hours. For example, a Tuesday at 15:30 gives hour
            // 15, sets the training value to "1.5" and shows the training icon; from 16:00 the
            // next tick clears it.
            if (t_nHour >= 8 && t_nHour < 10)
            {
				PlayerData.instance. m_TimeEventPromotion_Essence = "1.5";
				SetIconSwitch("essence");
            }
			else if (t_nHour >= 12 && t_nHour < 13)
            {
                SetIconSwitch("none");
            }
            else if (t_nHour >= 15 && t_nHour < 16)
            {
				PlayerData.instance. m_TimeEventPromotion_Tranning = "1.5";
				SetIconSwitch("training");
            }
			else if (t_nHour >= 19 && t_nHour < 20)
            {
                SetIconSwitch("none");
            }
            else if (t_nHour >= 22 && t_nHour < 23)
            {
				PlayerData.instance. m_TimeEventPromotion_StarFall = "1.5";
                SetIconSwitch("starfall");
            }
        }
        // 토요일~일요일 이벤트
        else if (t_curTime.DayOfWeek == System.DayOfWeek.Saturday || t_curTime.DayOfWeek == System.DayOfWeek.Sunday)
        {
			
			if (t_nHour >= 11 && t_nHour < 12)
            {
                SetIconSwitch("none");
            }
			else if (t_nHour >= 18 && t_nHour < 21)
            {
                SetIconSwitch("none");
            }
			else if (t_nHour >= 22 && t_nHour < 24)
            {
                SetIconSwitch("none");
            }
        }
		
	}
   
    #region public senders
    public void OnClick_IconInfo()
    {
        // The popup is looked up once under "04 - SubUI" and cached for later clicks.
        if (m_warning == null)
		{
			GameObject obj = GameObject.Find("04 - SubUI");
            m_warning = obj.transform.FindChild("00 - Warning").GetComponent<Warning>();
		}
		
        m_warning.gameObject.SetActiveRecursively(true);
        m_warning.Set("EventPromotionTitle", m_currentState,true);
    }

    public void Confirm_Yes()
    {
        m_warning.gameObject.SetActiveRecursively(false);
    }

    public void Confirm_No()
    {
        m_warning.gameObject.SetActiveRecursively(false);
    }

    #endregion
}
