using UnityEngine;

/// <summary>
/// The day timer on the top bar ("daytimer"). When a day has passed the active button shows;
/// clicking it marks the click, and GameMain.DayTimeEvent then settles the day: with no popup open
/// it hides the button and shows the mini report, which settles the day's gold.
/// </summary>
public class DaytimerManager : Singleton<DaytimerManager>
{
	public bool m_isDayTimerClick = false;
	public UILabel desc;
	public GameObject m_goActiveButton;
	public MiniReport miniReport;

	void OnClick()
	{
		if (m_goActiveButton != null && m_goActiveButton.activeSelf)
		{
			m_isDayTimerClick = true;
		}
	}

	public void Show_miniReport()
	{
		miniReport.gameObject.SetActive(true);
		miniReport.Set(PlayerData.instance.today_tax_addgold, PlayerData.instance.today_etc_addgold,
		               PlayerData.instance.today_salary_subgold, PlayerData.instance.today_etc_subgold);
	}
}
