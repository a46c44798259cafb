/*
 * Switches one scene between a home (main) view, a battle view and three loading views by turning
 * cameras, loading panels, lights and colliders on or off instead of loading new scenes.
 * SceneChange is the single entry point: it records the previous and current SceneID and hands off
 * to one private transition method per target. The loading transitions fill GameMain's shared
 * party lists from PlayerData and prepare battlemain, and SetBattle then builds the battle once,
 * guarded by GameMain flags. The order matters: SetBattle freezes unit animation and audio, and
 * StartBattle, run on the later switch to BattleScene, turns animation back on and picks the
 * background music.
 */
using UnityEngine;

public class SceneChangeManager : MonoBehaviour
{
	/// <summary>
	/// Backing field for the static accessor; the first SceneChangeManager to run Awake claims it.
	/// </summary>
	private static SceneChangeManager Instance = null;
	public  static SceneChangeManager instance {
		get { return Instance;  }		
	}
	
	/// <summary>
	/// Both IDs start as TitleScene, but Awake immediately switches to MainScene, so after Awake
	/// PrevSceneID is TitleScene and CurrentSceneID is MainScene.
	/// </summary>
	public SceneID 	CurrentSceneID 	= SceneID.TitleScene;
	public SceneID 	PrevSceneID 	= SceneID.TitleScene;

	// 3D Scene
	public GameObject 		Main_MainCamera;
	public GameObject		Main_UICamera;
	public Main				main;
	public StageManager		stageManager;
	public DungeonManager 	dungeonManager;
	public MainTable		mainTable;
	public UnitComaUIManager unitComaUIManager;
	public GameObject		Light_Default_Obj;
	
	public GameObject		Battle_ClCamera;
	public GameObject		Battle_UICamera;
	public BattleMain		battlemain;
	public BattleUI			battleUI;

	public GameObject		LoadingBattleEnd_ParantObj;
	public LoadingManforBattleEnd loadingManforBattleEnd;
		
	public GameObject		LoadingforLocalBattle_ParantObj;
	public LoadingManforLocalBattle	loadingManforLocalBattle;
	
	public GameObject		LoadingforPvPBattle_ParantObj;
	public LoadingManforBattle	loadingManforBattle;

	/// <summary>
	/// Stays false until the first switch to the main view, so main.Start is skipped on that first
	/// switch and called on every later one.
	/// </summary>
	private bool			main_Startcalled = false;

	void Awake()
	{
		// The first instance becomes the shared one. Any later instance destroys its GameObject.
		if( Instance == null )
		{
			Instance = this;		
		}
		else if( Instance != null ) {
			Destroy(gameObject);
		}
		
		// Looks the StageManager up by GameObject name only when none was assigned on the
		// component. Start repeats the same lookup.
		if( stageManager == null ) {
			stageManager = GameObject.Find("StageManager").GetComponent<StageManager>();	
		}
		
		// The main view is set up from Awake, so the main cameras are active and the battle and
		// loading objects are hidden before the first frame.
		SceneChange( SceneID.MainScene );
	}
	
	public void Start()
	{
		if( stageManager == null ) {
			stageManager = GameObject.Find("StageManager").GetComponent<StageManager>();	
		}
	}

	public void SceneChange(SceneID _sceneID)
	{
		// PrevSceneID is overwritten before the switch. For an ID without a case, such as
		// TitleScene, CurrentSceneID stays as it was, so both fields then hold the same value.
		PrevSceneID = CurrentSceneID;

		switch(_sceneID)
		{
		case SceneID.MainScene:
			CurrentSceneID = _sceneID;
			Main_SceneChange();

			break;
		case SceneID.BattleScene:
			CurrentSceneID = _sceneID;
			Battle_SceneChange();

			break;
		case SceneID.LoadingBattleEnd:
			CurrentSceneID = _sceneID;
			LoadingBattleEnd_SceneChange();

			break;
		case SceneID.LoadingforLocalBattle:
			CurrentSceneID = _sceneID;
			LoadingforLocalBattle_SceneChange();

			break;
		case SceneID.LoadingforPvPBattle:
			CurrentSceneID = _sceneID;
			LoadingforPvPBattle_SceneChange();

			break;
			
		case SceneID.ChallengeModeBattle :
			CurrentSceneID = _sceneID;
			LoadingforLocalChallengeModeBattle_SceneChange();	
			
			break;
		}
	}
	
