/*
 * Holds achievement settings as serializable records in a list on one component, looked up by
 * achievement id; a second record type keeps two lists of flags for an achievement id.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AchivementData {
	
	
	public AchivementID achivementID;
	
	public List<int> milestone_value = new List<int>();
	
	public List<AchivementReWordType> milestone_reward_types = new List<AchivementReWordType>();
	public List<int> milestone_reward_valus = new List<int>();
	
	public AchivementData(AchivementID _achivementID)
	{
		achivementID = _achivementID;
		milestone_value.Clear();
		
		milestone_reward_types.Clear();
		milestone_reward_valus.Clear();
	}
}

[System.Serializable]
public class AchivementIsRewardData {
	//민 : 리워드를 받았는지에 대한 데이터 스타트
	public AchivementID achivementID;
	
	public List<bool> milestone_readyrewards = new List<bool>();
	public List<bool> milestone_isrewards = new List<bool>();
	
	public AchivementIsRewardData(AchivementID _achivementID)
	{
		achivementID = _achivementID;
	}
}

[System.Serializable]
public class AchivementDB : MonoBehaviour {
	
	public List<AchivementData> list_AchivementDatas = new List<AchivementData>();
	
	/// <summary>
	/// Linear scan that returns the first record whose id matches, so with duplicate ids later
	/// entries are never reached; returns null when none matches.
	/// </summary>
	public AchivementData GetAchivementData(AchivementID _achivementID)
	{
		foreach(AchivementData _data in list_AchivementDatas)
		{
			if(_data.achivementID == _achivementID)
			{
				return _data;		
			}
		}
		return null;
	}
}
