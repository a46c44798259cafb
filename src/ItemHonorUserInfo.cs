/*
 * Fills one honor leaderboard row. Init finds the six child labels once and blanks them, then
 * SetJsonData writes a LeaderBoard_Honor.UserData entry into them, so Init must run first.
 */
using UnityEngine;

public class ItemHonorUserInfo : MonoBehaviour {

	private ItemHonorUserInfo m_kIHU;
	private UILabel m_lblRank;
	private UILabel m_lblName;
	private UILabel m_lblRating;
	private UILabel m_lblTotalWin;
	private UILabel m_lblWin;
	private UILabel m_lblLose;
	public void Init()
	{
		// m_kIHU acts as a one-time guard, so repeated Init calls skip the child lookups and only
		// clear the text.
		if(m_kIHU == null)
		{
			m_kIHU = this;
			m_lblRank = transform.FindChild("Label_rank").GetComponent<UILabel>();
			m_lblName = transform.FindChild("Label_name").GetComponent<UILabel>();
			m_lblRating = transform.FindChild("Label_rating").GetComponent<UILabel>();
			m_lblTotalWin = transform.FindChild("Label_totalWin").GetComponent<UILabel>();
			m_lblWin = transform.FindChild("Label_win").GetComponent<UILabel>();
			m_lblLose = transform.FindChild("Label_lose").GetComponent<UILabel>();
		}

		m_lblRank.text = string.Empty;
		m_lblName.text = string.Empty;
		m_lblRating.text = string.Empty;
		m_lblTotalWin.text = string.Empty;
		m_lblWin.text = string.Empty;
		m_lblLose.text = string.Empty;
	}

	public void SetJsonData(LeaderBoard_Honor.UserData _ud)
	{
		m_lblRank.text = _ud.rank.ToString();
		// obj is read at indexes 1 to 5, so it needs at least six entries.
		m_lblName.text = _ud.obj[1].ToString();
		// Rounds to two decimals: "3.14159" gives 314.159, which rounds to 314 and divides back to
		// 3.14.
		m_lblRating.text = (Mathf.Round(float.Parse(_ud.obj[2].ToString()) * 100) / 100).ToString();
		m_lblTotalWin.text = _ud.totalWin.ToString();
		m_lblWin.text = _ud.obj[3].ToString();
		m_lblLose.text = _ud.obj[4].ToString();
		string _stageScore = _ud.obj[5].ToString();
	}
}
