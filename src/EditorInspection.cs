/*
 * Shows a red on-screen debug readout of a selected unit's name, controller state, unit state,
 * behavior, sub-behavior, facing, target, position and destination, and casts a ray from the
 * battle camera on left clicks outside editor mode.
 */
using UnityEngine;

public class EditorInspection : MonoBehaviour
{
	BattleMain battleMain;
	ClCamera battleCamera;
	MobileUnit selectedUnit;
	
	GUIStyle style = new GUIStyle();

	//First Initialization
	void Awake()
	{
		// These name lookups run once in Awake; if an object with either name is missing, Find
		// returns null and the GetComponent call throws.
		battleMain = GameObject.Find("BattleManager").GetComponent<BattleMain>();
		battleCamera = GameObject.Find("ClCamera").GetComponent<ClCamera>();
	}

	//Second Initialization
	void Start()
	{
	}	
	
	// Update is called once per frame
	void Update ()
	{
		Debug.DrawLine(new Vector3(0.0f,2.0f,0.0f),new Vector3(13.0f,2.0f,0.0f),Color.blue);
		
		// GetMouseButtonDown is true only on the frame the button goes down, so each click casts
		// one ray.
		if(Input.GetMouseButtonDown(0) && !battleMain.isEditorMode)
		{
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(battleCamera.camera.ScreenPointToRay(Input.mousePosition),out hit))
			{
			}
		}

	}
	
	void OnGUI()
	{
		style.normal.textColor = Color.red;
		
		if(selectedUnit!=null)
		{
			GUILayout.BeginVertical();
			GUILayout.Label("UNIT       : "+selectedUnit.name,style);
			GUILayout.Label("STATE      : "+selectedUnit.controller.currentState,style);
			GUILayout.Label("UNITSTATE  : "+selectedUnit.unitState,style);
			GUILayout.Label("BEHAVIOR   : "+selectedUnit.controller.currentBehavior,style);
			GUILayout.Label("CURSBBVR1  : "+selectedUnit.controller.currentBehavior.currentSubBehavior,style);
			GUILayout.Label("FORWRDVEC  : "+selectedUnit.transform.forward,style);
			GUILayout.Label("TARGET     : "+selectedUnit.targetUnit,style);
			GUILayout.Label("POSITION   : "+selectedUnit.transform.position,style);
			GUILayout.Label("DESTPOS    : "+selectedUnit.finalDestLocation,style);
			GUILayout.EndVertical();
		}
	}
}
