/*
 * Shows the reward grid for the last league period. It highlights the row for the league, the
 * column for the grade, and the icon whose honor points match the reward. Init opens the panel and
 * copies the three entries of PlayerData.m_lastLeagueReward into fields before InitUI reads them.
 */
using UnityEngine;

public class LeagueAccountsResult : MonoBehaviour
{
	public void Init()
	{
		OnOpen();
		m_league = PlayerData.instance.m_lastLeagueReward[0];
		m_grade = PlayerData.instance.m_lastLeagueReward[1];
		m_honor_pont = PlayerData.instance.m_lastLeagueReward[2];
		InitUI();
	}

	private void InitUI()
	{
		// The body runs only on the first call; later Init calls update the fields but leave the
		// grid as it was first set.
		if (!(m_trRootMiddleGroup == null))
		{
			return;
		}
		m_trRootMiddleGroup = transform.FindChild("MiddleGroup");
		Transform xList = m_trRootMiddleGroup.FindChild("GridGroup").FindChild("GridTarget").FindChild("X_list");
		Transform transform2 = m_trRootMiddleGroup.FindChild("GridGroup").FindChild("GridTarget").FindChild("Y_list");
		for (int i = 0; i < xList.childCount; i++)
		{
			GameObject gameObject = xList.GetChild(i).gameObject;
			// Only the child at index m_league stays active; for example, league 2 shows the third
			// child.
			if (m_league == i)
			{
				gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
		for (int i = 0; i < transform2.childCount; i++)
		{
			GameObject gameObject2 = transform2.GetChild(i).gameObject;
			if (m_grade == i)
			{
				gameObject2.SetActive(true);
			}
			else
			{
				gameObject2.SetActive(false);
			}
		}
		Transform transform3 = m_trRootMiddleGroup.FindChild("GridGroup").FindChild("GridIcon");
		for (int i = 0; i < transform3.childCount; i++)
		{
			string name = transform3.GetChild(i).name;
			// Each icon's name starts with two digits giving the row and column into HONOR_POINT;
			// for example, "31" reads HONOR_POINT[3,1].
			string s = name.Substring(0, 1);
			string s2 = name.Substring(1, 1);
			ItemLeagueAccounts component = transform3.GetChild(i).GetComponent<ItemLeagueAccounts>();
			int num = CONSTANT.HONOR_POINT[int.Parse(s), int.Parse(s2)];
			// The icon whose points match the reward gets true as its second argument.
			if (m_honor_pont == num)
			{
				component.Init(num, true, false);
			}
			else
			{
				component.Init(num, false, false);
			}
		}
	}

	public void OnNextClick()
	{
		OnClose();
	}

	public void OnOpen()
	{
		gameObject.SetActive(true);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	private Transform m_trRootMiddleGroup;

	private int m_league;

	private int m_grade;

	private int m_honor_pont;
}
