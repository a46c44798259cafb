/*
 * Drives the dungeon map: it decides which dungeon entries are shown and points the main camera at
 * the current one. Rebuild hides every DungeonUI, then turns on those up to PlayerData's current
 * dungeon and sets each one's bandit flag. Set_CurrentStageZoom and Set_DungeonZoom place the
 * camera over a dungeon, either with an iTween move the first time or with an instant snap after
 * that. Update steps the camera zoom toward target_zoom while doing_StartZoom is set, and records
 * in PlayerData.firstzoomin that the first zoom is done. LandDungeonClick opens the shared
 * DungeonInfo panel, and two static lookups map dungeon ids to display strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DungeonManager : MonoBehaviour
{
    public GameObject UnlockEffectObj;
    public GameObject currentUnlockEffectObj;

    public DungeonID currentDungeonID = DungeonID.Start;

    public List<DungeonUI> dungeons = new List<DungeonUI>();

    public Main_MainCamea mainCamera;
    public Vector3 target_Pos = new Vector3();

    public List<MeshRenderer> _meshrenderers = new List<MeshRenderer>();
    public float movetime = 3f;
    public float zoomduration = 0.5f;

    public float target_zoom;

    public GameObject currentDungeonObj;

    private DungeonInfo m_Dungeoninfo;

    /// <summary>
    /// GetComponentsInChildren is called without includeInactive, so only colliders on active
    /// objects under each dungeon are found and disabled.
    /// </summary>
    public void OffBoxCollider()
    {
        foreach (DungeonUI stage in dungeons)
        {
            foreach (Collider col in stage.gameObject.GetComponentsInChildren<Collider>())
            {
                col.enabled = false;
            }
        }
    }

    public void OnBoxCollider()
    {
        foreach (DungeonUI stage in dungeons)
        {
            foreach (Collider col in stage.gameObject.GetComponentsInChildren<Collider>())
            {
                col.enabled = true;
            }
        }
    }

    public void Start()
    {
    }

    public void Rebuild()
    {
        // In machine mode nothing is touched, so the stages keep their last visibility and bandit
        // flags.
        if (PlayerData.instance.machinemode == false)
        {
            // Every stage is hidden first, so after the loop below only the stages it re-enables
            // are visible.
            foreach (DungeonUI trans in dungeons)
            {
                trans.gameObject.SetActiveRecursively(false);
            }

            // The stored integer is cast straight to DungeonID, and the comparisons below order
            // stages by the enum's numeric values.
            currentDungeonID = (DungeonID)PlayerData.instance.currentDungeonidx;

            foreach (DungeonUI stage in dungeons)
            {

                // A stage is marked as a bandit stage only while an outbreak is active and the
                // bandit timer points at that dungeon; in every other case the flag is cleared.
                if (PlayerData.instance.BanditOutbreak == true)
                {
                    if (stage.dungeon_idx == GameMain.instance._banditTimerMan._WhereBandit)
                    {
                        stage.isbandit = true;
                    }
                    else stage.isbandit = false;
                }
                else stage.isbandit = false;



                // Stages at or before the current dungeon are shown and later ones stay hidden;
                // for example, if the current dungeon is Dungeon_3, then Dungeon_1 to Dungeon_3
                // are shown.
                if (stage.dungeon_idx < currentDungeonID)
                {
                    stage.gameObject.SetActiveRecursively(true);
                }
                else if (stage.dungeon_idx == currentDungeonID)
                {
                    stage.gameObject.SetActiveRecursively(true);
                }

                // Rebuild runs for every stage, hidden ones included, so each bandit marker
                // follows the flag that was just set.
                stage.Rebuild();
            }
        }
    }

    public void Set_CurrentStageZoom()
    {
        foreach (DungeonUI stage in dungeons)
        {
            if (stage.dungeon_idx == currentDungeonID)
            {
                Set_DungeonZoom(stage.gameObject);

                // The coroutine is started by its name as a string, so renaming Building_Animation
                // would stop this call from finding it.
                StartCoroutine("Building_Animation", stage);
                break;
            }
        }
    }

    /// <summary>
    /// Turns off every UISprite under the stage's Obj; Building_Animation can turn them back on.
    /// </summary>
    public void InVisable(DungeonUI tempStage)
    {
        UISprite[] children = tempStage.Obj.GetComponentsInChildren<UISprite>();
        foreach (UISprite tempRender in children)
        {
            tempRender.enabled = false;
        }
    }

    /// <summary>
    /// The sprites are turned back on if the stage has show_animation set or
    /// PlayerData.firstanimation is true; the closing one-second wait has nothing after it.
    /// </summary>
    IEnumerator Building_Animation(DungeonUI tempStage)
    {
        if (tempStage.show_animation == true)
        {
            UISprite[] children = tempStage.Obj.GetComponentsInChildren<UISprite>();
            foreach (UISprite tempRender in children)
            {
                tempRender.enabled = true;
            }
        }
        if (PlayerData.instance.firstanimation == true)
        {
            UISprite[] children = tempStage.Obj.GetComponentsInChildren<UISprite>();
            foreach (UISprite tempRender in children)
            {
                tempRender.enabled = true;
            }
        }

        yield return new WaitForSeconds(1.0f);
    }
    /// <summary>
    /// After half a second this spawns UnlockEffectObj as a child of _Obj at its local origin and
    /// keeps the new instance in currentUnlockEffectObj.
    /// </summary>
    IEnumerator Building_Animation_Effect(GameObject _Obj)
    {
        yield return new WaitForSeconds(0.5f);

        GameObject tempUnlockEffectObj = UnlockEffectObj;
        if (tempUnlockEffectObj != null)
        {
            currentUnlockEffectObj = NGUITools.AddChild(_Obj, tempUnlockEffectObj);
            currentUnlockEffectObj.transform.localPosition = new Vector3(0, 0, 0);
        }
    }


    /// <summary>
    /// Looks up the stage by id and zooms to the first match; if no stage has that id, the camera
    /// is left as it is.
    /// </summary>
    public void Set_DungeonZoom(DungeonID _dungeonID)
    {
        foreach (DungeonUI stage in dungeons)
        {
            if (stage.dungeon_idx == _dungeonID)
            {
                Set_DungeonZoom(stage.gameObject);
                break;
            }
        }
    }


    // 각 Dungeon별로 최초 확대 좌표를 가지지 않아도 되도록, Dungeon에서의 위치로 가져왔습니다.
    public void Set_DungeonZoom(GameObject obj)
    {
        // The CameraSmoothMove component gets StopLateUpdte set and its stage reset to None before
        // the camera is positioned here.
        currentDungeonObj = obj;
        mainCamera.gameObject.GetComponent<CameraSmoothMove>().StopLateUpdte = true;
        mainCamera.gameObject.GetComponent<CameraSmoothMove>().m_CurrentStage = CameraSmoothMove.EcurrentStage.None;

        // The zoom is fixed at 7, inside the allowed range of 5 to 20.
        target_zoom = 7f;
        mainCamera.zoom = target_zoom;
        mainCamera.zoomMin = 5f;
        mainCamera.zoomMax = 20f;
        mainCamera.GetComponent<Camera>().nearClipPlane = 10f;
        // The target keeps a fixed height and is offset from the dungeon; for example, a dungeon
        // at (10, 0, 50) gives a target of (9.9, 26.67303, 14).
        target_Pos = new Vector3(obj.transform.position.x + (-0.1f), 26.67303f, obj.transform.position.z + (-36.0f));
        Transform _trans = Main_MainCamea.instance.transform;
        _trans.localRotation = new Quaternion(0.3f, 0f, 0f, 0.9f);


        // On the first zoom the camera tweens to the target over movetime seconds and Update
        // finishes the zoom; later calls snap the zoom, field of view and position at once.
        if (PlayerData.instance.firstzoomin == false)
        {
            mainCamera.doing_StartZoom = true;

            // Any tween already running on the camera is stopped so that this MoveTo does not
            // overlap it.
            iTween.Stop(mainCamera.gameObject);

            Hashtable arguments = new Hashtable();
            arguments.Add("Position", target_Pos);
            arguments.Add("islocal", true);
            arguments.Add("time", movetime);
            arguments.Add("easetype", iTween.EaseType.easeOutExpo);
            arguments.Add("loop", iTween.LoopType.none);

            iTween.MoveTo(mainCamera.gameObject, arguments);
        }
        else
        {
            mainCamera.doing_StartZoom = false;
            mainCamera.zoom = target_zoom;
            mainCamera.GetComponent<Camera>().fieldOfView = target_zoom;
            mainCamera.transform.position = target_Pos;
        }
    }

    public void Update()
    {
        // Each frame the zoom and the field of view move by zoomduration toward target_zoom; for
        // example, a zoom of 20 aiming for 7 steps 19.5, 19.0 and so on, moving only while more
        // than 0.5 away.
        if (mainCamera.doing_StartZoom && Math.Abs(mainCamera.zoom - target_zoom) > zoomduration)
        {
            if ((mainCamera.zoom - target_zoom) > 0f)
            {
                mainCamera.zoom = mainCamera.zoom - zoomduration;
                mainCamera.GetComponent<Camera>().fieldOfView -= zoomduration;
            }
            if ((mainCamera.zoom - target_zoom) < 0f)
            {
                mainCamera.zoom = mainCamera.zoom + zoomduration;
                mainCamera.GetComponent<Camera>().fieldOfView += zoomduration;
            }
        }

        // Once the zoom is within zoomduration of the target, the first zoom is recorded as done,
        // so later Set_DungeonZoom calls take the snap branch.
        if (mainCamera.doing_StartZoom && Math.Abs(mainCamera.zoom - target_zoom) < zoomduration)
        {
            PlayerData.instance.firstzoomin = true;
            mainCamera.doing_StartZoom = false;
        }
    }

    public void LandDungeonClick(GameObject _go)
    {
        // Clicks are ignored while any other UI mode is open; SubUI is looked up once when
        // it is still missing.
        if (!(PlayerData.instance.stackitem_showing == false &&
            PlayerData.instance.stackunit_showing == false &&
            PlayerData.instance.partyActMode == false &&
            PlayerData.instance.partyEditorMode == false &&
            PlayerData.instance.partyDismissMode == false &&
            PlayerData.instance.stageinfoMode == false &&
            PlayerData.instance.itemEditMode == false &&
            PlayerData.instance.machinemode == false &&
            PlayerData.instance.unitsearchmode == false &&
            PlayerData.instance.workdonemode == false &&
            PlayerData.instance.exammode == false &&
            PlayerData.instance.DayChancemode == false &&
            PlayerData.instance.itemRemoveMode == false &&
            PlayerData.instance.CareerChoicemode == false &&
            PlayerData.instance.levelupUnitmode == false &&
            PlayerData.instance.TutorialRewordmode == false &&
            PlayerData.instance.unitsearchplacemode == false &&
            PlayerData.instance.RandomSlotmode == false &&
            PlayerData.instance.FinancialTroublemode == false &&
            PlayerData.instance.Personainfomode == false &&
            PlayerData.instance.Reportmode == false &&
            PlayerData.instance.PartyNameChange == false &&
            PlayerData.instance.Storemode == false &&
            PlayerData.instance.Achivementmode == false &&
            PlayerData.instance.GuardianManagermode == false &&
            PlayerData.instance.LeagueInfomode == false &&
            PlayerData.instance.Cutain_Close == false &&
            PlayerData.instance.LeagueDefineInfomode == false &&
            PlayerData.instance.LeagueTierUpConfirmmode == false &&
            PlayerData.instance.ServerGiftmode == false &&
            PlayerData.instance.DailyRewardmode == false &&
            PlayerData.instance.Setupmode == false &&
            PlayerData.instance.InvasionListmode == false &&
            PlayerData.instance.PVPListmode == false))
            return;

        if (PlayerData.instance.SubUI == null)
            PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");

        // DungeonInfo is found again on every click, under the "31 - Dungeon Info" path inside
        // SubUI.
        m_Dungeoninfo = Utilities.FindComponent<DungeonInfo>(PlayerData.instance.SubUI.transform, "31 - Dungeon Info");

        DungeonID idx = (DungeonID)_go.GetComponent<dungeonUIAddVer>().GetDungeonID;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                // The child name is built from the enum name with its first underscore removed, so
                // Dungeon_3 is matched against a child named "Dungeon3". An enum name with no
                // underscore would make IndexOf return -1, and Remove would then throw
                // ArgumentOutOfRangeException.
                int _index = idx.ToString().IndexOf("_");
                string _idx = idx.ToString().Remove(_index, 1);

                if (transform.GetChild(i).name == _idx)
                {
                    // The panel is opened for every active child whose name matches, in the order:
                    // activate, OnOpen, then Set_Stage.
                    m_Dungeoninfo.gameObject.SetActiveRecursively(true);
                    m_Dungeoninfo.OnOpen();
                    m_Dungeoninfo.Set_Stage(idx);
                }
            }
        }
    }

    /// <summary>
    /// Dungeon_1 to Dungeon_7 map to "Act1" to "Act7"; any other id, including Start, gives an
    /// empty string.
    /// </summary>
    public static String Get_DungeonName(DungeonID _dungeonID)
    {
        if (_dungeonID == DungeonID.Dungeon_1)
        {
            return "Act1"; 
        }
        else if (_dungeonID == DungeonID.Dungeon_2)
        {
            return "Act2"; 
        }
        else if (_dungeonID == DungeonID.Dungeon_3)
        {
            return "Act3"; 
        }
        else if (_dungeonID == DungeonID.Dungeon_4)
        {
            return "Act4"; 
        }
        else if (_dungeonID == DungeonID.Dungeon_5)
        {
            return "Act5"; 
        }
        else if (_dungeonID == DungeonID.Dungeon_6)
        {
            return "Act6"; 
        }
        else if (_dungeonID == DungeonID.Dungeon_7)
        {
            return "Act7";
        }
        return string.Empty;
    }

    /// <summary>
    /// Only Dungeon_1 has an illustration name; every other id gives an empty string.
    /// </summary>
    public static String Get_Dungeonillust(DungeonID _dungeonID)
    {
        if (_dungeonID == DungeonID.Dungeon_1)
        {
            return "robin";
        }
        else if (_dungeonID == DungeonID.Dungeon_2)
        {
            return string.Empty;
        }
        return string.Empty;
    }
}
