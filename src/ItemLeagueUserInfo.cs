/*
 * Displays one league ranking row. The labels are assigned from outside, Start clears them,
 * Set_JsonData fills them from a list, and the getters read the shown rank and rating back as
 * text.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemLeagueUserInfo : MonoBehaviour {

	public UILabel Label_LeagueRank;
	public UILabel Label_RankerName;
	public UILabel Label_Rating;
	public UILabel Label_Win;
	public UILabel Label_Lose;

	int m_Ranking = new int();
	string m_Name;
	int m_Rating = new int();
	int m_Win = new int();
	int m_Lose = new int();

	string m_rank;
	string m_rating;

	void Start()
	{
		Init();
	}

	public void Init()
	{
		Label_LeagueRank.text = string.Empty;
		Label_RankerName.text = string.Empty;
		Label_Rating.text = string.Empty;
		Label_Win.text = string.Empty;
		Label_Lose.text = string.Empty;
	}

	public void Set_JsonData(object _list)
	{
		// The cast throws if _list is not a List<object>; entries 0 to 4 are rank, name, rating,
		// wins and losses.
		List<object> viewData = (List<object>)_list;
		
			Label_LeagueRank.text = viewData[0].ToString();
			Label_RankerName.text = viewData[1].ToString();
			Label_Rating.text = (Mathf.Round(float.Parse(viewData[2].ToString())*100) / 100).ToString();
			Label_Win.text = viewData[3].ToString();
			Label_Lose.text = viewData[4].ToString();

	}

	public void On_Click(GameObject _obj)
	{
		// Only the button named Go_PlayerScore reacts, and it expects a LeaderBoard_League on its
		// parent.
		if(_obj.transform.name == "Go_PlayerScore")
		{
			LeaderBoard_League _m_LeaderBoard = _obj.transform.parent.GetComponent<LeaderBoard_League>();
			_m_LeaderBoard.LeaderNearListOpen();
		}
	}

	public string Get_Rank
	{
		get
		{
			// Returns the label text, so it is empty until Set_JsonData has run.
			return Label_LeagueRank.text;
		} 
	}

	public string Get_Rating
	{
		get
		{
			return Label_Rating.text;
		} 
	}
}
