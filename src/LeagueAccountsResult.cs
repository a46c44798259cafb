using UnityEngine;

// Token: 0x0200018C RID: 396
public class LeagueAccountsResult : MonoBehaviour
{
	// Token: 0x06001187 RID: 4487 RVA: 0x00091054 File Offset: 0x0008F454
	public void Init()
	{
		OnOpen();
		// Reward array layout: [0] league, [1] grade, [2] honor points.
		m_league = PlayerData.instance.m_lastLeagueReward[0];
		m_grade = PlayerData.instance.m_lastLeagueReward[1];
		m_honor_pont = PlayerData.instance.m_lastLeagueReward[2];
		// InitUI runs after the fields are set because it uses them to pick the rows to show.
		InitUI();
	}

	// Token: 0x06001188 RID: 4488 RVA: 0x000910A0 File Offset: 0x0008F4A0
	private void InitUI()
	{
		// Because setup runs only once, later calls keep the highlighted league, grade and icons
		// from the first call.
		if (!(m_trRootMiddleGroup == null))
		{
			return;
		}
		m_trRootMiddleGroup = transform.FindChild("MiddleGroup");
		Transform xList = m_trRootMiddleGroup.FindChild("GridGroup").FindChild("GridTarget").FindChild("X_list");
		Transform transform2 = m_trRootMiddleGroup.FindChild("GridGroup").FindChild("GridTarget").FindChild("Y_list");
		// Only the child whose index equals the league stays active; the grade column works the
		// same way.
		for (int i = 0; i < xList.childCount; i++)
		{
			GameObject gameObject = xList.GetChild(i).gameObject;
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
			// Icon names begin with two digits, row then column, used to index HONOR_POINT; e.g.
			// "23..." reads [2,3].
			string s = name.Substring(0, 1);
			string s2 = name.Substring(1, 1);
			ItemLeagueAccounts component = transform3.GetChild(i).GetComponent<ItemLeagueAccounts>();
			int num = CONSTANT.HONOR_POINT[int.Parse(s), int.Parse(s2)];
			// Any icon whose point value equals the awarded points is highlighted, so matching
			// values in two cells highlight both.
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

	// Token: 0x06001189 RID: 4489 RVA: 0x00091250 File Offset: 0x0008F650
	public void OnNextClick()
	{
		OnClose();
	}

	// Token: 0x0600118A RID: 4490 RVA: 0x00091258 File Offset: 0x0008F658
	public void OnOpen()
	{
		gameObject.SetActive(true);
	}

	// Token: 0x0600118B RID: 4491 RVA: 0x0009126C File Offset: 0x0008F66C
	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	// Token: 0x04000B70 RID: 2928
	private Transform m_trRootMiddleGroup;

	// Token: 0x04000B71 RID: 2929
	private int m_league;

	// Token: 0x04000B72 RID: 2930
	private int m_grade;

	// Token: 0x04000B73 RID: 2931
	private int m_honor_pont;
}
