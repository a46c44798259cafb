/*
 * Keeps the battle's scene references, team loadouts, timers, grid settings and editor options,
 * and works out which class combos each team's party qualifies for. Apply_ClassCombo clears one
 * team's combo panel and runs eight filters over the party. Each filter builds a new list of the
 * units whose unitID is in its fixed set. When a list meets the size threshold, a ClassComboData
 * holding those units is registered with that team's panel. The method then sets BATTLESTATE to
 * BS_INIT. One unit can count toward several combos because some IDs appear in more than one
 * filter set. The #define must stay above the using directives, as C# requires.
 */
#define UNDEBUG
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;

public partial class BattleMain : MonoBehaviour
{
    /// <summary>
    /// As a const this value is implicitly static and shared by every BattleMain instance; the
    /// shown code never reads it.
    /// </summary>
    public const int preCalcSightRange = 15;
    /// <summary>
    /// [NonSerialized] keeps Unity from serializing this public field, so it is neither shown in
    /// the Inspector nor saved with the scene and starts from its initializer or type default on
    /// load.
    /// </summary>
    [NonSerialized]
    public Transform inGameUiPanelTransform;
    /// <summary>
    /// Private and created empty; nothing shown adds to it.
    /// </summary>
    private List<Vector3> spawnLocations = new List<Vector3>();
    [NonSerialized]
    public Transform inGameUiEtcPanelTransform;
    public SkillDescManager Left_SkillDescManager;
    public SkillDescManager Right_SkillDescManager;
    public AudioClip PVP_Fanfare;
    public bool bUseSlowSpeed;
    private GameMain gameManager;
    public ObjectFactory OBJFACTORY;
    private bool bResume = true;
    public bool bOriginFast = true;
    /// <summary>
    /// Both speed fields start at 1.0, so the previous and current combat speeds match until one of
    /// them is changed.
    /// </summary>
    private float PrevCombatSpeed = 1.0f;
    private float CombatSpeed = 1.0f;
    [NonSerialized]
    public List<BaseUnit> SupportingFireUnits = new List<BaseUnit>();
    [NonSerialized]
    public List<bool> SupportingFireUnit_bShot = new List<bool>();
    public BattleUI battleUI;
    public BattleUIInfo battleUIInfo;
    [NonSerialized]
    public List<int> m_team1WholeIdx = new List<int>();
    public BattleSetup battleSetup;
    public bool bUseBattleSetup;
    public bool bUseSpawnOffset;
    public bool bShowGrid;
    public Camera GuiCamera;
    public Camera GameCamera;
    public ItemDB itemDB;
    public ClCamera clCamera;


    /// <summary>
    /// Each equipment category has an ID list paired by name with an EItemRank list, for team1 here
    /// and team2 below; every list starts empty.
    /// </summary>
    [NonSerialized]
    public List<EUnitID> team1UnitIDs = new List<EUnitID>();
    [NonSerialized]
    public List<EItemID> team1WeapIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team1WeapRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team1ArmorIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team1ArmorRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team1MoveIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team1MoveRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team1AccessIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team1AccessRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team1ShieldIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team1ShieldRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EUnitID> team2UnitIDs = new List<EUnitID>();
    [NonSerialized]
    public List<EItemID> team2WeapIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team2WeapRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team2ArmorIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team2ArmorRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team2MoveIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team2MoveRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team2AccessIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team2AccessRankIDs = new List<EItemRank>();
    [NonSerialized]
    public List<EItemID> team2ShieldIDs = new List<EItemID>();
    [NonSerialized]
    public List<EItemRank> team2ShieldRankIDs = new List<EItemRank>();

