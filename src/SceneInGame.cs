/*
 * Registers the in-game scene with SceneManager, finds its table node and the menu, sub-UI and UI
 * camera objects, builds a PowerSkillTable and starts visible. Start attaches a callback to
 * MDNetwork and requests power-skill costs. Until that reply stores the cost and skill-XP lists,
 * the getters return 0. Skill and drop lookups go straight to the table.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneInGame : MonoBehaviour 
{
	GameObject		m_kScene;
	GameObject		m_kUIMenu;
	GameObject		m_kUISub;
	GameObject 		m_kUICamera;
	
	List<int>		m_kCost;
	List<int>		m_kSkillXP;
	
	PowerSkillTable	m_kPSkillTable;
	
	void Awake()
	{
		Singleton<SceneManager>.Instance.AddSceneList(gameObject);
		
		// The table is searched among this object's children, while the nodes below are searched
		// scene-wide by name.
		m_kScene = transform.Find("00 - Table").gameObject;
		if (m_kScene == null)
		{
			Debug.LogError("Not Found Node : 00 - Table");
		}

		m_kUIMenu = GameObject.Find("01 - Menu");
		if (m_kUIMenu == null)
		{
			Debug.LogError("Not Found Node : 01 - Menu");
		}
		
		m_kUISub = GameObject.Find("04 - SubUI");
		if (m_kUISub == null)
		{
			Debug.LogError("Not Found Node : 04 - SubUI");
		}
		
	 	m_kUICamera= GameObject.Find("00 - UI Camera");
		if(m_kUICamera == null)
		{
			Debug.LogError("Not Found Node : 00 - UI Camera");
		}
		
		m_kPSkillTable = new PowerSkillTable();
		m_kPSkillTable.Initlize();
		
		SetVisible(true);
	}
	
	// Use this for initialization
	void Start ()
	{
		// The callback is attached before the request is sent, so the reply has somewhere to go.
		Singleton<MDNetwork>.Instance.PowerSkillCost_Return	= PowerSkillCost_Return;
		Singleton<MDNetwork>.Instance.WebRequestGetPowerSkillCost();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void SetVisible(bool bState)
	{
		// The sub-UI is neither required nor toggled here.
		if(m_kScene == null || m_kUIMenu == null || m_kUICamera == null)
		{
			return;
		}

		m_kScene.SetActive(bState);
		m_kUIMenu.SetActive(bState);
		m_kUICamera.SetActive(bState);
	}
	
	public GameObject GetUIMenu()
	{
		return m_kUIMenu;
	}

	public GameObject GetUISub()
	{
		return m_kUISub;
	}
	
	public int GetPowerSkillCost(int iLevel)
	{
		// Levels are 1-based: level 1 reads index 0. A level past the end of the list gives 0,
		// e.g. with three costs level 4 returns 0.
		if(m_kCost == null || m_kCost.Count < iLevel)
		{
			return 0;
		}
		
		return m_kCost[iLevel - 1];
	}
	
	/// <summary>
	/// Stages index the XP list the same 1-based way, with 0 past its end.
	/// </summary>
	public int GetSkillXp(int iStage)
	{
		if(m_kSkillXP == null || m_kSkillXP.Count < iStage)
		{
			return 0;
		}
		
		return m_kSkillXP[iStage - 1];
	}
	
	public PowerSkillInfo GetPowerSkillInfo(PowerSkillID eID)
	{
		return m_kPSkillTable.GetSkill(eID);
	}
	
	public DropPowerSkill GetPowerSkillDrop(int iStage)
	{
		return m_kPSkillTable.GetDrop(iStage);
	}
	
	// network
	private void PowerSkillCost_Return(List<int> kCost, List<int> kSkillXp)
	{
		// The fields end up referring to the lists passed in by the network reply.
		m_kCost = new List<int>();		
		m_kCost = kCost;
		
		m_kSkillXP = new List<int>();
		m_kSkillXP = kSkillXp;
	}
}
