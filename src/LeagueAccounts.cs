/*
 * Shows the player's result for the last league period: points, rank, rank-range text and league
 * mark. LeaderBoard_League calls Init with the player's rating and rank. Init looks up widgets
 * once, opens the panel, and maps the first two entries of PlayerData.m_lastLeagueReward to a
 * localized range text and a tier sprite. OnNextClick closes this panel and opens the sibling
 * LeagueAccountsResult, which reads the same reward data.
 */
using UnityEngine;

public class LeagueAccounts : MonoBehaviour
{
	public void Init(string _point, string _rank)
	{
		InitUI();
		OnOpen();
		// Localized suffixes are appended after the raw point and rank strings.
		m_labelPoint.text = _point + Localization.instance.Get("RewardPointSuffixes");
		m_labelRank.text = _rank + Localization.instance.Get("RewardRankSuffixes");
		var empty = string.Empty;
		// Index 1 holds a grade from 0 to 4, each mapped to its own localization key; any other
		// value leaves the text empty.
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
		// Index 0 holds a league from 0 to 6, mapped to LeagueTier tier_1..tier_7 by enum name;
		// for example, 2 gives "tier_3". Any other value leaves the sprite name empty.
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
		// Shows the middle group and the next button, and hides the loading label.
		MiddleGroupSwitch(true);
	}

	private void InitUI()
	{
		// The four middle-group widgets are found together under a single guard.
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
			// The result panel is a sibling under the same parent.
			m_goLeagueAccountsResult = transform.parent.FindChild("LeagueAccountsResult").GetComponent<LeagueAccountsResult>();
		}
	}

	public void OnOpen()
	{
		gameObject.SetActive(true);
	}

	private void MiddleGroupSwitch(bool _b)
	{
		m_goMiddleGroup.SetActive(_b);
		m_goNextBtn.SetActive(_b);
		m_goLoadingLabel.SetActive(!_b);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	public void OnNextClick()
	{
		OnClose();
		m_goLeagueAccountsResult.Init();
	}

	private UISprite m_spriteLeagueMark;

	private UILabel m_labelPoint;

	private UILabel m_labelRankingRange;

	private UILabel m_labelRank;

	private GameObject m_goMiddleGroup;

	private GameObject m_goNextBtn;

	private GameObject m_goLoadingLabel;

	private LeagueAccountsResult m_goLeagueAccountsResult;
}