	/// <summary>
	/// True only while the battle camera object is active, which only Battle_SceneChange turns on.
	/// The main view and every loading view turn it off.
	/// </summary>
	public bool GET_BattleSceneMode
	{
		get{ return Battle_ClCamera.activeSelf; }
	}
	
	void Main_SceneChange()
	{
		// Resets ambient light to opaque black each time the main view is entered.
		Color	ambient = new Color(0.0f, 0.0f, 0.0f, 1.0f);		
		RenderSettings.ambientLight = ambient;
		
		if( SoundManager.instance != null ) {
			// bgmCnt picks the music behaviour: 0 plays the named main clip, 2 stops the BGM, and
			// any other value leaves whatever is playing.
			if( PlayerData.instance.bgmCnt == 0 ) SoundManager.instance.PlayBGMAudioProcess( SoundManager.instance.GetBGAudioClip("wild grass filed"), true, false);
			else if( PlayerData.instance.bgmCnt == 2 ) SoundManager.instance.StopBGMAudio();
		}

		Main_MainCamera.active 	 = true;
		Main_UICamera.active 	 = true;

		Battle_ClCamera.active 	 = false;
		Battle_UICamera.active 	 = false;
		
		// Light_Default_Obj is optional here and in every transition, so it is null-checked before
		// each use.
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(false);
		 
		// Clears the battle state so battlemain is not left in a running state while the main view
		// is shown.
		battlemain.BATTLESTATE = EBattleState.BS_NOTSET;
		
		LoadingBattleEnd_ParantObj.SetActiveRecursively(false);
		LoadingforLocalBattle_ParantObj.SetActiveRecursively(false);
		LoadingforPvPBattle_ParantObj.SetActiveRecursively(false);
		
		// OnAwake runs on every return to the main view, and Start is added only from the second
		// return onward (see main_Startcalled).
		main.OnAwake();
		
		if( !main_Startcalled ) {
			main_Startcalled = true;
		}
		else {
			main.Start();			
		}
		
		// Turns the home-screen colliders back on so their objects can be clicked again. The
		// battle and loading transitions turn these same four off.
		stageManager.OnBoxCollider();
		
		//동굴관련
		dungeonManager.OnBoxCollider();
		//maintable
		mainTable.OnBoxCollider();
		//Character list
		unitComaUIManager.OnBoxCollider();
	}
	
	/// <summary>
	/// Runs after one of the loading views has prepared the battle. Unlike the loading views, it
	/// does not reset BATTLESTATE or touch the lights, so the state left by SetBattle carries into
	/// the fight.
	/// </summary>
	void Battle_SceneChange()
	{
		Main_MainCamera.active = false;
		Main_UICamera.active 	 = false;
		
		Battle_ClCamera.active   = true;
		Battle_UICamera.active   = true;
		
		LoadingBattleEnd_ParantObj.SetActiveRecursively(false);
		LoadingforLocalBattle_ParantObj.SetActiveRecursively(false);
		LoadingforPvPBattle_ParantObj.SetActiveRecursively(false);
		
		main.OnDestroy();
		// StartBattle turns unit animation back on after SetBattle froze it, and it chooses the
		// battle BGM.
		StartBattle();
		
		stageManager.OffBoxCollider();
		//동굴관련
		dungeonManager.OffBoxCollider();
		//maintable
		mainTable.OffBoxCollider();
		//Character list
		unitComaUIManager.OffBoxCollider();
	}
	
