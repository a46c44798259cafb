/*
 * Shows one unit's 3D model in a UI preview and lets the player spin it by dragging sideways.
 * SetUnitData loads the unit's prefab from Resources and parents it under the shared SubUI object.
 * It then turns off the prefab's gameplay parts and sizes the model by unit type. A press sets
 * bPressedTouch, and while it is set each Update feeds that frame's horizontal drag into
 * LookAtPos. Update also applies LookAtPos to the model through iTween every frame, and only
 * OnClose destroys the model.
 */
using UnityEngine;

public class UnitInfo_ObjManager : MonoBehaviour {

    /// <summary>
    /// Unit whose model is shown; its unitID picks both the prefab path and the scale offset.
    /// </summary>
    public CharactorUI _SetUnit_Data;
    public GameObject _Set_UnitObj;
	public PreviewCharacterAnim UnitComponent;

    /// <summary>
    /// When false, OnPress ignores presses, so the model cannot be dragged.
    /// </summary>
    public bool can_Rotate = true;
    /// <summary>
    /// True from press to release; while it is true, Update calls ControlObj every frame.
    /// </summary>
    public bool bPressedTouch = false;
    
    public Vector3 Obj_Pos = Vector3.zero;
    /// <summary>
    /// Base scale; each unit type subtracts a fixed amount from every axis, so components must be
    /// larger than that offset to stay positive.
    /// </summary>
    public Vector3 Obj_Scale = Vector3.zero;

    /// <summary>
    /// Target rotation in Euler degrees; dragging changes only the Y component.
    /// </summary>
    public Vector3 LookAtPos = Vector3.zero;
    
    public string Obj_Path = string.Empty;
    public float duration_rotation = 0.001f;
    
	void Start () {
    }


    /// <summary>
    /// Touch position from the previous sample, the reference for the next horizontal delta.
    /// </summary>
    Vector3 firstScrollPosition = Vector3.zero;

