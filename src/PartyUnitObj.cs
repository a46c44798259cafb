/*
 * Shows one party unit as a rotatable 3D preview and opens its info and level-up pages.
 * SetUnitData loads the unit's prefab under m_kUnitPos, then sets its scale and animation and
 * turns it to face (0,180,0). Update turns the model toward LookAtPos every frame. Dragging,
 * handled by OnPress and ControlObj, changes only the y angle of LookAtPos. A tap plays a random
 * clip, and Update returns the model to idle once that clip stops. Close destroys the model, and a
 * later SetUnitData builds a new one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyUnitObj : MonoBehaviour
{
	public LevelupUnit levelUpUnitPage;

	public UnitInfoPage unitinfo_page;
	public CharactorUI _SetUnit_Data;
	public GameObject _Set_UnitObj;
	public PreviewCharacterAnim UnitComponent;
	public bool bPressedTouch = false;

	// 회전 관련 변수들
	public GameObject m_kUnitPos;
	public bool can_Rotate = true;
	public Vector3 Obj_Scale = Vector3.zero;
	/// <summary>
	/// Target Euler angles the model is turned toward every frame. SetUnitData resets it to
	/// (0,180,0), and dragging changes only its y.
	/// </summary>
	public Vector3 LookAtPos = Vector3.zero;
	public string Obj_Path = string.Empty;
	public float duration_rotation = 0.001f;
	/// <summary>
	/// Touch position from the previous frame of a drag. Each frame measures x from it and then
	/// replaces it, so rotation follows the movement of each frame, not the total distance from the
	/// press.
	/// </summary>
	Vector3 firstScrollPosition = Vector3.zero;
	List<string> AnimList = new List<string>();
	/// <summary>
	/// Clip playing now. OnClick leaves it out of the next random pick, so a tap never picks the
	/// clip that is already playing.
	/// </summary>
	string Prev_Anim = string.Empty;

	void Awake()
	{
	}
	public void Start()
	{
	}
	/// <summary>
	/// Builds the preview from the unit's ID. The prefab path comes from
	/// CharactorUI.Get_UnitObj_Path, and the steps after the null check all work on the new child
	/// object.
	/// </summary>
	public void SetUnitData(CharactorUI _data)
	{
		_SetUnit_Data = _data;
		Obj_Path = CharactorUI.Get_UnitObj_Path(_SetUnit_Data.unitID);

		if( PlayerData.instance.SubUI == null )
			PlayerData.instance.SubUI = GameObject.Find( "04 - SubUI" );

		_Set_UnitObj = NGUITools.AddChild( m_kUnitPos, Resources.Load( Obj_Path ) as GameObject );

		// When no object was created, setup stops here, and no scale, rotation or animation is
		// applied.
		if( _Set_UnitObj == null )
		{
			Debug.Log( "[dev] PartyUnitObj Rebuild - GameObj(Obj_Path) is null" );
			return;
		}

		//메쉬 콜라이더 제어
		Collider[] s = _Set_UnitObj.GetComponentsInChildren<Collider>();
		// Turns off every collider on the model, so the model's own colliders take no part in
		// physics or raycasts.
		foreach( Collider modelCollider in s )
		{
			modelCollider.enabled = false;
		}

		// Every animation call in this class goes through this added component.
		UnitComponent = _Set_UnitObj.AddComponent<PreviewCharacterAnim>();
		if( _Set_UnitObj.GetComponent<MobileUnit>() != null )
			_Set_UnitObj.GetComponent<MobileUnit>().enabled = false;

		// For the elementalist unit IDs, the audio on the model is set not to loop.
		if( _SetUnit_Data.unitID == EUnitID.C_ELEMENTALIST || _SetUnit_Data.unitID == EUnitID.C_COMBATELEMENTALIST || 
			_SetUnit_Data.unitID == EUnitID.C_WINDELEMENTALIST || _SetUnit_Data.unitID == EUnitID.C_FIREELEMENTALIST || 
		_SetUnit_Data.unitID == EUnitID.C_GUARDIANELEMENTALIST || _SetUnit_Data.unitID == EUnitID.C_WATERELEMENTALIST || _SetUnit_Data.unitID == EUnitID.C_EARTHELEMENTALIST )
			_Set_UnitObj.audio.loop = false;

		NGUITools.SetLayer(_Set_UnitObj, 27);
		_Set_UnitObj.transform.localPosition = new Vector3(0, 0,0);

		// Known large units get a fixed scale. For any other unit the root CapsuleCollider height
		// decides: a height of 2.0 is above 1.8 and gives scale 3, and a height of 1.5 gives scale
		// 2. Reaching the height check requires a CapsuleCollider on the root.
		if( _SetUnit_Data.unitID == EUnitID.C_GOLIATH || _SetUnit_Data.unitID == EUnitID.C_Rebel_GOLIATH ||
			_SetUnit_Data.unitID == EUnitID.C_TITIAN || _SetUnit_Data.unitID == EUnitID.C_Rebel_TITIAN ||
			_SetUnit_Data.unitID == EUnitID.C_ATLAS || _SetUnit_Data.unitID == EUnitID.C_Rebel_ATLAS || _SetUnit_Data.unitID == EUnitID.P_ATLAS ||
			_SetUnit_Data.unitID == EUnitID.C_GIGANTES || _SetUnit_Data.unitID == EUnitID.C_Rebel_GIGANTES  || _SetUnit_Data.unitID == EUnitID.P_GIGANTES )
		{
			_Set_UnitObj.transform.localScale = new Vector3(2.2f, 2.2f, 2.2f);
		}
		else if( _SetUnit_Data.unitID == EUnitID.C_CYCLOPS || _SetUnit_Data.unitID == EUnitID.C_Rebel_CYCLOPS )
		{
			_Set_UnitObj.transform.localScale = new Vector3(2, 2, 2);
		}
		else if( _SetUnit_Data.unitID == EUnitID.C_COLOSSUS || _SetUnit_Data.unitID == EUnitID.C_Rebel_COLOSSUS || _SetUnit_Data.unitID == EUnitID.P_COLOSSUS )
		{
			_Set_UnitObj.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
		}
		else if( _SetUnit_Data.unitID == EUnitID.C_STOMPER || _SetUnit_Data.unitID == EUnitID.C_Rebel_STOMPER || _SetUnit_Data.unitID == EUnitID.P_STOMPER )
		{
			_Set_UnitObj.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
		else if( _Set_UnitObj.GetComponent<CapsuleCollider>().height > 1.8 )
		{
			_Set_UnitObj.transform.localScale = new Vector3(3, 3, 3);
		}
		else
		{
			_Set_UnitObj.transform.localScale = new Vector3(2, 2, 2);
		}

		//시작 전부터 카메라 바라보기
		LookAtPos = new UnityEngine.Vector3(0,180,0);
		// A time of 0 snaps the model to face the camera at once, before the first Update.
		iTween.RotateTo(_Set_UnitObj, LookAtPos, 0);

		SkinnedMeshRenderer[] m = _Set_UnitObj.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach( SkinnedMeshRenderer modelRenderer in m )
		{
			modelRenderer.material.SetFloat("_Outline", 0.02f);
		}

		UnitComponent.CrossFadeAnim_NotBattle("idle");
		Prev_Anim = "idle";
	}

	/// <summary>
	/// Keeps bPressedTouch true while the press is held. The direct ControlObj call lets the Began
	/// phase record the start point, and Update handles the later frames.
	/// </summary>
	void OnPress(bool isPressed)
	{
		if( can_Rotate )
		{
			if( isPressed == true )
			{
				bPressedTouch = true;
			}
			else
			{
				bPressedTouch = false;
			}

			ControlObj();
		}
	}
	/// <summary>
	/// Collects every clip name on the model except the dead, run flip, turn and leap clips and the
	/// current one, then cross-fades to a random pick.
	/// </summary>
	void OnClick()
	{
		AnimList.Clear();
		foreach (AnimationState state in _Set_UnitObj.animation)
		{
			if( state.clip.name != "dead" && state.clip.name != "run flip" && state.clip.name != "turn" && state.clip.name != "leap ready" && state.clip.name != "leap land" && state.clip.name != "leap fly" && state.clip.name != Prev_Anim )
				AnimList.Add( state.clip.name );
		}

		Random.seed = Random.Range(0,10000);
		int Use_index = Random.Range(0, AnimList.Count );

		// Random.Range with ints excludes the upper bound, so the index always lies within
		// AnimList.
		UnitComponent.CrossFadeAnim_NotBattle( AnimList[Use_index] );

		Prev_Anim = AnimList[Use_index];
	}

	/// <summary>
	/// Opens the info page only if it is not already active. When tutorial entry 110 is 2 or 11, it
	/// first loads TutorialDB if needed and advances the matching Event_90 tutorial step.
	/// </summary>
	public void OnShowUnitinfo()
	{
		if( !unitinfo_page.gameObject.active )
		{
			if (PlayerData.instance.tutorial_doneIdx[110] == 2)
			{
				if (PlayerData.instance.tutorialDB == null)
					PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
				TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, 2);
				TutorialManager.instance.OnOk();
			}
			else if (PlayerData.instance.tutorial_doneIdx[110] == 11)
			{
				if (PlayerData.instance.tutorialDB == null)
					PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
				TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, 11);
				TutorialManager.instance.OnOk();
			}
			// The page is activated and started before SetUnitData, so the page is set up before
			// it receives the unit.
			unitinfo_page.gameObject.SetActiveRecursively( true );
			unitinfo_page.Start();
			unitinfo_page.SetUnitData( _SetUnit_Data );
		}
	}

	/// <summary>
	/// Opens the level-up page only if it is inactive, then passes it this unit through
	/// Set_alreadyLevUP.
	/// </summary>
	public void OnShowAddPage()
	{
		if( !levelUpUnitPage.gameObject.active )
		{
			levelUpUnitPage.gameObject.SetActiveRecursively( true );
			levelUpUnitPage.OnOpen();
			levelUpUnitPage.Set_alreadyLevUP( _SetUnit_Data );
		}
	}

	/// <summary>
	/// Runs each frame: it rotates toward LookAtPos, applies any drag, and falls back to idle when
	/// no clip is playing, which ends the one-shot clips OnClick starts.
	/// </summary>
	void Update()
	{
		if( _Set_UnitObj != null )
			iTween.RotateUpdate(_Set_UnitObj, LookAtPos, 0);

		if( bPressedTouch )
			ControlObj();

		if( _Set_UnitObj != null && UnitComponent != null && _Set_UnitObj.animation.isPlaying == false )
		{
			UnitComponent.CrossFadeAnim_NotBattle("idle");
			Prev_Anim = "idle";
		}
	}

	/// <summary>
	/// Reads only the first touch. Began stores its position; Moved and Stationary pass the x
	/// change since the last frame to CameraScrollMode.
	/// </summary>
	void ControlObj()
	{
		TouchWrapper.TouchPos[] touches =  EmptyScreenTouchOrMouse.Touches();
		TouchWrapper.TouchPos touch = touches[0];
		
		if (touch.phase == TouchPhase.Began)
		{ firstScrollPosition = touch.position;}
		
		else if((touch.phase == TouchPhase.Moved) || ( touch.phase == TouchPhase.Stationary))
		{
			float addPos = touch.position.x - firstScrollPosition.x;
			firstScrollPosition = touch.position;
			
			CameraScrollMode(addPos);
		}
	}
	
	/// <summary>
	/// Both branches subtract addPos from y. A drag of 10 pixels to the right turns y from 180 to
	/// 170, and a drag of 10 to the left turns it to 190.
	/// </summary>
	void CameraScrollMode(float addPos)
	{
		if (addPos > 0)
		{ LookAtPos = new Vector3(LookAtPos.x, LookAtPos.y - addPos, LookAtPos.z);	}
		else
		{ LookAtPos = new Vector3(LookAtPos.x, LookAtPos.y - addPos, LookAtPos.z);	}
	}

	public void Close()
	{
		// The field keeps a reference to the destroyed object. SetUnitData replaces it with a new
		// model.
		NGUITools.DestroyImmediate(_Set_UnitObj);
	}
}