	/// <summary>
	/// Shown after a battle ends. The loading manager is run first, and the battle cleanup below
	/// happens only once per loading cycle, or again whenever bNetworkPlayerData is set.
	/// </summary>
	void LoadingBattleEnd_SceneChange()
	{
		Main_MainCamera.active = false;		
		Main_UICamera.active 	 = false;
		
		Battle_ClCamera.active   = false;
		Battle_UICamera.active   = false;
		
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(false);
		
		battlemain.BATTLESTATE = EBattleState.BS_NOTSET;

		LoadingforLocalBattle_ParantObj.SetActiveRecursively(false);
		LoadingforPvPBattle_ParantObj.SetActiveRecursively(false);
		LoadingBattleEnd_ParantObj.SetActiveRecursively(true);
		
		 loadingManforBattleEnd.OnAwake();
		 loadingManforBattleEnd.OnStart();

		if( !GameMain.instance.bLoadingInitCalled || GameMain.instance.bNetworkPlayerData) {
			// Destroys the battle's own light only when it is a different object from the default
			// light, so a battle that reused the default light never loses it.
			if( Light_Default_Obj != null && battlemain.LightObj != null && Light_Default_Obj.gameObject != battlemain.LightObj.gameObject )  {
				Destroy( battlemain.LightObj.gameObject );
			}												
			
			GameMain.instance.OBJFACTORY.ClearObjectFactory();
					
			// Clearing these three flags makes the next loading transition and SetBattle rebuild
			// the battle from scratch. bLoadingInitCalled is then set so the block does not run
			// twice.
			GameMain.instance.bBattleInitCalled 	= false;
			GameMain.instance.bInitCalled 			= false;
			GameMain.instance.bPvPStartCalled 		= false;
			
			GameMain.instance.bLoadingInitCalled  = true;
		}
		
		main.OnDestroy();

		stageManager.OffBoxCollider();
		//동굴관련
		dungeonManager.OffBoxCollider();
		//maintable
		mainTable.OffBoxCollider();
		//Character list
		unitComaUIManager.OffBoxCollider();
		
	}
	
