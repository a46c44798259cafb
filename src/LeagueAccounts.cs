using UnityEngine;

// Token: 0x0200018B RID: 395
public class LeagueAccounts : MonoBehaviour
{
	// Token: 0x0600117F RID: 4479 RVA: 0x00090D20 File Offset: 0x0008F120
	public void Init(string _point, string _rank)
	{
		// UI must be cached before labels are written; OnOpen runs first so the panel is active.
		InitUI();
		OnOpen();
		m_labelPoint.text = _point + Localization.instance.Get("RewardPointSuffixes");
		m_labelRank.text = _rank + Localization.instance.Get("RewardRankSuffixes");
		var empty = string.Empty;
		// Index 1 of the last reward is the grade (0 to 4); any other value leaves the range label
		// empty.
		if (PlayerData.instance.m_lastLeagueReward[1] == 0)
		{
			empty = Localization.instance.Get("RewardDeafult");
		}
		else if (PlayerData.instance.m_lastLeagueReward[1] == 1)
		{
			empty = Localization.instance.Get("RewardTop20Percent");
		}
		else if (PlayerData.instance.m_lastLeagueReward[1] == 2)
		{
			empty = Localization.instance.Get("RewardTop10Percent");
		}
		else if (PlayerData.instance.m_lastLeagueReward[1] == 3)
		{
			empty = Localization.instance.Get("RewardTop10");
		}
		else if (PlayerData.instance.m_lastLeagueReward[1] == 4)
		{
			empty = Localization.instance.Get("RewardTop");
		}
		var empty2 = string.Empty;
		// Index 0 is the league (0 to 6), which maps to sprite names tier_1 to tier_7.
		if (PlayerData.instance.m_lastLeagueReward[0] == 0)
		{
			empty2 = LeagueTier.tier_1.ToString();
		}
		else if (PlayerData.instance.m_lastLeagueReward[0] == 1)
		{
			empty2 = LeagueTier.tier_2.ToString();
		}
		else if (PlayerData.instance.m_lastLeagueReward[0] == 2)
		{
			empty2 = LeagueTier.tier_3.ToString();
		}
		else if (PlayerData.instance.m_lastLeagueReward[0] == 3)
		{
			empty2 = LeagueTier.tier_4.ToString();
		}
		else if (PlayerData.instance.m_lastLeagueReward[0] == 4)
		{
			empty2 = LeagueTier.tier_5.ToString();
		}
		else if (PlayerData.instance.m_lastLeagueReward[0] == 5)
		{
			empty2 = LeagueTier.tier_6.ToString();
		}
		else if (PlayerData.instance.m_lastLeagueReward[0] == 6)
		{
			empty2 = LeagueTier.tier_7.ToString();
		}
		m_labelRankingRange.text = empty;
		m_spriteLeagueMark.spriteName = empty2;
		// Shows the result group and the next button and hides the loading label.
		MiddleGroupSwitch(true);
	}

	// Token: 0x06001180 RID: 4480 RVA: 0x00090EDC File Offset: 0x0008F2DC
	private void InitUI()
	{
		if (m_goMiddleGroup == null)
		{
			m_goMiddleGroup = transform.FindChild("MiddleGroup").gameObject;
			m_spriteLeagueMark = m_goMiddleGroup.transform.FindChild("Sprite_Mark").GetComponent<UISprite>();
			m_labelPoint = m_goMiddleGroup.transform.FindChild("Label_Point").GetComponent<UILabel>();
			m_labelRankingRange = m_goMiddleGroup.transform.FindChild("Label_RankingRange").GetComponent<UILabel>();
			m_labelRank = m_goMiddleGroup.transform.FindChild("Label_Rank").GetComponent<UILabel>();
		}
		if (m_goNextBtn == null)
		{
			m_goNextBtn = transform.FindChild("NextBtn").gameObject;
		}
		if (m_goLoadingLabel == null)
		{
			m_goLoadingLabel = transform.FindChild("Label_Loading").gameObject;
		}
		if (m_goLeagueAccountsResult == null)
		{
			m_goLeagueAccountsResult = transform.parent.FindChild("LeagueAccountsResult").GetComponent<LeagueAccountsResult>();
		}
	}

	// Token: 0x06001181 RID: 4481 RVA: 0x00090FD3 File Offset: 0x0008F3D3
	public void OnOpen()
	{
		gameObject.SetActive(true);
	}

	// Token: 0x06001182 RID: 4482 RVA: 0x00090FE7 File Offset: 0x0008F3E7
	private void MiddleGroupSwitch(bool _b)
	{
		m_goMiddleGroup.SetActive(_b);
		m_goNextBtn.SetActive(_b);
		m_goLoadingLabel.SetActive(!_b);
	}

	// Token: 0x06001183 RID: 4483 RVA: 0x00091009 File Offset: 0x0008F409
	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	// Token: 0x06001184 RID: 4484 RVA: 0x00091017 File Offset: 0x0008F417
	public void OnNextClick()
	{
		OnClose();
		// The result panel is a sibling under the same parent and reads the same reward array.
		m_goLeagueAccountsResult.Init();
	}

	// Token: 0x04000B68 RID: 2920
	private UISprite m_spriteLeagueMark;

	// Token: 0x04000B69 RID: 2921
	private UILabel m_labelPoint;

	// Token: 0x04000B6A RID: 2922
	private UILabel m_labelRankingRange;

	// Token: 0x04000B6B RID: 2923
	private UILabel m_labelRank;

	// Token: 0x04000B6C RID: 2924
	private GameObject m_goMiddleGroup;

	// Token: 0x04000B6D RID: 2925
	private GameObject m_goNextBtn;

	// Token: 0x04000B6E RID: 2926
	private GameObject m_goLoadingLabel;

	// Token: 0x04000B6F RID: 2927
	private LeagueAccountsResult m_goLeagueAccountsResult;
}
