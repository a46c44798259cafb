using System;
using UnityEngine;

[Serializable]
public class PvPDB : MonoBehaviour 
{
	[Serializable]
	public class PvPData
	{
		public AudioClip BGM;
		public int win_reward;
		public int lose_reward;
		public Material BGObj;
		/// <summary>
		/// Defaults to a grey ambient at full alpha when not set in the inspector.
		/// </summary>
		public Color Ambient_Color = new Color(0.40784314f,0.41960785f,0.41960785f,1);
		public GameObject LightObj;
		public Material Bottom_Obj;
		//피벗 이동 이후(컬링 처리 삭제) 건물 외부에서 보이는 지면 텍스쳐
		public Material iso_view_outside;
		//피벗 이동 이후(컬링 처리 삭제) 외부
		public Material bottom_outside;   
	}
    
	public PvPData storePvPDB= new PvPData();
	
	
	/// <summary>
	/// Only a single setting exists, so every arena shares the same music, rewards and look.
	/// </summary>
	public PvPData GetPvPData()
	{
		return storePvPDB;
	}	

	public AudioClip GetBGM()
	{
		return storePvPDB.BGM;
	}

}