	/// <summary>
	/// Prepares a local (non-PvP) battle behind the loading panel. The guarded block fills the
	/// parties and hands them to the loading manager, and battlemain is then reinitialised and
	/// SetBattle builds the field.
	/// </summary>
	void LoadingforLocalBattle_SceneChange()
	{
		Main_MainCamera.active 	 = false;
		Main_UICamera.active 	 = false;
		
		Battle_ClCamera.active 	 = false;
		Battle_UICamera.active 	 = false;
		
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(false);
				
		battlemain.BATTLESTATE = EBattleState.BS_NOTSET;
		
		LoadingBattleEnd_ParantObj.SetActiveRecursively(false);
		LoadingforPvPBattle_ParantObj.SetActiveRecursively(false);
		LoadingforLocalBattle_ParantObj.SetActiveRecursively(true);
		
		loadingManforLocalBattle.OnAwake();
		loadingManforLocalBattle.OnInit();
		loadingManforLocalBattle.OnStart();
		
		// bLoadingInitCalled is set at once so that a repeated call does not refill the parties
		// while loading is still in progress.
		if( !GameMain.instance.bLoadingInitCalled ) {
			GameMain.instance.bBattleInitCalled 	= false;
			GameMain.instance.bInitCalled 			= false;
			GameMain.instance.bPvPStartCalled 		= false;
			
			GameMain.instance.bLoadingInitCalled  = true;
			
			if( Light_Default_Obj != null && battlemain.LightObj != null && Light_Default_Obj.gameObject != battlemain.LightObj.gameObject ) {
				Destroy( battlemain.LightObj.gameObject );
			}
								
			GameMain.instance.party1.Clear();
			// party1 is cleared and refilled from the player's party, so entries from an earlier
			// battle never carry over.
			PlayerData.instance.GetPlayerParty( ref GameMain.instance.party1 );
			
			// Only one summon is added at most. Each dragon ID builds a fixed-stat unit with id
			// -1, and for example Dragon_2 gets VITAL 22, ATK 25 and DEF 28. Friend adds the
			// friend's leader character instead, and any other ID adds nothing.
			if( PlayerData.instance._currentSummonID == SummonID.Dragon_1 ) {
				CharactorUI SummonDragon = new CharactorUI(-1, EUnitID.C_Summon_Xuelong, Rarity.Common, 10, 0.0f, true);				
				SummonDragon.VITAL	= 15.0f;
				SummonDragon.ATK	= 16.0f;
				SummonDragon.DEF	= 19.0f;				
				GameMain.instance.party1.Add( SummonDragon );
			}
			else if( PlayerData.instance._currentSummonID == SummonID.Dragon_2 ) {
				CharactorUI SummonDragon = new CharactorUI(-1, EUnitID.C_Summon_Druk, Rarity.Common, 20, 0.0f, true);
				SummonDragon.VITAL	= 22.0f;
				SummonDragon.ATK	= 25.0f;
				SummonDragon.DEF	= 28.0f;	
				GameMain.instance.party1.Add( SummonDragon );
			}
			else if( PlayerData.instance._currentSummonID == SummonID.Dragon_3 ) {
				CharactorUI SummonDragon = new CharactorUI(-1, EUnitID.C_Summon_Ignis, Rarity.Common, 30, 0.0f, true);
				SummonDragon.VITAL	= 28.0f;
				SummonDragon.ATK		= 31.0f;
				SummonDragon.DEF		= 32.0f;
				GameMain.instance.party1.Add( SummonDragon );
			}
			else if( PlayerData.instance._currentSummonID == SummonID.Friend ) {
				GameMain.instance.party1.Add( PlayerData.instance._currentSummonFriend.LeaderChar );
			}
			
			GameMain.instance.party2.Clear();
			// In defend mode the enemies come from GameMain's invasion list. Otherwise PlayerData
			// supplies the enemy party.
			if( PlayerData.instance.bDefend ) {
				foreach( CharactorUI _CharUI in GameMain.instance.InvasionEnemyCharactorList ) {
					GameMain.instance.party2.Add( _CharUI );
				}
			}
			else {
				PlayerData.instance.GetEnemyParty( ref GameMain.instance.party2 );
			}
			
			loadingManforLocalBattle.Set( GameMain.instance.party1, GameMain.instance.party2, null );
			
			if( PlayerData.instance.bDefend ) {
				// Defend battles take the guardian and level stored for the current enemy. Other
				// local battles use misswhite at level 0.
				GameMain.instance.oppPartyGuardianID 	= PlayerData.instance._currentEnemyGuardianID;
				GameMain.instance.oppPartyGuardian_Lev 	= PlayerData.instance._currentEnemyGuardianLev;
			}
			else {
				GameMain.instance.oppPartyGuardianID 	= GuardianID.misswhite;
				GameMain.instance.oppPartyGuardian_Lev 	= 0;
			}
			
			// When the loading manager reports bInit, the flag is cleared again so the loading
			// screen's own completion step can finish the setup.
			if( loadingManforLocalBattle.bInit ) {
				GameMain.instance.bLoadingInitCalled  = false;		//Loading 있으므로 로딩완료후 false로 바뀜.
			}
		}
					
		main.OnDestroy();
		// The default light is hidden at the start of this method and shown again here, once the
		// battle objects are about to be set up.
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(true);
		battlemain.ClearPathSearch();
		battlemain.OnAwake();
		battlemain.OnStart();
		battleUI.OnInit();
		
		SetBattle();
		
		stageManager.OffBoxCollider();
		//동굴관련
		dungeonManager.OffBoxCollider();
		//maintable
		mainTable.OffBoxCollider();
		//Character list
		unitComaUIManager.OffBoxCollider();
	}
	
	/// <summary>
	/// Prepares a league (PvP) battle. The parties and flags are refreshed only when no loading is
	/// in progress and bLeague is set, and only party1 is rebuilt here because party2PVP is used as
	/// it stands.
	/// </summary>
	void LoadingforPvPBattle_SceneChange()
	{		
		Main_MainCamera.active = false;		
		Main_UICamera.active 	 = false;
		
		Battle_ClCamera.active   = false;
		Battle_UICamera.active   = false;
		
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(false);

		battlemain.BATTLESTATE = EBattleState.BS_NOTSET;
		
		LoadingBattleEnd_ParantObj.SetActiveRecursively(false);
		LoadingforLocalBattle_ParantObj.SetActiveRecursively(false);
		LoadingforPvPBattle_ParantObj.SetActiveRecursively(true);
		
		loadingManforBattle.OnInit();
		loadingManforBattle.OnStart();	

		if( !GameMain.instance.bLoadingInitCalled && PlayerData.instance.bLeague ) {		
			GameMain.instance.party1.Clear();
			PlayerData.instance.GetPlayerParty( ref GameMain.instance.party1 );
			
			GameMain.instance.bBattleInitCalled 	= false;
			GameMain.instance.bInitCalled 			= false;
			GameMain.instance.bPvPStartCalled 		= false;
			
			// The flag is set and then cleared again around Set, so after this block
			// bLoadingInitCalled is false and SetBattle can still run its one-time build.
			GameMain.instance.bLoadingInitCalled  = true;
			
			loadingManforBattle.Set( GameMain.instance.party1, GameMain.instance.party2PVP, null );		
			GameMain.instance.bLoadingInitCalled  = false;	
			
			// GuardianShow runs only inside this block, after the parties have been handed to the
			// loading manager.
			loadingManforBattle.GuardianShow();
		}
				
		main.OnDestroy();
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(true);
		battlemain.ClearPathSearch();
		battlemain.OnAwake();
		battlemain.OnStart();
		battleUI.OnInit();
		
		
		SetBattle();
		
		stageManager.OffBoxCollider();
		//동굴관련
		dungeonManager.OffBoxCollider();
		//maintable
		mainTable.OffBoxCollider();
		//Character list
		unitComaUIManager.OffBoxCollider();
	}
	