    /// <summary>
    /// Living and dead units of each team are held in separate lists, and all four start empty.
    /// </summary>
    [NonSerialized]
    public List<BaseUnit> team1Units = new List<BaseUnit>();
    [NonSerialized]
    public List<BaseUnit> team1UnitsDead = new List<BaseUnit>();
    [NonSerialized]
    public List<BaseUnit> team2Units = new List<BaseUnit>();
    [NonSerialized]
    public List<BaseUnit> team2UnitsDead = new List<BaseUnit>();
    [NonSerialized]
    public List<CharactorUI> party1 = new List<CharactorUI>();
    [NonSerialized]
    public List<CharactorUI> party2 = new List<CharactorUI>();
    [NonSerialized]
    public List<Rarity> party1Rarity = new List<Rarity>();
    [NonSerialized]
    public List<Rarity> party2Rarity = new List<Rarity>();
    [NonSerialized]
    public List<LeagueItem> myLeagueItems = new List<LeagueItem>();
    [NonSerialized]
    public List<LeagueItem> oppLeagueItems = new List<LeagueItem>();

    public bool bUseBuffListIcon;
    public UnityEngine.Shader normalShader;
    public UnityEngine.Shader takedamageShader;
    /// <summary>
    /// Float fields default to 0 in C#, so both team health totals start at zero.
    /// </summary>
    [NonSerialized]
    public float team1Health;
    [NonSerialized]
    public float team2Health;
    [NonSerialized]
    public bool bTeam1Flee;
    [NonSerialized]
    public bool bTeam2Flee;
    [NonSerialized]
    public bool bTeam1OnlyHealers;
    [NonSerialized]
    public bool bTeam2OnlyHealers;
    /// <summary>
    /// The match flags all start false, so a new instance is neither started, ended nor won.
    /// </summary>
    [NonSerialized]
    public bool bStartMatch = false;
    [NonSerialized]
    public bool bEndMatch = false;
    [NonSerialized]
    public bool bEndMatchDelay = false;
    [NonSerialized]
    public bool bwin = false;
    /// <summary>
    /// Starts at 0 beside a 2.0 delay value; the shown code reads neither.
    /// </summary>
    [NonSerialized]
    public float delta_victoryanimTick = 0.0f;
    [NonSerialized]
    public float delay_victoryanimTick = 2.0f;
    /// <summary>
    /// An enum field with no initializer holds its zero-valued member until assigned;
    /// Apply_ClassCombo sets it to BS_INIT.
    /// </summary>
    [NonSerialized]
    public EBattleState BATTLESTATE;
    [NonSerialized]
    public EBattleState NextBATTLESTATE;
    public Renderer Bottom_Render;
    public GameObject GuardianEffect;
    public Transform EffectTeam1Pos;
    public Transform EffectTeam2Pos;
    public Transform EffectCenterPos;
    public Transform GuardianIconEffectTeam1Pos;
    public Transform GuardianIconEffectTeam2Pos;
    public GameObject BGObj;
    public GameObject BG_Default_Obj;
    public GameObject Iso_BGObj;
    public GameObject Iso_BGObj2;
    public GameObject LightObj;
    public GameObject Light_Default_Obj;
    public GameObject iso_view_outside_Obj;
    public GameObject bottom_outside_Obj;
    /// <summary>
    /// Private readiness and setup flags all start false.
    /// </summary>
    private bool team1_ready = false;
    private bool team2_ready = false;
    private bool bInitAIs = false;
    private bool InitClassCombo = false;
    private bool ClassComboApply = false;
    private bool CameraStartingApply = false;
    private bool bPause = false;
    public bool bHalfFast = false;
    public bool bDoubleFast = false;
    public bool bQuarterFast = false;
    private bool bSupportingFire;
    /// <summary>
    /// Delta_InitTime and Delta_InitClassComboTime default to 0, while InitTime is 4.5 and
    /// InitClassComboTime is 2.0.
    /// </summary>
    private float Delta_InitTime;
    private float InitTime = 4.5f;
    private float Delta_InitClassComboTime;
    private float InitClassComboTime = 2.0f;