    public void SetUnitData(CharactorUI _data)
    {
        _SetUnit_Data = _data;

        // The prefab path is derived from the unit id; if Resources has nothing at that path, all
        // setup below is skipped and no model is made.
        Obj_Path = CharactorUI.Get_UnitObj_Path(_SetUnit_Data.unitID);

        // The SubUI object is found by name once and cached on PlayerData for later calls.
        if (PlayerData.instance.SubUI == null)
        {
            PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
        }        

        GameObject resourceObj = (GameObject)Resources.Load(Obj_Path);
        if (resourceObj != null)
        {
            _Set_UnitObj = NGUITools.AddChild(PlayerData.instance.SubUI.gameObject, resourceObj);
            // Every collider under the model is turned off so the preview takes no part in
            // raycasts or physics.
            Collider[] aryCollider = _Set_UnitObj.GetComponentsInChildren<Collider>();
            foreach (Collider a in aryCollider)
            {
                a.enabled = false;
            }

			// Kept in UnitComponent so PlayIdle and PlayVictory can cross-fade its animations.
			UnitComponent = _Set_UnitObj.AddComponent<PreviewCharacterAnim>(); 

            if(_Set_UnitObj.GetComponent<MobileUnit>() != null)
                _Set_UnitObj.GetComponent<MobileUnit>().enabled = false;

            // 보유영웅 캐릭 정면으로 ..
            if (_Set_UnitObj != null)
                iTween.RotateTo(_Set_UnitObj, new Vector3(0f, 180f, 0f), 0f);

            // Puts the model and all its children on layer 19.
            NGUITools.SetLayer(_Set_UnitObj, 19);
            _Set_UnitObj.transform.localPosition = Obj_Pos;

            // Scale is Obj_Scale minus a per-type offset on every axis; with Obj_Scale (5,5,5) a
            // Cyclops gets (2,2,2) and a Colossus gets (1.5,1.5,1.5).
            if (_SetUnit_Data.unitID == EUnitID.C_GOLIATH || _SetUnit_Data.unitID == EUnitID.C_Rebel_GOLIATH)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_CYCLOPS || _SetUnit_Data.unitID == EUnitID.C_Rebel_CYCLOPS)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 3f, Obj_Scale.y - 3f, Obj_Scale.z - 3f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_GIGANTES || _SetUnit_Data.unitID == EUnitID.C_Rebel_GIGANTES || _SetUnit_Data.unitID == EUnitID.P_GIGANTES)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_COLOSSUS || _SetUnit_Data.unitID == EUnitID.C_Rebel_COLOSSUS || _SetUnit_Data.unitID == EUnitID.P_COLOSSUS)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 3.5f, Obj_Scale.y - 3.5f, Obj_Scale.z - 3.5f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_TITIAN || _SetUnit_Data.unitID == EUnitID.C_Rebel_TITIAN)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_ATLAS || _SetUnit_Data.unitID == EUnitID.C_Rebel_ATLAS || _SetUnit_Data.unitID == EUnitID.P_ATLAS)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_STOMPER || _SetUnit_Data.unitID == EUnitID.C_Rebel_STOMPER || _SetUnit_Data.unitID == EUnitID.P_STOMPER)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 3.5f, Obj_Scale.y - 3.5f, Obj_Scale.z - 3.5f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_Dungeon_Boss_2)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 4.5f, Obj_Scale.y - 4.5f, Obj_Scale.z - 4.5f);
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_Dungeon_Boss_3)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 3.5f, Obj_Scale.y - 3.5f, Obj_Scale.z - 3.5f);
            }
            else if (_Set_UnitObj.GetComponent<CapsuleCollider>().height > 1.8)
            {
                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1f, Obj_Scale.y - 1f, Obj_Scale.z - 1f);
            }
            else
            {

                _Set_UnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
            }


            // 캐릭터 회전을 위해 필요함.
            LookAtPos = new Vector3(0f, 180f, 0f);

            // 테두리 변경
            SkinnedMeshRenderer[] aryRenderer = _Set_UnitObj.GetComponentsInChildren<SkinnedMeshRenderer>();
            // Each skinned renderer's material gets its "_Outline" shader value set to 0.04.
            foreach (SkinnedMeshRenderer a in aryRenderer)
            {
                a.material.SetFloat("_Outline", 0.04f);
            }

            // 본캐릭 모션 변경으로 인하여 변경 ..
            if (_Set_UnitObj.animation.GetClip("idle") != null)
            {
                // The idle clip plays only if the model's legacy Animation has a clip named
                // "idle".
                _Set_UnitObj.animation.Play("idle");
            }
        }
    }

    /// <summary>
    /// Records whether the press is held and samples the touch at once; after that, Update samples
    /// it while bPressedTouch stays true.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (can_Rotate)
        {
            if (isPressed == true)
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

    public void PlayIdle()
    {


        if (UnitComponent != null)
        {
            // Does nothing until SetUnitData has loaded a model, because UnitComponent is assigned
            // only there.
            UnitComponent.CrossFadeAnim_NotBattle("idle");
        }
    }
    
    public void PlayVictory()
    {
		if(UnitComponent != null)
		{
			UnitComponent.CrossFadeAnim_NotBattle("victory");
		}
    }

    void Update()
    {
        if (_Set_UnitObj != null)
        {
            // Applied every frame so the model keeps following LookAtPos as dragging changes it.
            iTween.RotateUpdate(_Set_UnitObj, LookAtPos, 0f);
        }

        if (bPressedTouch == true)
        {
            ControlObj();
        }

    }

    void ControlObj()
    {
        // Reads only the first touch: Began resets the reference point, and Moved or Ended give
        // the horizontal delta since the last sample.
        TouchWrapper.TouchPos[] touches = EmptyScreenTouchOrMouse.Touches();

        TouchWrapper.TouchPos touch = touches[0];
        if (touch.phase == TouchPhase.Began)
        {
            firstScrollPosition = touch.position;
        }
        
        else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended)
        {
            // Example: a previous x of 400 and a current x of 430 give 30, and the reference moves
            // to 430 so the next frame measures from there.
            float Movepos = touch.position.x - firstScrollPosition.x;
            firstScrollPosition = touch.position;

            CameraScrollMode(Movepos);
        }
        
    }

    /// <summary>
    /// Camera Scroill.
    /// </summary>
    /// <param name="addPos">Add position.</param>
    void CameraScrollMode(float addPos)
    {
        // 캐릭터가 돌아가는 방향. (카메라가 도는 방향과 반대임.)
        if (addPos > 0)
        {
            // Both branches subtract the delta from yaw: dragging right by 30 turns Y from 180 to
            // 150, and dragging left by 30 turns it to 210.
            LookAtPos = new Vector3(LookAtPos.x, LookAtPos.y - addPos, LookAtPos.z);
        }
        else
        {
            LookAtPos = new Vector3(LookAtPos.x, LookAtPos.y - addPos, LookAtPos.z);
        }
    }

    public void OnClose()
    {
        /// 튜토리얼 Return 처리
        if(PlayerData.instance.tutorial_doneIdx[110] ==10)
        {
            // When tutorial_doneIdx[110] is 10, closing moves the tutorial on: TutorialDB is found
            // by name if it is not cached, step 10 of Event_90 becomes current, and OnOk is
            // called.
            if(PlayerData.instance.tutorialDB == null)
                PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();

            TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, 10);

            TutorialManager.instance.OnOk();
        }

        if (_Set_UnitObj != null)
        {
            // Destroys the preview model; until this runs it stays under SubUI.
            NGUITools.DestroyImmediate(_Set_UnitObj);
        }
    }

}
