/*
 * Builds the battle's on-screen UI and resets the battle controller between fights. Skill
 * description entries for each team come from the object factory and are filed under a cached
 * SkillDescManager. Floating text and HP bars are loaded by prefab name from Resources and
 * attached either to the 3D unit or to the battle UI's TextUI node. Awake and OnAwake clear every
 * per-team list and flag, set BS_INIT, pick up the factory and game manager, cache both skill
 * managers and then call GetSpawnLocations. Start, OnStart and OnStartByChallengeMode start the UI
 * events, ClGlobal and map data, and may call InitBattleMain. Awake and Start skip their setup
 * when the loaded scene is "Main", where OnAwake and OnStart expose the same steps as public
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BattleMain : MonoBehaviour {

    /// <summary>
    /// Gets a left-side entry from the factory and fills in unit, skill and tag. It finds the Team1
    /// Skill manager if it is not cached yet, moves the entry under that manager's "List" child at
    /// the local origin, and registers it with the manager.
    /// </summary>
    public void CreateInGameSkill_Left(EUnitID _EUnitID, SkillID _SkillID, SkillTag _SkillTag)
    {
        GameObject skilldescUI = null;
        // skilldescUI is passed by ref and starts null, so the next lines depend on the factory
        // assigning a GameObject that carries a SkillDescUI.
        OBJFACTORY.GetIngameUI(EIngameuiID.PID_SKILLDESC_LEFT, ref skilldescUI);

        SkillDescUI SkillDescUIInfo = skilldescUI.GetComponent<SkillDescUI>();
        SkillDescUIInfo.SetSkill_Unit(_EUnitID, _SkillID, _SkillTag);

        // Awake and OnAwake normally fill this cache already. The lookup here covers a call made
        // before them, or after their lookup came back null, by walking
        // battleUI/Camera/Anchor/Panel.
        if (Left_SkillDescManager == null)
        {
            Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
            Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
            Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");

            Left_SkillDescManager = Utilities.FindComponent<SkillDescManager>(TrUIPanel, "Team1 Skill");
        }
        // Assigning transform.parent keeps the world position, so the local position is zeroed
        // afterwards to place the entry at the List node's origin.
        skilldescUI.transform.parent = Utilities.Find(Left_SkillDescManager.transform, "List");
        skilldescUI.transform.localPosition = new Vector3(0f, 0f, 0f);
        Left_SkillDescManager.AddSkillDescUI(SkillDescUIInfo);
    }
    /// <summary>
    /// Same steps as the left version, but it uses PID_SKILLDESC_RIGHT, the "Team2 Skill" panel and
    /// the Right_SkillDescManager cache.
    /// </summary>
    public void CreateInGameSkill_Right(EUnitID _EUnitID, SkillID _SkillID, SkillTag _SkillTag)
    {

        GameObject skilldescUI = null;
        OBJFACTORY.GetIngameUI(EIngameuiID.PID_SKILLDESC_RIGHT, ref skilldescUI);

        SkillDescUI SkillDescUIInfo = skilldescUI.GetComponent<SkillDescUI>();
        SkillDescUIInfo.SetSkill_Unit(_EUnitID, _SkillID, _SkillTag);

        if (Right_SkillDescManager == null)
        {
            Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
            Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
            Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");

            Right_SkillDescManager = Utilities.FindComponent<SkillDescManager>(TrUIPanel, "Team2 Skill");
        }
        skilldescUI.transform.parent = Utilities.Find(Right_SkillDescManager.transform, "List");
        skilldescUI.transform.localPosition = new Vector3(0f, 0f, 0f);
        Right_SkillDescManager.AddSkillDescUI(SkillDescUIInfo);

    }
    /// <summary>
    /// Creates a floating image/text process attached to the given unit and shows the supplied
    /// number on it.
    /// </summary>
    public void CreateInGameText(GameObject _3dObject, UITEXTTYPE uiTextType, int numberValue)
    {
        UiImageShowProcess uiProcess = CreateInGameImageProcess(_3dObject, uiTextType);
        uiProcess.ShowText(numberValue);
    }
    public void CreateInGameText(GameObject _3dObject, UITEXTTYPE uiTextType)
    {
        UiImageShowProcess uiProcess = CreateInGameImageProcess(_3dObject, uiTextType);
        // The overload without a number passes -1 as the value to ShowText.
        uiProcess.ShowText(-1);
    }
    /// <summary>
    /// Gets the unit's HP bar and refreshes it. An HP bar the unit already has is reused, so
    /// repeated calls do not stack bars on the unit.
    /// </summary>
    public void CreateInGameHP_Team1(GameObject _3dObject)
    {
        UiImageShow_HPBAR uiProcess = CreateInGameImageHPBAR_Team1(_3dObject);
        uiProcess.ShowText();
    }

    public void CreateInGameHP_Team2(GameObject _3dObject)
    {
        UiImageShow_HPBAR uiProcess = CreateInGameImageHPBAR_Team2(_3dObject);
        uiProcess.ShowText();
    }
 

    /// <summary>
    /// Builds the prefab name from "text_" plus the enum member name. For example,
    /// UITEXTTYPE.HP_BAR gives "text_HP_BAR". The instance is placed under battleUI's TextUI node
    /// rather than under the unit.
    /// </summary>
    UiTextShowProcess CreateInGameTextProcess(GameObject _3dObject, UITEXTTYPE uiTextType)
    {
        string textObjName = "text_";
        textObjName+= uiTextType.ToString();

        GameObject uiObj = CreateInGameEtcNguiObject(textObjName);
        
        UiTextShowProcess uiProcess = uiObj.GetComponent<UiTextShowProcess>();
        // uiTextType is assigned before Init runs, so the type is already set when the process is
        // bound to the unit.
        uiProcess.uiTextType = uiTextType;
        uiProcess.Init(_3dObject);
        return uiProcess;
    }
    
    /// <summary>
    /// Uses the same "text_" + enum name rule as CreateInGameTextProcess. This one parents the
    /// prefab to the 3D object itself and reads a UiImageShowProcess component instead.
    /// </summary>
    UiImageShowProcess CreateInGameImageProcess(GameObject _3dObject, UITEXTTYPE uiTextType)
    {
        string textObjName = "text_";
        textObjName+= uiTextType.ToString();
        
        GameObject uiObj = CreateInGameInGameTextNguiObject(_3dObject,textObjName);
        
        UiImageShowProcess uiProcess = uiObj.GetComponent<UiImageShowProcess>();
        uiProcess.uiTextType = uiTextType;
        uiProcess.Init(_3dObject);
        return uiProcess;
    }
    UiImageShow_HPBAR CreateInGameImageHPBAR_Team1(GameObject _3dObject)
    {
        // GetComponentInChildren searches the unit and its active children. A bar created by an
        // earlier call is found here, and the creation branch is skipped.
        UiImageShow_HPBAR uiProcess = _3dObject.GetComponentInChildren<UiImageShow_HPBAR>();
        if(uiProcess == null)
        {
            string textObjName = "text_team1";
            // The resulting prefab name is "text_team1HP_BAR", so each team can have its own HP
            // bar prefab.
            textObjName+= UITEXTTYPE.HP_BAR.ToString();
            
            GameObject uiObj = CreateInGameInGameTextNguiObject(_3dObject,textObjName);
            
            uiProcess = uiObj.GetComponent<UiImageShow_HPBAR>();
            // The back reference and type are set before Init, so the bar is fully configured when
            // Init binds it to the unit.
            uiProcess.BattleManager = this;
            uiProcess.uiTextType = UITEXTTYPE.HP_BAR;
            uiProcess.Init(_3dObject);
        }
        return uiProcess;
    }
    /// <summary>
    /// Team 2 twin of CreateInGameImageHPBAR_Team1, loading the "text_team2HP_BAR" prefab.
    /// </summary>
    UiImageShow_HPBAR CreateInGameImageHPBAR_Team2(GameObject _3dObject)
    {
        UiImageShow_HPBAR uiProcess = _3dObject.GetComponentInChildren<UiImageShow_HPBAR>();
        if(uiProcess == null)
        {
            string textObjName = "text_team2";
            textObjName+= UITEXTTYPE.HP_BAR.ToString();
            
            GameObject uiObj = CreateInGameInGameTextNguiObject(_3dObject,textObjName);
            
            uiProcess = uiObj.GetComponent<UiImageShow_HPBAR>();
            uiProcess.BattleManager = this;
            uiProcess.uiTextType = UITEXTTYPE.HP_BAR;
            uiProcess.Init(_3dObject);
        }
        return uiProcess;
    }
    GameObject CreateInGameEtcNguiObject(string prefabName)
    {
        // Loads the named prefab from a Resources folder and instantiates it with
        // NGUITools.AddChild under battleUI's "TextUI" child. The cast to GameObject requires the
        // loaded asset to be a GameObject.
        GameObject uiObj = NGUITools.AddChild(Utilities.Find(battleUI.transform, "TextUI").gameObject, (GameObject)Resources.Load(prefabName));
        return uiObj;
    }
    GameObject CreateInGameInGameTextNguiObject(GameObject ParantObj,string prefabName)
    {
        // Same loading as CreateInGameEtcNguiObject, but the parent is the passed object. The UI
        // therefore becomes part of that unit's hierarchy.
        GameObject uiObj = NGUITools.AddChild(ParantObj, (GameObject)Resources.Load(prefabName));
        return uiObj;
    }

    /// <summary>
    /// Instantiates a prefab directly under Team1 Skill/List without the factory or a
    /// SkillDescManager registration. The path is looked up again on every call.
    /// </summary>
    GameObject CreateInGameLeftSkillNguiObject(string prefabName)
    {
        Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
        Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
        Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");
        Transform TrTarget = Utilities.Find(TrUIPanel, "Team1 Skill");
        GameObject uiObj = NGUITools.AddChild(Utilities.Find(TrTarget, "List").gameObject, (GameObject)Resources.Load(prefabName));
        return uiObj;
    }
    /// <summary>
    /// Right-side counterpart, placing the instance under Team2 Skill/List.
    /// </summary>
    GameObject CreateInGameRightSkillNguiObject(string prefabName)
    {
        Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
        Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
        Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");
        Transform TrTarget = Utilities.Find(TrUIPanel, "Team2 Skill");
        GameObject uiObj = NGUITools.AddChild(Utilities.Find(TrTarget, "List").gameObject, (GameObject)Resources.Load(prefabName));
        return uiObj;
    }
    /// <summary>
    /// A null transform returns at once. Otherwise the four per-resolution ratios are handed to
    /// ClHelper unchanged.
    /// </summary>
    public void SetScaleByResolution(Transform uiTransform, float veryBigRatio, float bigRatio, float normalRatio, float smallRatio)
    {
        if(uiTransform == null)
        {
            return;
        }

        ClHelper.SetScaleByResolution(uiTransform, veryBigRatio,bigRatio, normalRatio, smallRatio);
    }

    //basic OnState functions in Unity Engine
    public void Awake()
    {
        // In the "Main" scene all the reset below is skipped and only the SceneManager
        // registration at the end runs.
        if ( Application.loadedLevelName != "Main" )
        {
            bStartMatch = false;
            bEndMatch = false;
            bEndMatchDelay = false;
            bwin = false;
            delta_victoryanimTick = 0f;

            // Per-unit loadout lists for team 1: unit IDs plus weapon, armor, movement, accessory
            // and shield IDs with their ranks.
            team1UnitIDs.Clear();
            team1WeapIDs.Clear();
            team1WeapRankIDs.Clear();
            team1ArmorIDs.Clear();
            team1ArmorRankIDs.Clear();
            team1MoveIDs.Clear();
            team1MoveRankIDs.Clear();
            team1AccessIDs.Clear();
            team1AccessRankIDs.Clear();
            team1ShieldIDs.Clear();
            team1ShieldRankIDs.Clear();


            team2UnitIDs.Clear();
            team2WeapIDs.Clear();
            team2WeapRankIDs.Clear();
            team2ArmorIDs.Clear();
            team2ArmorRankIDs.Clear();
            team2MoveIDs.Clear();
            team2MoveRankIDs.Clear();
            team2AccessIDs.Clear();
            team2AccessRankIDs.Clear();
            team2ShieldIDs.Clear();
            team2ShieldRankIDs.Clear();

            // Live and dead unit lists are emptied so no units from a previous battle remain.
            team1Units.Clear();
            team1UnitsDead.Clear();

            team2Units.Clear();
            team2UnitsDead.Clear();

            team1Health = 0f;
            team2Health = 0f;

            party1Rarity.Clear();
            party2Rarity.Clear();

            myLeagueItems.Clear();
            oppLeagueItems.Clear();

            bTeam1Flee = false;
            bTeam2Flee = false;
            bTeam1OnlyHealers = false;
            bTeam2OnlyHealers = false;

            
            team1_ready = false;
            team2_ready = false;

            bInitAIs = false;

            InitClassCombo = false;

            ClassComboApply = false;
            CameraStartingApply = false;

            bPause = false;
            bResume = true;

            bEndBgmPlay = false;

            // The supporting-fire lists are replaced with new instances rather than cleared.
            SupportingFireUnits = new List<BaseUnit>();
            SupportingFireUnit_bShot = new List<bool>();
            bSupportingFire = false;


            Delta_InitTime = 0f;
            Delta_InitClassComboTime = 0f;
            Delta_ComeDown = 0f;
            Delta_TauntTime = 0f;
            Init_Taunt = false;

            bEndBgmPlay = false;

            DanceDelta = 0f;

            Dancebefore = 0;
            Danceafter = 0;

            Team1IsELEMENTALISTLEFT = false;
            Team2IsELEMENTALISTLEFT = false;

            Delta_WaitForClasCombo = 0f;

            
            // Pushes the zeroed team health to the UI when a UI info object exists, so no old bars
            // are shown.
            if(battleUIInfo!=null)
            {
                battleUIInfo.Team1Health = team1Health;
                battleUIInfo.Team2Health = team2Health;
                battleUI.OnUpdate();
            }

            BATTLESTATE = EBattleState.BS_INIT;

            // The shared factory from GameMain is preferred. Without a GameMain instance, the
            // OBJFACTORY already assigned to this component is initialised instead.
            if (GameMain.instance != null )
            {
                OBJFACTORY = GameMain.instance.OBJFACTORY;
            }
            else
            {
                OBJFACTORY.InitFactoryUnits();
            }

            // Unit Setting
            bStartMatch = false;

            // GameManager 얻기
            GameObject gmObj = GameObject.Find( "GameManager" );
            // When a GameManager object exists, this battle registers itself on it. Otherwise only
            // the camera component is fetched from ClCamera.
            if( gmObj != null )
            {
                gameManager = gmObj.GetComponent<GameMain>();
                
                gameManager.BattleManager = this;                                
            }
            else
            {
                clCamera = ClCamera.Instance().camera.GetComponent<ClCamera>();
            }


            // Both skill managers are cached here so that the CreateInGameSkill methods can
            // usually skip the hierarchy walk.
            if (Left_SkillDescManager == null)
            {
                Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
                Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
                Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");

                Left_SkillDescManager = Utilities.FindComponent<SkillDescManager>(TrUIPanel, "Team1 Skill");
            }
            if (Right_SkillDescManager == null)
            {
                Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
                Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
                Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");

                Right_SkillDescManager = Utilities.FindComponent<SkillDescManager>(TrUIPanel, "Team2 Skill");
            }

            // Spawn locations are gathered last, after the factory and UI references are in place.
            GetSpawnLocations();
        }

        // Runs in every scene, including Main, so SceneManager always points at this battle.
        Singleton<SceneManager>.Instance.m_kBattle = this;
        
    }
    
    /// <summary>
    /// Repeats the reset steps of Awake without the scene check and without the SceneManager
    /// registration.
    /// </summary>
    public void OnAwake()
    {
        bStartMatch = false;
        bEndMatch = false;
        bEndMatchDelay = false;
        bwin = false;
        delta_victoryanimTick = 0f;

        team1UnitIDs.Clear();
        team1WeapIDs.Clear();
        team1WeapRankIDs.Clear();
        team1ArmorIDs.Clear();
        team1ArmorRankIDs.Clear();
        team1MoveIDs.Clear();
        team1MoveRankIDs.Clear();
        team1AccessIDs.Clear();
        team1AccessRankIDs.Clear();
        team1ShieldIDs.Clear();
        team1ShieldRankIDs.Clear();

        team2UnitIDs.Clear();
        team2WeapIDs.Clear();
        team2WeapRankIDs.Clear();
        team2ArmorIDs.Clear();
        team2ArmorRankIDs.Clear();
        team2MoveIDs.Clear();
        team2MoveRankIDs.Clear();
        team2AccessIDs.Clear();
        team2AccessRankIDs.Clear();
        team2ShieldIDs.Clear();
        team2ShieldRankIDs.Clear();

        team1Units.Clear();
        team1UnitsDead.Clear();

        team2Units.Clear();
        team2UnitsDead.Clear();

        team1Health = 0f;
        team2Health = 0f;

        party1Rarity.Clear();
        party2Rarity.Clear();

        myLeagueItems.Clear();
        oppLeagueItems.Clear();

        bTeam1Flee = false;
        bTeam2Flee = false;
        bTeam1OnlyHealers = false;
        bTeam2OnlyHealers = false;

        team1_ready = false;
        team2_ready = false;

        bInitAIs = false;

        InitClassCombo = false;

        ClassComboApply = false;
        CameraStartingApply = false;

        bPause = false;
        bResume = true;

        bEndBgmPlay = false;

        SupportingFireUnits = new List<BaseUnit>();
        SupportingFireUnit_bShot = new List<bool>();
        bSupportingFire = false;


        Delta_InitTime = 0f;
        Delta_InitClassComboTime = 0f;
        Delta_ComeDown = 0f;
        Delta_TauntTime = 0f;
        Init_Taunt = false;

        bEndBgmPlay = false;

        DanceDelta = 0f;

        Dancebefore = 0;
        Danceafter = 0;

        Team1IsELEMENTALISTLEFT = false;
        Team2IsELEMENTALISTLEFT = false;

        Delta_WaitForClasCombo = 0f;

       if (battleUIInfo != null)
       {
           battleUIInfo.Team1Health = team1Health;
           battleUIInfo.Team2Health = team2Health;
           battleUI.OnUpdate();
       }

        BATTLESTATE = EBattleState.BS_INIT;

        if (GameMain.instance != null)
        {
            OBJFACTORY = GameMain.instance.OBJFACTORY;
        }
        else
        {
            OBJFACTORY.InitFactoryUnits();
        }

        // Unit Setting
        bStartMatch = false;

        // GameManager 얻기
        GameObject gmObj = GameObject.Find("GameManager");
        if (gmObj != null)
        {
            gameManager = gmObj.GetComponent<GameMain>();
            
            gameManager.BattleManager = this;
        }
        else
        {
            clCamera = ClCamera.Instance().camera.GetComponent<ClCamera>();
        }


        if (Left_SkillDescManager == null)
        {
            Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
            Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
            Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");

            Left_SkillDescManager = Utilities.FindComponent<SkillDescManager>(TrUIPanel, "Team1 Skill");
        }
        if (Right_SkillDescManager == null)
        {
            Transform TrUICamera = Utilities.Find(battleUI.transform, "Camera");
            Transform TrUIAnchor = Utilities.Find(TrUICamera, "Anchor");
            Transform TrUIPanel = Utilities.Find(TrUIAnchor, "Panel");

            Right_SkillDescManager = Utilities.FindComponent<SkillDescManager>(TrUIPanel, "Team2 Skill");
        }

        GetSpawnLocations();
    }

    public void Start() {
        // As in Awake, the "Main" scene skips this setup. OnStart and OnStartByChallengeMode hold
        // the same steps.
        if ( Application.loadedLevelName != "Main" )
        {
            bEndBgmPlay= false;
            battleUI.CameraEvent.OnStart();
            battleUI.BGMEvent.OnStart();
            battleUI.FastEvent.OnStart();

            ClGlobal.Start();

            // 맵에 대한 세팅을 넣어줌.
            InitMapData();

            // InitBattleMain runs here only when bUseBattleSetup or isEditorMode is set.
            if (bUseBattleSetup || isEditorMode)
            {
                InitBattleMain();
            }
        }
    }

    public void OnStart()
    {
        // The flag makes the network reward handlers subscribe only once. Without it, every
        // OnStart call would add another copy, and each reward result would run its handler
        // several times.
        if(bAssignDelegateOnce == false)
        {
            Singleton<MDNetwork>.Instance.StageReward_Load += StageReward_Result;
            Singleton<MDNetwork>.Instance.PvpReward_Load +=PvpReward_Load;
            Singleton<MDNetwork>.Instance.DungeonReward_Load += DungeonReward_Load;
            bAssignDelegateOnce = true;
        }

        bEndBgmPlay = false;
        battleUI.CameraEvent.OnStart();
        battleUI.BGMEvent.OnStart();
        battleUI.FastEvent.OnStart();

        ClGlobal.Start();

        // 맵에 대한 세팅을 넣어줌.
        InitMapData();

        if (bUseBattleSetup || isEditorMode)
        {
            InitBattleMain();
        }
    }

    /// <summary>
    /// Same startup as OnStart but without subscribing the network reward handlers.
    /// </summary>
    public void OnStartByChallengeMode()
    {
        bEndBgmPlay = false;
        battleUI.CameraEvent.OnStart();
        battleUI.BGMEvent.OnStart();
        battleUI.FastEvent.OnStart();

        ClGlobal.Start();

        // 맵에 대한 세팅을 넣어줌.
        InitMapData();

        if (bUseBattleSetup || isEditorMode)
        {
            InitBattleMain();
        }        
    }

    /// <summary>
    /// Returns the opposing team's live unit list itself, not a copy, so changes made by the caller
    /// affect the battle. Any team type other than TT_TEAM1 or TT_TEAM2 gets null.
    /// </summary>
    public List<BaseUnit> GetEnemyList(ETeamType askingTeam)
    {
        if ( askingTeam == ETeamType.TT_TEAM1 )
        {
            return team2Units;
        }
        else if ( askingTeam == ETeamType.TT_TEAM2 )
        {
            return team1Units;
        }

        return null;
    }

    /// <summary>
    /// Returns the asking team's own live unit list, with the same null result for other team
    /// types.
    /// </summary>
    public List<BaseUnit> GetAllyList(ETeamType askingTeam)
    {
        if ( askingTeam == ETeamType.TT_TEAM1 )
        {
            return team1Units;
        }
        else if ( askingTeam == ETeamType.TT_TEAM2 )
        {
            return team2Units;
        }

        return null;
    }

    /// <summary>
    /// The requested state is parked in NextBATTLESTATE while the battle enters BS_COMEDOWN, with
    /// the Delta_ComeDown countdown starting at ComeDown.
    /// </summary>
    public void Trans_BattleState(EBattleState _BattleState)
    {	
        NextBATTLESTATE = _BattleState;	
        Delta_ComeDown =  ComeDown;
        BATTLESTATE = EBattleState.BS_COMEDOWN;
    }




    public void InitTargetInfo()
    {
    }

    /// <summary>
    /// Searches only team 2 for a unit whose ID is one of the seven act boss or seven dungeon boss
    /// IDs. Returns that unit's GameObject, or null when no boss is present.
    /// </summary>
    public GameObject GetTauntUnitOBj()
    {
        GameObject tmpBossUnit = null;                        

        foreach (BaseUnit unit in team2Units)
        {
            if (unit.unitID == EUnitID.C_Act_Boss_1 ||
                unit.unitID == EUnitID.C_Act_Boss_2 ||
                unit.unitID == EUnitID.C_Act_Boss_3 ||
                unit.unitID == EUnitID.C_Act_Boss_4 ||
                unit.unitID == EUnitID.C_Act_Boss_5 ||
                unit.unitID == EUnitID.C_Act_Boss_6 ||
                unit.unitID == EUnitID.C_Act_Boss_7 ||

                unit.unitID == EUnitID.C_Dungeon_Boss_1 ||
                unit.unitID == EUnitID.C_Dungeon_Boss_2 ||
                unit.unitID == EUnitID.C_Dungeon_Boss_3 ||
                unit.unitID == EUnitID.C_Dungeon_Boss_4 ||
                unit.unitID == EUnitID.C_Dungeon_Boss_5 ||
                unit.unitID == EUnitID.C_Dungeon_Boss_6 ||
                unit.unitID == EUnitID.C_Dungeon_Boss_7
                )
            {
                tmpBossUnit = unit.gameObject;
                // Stops at the first match, so with several bosses the one earliest in team2Units
                // is returned.
                break;
            }                        
        }

        return tmpBossUnit;
    }

}