	/// <summary>
	/// Follows the local-battle path, but it copies both parties from PlayerData's challenge-mode
	/// lists, adds no summon or guardian, and starts battlemain with OnStartByChallengeMode.
	/// </summary>
	void LoadingforLocalChallengeModeBattle_SceneChange()
	{
		Main_MainCamera.active 	 = false;
		Main_UICamera.active 	 = false;
		
		Battle_ClCamera.active 	 = false;
		Battle_UICamera.active 	 = false;
		
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(false);
				
		battlemain.BATTLESTATE = EBattleState.BS_NOTSET;

		LoadingBattleEnd_ParantObj.SetActiveRecursively(false);
		LoadingforPvPBattle_ParantObj.SetActiveRecursively(false);
		LoadingforLocalBattle_ParantObj.SetActiveRecursively(true);
		
		loadingManforLocalBattle.OnAwake();
		loadingManforLocalBattle.OnInit();
		loadingManforLocalBattle.OnStart();
		
		if( !GameMain.instance.bLoadingInitCalled ) {
			GameMain.instance.bBattleInitCalled 	= false;
			GameMain.instance.bInitCalled 			= false;
			GameMain.instance.bPvPStartCalled 		= false;
			
			GameMain.instance.bLoadingInitCalled  = true;
			
			if( Light_Default_Obj != null && battlemain.LightObj != null && Light_Default_Obj.gameObject != battlemain.LightObj.gameObject ) {
				Destroy( battlemain.LightObj.gameObject );
			}
								
			GameMain.instance.party1.Clear();
			
			// The lists are copied element by element into the cleared GameMain parties, so later
			// changes to the GameMain lists do not resize PlayerData's lists.
			foreach( CharactorUI _CharUI in PlayerData.instance.ChallengeModeBattlePlayerParty ) {
				GameMain.instance.party1.Add( _CharUI );
			}
			
			GameMain.instance.party2.Clear();
			
			foreach( CharactorUI _CharUI in PlayerData.instance.ChallengeModeBattleEnemyParty ) {
				GameMain.instance.party2.Add( _CharUI );
			}			
	
			loadingManforLocalBattle.Set( GameMain.instance.party1, GameMain.instance.party2, null );		
			
			if( loadingManforLocalBattle.bInit ) {
				GameMain.instance.bLoadingInitCalled  = false;		//Loading 있으므로 로딩완료후 false로 바뀜.
			}
		}
					
		main.OnDestroy();
		if( Light_Default_Obj != null ) Light_Default_Obj.SetActiveRecursively(true);
		battlemain.ClearPathSearch();
		battlemain.OnAwake();
		battlemain.OnStartByChallengeMode();
		battleUI.OnInit();
		
		SetBattle();
		
		stageManager.OffBoxCollider();
		//동굴관련
		dungeonManager.OffBoxCollider();
		//maintable
		mainTable.OffBoxCollider();
		//Character list
		unitComaUIManager.OffBoxCollider();
	}
	
