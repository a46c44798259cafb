/*
 * Controls the knight party-edit scene. It registers with SceneManager, finds its Scene and UI
 * children, starts hidden and runs PlayerData's day/night coroutine on itself. SetVisible keeps
 * this scene and the in-game scene opposite, so one is shown while the other is hidden. OnClose
 * may advance a tutorial, pauses the main camera's smooth move for one second, hides the scene and
 * closes the PartyAct on the UI.
 */
using UnityEngine;

public class SceneKnight : MonoBehaviour,IpanelDepthManager 
{
	GameObject	m_kScene;
	GameObject	m_kUI;
	
	void Awake()
	{
		Singleton<SceneManager>.Instance.AddSceneList(gameObject);
		
		m_kScene = transform.Find("Scene").gameObject;
		m_kUI = transform.Find("UI").gameObject;
		SetVisible(false);

    StartCoroutine(PlayerData.instance.PartyEditDayNightChange(this.gameObject));
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public GameObject GetUI()
	{
		return m_kUI;
	}
	
	public void ActiveLight(bool bIsDay)
	{
		// The day and night children under Scene are set opposite, so exactly one of them is
		// active.
		Transform skenObj = this.gameObject.transform.FindChild("Scene");
		GameObject day = skenObj.FindChild("day").gameObject;
		GameObject night = skenObj.FindChild("night").gameObject;
		
		day.SetActive(bIsDay);
		night.SetActive(!bIsDay);
	}

	public void SetVisible(bool bState)
	{
		m_kScene.SetActive(bState);
		m_kUI.SetActive(bState);
		
		// Hiding this scene shows the in-game scene, and showing it hides that scene.
		SceneInGame kTable = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
		if(kTable)
		{
			kTable.SetVisible(!bState);			
		}
	}
	
	void OnEnable()
	{
	}
	
	public void OnClose()
	{
		// Only at step 17 of tutorial entry 110; TutorialDB is looked up by name only if it is not
		// yet cached.
		if(PlayerData.instance.tutorial_doneIdx[110] == 17)
		{
			if(PlayerData.instance.tutorialDB == null)
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
				
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90,17);
				
			TutorialManager.instance.OnOk();
		}
		
		GameObject.Find("00 - Main Camera").GetComponent<CameraSmoothMove>().enabled = false;
		// Invoke finds the method by its name string, so renaming CameraSmoothMoveSwitch would
		// stop it from re-enabling smooth camera movement after one second.
		Invoke("CameraSmoothMoveSwitch",1.0f);
		
		SetVisible(false);
		
		PartyAct kAct = m_kUI.GetComponent<PartyAct>();
		kAct.OnClose();
	}
	void CameraSmoothMoveSwitch()
	{
		GameObject.Find("00 - Main Camera").GetComponent<CameraSmoothMove>().enabled = true;
		
	}
	
	/// <summary>
	/// Closing or going back takes the same path as OnClose.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