    [NonSerialized]
    public List<ClTerrainPatch> listTerrainPatch = new List<ClTerrainPatch>();
    
    /// <summary>
    /// ComeDown is 2.0 and TauntTime is 10; their Delta_ partners default to 0.
    /// </summary>
    private float ComeDown = 2.0f;
    private float Delta_ComeDown;
    private float Delta_TauntTime;
    private float TauntTime = 10f;
    private bool Init_Taunt = false;
    private float DanceDelta;
    private int Dancebefore;
    private int Danceafter;
    private GameObject TauntObj;
    public GameObject TauntLightObj;
    bool bEndBgmPlay = false;

    /// <summary>
    /// Starts as black, which is opaque with all colour channels at zero.
    /// </summary>
    public Color PrevambientLight = Color.black;
    /// <summary>
    /// The grid defaults to 120 by 120 tiles with a patch size of 5.
    /// </summary>
    public int tileWidthNum = 120;
    public int tileHeightNum = 120;
    public int patchSize = 5;
    /// <summary>
    /// With the defaults, tileWidth 3.0 divided by smallDividePer 3 gives 1.0, the smallTileSize
    /// default, and halfSmallTileSize is half of that, 0.5.
    /// </summary>
    [NonSerialized]
    public int smallDividePer = 3;
    [NonSerialized]
    public float smallTileSize = 1.0f;
    [NonSerialized]
    public float halfSmallTileSize = 0.5f;
    /// <summary>
    /// No initializer, so both small-tile counts start at 0.
    /// </summary>
    [NonSerialized]
    public int smallTileWidthNum;
    [NonSerialized]
    public int smallTileHeightNum;
    [NonSerialized]
    public float tileWidth = 3.0f;
    [NonSerialized]
    public float tileHeight = 3.0f;

    /// <summary>
    /// Array fields default to null, so both grids must be allocated before they are indexed.
    /// </summary>
    [NonSerialized]
    public TileDistanceInfo[,] tileDistanceInfo;
    [NonSerialized]
    public SmallTileInfo[,] smallTileInfo;

    public LineRenderer linesOne;
    public LineRenderer linesTwo;
    /// <summary>
    /// Private array with no initializer, so it stays null until assigned.
    /// </summary>
    private Component[] lines;

    /// <summary>
    /// Created empty and keyed by int; reading a missing key with the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    [NonSerialized]
    public Dictionary<int, ClTerrainPatch> dicTerrainPatch = new Dictionary<int, ClTerrainPatch>();
    [NonSerialized]
    public List<MobileUnit> listSearchRequestUnits = new List<MobileUnit>();

    private float Delta_WaitForClasCombo;

    [NonSerialized]
    public GuardianManager currentWaitGuardian;
    [NonSerialized]
    public BaseUnit currentControlUnit;

// BATTLE EDITOR
    public bool isEditorMode = false;
    [NonSerialized]
    public EDITOR_MODE editorTBMode = EDITOR_MODE.NONE;
    /// <summary>
    /// Plain int that starts at 1.
    /// </summary>
    int editorTBCamState = 1;
    public Material editorBlockMaterial;
    public Material editorLineMaterial;

    [NonSerialized]
    public UNIT_TYPE editorTBUnitType = UNIT_TYPE.PLAYER;

    /// <summary>
    /// The editor starts at ANIMSPEED_100 with the "run" clip named as the current play string.
    /// </summary>
    private ANIMATION_SPEED editorAnimPlaySpeed = ANIMATION_SPEED.ANIMSPEED_100;
    private String editorCurrentPlayString = "run";
    private EUnitID editorTBUnitIndex;

    [NonSerialized]
    public BaseUnit editorEnemy = null;
    [NonSerialized]
    public bool editorEditBlock = false;