	/// <summary>
	/// Builds the battle field once per cycle. bBattleInitCalled blocks a repeat build until a
	/// loading transition clears it, but the collider and unit-freezing steps after the block run
	/// on every call.
	/// </summary>
	void SetBattle()
	{
		if( !GameMain.instance.bBattleInitCalled && battlemain != null ) {
			GameMain.instance.bBattleInitCalled = true;
			GameMain.instance.MyteamNotDie = true;
			
			// Mode priority: the challenge flag first, then league, then dungeon, then defend,
			// then a plain stage. League is the only mode that fights against party2PVP, and the
			// defend and default branches do the same work.
			if( PlayerData.instance.GetSetChallengeModeBattleFalg ) {
				battlemain.SetupBottom_bStage( ChallengeMode.GetSetRandomStageIndex );
				battlemain.SetChallengeModeBattleColor();
				battlemain.InitBattleMain( ref GameMain.instance.party1, ref GameMain.instance.party2 );
					
				// Unit counts are taken after InitBattleMain, which receives the parties by ref.
				// For example, three party units plus one summoned dragon give Player1_UnitCount
				// 4.
				GameMain.instance.Player1_UnitCount = GameMain.instance.party1.Count;
				GameMain.instance.Player2_UnitCount = GameMain.instance.party2.Count;
			}
			else if( PlayerData.instance.bLeague ) {
				battlemain.SetupBottom_bLeague();
				battlemain.SetPVPColor();
				battlemain.InitBattleMain( ref GameMain.instance.party1, ref GameMain.instance.party2PVP );
				
				GameMain.instance.Player1_UnitCount = GameMain.instance.party1.Count;
				GameMain.instance.Player2_UnitCount = GameMain.instance.party2PVP.Count;
			}
			else if( !PlayerData.instance.bLeague && PlayerData.instance.bDungeon ) {
				battlemain.SetupBottom_bDungeon( (DungeonID)PlayerData.instance.Dungeonidx );
				battlemain.SetDungeonColor();
				battlemain.InitBattleMain( ref GameMain.instance.party1, ref GameMain.instance.party2 );
				
				GameMain.instance.Player1_UnitCount = GameMain.instance.party1.Count;
				GameMain.instance.Player2_UnitCount = GameMain.instance.party2.Count;
			}
			else if( !PlayerData.instance.bLeague && !PlayerData.instance.bDungeon && PlayerData.instance.bDefend ) {
				battlemain.SetupBottom_bStage( (StageID)PlayerData.instance.Stageidx );
				battlemain.SetStageColor();
				battlemain.InitBattleMain( ref GameMain.instance.party1, ref GameMain.instance.party2 );
				
				GameMain.instance.Player1_UnitCount = GameMain.instance.party1.Count;
				GameMain.instance.Player2_UnitCount = GameMain.instance.party2.Count;
			}
			else {
				battlemain.SetupBottom_bStage( (StageID)PlayerData.instance.Stageidx );
				battlemain.SetStageColor();
				battlemain.InitBattleMain( ref GameMain.instance.party1, ref GameMain.instance.party2 );
				
				GameMain.instance.Player1_UnitCount = GameMain.instance.party1.Count;
				GameMain.instance.Player2_UnitCount = GameMain.instance.party2.Count;
			}
			
			// Cleared so the next loading transition may prepare parties again.
			GameMain.instance.bLoadingInitCalled = false;
		
			///////////////
			/// 유아이 boolean 변수들 초기화
			PlayerData.instance.stackitem_showing 		= false;
			// Resets every home-screen UI mode flag so no menu state is still active when the
			// battle view appears.
			PlayerData.instance.stackunit_showing 		= false;
			PlayerData.instance.partyActMode 			= false;
		    PlayerData.instance.partyEditorMode 		= false;
		    PlayerData.instance.partyDismissMode 		= false;
		    PlayerData.instance.itemRemoveMode 			= false;
		    PlayerData.instance.stageinfoMode 			= false;
		    PlayerData.instance.itemEditMode 			= false;
		    PlayerData.instance.machinemode 			= false;
		    PlayerData.instance.unitsearchmode 			= false;
		    PlayerData.instance.unitsearchplacemode 	= false;
		    PlayerData.instance.exammode 				= false;
		    PlayerData.instance.workdonemode 			= false;
		    PlayerData.instance.tutorialmode 			= false;
		    PlayerData.instance.DayChancemode 			= false;
		    PlayerData.instance.CareerChoicemode 		= false;
		    PlayerData.instance.Unitinfomode 			= false;
		    PlayerData.instance.levelupUnitmode 		= false;
		    PlayerData.instance.TutorialRewordmode 		= false;
		    PlayerData.instance.RandomSlotmode 			= false;
		    PlayerData.instance.FinancialTroublemode 	= false;
		    PlayerData.instance.Personainfomode 		= false;
		    PlayerData.instance.Reportmode 				= false;
		    PlayerData.instance.PartyNameChange 		= false;
		    PlayerData.instance.Storemode 				= false;
		    PlayerData.instance.Achivementmode 			= false;
		}	   
	    
	    stageManager.OffBoxCollider();
		//동굴관련
		dungeonManager.OffBoxCollider();
		//maintable
		mainTable.OffBoxCollider();
		//Character list
		unitComaUIManager.OffBoxCollider();
		
		// Each unit must carry an AudioSource, because the cast result is used without a null
		// check. Audio and animation are switched off here, and StartBattle later turns animation
		// back on but not these audio sources.
		foreach( BaseUnit baseUnit in battlemain.team1Units ) {
			AudioSource myAudioSource= (AudioSource)baseUnit.GetComponent(typeof(AudioSource));
			myAudioSource.enabled = false;
			baseUnit.animation.enabled = false;
		}
		
		foreach( BaseUnit baseUnit in battlemain.team2Units ) {
			AudioSource myAudioSource= (AudioSource)baseUnit.GetComponent(typeof(AudioSource));
			myAudioSource.enabled = false;
			baseUnit.animation.enabled = false;
		}	
	}
	
