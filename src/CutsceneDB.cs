/*
 * Stores cutscene entries grouped by cutscene type, each entry carrying its scene object, music,
 * fade and auto-advance settings, and finds groups, single entries or counts by type.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class CutsceneData_List{
	public CutsceneType type;
	
	public List<CutsceneData> data = new List<CutsceneData>();
	
	public CutsceneData_List(CutsceneType _type)
	{
		type = _type;
	}
}

[System.Serializable]
public class CutsceneData {
	
	public int index;
	public GameObject SceneObj;
	public AudioClip BGM;
	public bool isbg = true;
	public bool isbgm = true;
	public bool isbgmchange_force = false;
	public bool isfadein = false;
	public bool isfadeout = false;
	public float fadetime;
	public bool canSkip = true;
	public bool isAutoNext_NotClick;
	
	public bool isAutoNext_CanClick;
	public AudioClip AutoNextTimeAudio;
	public float AutoNextTime;
	
}



[System.Serializable]
public class CutsceneDB : MonoBehaviour {

	
	public List<CutsceneData_List> listCutsceneDB = new List<CutsceneData_List>();

	
	public CutsceneData_List GetCutsceneData_List(CutsceneType _type)
	{
		foreach( CutsceneData_List _data_List in listCutsceneDB)
		{
			if(_data_List.type == _type)
			{
				return _data_List;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Matches on the stored index field, not list position, and keeps scanning later groups of the
	/// same type if the first has no match; null if nothing matches.
	/// </summary>
	public CutsceneData GetCutsceneData(CutsceneType _type, int _index)
	{
		foreach( CutsceneData_List _data_List in listCutsceneDB)
		{
			if(_data_List.type == _type)
			{
				foreach(CutsceneData _data in _data_List.data)
				{
					if(_data.index == _index)
					{
						return _data;
					}
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Counts only the first group of the type, giving its data.Count; 0 both when the type is
	/// missing and when its group is empty.
	/// </summary>
	public int GetCutsceneCount(CutsceneType _type)
	{
		foreach( CutsceneData_List _data_List in listCutsceneDB)
		{
			if(_data_List.type == _type)
			{
				int count = 0;
				
				foreach(CutsceneData _data in _data_List.data)
				{
					count++;
					
				}
				return count;
			}
		}
		return 0;
	}
}