    private EUnitID editorTBEnemyIndex;
    private ANIMPLAY_MODE editorAnimPlayMode = ANIMPLAY_MODE.STOP;
    private float editorAnimPlaySlider;
    /// <summary>
    /// Starts at 0.2; the shown code does not read it.
    /// </summary>
    private float editorEnemyDistance = 0.2f;
    private bool isSpawnEnemyMode = false;

    /// <summary>
    /// Starts empty, so reading it by an ANIMATION_SPEED key before entries are added throws
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<BattleMain.ANIMATION_SPEED, float> animSpeedDB = new Dictionary<BattleMain.ANIMATION_SPEED, float>();
    private bool editorLineAdded = false;
    private bool editorSmallLineDraw = false;
    private bool editorBlockViewAdded = false;
    private bool editorObjectHide = false;
    private bool editorStructureHide = false;

    private Transform myTransform;

    public float animBlendTime;

    public bool Team1IsELEMENTALISTLEFT = false;
    public bool Team2IsELEMENTALISTLEFT = false;
    private bool bAssignDelegateOnce = false;

    /// <summary>
    /// The timer and its maximum both start at 90.
    /// </summary>
    private float m_battleTimer = 90f;
    private float m_battleTimerMax = 90f;

    /// <summary>
    /// Combos are registered only for TT_TEAM1 or TT_TEAM2; any other team type skips every reset
    /// and Set_Combo call but still sets BATTLESTATE. The filters run in a fixed order:
    /// SwordFormation, SupportingFire, CavalryCharge, Pentagram, DoublePost, Testudo, Phalanx,
    /// VorpalBlade. Set_Combo is called in that same order.
    /// </summary>
    public void Apply_ClassCombo(ETeamType _teamtype, List<BaseUnit> _party)
    {
        List<BaseUnit> _available = new List<BaseUnit>();

        // The panel is reset before any Set_Combo call, so combos from an earlier call for this
        // team are cleared and not kept.
        if (_teamtype == ETeamType.TT_TEAM1)
        {
            battleUI.team1ClassComboDescMan.ReSet();
        }
        else if (_teamtype == ETeamType.TT_TEAM2)
        {
            battleUI.team2ClassComboDescMan.ReSet();
        }

        _available.Clear();
        _available = Check_Swordformation(_party);
        // Three qualifying units are needed. For example, a party of two C_SWORDSMAN and one
        // P_BERSERKER gives a list of three, so SwordFormation is registered with all three; two
        // such units register nothing.
        if (_available.Count >= 3)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.SwordFormation, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.SwordFormation, ETeamType.TT_TEAM2, _available));
            }
        }
        //SupportingFire
        _available = Check_SupportingFire(_party);
        // A party with two C_ARCHER and one C_HASTATI reaches three here, and that C_HASTATI also
        // counts toward SwordFormation and Testudo.
        if (_available.Count >= 3)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.SupportingFire, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.SupportingFire, ETeamType.TT_TEAM2, _available));
            }
        }
        //Cavaly
        _available = Check_CavalyCharge(_party);
        // Uses the same three-unit threshold as the other filters except DoublePost.
        if (_available.Count >= 3)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.CavalryCharge, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.CavalryCharge, ETeamType.TT_TEAM2, _available));
            }
        }
        // Also three units; the filter set counts the C_Act_Boss IDs along with the mage lines.
        _available = Check_Pentagram(_party);
        if (_available.Count >= 3)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.Pentagram, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.Pentagram, ETeamType.TT_TEAM2, _available));
            }
        }
        _available = Check_DoublePost(_party);
        // DoublePost needs only two units, the only threshold that differs. For example, one
        // C_GOLIATH and one P_ATLAS are enough.
        if (_available.Count >= 2)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.DoublePost, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.DoublePost, ETeamType.TT_TEAM2, _available));
            }
        }
        // C_HASTATI, P_HASTATI, C_SPARTAN and P_SPARTAN are in this set as well as in others, so a
        // mixed party can meet both Testudo and Phalanx with the same units.
        _available = Check_Testudo(_party);
        if (_available.Count >= 3)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.Testudo, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.Testudo, ETeamType.TT_TEAM2, _available));
            }
        }
        // Its filter set is the smallest here, so three qualifying units need spearmen,
        // executioners or spartans.
        _available = Check_Phalanx(_party);
        if (_available.Count >= 3)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.Phalanx, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.Phalanx, ETeamType.TT_TEAM2, _available));
            }
        }
        // C_PIRATESWORDSMAN and P_PIRATESWORDSMAN also count for SwordFormation, so the same units
        // can support both combos.
        _available = Check_VorpalBlade(_party);
        if (_available.Count >= 3)
        {
            if (_teamtype == ETeamType.TT_TEAM1)
            {
                battleUI.team1ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.VorpalBlade, ETeamType.TT_TEAM1, _available));
            }
            else if (_teamtype == ETeamType.TT_TEAM2)
            {
                battleUI.team2ClassComboDescMan.Set_Combo(new ClassComboData(ClassComboID.VorpalBlade, ETeamType.TT_TEAM2, _available));
            }
        }

        // Set after every filter has run, whether or not any combo was registered.
        BATTLESTATE = EBattleState.BS_INIT;
    }

    /// <summary>
    /// Keeps party order and adds one entry per match, so a unit listed twice in _party appears
    /// twice. An empty party gives an empty list. A null element throws NullReferenceException when
    /// its unitID is read. Beyond the classes named in the comment below, the set also matches
    /// C_WARRIOR and the Bandit and Rebel variants.
    /// </summary>
    private List<BaseUnit> Check_Swordformation(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();

        foreach (BaseUnit b in _party)
        {
            //SwordFormation - Swordsman, Destroyer, Demolisher, Bersrker, SwordMaster, SwordDancer, Hastati, PirateSwordsmen
            if (b.unitID == EUnitID.M_SWORDSMAN || b.unitID == EUnitID.C_SWORDSMAN
                || b.unitID == EUnitID.C_DESTROYER || b.unitID == EUnitID.C_DEMOLISHER || b.unitID == EUnitID.P_DEMOLISHER
                || b.unitID == EUnitID.C_BERSERKER || b.unitID == EUnitID.P_BERSERKER || b.unitID == EUnitID.C_WARRIOR
                || b.unitID == EUnitID.C_SWORDMASTER || b.unitID == EUnitID.P_SWORDMASTER || b.unitID == EUnitID.C_SWORDDANCER
                || b.unitID == EUnitID.P_SWORDDANCER || b.unitID == EUnitID.C_HASTATI || b.unitID == EUnitID.P_HASTATI
                || b.unitID == EUnitID.C_PIRATESWORDSMAN || b.unitID == EUnitID.P_PIRATESWORDSMAN
                || b.unitID == EUnitID.C_Bandit_SWORDSMAN
                || b.unitID == EUnitID.C_Rebel_SWORDSMAN || b.unitID == EUnitID.C_Rebel_DESTROYER || b.unitID == EUnitID.C_Rebel_DEMOLISHER
                || b.unitID == EUnitID.C_Rebel_BERSERKER || b.unitID == EUnitID.C_Rebel_WARRIOR || b.unitID == EUnitID.C_Rebel_SWORDMASTER
                || b.unitID == EUnitID.C_Rebel_SWORDDANCER || b.unitID == EUnitID.C_Rebel_HASTATI || b.unitID == EUnitID.C_Rebel_PIRATESWORDSMAN)
            {
                // Units are added by reference, so the ClassComboData built from this list refers
                // to the same BaseUnit objects as the party.
                _military.Add(b);
            }
        }
        // A new list is returned on each call, so callers may keep or change it without affecting
        // the party.
        return _military;
    }

    /// <summary>
    /// Same pattern as Check_Swordformation. The set mixes ranged IDs with C_HASTATI, P_HASTATI and
    /// C_Rebel_HASTATI.
    /// </summary>
    private List<BaseUnit> Check_SupportingFire(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();
        foreach (BaseUnit b in _party)
        {
            if (b.unitID == EUnitID.M_ARCHER || b.unitID == EUnitID.C_ARCHER || b.unitID == EUnitID.C_DRILLSHOOTER
                || b.unitID == EUnitID.C_AUGERSHOOTER || b.unitID == EUnitID.P_AUGERSHOOTER || b.unitID == EUnitID.C_INTERCEPTOR
                || b.unitID == EUnitID.P_INTERCEPTOR || b.unitID == EUnitID.C_ARCSHOOTER
                || b.unitID == EUnitID.C_HAWKEYE || b.unitID == EUnitID.P_HAWKEYE || b.unitID == EUnitID.C_STINGER
                || b.unitID == EUnitID.P_STINGER || b.unitID == EUnitID.C_JAVELINTHROWER
                || b.unitID == EUnitID.C_SWEEPER || b.unitID == EUnitID.P_SWEEPER || b.unitID == EUnitID.C_HASTATI
                || b.unitID == EUnitID.P_HASTATI
                || b.unitID == EUnitID.C_Rebel_ARCHER
                || b.unitID == EUnitID.C_Rebel_DRILLSHOOTER || b.unitID == EUnitID.C_Rebel_AUGERSHOOTER || b.unitID == EUnitID.C_Rebel_INTERCEPTOR
                || b.unitID == EUnitID.C_Rebel_ARCSHOOTER || b.unitID == EUnitID.C_Rebel_HAWKEYE || b.unitID == EUnitID.C_Rebel_STINGER
                || b.unitID == EUnitID.C_Rebel_JAVELINTHROWER || b.unitID == EUnitID.C_Rebel_SWEEPER || b.unitID == EUnitID.C_Rebel_HASTATI)
            {
                _military.Add(b);
            }
        }
        return _military;
    }

    /// <summary>
    /// Same pattern. The Rebel lancer is matched under the enum name C_Rebel_LANCEER, exactly as
    /// written.
    /// </summary>
    private List<BaseUnit> Check_CavalyCharge(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();
        foreach (BaseUnit b in _party)
        {
            if (b.unitID == EUnitID.M_KNIGHT || b.unitID == EUnitID.C_KNIGHT
                || b.unitID == EUnitID.C_LANCER || b.unitID == EUnitID.C_STRIKER || b.unitID == EUnitID.P_STRIKER
                || b.unitID == EUnitID.C_STEELKNIGHT || b.unitID == EUnitID.P_STEELKNIGHT
                || b.unitID == EUnitID.C_ASSAULTKNIGHT || b.unitID == EUnitID.C_DRAGONKNIGHT || b.unitID == EUnitID.P_DRAGONKNIGHT
                || b.unitID == EUnitID.C_BASHER || b.unitID == EUnitID.P_BASHER
                || b.unitID == EUnitID.C_Rebel_KNIGHT
                || b.unitID == EUnitID.C_Rebel_LANCEER || b.unitID == EUnitID.C_Rebel_STRIKER || b.unitID == EUnitID.C_Rebel_STEELKNIGHT
                || b.unitID == EUnitID.C_Rebel_ASSAULTKNIGHT
                || b.unitID == EUnitID.C_Rebel_DRAGONKNIGHT || b.unitID == EUnitID.C_Rebel_BASHER)
            {
                _military.Add(b);
            }
        }
        return _military;
    }

    /// <summary>
    /// Same pattern. It also matches seven C_Act_Boss IDs.
    /// </summary>
    private List<BaseUnit> Check_Pentagram(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();
        foreach (BaseUnit b in _party)
        {
            if (b.unitID == EUnitID.M_MAGE || b.unitID == EUnitID.C_MAGE
                || b.unitID == EUnitID.C_FIREMAGE || b.unitID == EUnitID.C_FIREMASTER || b.unitID == EUnitID.P_FIREMASTER
                || b.unitID == EUnitID.C_DOOMCASTER || b.unitID == EUnitID.P_DOOMCASTER || b.unitID == EUnitID.C_BLACKMAGE
                || b.unitID == EUnitID.C_DEATHBRINGER || b.unitID == EUnitID.P_DEATHBRINGER
                || b.unitID == EUnitID.C_SILENCER || b.unitID == EUnitID.P_SILENCER
                || b.unitID == EUnitID.C_Act_Boss_1 || b.unitID == EUnitID.C_Act_Boss_2 || b.unitID == EUnitID.C_Act_Boss_3
                || b.unitID == EUnitID.C_Act_Boss_4 || b.unitID == EUnitID.C_Act_Boss_5 || b.unitID == EUnitID.C_Act_Boss_6
                || b.unitID == EUnitID.C_Act_Boss_7
                || b.unitID == EUnitID.C_Rebel_MAGE
                || b.unitID == EUnitID.C_Rebel_FIREMAGE || b.unitID == EUnitID.C_Rebel_FIREMASTER || b.unitID == EUnitID.C_Rebel_DOOMCASTER
                || b.unitID == EUnitID.C_Rebel_BLACKMAGE || b.unitID == EUnitID.C_Rebel_DEATHBRINGER || b.unitID == EUnitID.C_Rebel_SILENCER)
            {
                _military.Add(b);
            }
        }
        return _military;
    }

    /// <summary>
    /// Same pattern, including C_Dungeon_Boss_3. Its result is checked against a threshold of two,
    /// not three.
    /// </summary>
    private List<BaseUnit> Check_DoublePost(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();
        foreach (BaseUnit b in _party)
        {
            if (b.unitID == EUnitID.M_GOLIATH || b.unitID == EUnitID.C_GOLIATH
                || b.unitID == EUnitID.C_CYCLOPS
                || b.unitID == EUnitID.C_GIGANTES || b.unitID == EUnitID.P_GIGANTES || b.unitID == EUnitID.C_COLOSSUS
                || b.unitID == EUnitID.P_COLOSSUS || b.unitID == EUnitID.C_TITIAN || b.unitID == EUnitID.C_ATLAS
                || b.unitID == EUnitID.P_ATLAS || b.unitID == EUnitID.C_STOMPER || b.unitID == EUnitID.P_STOMPER
                || b.unitID == EUnitID.C_Dungeon_Boss_3
                || b.unitID == EUnitID.C_Rebel_GOLIATH
                || b.unitID == EUnitID.C_Rebel_CYCLOPS || b.unitID == EUnitID.C_Rebel_GIGANTES || b.unitID == EUnitID.C_Rebel_COLOSSUS
                || b.unitID == EUnitID.C_Rebel_TITIAN || b.unitID == EUnitID.C_Rebel_ATLAS || b.unitID == EUnitID.C_Rebel_STOMPER)
            {
                _military.Add(b);
            }
        }
        return _military;
    }

    /// <summary>
    /// Same pattern, including C_Dungeon_Boss_5. Its hastati and spartan entries overlap the
    /// SwordFormation, SupportingFire and Phalanx sets.
    /// </summary>
    private List<BaseUnit> Check_Testudo(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();
        foreach (BaseUnit b in _party)
        {
            if (b.unitID == EUnitID.M_DEFENDER || b.unitID == EUnitID.C_DEFENDER || b.unitID == EUnitID.C_PROTECTOR
                || b.unitID == EUnitID.C_DREADNAUGHT || b.unitID == EUnitID.P_DREADNAUGHT || b.unitID == EUnitID.C_GUARDIAN
                || b.unitID == EUnitID.P_GUARDIAN || b.unitID == EUnitID.C_PALADIN || b.unitID == EUnitID.C_SMASHER
                || b.unitID == EUnitID.P_SMASHER || b.unitID == EUnitID.C_SUPPRESSOR || b.unitID == EUnitID.P_SUPPRESSOR
                || b.unitID == EUnitID.C_HASTATI || b.unitID == EUnitID.P_HASTATI || b.unitID == EUnitID.C_SPARTAN
                || b.unitID == EUnitID.P_SPARTAN || b.unitID == EUnitID.C_Dungeon_Boss_5
                || b.unitID == EUnitID.C_Rebel_DEFENDER || b.unitID == EUnitID.C_Rebel_PROTECTOR || b.unitID == EUnitID.C_Rebel_DREADNOUGHT
                || b.unitID == EUnitID.C_Rebel_GUARDIAN || b.unitID == EUnitID.C_Rebel_PALADIN || b.unitID == EUnitID.C_Rebel_SMASHER
                || b.unitID == EUnitID.C_Rebel_SUPPRESSOR || b.unitID == EUnitID.C_Rebel_HASTATI || b.unitID == EUnitID.C_Rebel_SPARTAN)
            {
                _military.Add(b);
            }
        }
        return _military;
    }

    /// <summary>
    /// Same pattern. The spartan entries overlap Testudo.
    /// </summary>
    private List<BaseUnit> Check_Phalanx(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();
        foreach (BaseUnit b in _party)
        {
            if (b.unitID == EUnitID.M_SPEARMAN || b.unitID == EUnitID.C_SPEARMAN
                || b.unitID == EUnitID.C_LONGSPEARMAN || b.unitID == EUnitID.C_EXECUTIONER || b.unitID == EUnitID.P_EXECUTIONER
                || b.unitID == EUnitID.C_SPARTAN || b.unitID == EUnitID.P_SPARTAN ||
                b.unitID == EUnitID.C_Rebel_SPEARMAN
                || b.unitID == EUnitID.C_Rebel_LONGSPEARMAN || b.unitID == EUnitID.C_Rebel_EXECUTIONER
                || b.unitID == EUnitID.C_Rebel_SPARTAN)
            {
                _military.Add(b);
            }
        }
        return _military;
    }

    /// <summary>
    /// Same pattern, including C_Dungeon_Boss_4. The pirate swordsman entries overlap
    /// SwordFormation.
    /// </summary>
    private List<BaseUnit> Check_VorpalBlade(List<BaseUnit> _party)
    {
        List<BaseUnit> _military = new List<BaseUnit>();
        foreach (BaseUnit b in _party)
        {
            if (b.unitID == EUnitID.M_ROGUE || b.unitID == EUnitID.C_ROGUE
                || b.unitID == EUnitID.C_PIRATE || b.unitID == EUnitID.C_PIRATECAPTAIN || b.unitID == EUnitID.P_PIRATECAPTAIN
                || b.unitID == EUnitID.C_PIRATESWORDSMAN || b.unitID == EUnitID.P_PIRATESWORDSMAN
                || b.unitID == EUnitID.C_SHADOW || b.unitID == EUnitID.C_NINJA || b.unitID == EUnitID.P_NINJA
                || b.unitID == EUnitID.C_ASSASSIN || b.unitID == EUnitID.P_ASSASSIN
                || b.unitID == EUnitID.C_Dungeon_Boss_4
                || b.unitID == EUnitID.C_Rebel_ROGUE
                || b.unitID == EUnitID.C_Rebel_PIRATE || b.unitID == EUnitID.C_Rebel_PIRATECAPTAIN || b.unitID == EUnitID.C_Rebel_PIRATESWORDSMAN
                || b.unitID == EUnitID.C_Rebel_SHADOW
                || b.unitID == EUnitID.C_Rebel_NINJA || b.unitID == EUnitID.C_Rebel_ASSASSIN)
            {
                _military.Add(b);
            }
        }
        // A unit whose ID is in none of the eight sets never appears in any returned list and adds
        // to no combo.
        return _military;
    }
}