	/// <summary>
	/// Starts the battle that SetBattle prepared. It picks BGM with the same league, dungeon,
	/// defend order as SetBattle but ignores the challenge flag, and the defend and default cases
	/// both use the stage BGM.
	/// </summary>
	void StartBattle()
	{
		if( PlayerData.instance.bLeague ) {
			//PLAY PVP BGM
			if( SoundManager.instance != null ) {
				// Same bgmCnt rule as the main view: 0 plays the mode's track, 2 stops the music,
				// and other values leave it unchanged.
				if( PlayerData.instance.bgmCnt == 0 ) SoundManager.instance.PlayBGMAudioProcess( PlayerData.instance.GetPVPBgm(), false, true);
				else if( PlayerData.instance.bgmCnt == 2 ) SoundManager.instance.StopBGMAudio();
			}
		}
		else if( !PlayerData.instance.bLeague && PlayerData.instance.bDungeon ) {
			//PLAY Dungeon BGM			
			if( SoundManager.instance != null ) {
				if( PlayerData.instance.bgmCnt == 0 ) SoundManager.instance.PlayBGMAudioProcess( PlayerData.instance.GetDungeonBgm(), false, true);
				else if( PlayerData.instance.bgmCnt == 2 ) SoundManager.instance.StopBGMAudio();
			}
			
		}
		else if( !PlayerData.instance.bLeague && !PlayerData.instance.bDungeon && PlayerData.instance.bDefend) {
			//PLAY Defend BGM
			if( SoundManager.instance != null ) {
				if( PlayerData.instance.bgmCnt == 0 ) SoundManager.instance.PlayBGMAudioProcess( PlayerData.instance.GetStageBgm(), false, true);
				else if( PlayerData.instance.bgmCnt == 2 ) SoundManager.instance.StopBGMAudio();
			}
		}
		else {
			if( SoundManager.instance != null ) {
				if( PlayerData.instance.bgmCnt == 0 ) SoundManager.instance.PlayBGMAudioProcess( PlayerData.instance.GetStageBgm(), false, true);
				else if( PlayerData.instance.bgmCnt == 2 ) SoundManager.instance.StopBGMAudio();
			}
			
		}
		
		// Unfreezes animation for every unit in both teams, undoing the freeze that SetBattle
		// applied.
		foreach( BaseUnit baseUnit in battlemain.team1Units ) {
			baseUnit.animation.enabled = true;
		}
		
		foreach( BaseUnit baseUnit in battlemain.team2Units ) {
			baseUnit.animation.enabled = true;
		}
	}
}
