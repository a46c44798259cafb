using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Lists read by index: a career, its exam level, price type and price share the same position.
/// </summary>
[System.Serializable]
public class CareersData {
	
	///유닛 아이디에 따른 유닛들의 진급 경로
	public UnitID unitID;

	/// <summary>
	////유닛에 따라 이직할 수 있는 유닛들과, 유닛들의 시험을 치룰 수 있는 레벨
	/// </summary>
	public List<UnitID> availableCareers = new List<UnitID>();
	public List<int> availableLevels = new List<int>();

	public List<Buytype> ExamPriceType = new List<Buytype>();
	public List<int> ExamPrice = new List<int>();

	public CareersData(UnitID _unitID)
	{
		unitID = _unitID;
	}
}



[System.Serializable]
public class CareersDB : MonoBehaviour {

	
	public List<CareersData> listCareersDB = new List<CareersData>();
	
	/// <summary>
	/// Null entries are skipped; returns the first match or null.
	/// </summary>
	public CareersData GetCareersData(UnitID _unitID)
	{
		foreach(CareersData _data in listCareersDB)
		{
			if(_data != null && _data.unitID == _unitID)
			{
					return _data;		
			}
		}
		return null;
	}
}
