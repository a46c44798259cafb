using UnityEngine;
using System;
using System.Collections.Generic;

public partial class BattleMain : MonoBehaviour {

	/// <summary>
	/// Does nothing unless the battle is paused and not already resumed. In that case it restores
	/// the combat speed saved in PrevCombatSpeed, flips the pause flags, and walks the unit,
	/// projectile and effect pools. For each pooled object it calls the object's own OnResume,
	/// re-enables its particle emitters and restarts its timed-destroy children.
	/// </summary>
	public void OnResume() {
		if( !bResume && BATTLESTATE == EBattleState.BS_PAUSE ) {
			BATTLESTATE		= EBattleState.BS_COMBAT;
		
			CombatSpeed		= PrevCombatSpeed;
			bResume			= true;
			bPause			= false;
		
			// Unit List
			foreach(FactoryObject fobj in OBJFACTORY.UnitPool) {
				if(fobj != null && fobj.obj != null) {
					// Unit-pool objects must carry a BaseUnit, because the result is used without
					// a null check. The projectile pool relies on ProjectileBase in the same way.
					BaseUnit unit = fobj.obj.GetComponent<BaseUnit>();
					unit.OnResume();
					foreach(ParticleEmitter pt in fobj.obj.GetComponentsInChildren<ParticleEmitter>()) {
						pt.enabled = true;
					}
					foreach(DestroyThisTimed destObj in fobj.obj.GetComponentsInChildren<DestroyThisTimed>()) {
						destObj.OnResume();
					}
				}
			}
			
			// projectile List
			foreach(FactoryObject fobj in OBJFACTORY.ProjPool) {
				if(fobj != null && fobj.obj != null) {
					ProjectileBase proj = fobj.obj.GetComponent<ProjectileBase>();
					proj.OnResume();
				
					foreach(ParticleEmitter pt in fobj.obj.GetComponentsInChildren<ParticleEmitter>()) {
					 	pt.enabled = true;
					}

					foreach(DestroyThisTimed destObj in fobj.obj.GetComponentsInChildren<DestroyThisTimed>()) {
						destObj.OnResume();
					}
				}
		    }
		
			// effects list
			foreach(FactoryObject fobj in OBJFACTORY.EffectPool) {
				if(fobj != null && fobj.obj != null) {
					// Effects are not required to carry DestroyThisTimed, so this one lookup is
					// null-checked before resuming.
					DestroyThisTimed dt = fobj.obj.GetComponent<DestroyThisTimed>();
					if(dt != null) dt.OnResume();

					foreach(ParticleEmitter pt in fobj.obj.GetComponentsInChildren<ParticleEmitter>()) {
						pt.enabled = true;
					}
				}
			}
		}
		
		// This runs outside the guard, so calling OnResume from any state forces the battle back
		// into combat. The pool work above still happens only on the pause-to-combat transition.
		BATTLESTATE		= EBattleState.BS_COMBAT;
	}
	
	/// <summary>
	/// Draws the editor GUI for the tab currently selected. The tab is re-read from the toolbar on
	/// every call; when it differs from editorTBMode, the matching Init method runs once and the
	/// new mode is stored. Each mode's per-frame drawing runs after that.
	/// </summary>
	void OnGUIEditor() {
		EDITOR_MODE editorMode = EDITOR_MODE.ANIM;
		// The ANIM value above is only a placeholder, because the toolbar result is written back
		// through ref.
		CreateEditorButtonMenus( ref editorMode );

		// mode변경 감지
		if(editorMode != editorTBMode) {
			if(editorMode == EDITOR_MODE.ANIM)  InitEditorAnimMode();
			else if(editorMode == EDITOR_MODE.SKILL) InitEditorSkillMode();
			else if(editorMode == EDITOR_MODE.ETC) InitEditorEtcMode();
			// Storing the mode here makes the Init methods run only on a tab change, not on every
			// GUI call.
			editorTBMode = editorMode;
		}
				
		// The unit buttons leave GUI.color yellow or white depending on their prefab, so the
		// colour is reset before the mode's own widgets draw.
		GUI.color = Color.white;

		if(editorTBMode == EDITOR_MODE.ANIM) {
			// Animation editing needs a unit to act on; without one, nothing below is drawn.
			if(!currentControlUnit) return;

			EditorAnimProcess();
		}
		else if(editorTBMode == EDITOR_MODE.SKILL) {
			// Skill mode only performs the unit check and has no per-frame widgets of its own.
			if(!currentControlUnit) return;

		}
		else if(editorTBMode == EDITOR_MODE.ETC) {
			EditorEtcProcess();
		}
	}

	/// <summary>
	/// Returns the world origin for every unit; the argument is not read.
	/// </summary>
	Vector3 GetHeroSpawnPosition(BaseUnit unit) {
		return Vector3.zero;
	}
	
	/// <summary>
	/// Draws the three top toolbars: editor tab, camera preset and unit category. It applies the
	/// camera preset, then lists the selectable units for the chosen category.
	/// </summary>
	void CreateEditorButtonMenus( ref EDITOR_MODE editorMode ) {
		// Create Edit Tab Select Buttons, Camera Control State
		string[] editorModes = new string[]{ "Anim", "Skill", "ETC" };
		// The toolbar index is cast straight to EDITOR_MODE, so the order of the labels is tied to
		// the enum's numeric values.
		editorMode = (EDITOR_MODE)GUI.Toolbar( new Rect( 80, 5, 180, 24 ), (int)editorTBMode, editorModes);

		// On a 1024-pixel-wide screen this gives 512 - 120 = 392, so the 250-pixel camera toolbar
		// spans 392 to 642.
		float btnXStart = Screen.width * 0.5f - 120f;
		string[] camStates = new string[]{ "Iso", "Front", "Side", "Free" }; 
		editorTBCamState	= GUI.Toolbar( new Rect( btnXStart, 5, 250, 24 ), editorTBCamState, camStates);
		
		// 카메라 셋팅이 setting되지 않은 상태
		if(clCamera == null) return;
		
		// The index is cast to ClCameraState in the same way. The offset and zoom below are
		// reassigned on every GUI call, so the fixed presets override any manual change. The Free
		// state keeps whatever offset it already has.
		clCamera.CAMERA_STATE = (ClCamera.ClCameraState)editorTBCamState;
		if( clCamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_SIDE ) {
			clCamera.CAMPOS_OFFSET 		= new Vector3( 5f, 0.5f, 0f );
			clCamera.ZOOM 				= 6f;
		}
		else if( clCamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_FRONT ) {
			clCamera.CAMPOS_OFFSET  	= new Vector3( 0f, 0.5f, 5f );
			clCamera.ZOOM 				= 6f;
		}
		else if( clCamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_ISO ) {
			clCamera.CAMPOS_OFFSET 		= new Vector3( 5f, 5f, 5f );
			clCamera.ZOOM 				= 6f;
		}
				
		// Every preset except Free keeps the camera aimed at the unit being edited.
		if( clCamera.CAMERA_STATE != ClCamera.ClCameraState.CLCAM_FREE && currentControlUnit ) {
			clCamera.LOOKAT_OBJECT 		= currentControlUnit.gameObject;
			clCamera.LOOK_AT_TARGET		= ClCamera.LOOKAT.LOOKAT_GAMEOBJECT;
		}
		
		// 유닛 타입 선택을 위한 버튼
		btnXStart		= Screen.width - 260;
		string[] unitTypes = new string[]{ "None", "Unit", "Boss" };
		// The index is cast to UNIT_TYPE. PLAYER shows the long list, BOSS shows the boss list,
		// and any other value shows no unit buttons.
		editorTBUnitType	= (UNIT_TYPE)GUI.Toolbar(new Rect(btnXStart, 10, 250, 20), (int)editorTBUnitType, unitTypes);
		
		if( editorTBUnitType == UNIT_TYPE.PLAYER ) {
			// These names are only button labels; a unit's ID comes from its position in the
			// array. Inserting or removing an entry shifts the ID of every entry after it. The
			// placeholder names keep those positions aligned.
			string[] editorUnitIDs = new string[] {
				"Swordsman", "Destroyer", "Demolisher", "Berserker", "Warrior",
				"SwordMaster", "dummy1", "dummy2", "SwordDancer", "Archer",
				"DrillShooter", "AugerShooter", "Interceptor", "ArcShooter", "Hawkeye",
				"dummy3", "dummy4", "dummy5", "Stinger", "Mage", 
				"FireMage", "FireMaster", "DoomCaster", "BlackMage", "DeathBringer",
				"dummy6", "dummy7", "dummy8", "Silencer", "Knight", 
				"Lancer", "Striker", "SteelKnight", "AssaultKnight", "DragonKnight",
				"dummy9", "dummy10", "dummy11", "Basher", "Defender", 
				"Protector", "DreadNought", "Guardian", "Paladin", "Smasher",
				"dummy12", "dummy13", "dummy14", "Supressor", "Elementalist", 
				"CombatElem", "WindElem", "FireElem", "GuardianElem", "WaterElem",
				"dummy15", "dummy16", "dummy17", "EarthElem", "Spearman", 
				"LongSpearman", "Executioner", "Spartan", "JavelinThrower", "Sweeper",
				"dummy18", "dummy19", "dummy20", "Hastati", "Goliath", 
				"Cyclops", "Gigantes", "Colossus", "Titan", "Atlas",
				"dummy21", "dummy22", "dummy23", "Stomper",	"Rogue", 
				"Pirate", "PirateCaptain", "PirateSwordsman", "Shadow", "Ninja",
				"dummy24", "dummy25", "dummy26", "Assassin", "Druid", 
				//advance
				"p_Demolisher", "p_Berserker", "p_SwordMaster", "p_SwordDancer",
				"p_AugerShooter", "p_Interceptor", "p_Hawkeye", "p_Stinger",
				"p_FireMaster", "p_DoomCaster", "p_DeathBringer", "p_Silencer",
				"p_Striker", "p_SteelKnight", "p_DragonKnight", "p_Basher",
				"p_DreadNought", "p_Guardian", "p_Smasher", "p_Supressor",
				"p_WindElem", "p_FireElem", "p_WaterElem", "p_EarthElem",
				"p_Executioner", "p_Spartan", "p_Sweeper",
				"p_Hastati", "p_Gigantes", "p_Colossus", "p_Atlas", 
				"p_Stomper", "p_PirateCaptain", "p_PirateSwordsman", "p_Ninja", 
				"p_Assassin", "p_dummy1" , "p_dummy2" , "p_dummy3" ,
				//human
				"m_swordsman", "m_archer", "m_mage", "m_knight", "m_defender", "m_elementalist",
				"m_spearman", "m_goliath", "m_rogue", "m_dummy1", 
				//rare
				"rSwordsman", "rDestroyer", "rDemolisher", "rBerserker", "rWarrior", "rSwordMaster", "banSwordsman", "dummy28", "rSwordDancer",
				"rArcher", "rDrillShooter", "rAugerShooter", "rInterceptor", "rArcShooter", "rHawkeye", "dummy29", "dummy30", "dummy31",
				"rStinger", "rMage", "rFireMage", "rFireMaster", "rDoomCaster", "rBlackMage", "rDeathBringer", "dummy32", "dummy33", "dummy34",
				"rSilencer", "rKnight", "rLancer", "rStriker", "rSteekKnight", "rAssaultKnight", "rDragonKnight", "dummy35", "dummy36", "dummy37",
				"rBasher", "rDefender", "rProtector", "rDreadNought", "rGuardian", "rPaladin", "rSmasher", "dummy38", "dummy39", "dummy40",
				"rSupressor", "rHealer", "rGreatHealer", "rDivineHealer", "rMiracleHealer", "rWhiteWizard", "rHolyWizard", "dummy41", "dummy42", "dummy43",
				"rGuardianWizard", "rSpearman", "rLongSpearman", "rExecutioner", "rSpartan", "rJavelinThrower", "rSweeper", "dummy44", "dummy45", "dummy46",
				"rHastati", "rGoliath", "rCyclops", "rGigantes", "rColossus", "rTitan", "rAtlas", "dummy47", "dummy48", "dummy49",
				"rStomper", "rRogue", "rPirate", "rPirateCaptain", "rPirateSwordsman", "rShadow", "rNinja", "dummy50", "dummy51", "dummy52",
				"rAssassin", "rDruid", "dummy53", "dummy54", "dummy55", "dummy56", "dummy57", "dummy58", "dummy59", "dummy60", "dummy61",
				//tutorial                                            
				"tutoSwordsman", "tutoArcher", "tutoMage", "tutoKnight", "tutoDefender", "tutoHealer", "tutoSpearman", "tutoGoliath", "tutoRogue",
				"tSwordsman", "tArcher", "tMage", "tKnight", "tDefender", "tHealer", "tSpearman", "tGoliath", "tRogue",
				//story
				"Red", "Orange", "Yellow", "Green", "Blue", "Indigo", "Violet",
				"Robin", "Baldeon", "Athos", "Black Beard", "Vulcan", "Snow Queen", "Jack"
			};

			// With offset 1, entry 0 maps to ID 1 and entry 139 maps to ID 140. In the non-enemy
			// branch, entries from 140 on jump to i + 862, so entry 140 maps to ID 1002.
			CreateCharacterEditorButtonMenu( editorUnitIDs, 1 );		
		}
		else if(editorTBUnitType == UNIT_TYPE.BOSS) {
			string[] editorUnitIDs = new string[] 
			{ "ActBoss1", 		"ActBoss2",  	"ActBoss3",  	"ActBoss4",  	"ActBoss5",  	"ActBoss6",  	"ActBoss7", 
			  "DungeonBoss1", "DungeonBoss2",	"DungeonBoss3",	"DungeonBoss4",	"DungeonBoss5",	"DungeonBoss6", "DungeonBoss7"};
			// With offset 1118, the 14 boss entries map to IDs 1118 through 1131 in both branches,
			// because no index reaches 140.
			CreateCharacterEditorButtonMenu( editorUnitIDs, 1118 );
		}
	}
	
	/// <summary>
	/// Prepares the animation tab. It fills the speed table once, removes the opponent, and puts
	/// the controlled unit, respawned if the selected ID changed, at EditorSpawnLoc. It leaves all
	/// clips frozen and clears the terrain grid and block views.
	/// </summary>
	void InitEditorAnimMode() {
		// The Count check fills the table only on the first entry into this mode. The nine keys
		// match the nine labels of the speed toolbar. DrawAnimationPlayStopButtons and
		// DrawAnimationSpeedbutton read it through the indexer, which throws for a missing key.
		if(animSpeedDB.Count == 0) {
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_200] = 2.0f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_175] = 1.75f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_150] = 1.5f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_125] = 1.25f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_100] = 1.0f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_50]  = 0.5f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_25]  = 0.25f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_10]  = 0.1f;
			animSpeedDB[ANIMATION_SPEED.ANIMSPEED_5]   = 0.05f;
		}
		
		// init enemy unit variable
		if(editorEnemy) {
			DestroyEditorUnit(editorEnemy, 0f);
			editorEnemy = null;
		}
		
		// STOP here matches the zero speeds set below, so the play button correctly offers Play.
		editorAnimPlayMode   = ANIMPLAY_MODE.STOP;

		editorCurrentPlayString = "idle";
		if(currentControlUnit) {
			// The scene must contain an object named EditorSpawnLoc; its position is dereferenced
			// without a check.
			GameObject spawnLoc = GameObject.Find("EditorSpawnLoc");
			// If the selected ID changed while in another tab, the unit is rebuilt from that ID.
			// Otherwise it is only moved back to the spawn point and its rotation reset.
			if(currentControlUnit.unitID != editorTBUnitIndex) {
				DestroyEditorUnit(currentControlUnit, 0f);
				currentControlUnit = null;
				currentControlUnit = SpawnUnit(editorTBUnitIndex, spawnLoc.transform.position, Quaternion.identity).GetComponent<BaseUnit>();
			}
			else {
				currentControlUnit.transform.position = spawnLoc.transform.position;
				currentControlUnit.transform.rotation = Quaternion.identity;
			}
			
			if(currentControlUnit) {
				GameObject go = currentControlUnit.gameObject;
				// Setting every clip's speed to zero before Stop leaves the unit frozen until the
				// play button applies a speed from the table.
				foreach(AnimationState state in go.animation) {
					state.speed = 0f;
				}

				currentControlUnit.animation.Stop();
			}
		}

		// Removes the grid and block views that only the ETC tab uses.
		DestroyTerrainGrid();
		if(editorBlockViewAdded) {
			editorBlockViewAdded = false;
			DestroyBlockViewAll();
		}
	}
	
	/// <summary>
	/// Prepares the skill tab. When an opponent is selected, it is respawned and both units are
	/// placed facing each other on the line through Spawn2-1 and Spawn2-2. Clips then run at normal
	/// speed from idle.
	/// </summary>
	void InitEditorSkillMode() {
		if(editorTBEnemyIndex != EUnitID.C_NONE) {
			GameObject point_01 = GameObject.Find("Spawn2-1");
			GameObject point_02 = GameObject.Find("Spawn2-2");
			
			// The two units sit length / 2 on each side of the midpoint, so editorEnemyDistance
			// 0.5 gives length 10 and places them 10 apart. If both spawn points coincide, the
			// normalized zero vector leaves both units at the midpoint.
			float length = editorEnemyDistance * 20f;
			Vector3 mid = (point_01.transform.position + point_02.transform.position) * 0.5f;
			Vector3 spawnPos1 = mid + (point_01.transform.position - mid).normalized * length * 0.5f;
			Vector3 spawnPos2 = mid + (point_02.transform.position - mid).normalized * length * 0.5f;
			if(editorEnemy) {
				DestroyEditorUnit(editorEnemy, 0f);
				editorEnemy = null;
			}
			// The opponent stands at spawnPos2 facing spawnPos1, and the controlled unit is moved
			// to spawnPos1 facing back.
			editorEnemy = SpawnUnit( editorTBEnemyIndex, spawnPos2, Quaternion.identity ).GetComponent<BaseUnit>();
			if(editorEnemy) {
				GameObject go = editorEnemy.gameObject;
				editorEnemy.CrossFadeAnim("idle");
				go.transform.LookAt( spawnPos1 );
			}
			
			if(currentControlUnit) {
				currentControlUnit.transform.position = spawnPos1;
				currentControlUnit.transform.LookAt( spawnPos2 );
			}
		}
		
		editorCurrentPlayString = "idle";
		if(currentControlUnit) {
			GameObject go = currentControlUnit.gameObject;
			// player play speed always normal
			foreach(AnimationState state in go.animation) {
					// Undoes any freeze or speed choice left by the animation tab.
					state.speed = 1.0f;
			}
			// Idle is cross-faded only when the unit actually has a clip with that name.
			if(go.animation[editorCurrentPlayString] != null) {
				currentControlUnit.CrossFadeAnim( editorCurrentPlayString );
			}
		}
		DestroyTerrainGrid();
		if(editorBlockViewAdded) {
			editorBlockViewAdded = false;
			DestroyBlockViewAll();
		}
	}
	
	/// <summary>
	/// Prepares the ETC tab by building the terrain grid and letting the controlled unit play idle
	/// at normal speed.
	/// </summary>
	void InitEditorEtcMode() {
		CreateTerrainGrid();

		editorCurrentPlayString = "idle";
		if(currentControlUnit) {
			GameObject go = currentControlUnit.gameObject;
			// player play speed always normal
			foreach(AnimationState state in go.animation) {
					state.speed = 1.0f;
			}
			currentControlUnit.CrossFadeAnim( editorCurrentPlayString );
		}
	}
	
	/// <summary>
	/// Draws the animation tab widgets in order: play/stop, speed toolbar, timeline slider with
	/// event markers, and clip list. The clip list runs last, so a clip chosen there takes effect
	/// in the timeline on the next GUI call.
	/// </summary>
	void EditorAnimProcess() {
		GameObject go = currentControlUnit.gameObject;
		
		DrawAnimationPlayStopButtons(ref go);
		
		DrawAnimationSpeedbutton(ref go);
		DrawAnimationPlaytimeInfo(ref go);
		DrawAnimationNameButtons(ref go);
	}

	/// <summary>
	/// A single button switches between play and stop, with a different texture for each state.
	/// Play applies the table speed to every clip and cross-fades the current one. Stop sets all
	/// speeds to zero, which freezes the clip at its current time.
	/// </summary>
	void DrawAnimationPlayStopButtons(ref GameObject go) {
		// Animation Play
		if(editorAnimPlayMode == ANIMPLAY_MODE.STOP) {
			// Draw play buttons
			if( GUI.Button( new Rect( 5, Screen.height - 38 - 5, 38, 38 ), Resources.Load( "ui/ed_animplay" ) as Texture, GUIStyle.none ) ) {
				editorAnimPlayMode = ANIMPLAY_MODE.PLAY;
				foreach(AnimationState state in go.animation) {
					state.speed = animSpeedDB[editorAnimPlaySpeed];
				}
				if(go.animation[editorCurrentPlayString] != null) {
					currentControlUnit.CrossFadeAnim( editorCurrentPlayString );
				}
			}
		}
		// 애니메이션 멈춤
		else if(editorAnimPlayMode == ANIMPLAY_MODE.PLAY) {
			// Draw stop button
			if( GUI.Button( new Rect( 5, Screen.height - 38 - 5, 38, 38 ), Resources.Load( "ui/ed_animstop" ) as Texture, GUIStyle.none ) ) {
				editorAnimPlayMode = ANIMPLAY_MODE.STOP;
				foreach(AnimationState state in go.animation) {
					state.speed = 0f;
				}
			}
		}
	}
	
	void DrawAnimationSpeedbutton(ref GameObject go) {
		string[] unitAnimeSpeeds	= new string[]{ "200%", "175%", "150%", "125%", "100%", "50%", "25%", "10%", "5%" };
		// The index is cast to ANIMATION_SPEED, so label position i must match the key whose
		// multiplier the label shows. For example, index 4 is "100%", which maps to 1.0.
		ANIMATION_SPEED animSpeed	= (ANIMATION_SPEED)GUI.Toolbar(new Rect(100, Screen.height - 25, 500, 20), (int)editorAnimPlaySpeed, unitAnimeSpeeds);
		// The speed is written to the clips only when the selection changes, not on every GUI
		// call.
		if(animSpeed != editorAnimPlaySpeed) {
			foreach(AnimationState state in go.animation) {
				state.speed = animSpeedDB[animSpeed];
			}
			editorAnimPlaySpeed = animSpeed;
		}
	}
	
	void DrawAnimationPlaytimeInfo(ref GameObject go) {
		// AnimationState converts to bool, so nothing is drawn when the unit has no clip with the
		// current name.
		if(go.animation[editorCurrentPlayString]) {
			// draw play Time
			AnimationState state = go.animation[editorCurrentPlayString];
			GUI.color = Color.yellow;
			// This shows the raw time, which keeps growing past the length on looping clips.
			GUI.Label( new Rect( 880, Screen.height - 50, 100, 25 ), state.time.ToString("0.00") + " / " + state.length );
			GUI.color = Color.white;

			// Folds the time back into the first loop: time 2.7 with length 1.0 becomes 0.7.
			// Because the test is strict, exactly 2.0 stops at 1.0.
			float normalTime = state.time;
			while(normalTime > state.length) {
				normalTime -= state.length;
			}
			
			// draw slider for animation
			editorAnimPlaySlider = normalTime / state.length;
			// The slider result is written back to state.time on every call. Dragging therefore
			// scrubs the clip, and an untouched slider still pulls the time back into the first
			// loop.
			editorAnimPlaySlider = GUI.HorizontalSlider( new Rect( 60, Screen.height - 45, 800, 50 ), editorAnimPlaySlider, 0f, 1f );
			
			state.time = state.length * editorAnimPlaySlider;
			
			// Draw Event Information
			UnitInfo ui = ClGlobal.GetUnitInfo( currentControlUnit.unitID );
			EditorAnimEventDrawInfo(ref go, ref ui);
		}
	}
	
	/// <summary>
	/// Lists every clip of the unit as a button, with the current one tinted green. Clicking a
	/// button resets that clip's anim events, makes it current, cross-fades to it, and sets the
	/// play mode from its speed.
	/// </summary>
	void DrawAnimationNameButtons(ref GameObject go) {
		int i = 0;
		foreach(AnimationState state in go.animation) {
			string clipName = state.clip.name;
			if(clipName == editorCurrentPlayString) {
				GUI.color = Color.green;
			}
			else {
				GUI.color = Color.white;
			}

			// Buttons stack 26 pixels apart from y = 40, so the fourth clip (i = 3) sits at y =
			// 118.
			if(GUI.Button( new Rect( 25, 40 + 26*i, 100, 24 ), clipName ))
			{
				currentControlUnit.AnimEventReset( clipName );
				editorCurrentPlayString = clipName;
				currentControlUnit.CrossFadeAnim( editorCurrentPlayString );
				CheckAnimationPlayMode(clipName);
			}
			i++;
		}
	}
	
	/// <summary>
	/// Draws the tile-editing controls. It shows the unit's small-tile indices and a small-line
	/// toggle that rebuilds the grid. While small lines are on, it also shows block editing with
	/// hide toggles and a save button.
	/// </summary>
	void EditorEtcProcess() {
		if(currentControlUnit) {
			GUI.Label( new Rect( 880, Screen.height - 50, 100, 25 ), currentControlUnit.smallTileIndexX + "," + currentControlUnit.smallTileIndexZ );
		}
		
		bool smallLineOn = GUI.Toggle( new Rect( 5, 35, 200, 30 ),	editorSmallLineDraw,	"Draw Small Line" ); 
		if(smallLineOn != editorSmallLineDraw) {
			// The flag is set before the rebuild in both branches. Turning lines off also removes
			// the block views, because block editing requires them.
			if(smallLineOn) {
				editorSmallLineDraw = true;
				DestroyTerrainGrid();
				CreateTerrainGrid();
			}
			else {
				editorSmallLineDraw = false;
				DestroyTerrainGrid();
				CreateTerrainGrid();
				if(editorBlockViewAdded) {
					editorBlockViewAdded = false;
					DestroyBlockViewAll();
				}
			}
		}
		// Block-editing controls exist only while small lines are drawn.
		if(smallLineOn == true) {
			editorEditBlock = GUI.Toggle( new Rect( 5, 68, 200, 30 ),	editorEditBlock,		"Edit Block Mode" ); 
			if(editorEditBlock) {
				// editorBlockViewAdded makes the block views build once when editing is switched
				// on, not on every GUI call.
				if(!editorBlockViewAdded) {
					editorBlockViewAdded = true;
					DestroyBlockViewAll();
					CreateBlockViewAll();	
				}
				
				bool objectHide = GUI.Toggle( new Rect( 5, 103, 200, 30 ), editorObjectHide,	"Object Hide" );
				// Hiding is applied only when the toggle changes, so HideObjectAll and
				// UnhideObjectAll alternate.
				if(objectHide != editorObjectHide) {
					if(objectHide) {
						HideObjectAll();
					}
					else {
						UnhideObjectAll();
					}
					editorObjectHide = objectHide;
				}
				
				bool structureHide = GUI.Toggle( new Rect( 5, 138, 200, 30 ), editorStructureHide, "Structure Hide" );
				// A structure-hide change rebuilds all block views so they reflect the new flag.
				if(structureHide != editorStructureHide) {
					editorStructureHide = structureHide;
					DestroyBlockViewAll();
					CreateBlockViewAll();
				}
				
				if(GUI.Button( new Rect(5, 200, 120, 25), "Save Tile Info" ) ) {
					SaveTileInfo();
				}
			}
			else {
				// Leaving block editing removes the block views while keeping the grid.
				if(editorBlockViewAdded) {
					editorBlockViewAdded = false;
					DestroyBlockViewAll();
				}
			}
		}
	}
	
	/// <summary>
	/// Draws one button per unit name. Each button is tinted yellow when its prefab fails to load,
	/// though it stays clickable. Names with no unit info get no button, which leaves a gap in the
	/// grid. In enemy mode a click respawns the opponent; otherwise it replaces the controlled
	/// unit.
	/// </summary>
	void CreateCharacterEditorButtonMenu( string[] gridStrings, int idxOffset ) {
		if(isSpawnEnemyMode) {
			for(int i = 0; i < gridStrings.GetLength(0); i++) {
				// Enemy mode uses i + idxOffset with no jump at 140. In a three-column grid, i = 4
				// lands in column 1, row 1, at x = width - 168 and y = 62.
				EUnitID unitID	= (EUnitID)(i+idxOffset);
				UnitInfo ui		= ClGlobal.GetUnitInfo( unitID );
	
				if(ui != null) {
					UnityEngine.Object editResouce = Resources.Load(ui.prefabName);
					if(editResouce == null) {
						GUI.color = Color.yellow;	
					}
					else {
						GUI.color = Color.white;	
					}

					if(GUI.Button( new Rect( Screen.width - 84 - 84*(i%3), 40 + 22*(i/3), 80, 20 ), gridStrings[i] )) {
						// Clicking the opponent already selected does nothing.
						if(unitID != editorTBEnemyIndex) {
							if(editorEnemy) {
								DestroyEditorUnit(editorEnemy, 0f);
								editorEnemy = null;
							}
							
							GameObject point_01 = GameObject.Find("Spawn2-1");
							GameObject point_02 = GameObject.Find("Spawn2-2");
							
							// The factor here is 10, so editorEnemyDistance 0.5 places the units 5
							// apart.
							float length = editorEnemyDistance * 10f;
							Vector3 mid = (point_01.transform.position + point_02.transform.position) * 0.5f;
							Vector3 spawnPos1 = mid + (point_01.transform.position - mid).normalized * length * 0.5f;
							Vector3 spawnPos2 = mid + (point_02.transform.position - mid).normalized * length * 0.5f;
							editorEnemy = SpawnUnit(unitID, spawnPos2, Quaternion.identity).GetComponent<BaseUnit>(); 
							if(editorEnemy) {
								GameObject go = editorEnemy.gameObject;
								editorEnemy.CrossFadeAnim("idle");
								go.transform.LookAt( spawnPos1 );
							}
							
							if(currentControlUnit) {
								currentControlUnit.transform.position = spawnPos1;
								currentControlUnit.transform.LookAt( spawnPos2 );
							}
							
							// The index is recorded only after the spawn, so the same-ID check
							// above compares against the unit actually placed.
							editorTBEnemyIndex = unitID;
						}
					}
				}
			}
		}
		else {
			// The player list uses a ten-column grid at 104 pixels. For example, i = 23 sits in
			// column 3, row 2, at x = width - 416 and y = 84.
			for(int i = 0; i < gridStrings.GetLength(0); i++) {
				EUnitID unitID = EUnitID.C_NONE;
				if(i < 140) {
					unitID = (EUnitID)(i + idxOffset);
				}
				else {
					// Positions from 140 on skip ahead by 861 IDs, so i = 140 with offset 1 gives
					// 1002.
					unitID = (EUnitID)(i + idxOffset + 860 + 1);
				}
				
				UnitInfo ui	= ClGlobal.GetUnitInfo( unitID );
				if(ui != null) {
					
					UnityEngine.Object editResouce = Resources.Load(ui.prefabName);
					if(editResouce == null) {
						GUI.color = Color.yellow;	
					}
					else {
						GUI.color = Color.white;	
					}
					
					if(GUI.Button( new Rect( Screen.width - 104 - 104*(i%10), 40 + 22*(i/10), 100, 20 ), gridStrings[i] )) {
						if(unitID != editorTBUnitIndex) {
							DestroyEditorUnit(currentControlUnit, 0f);
							currentControlUnit = null;
							// Requires a scene object named EditorSpawnLoc, as InitEditorAnimMode
							// does.
							GameObject spawnLoc = GameObject.Find("EditorSpawnLoc");
							currentControlUnit = SpawnUnit(unitID, spawnLoc.transform.position, Quaternion.identity).GetComponent<BaseUnit>();
							if(currentControlUnit) {
								GameObject go = currentControlUnit.gameObject;
								editorCurrentPlayString = "idle";
								// In the animation tab, the new unit inherits the current stop or
								// play state and chosen speed, so switching units keeps the
								// playback setting. Other tabs use normal speed.
								if(editorTBMode == EDITOR_MODE.ANIM) {
									
									if(editorAnimPlayMode == ANIMPLAY_MODE.STOP) {
										// animation control
										foreach(AnimationState state in go.animation) {
											state.speed = 0f;
										}
									} 
									else if(editorAnimPlayMode == ANIMPLAY_MODE.PLAY) {
										foreach(AnimationState state in go.animation) {
											state.speed = animSpeedDB[editorAnimPlaySpeed];
										}
									}
								} 
								else {
									// player play speed always normal
									foreach(AnimationState state in go.animation) {
											state.speed = 1.0f;
									}
								}
								
								if(currentControlUnit.animation[editorCurrentPlayString] != null) {
									currentControlUnit.CrossFadeAnim( editorCurrentPlayString );
								}
								// The skill ground point starts at the unit's spawn position.
								currentControlUnit.skillGroundPos = currentControlUnit.transform.position;
							}
							editorTBUnitIndex = unitID;	
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Draws timeline markers for five kinds of anim event, each with its own texture. Later kinds
	/// are drawn over earlier ones where their times coincide.
	/// </summary>
	void EditorAnimEventDrawInfo( ref GameObject go, ref UnitInfo ui ) {
		//////////////////////////////////////////////// sound
		for(int i = 0; i < ui.animEventSounds.Count; i++) {
			SoundEventInfo se = ui.animEventSounds[i] as SoundEventInfo;
			EditorAnimEventTexture( ref go, (AnimEventInfo)se, "ui/ed_animevent3" );
		}
		
		
		//////////////////////////////////////////////// baseAttack
		for(int i = 0; i < ui.animEventBaseAttacks.Count; i++) {
			BaseAttackEventInfo fe = ui.animEventBaseAttacks[i] as BaseAttackEventInfo;
			EditorAnimEventTexture( ref go, (AnimEventInfo)fe, "ui/ed_animevent1" );
		}
		
		//////////////////////////////////////////////// skill
		for(int i = 0 ; i < ui.animEventSkills.Count; i++) {
			SkillEventInfo skillEv = ui.animEventSkills[i] as SkillEventInfo;
			EditorAnimEventTexture( ref go, (AnimEventInfo)skillEv, "ui/ed_animevent5" );
		}
		
		//////////////////////////////////////////////// animation end
		for(int i = 0; i < ui.animEventAnimEnds.Count; i++) {
			AnimEndEventInfo end = ui.animEventAnimEnds[i] as AnimEndEventInfo;
			EditorAnimEventTexture( ref go, (AnimEventInfo)end, "ui/ed_animevent2" );
		}
		
		//////////////////////////////////////////////// particle
		for(int i = 0 ; i < ui.animEventParticles.Count; i++) {
			ParticleEventInfo pe = ui.animEventParticles[i] as ParticleEventInfo;
			EditorAnimEventTexture( ref go, (AnimEventInfo)pe, "ui/ed_animevent4" );	
		}
	}

	void EditorAnimEventTexture( ref GameObject go, AnimEventInfo e, string editImagePathName  ) {
		if(editorCurrentPlayString == e.ani) {
			// Maps event time onto the 800-pixel slider that starts at x = 60. Subtracting 11
			// centres the 21-pixel marker, so time 0.5 on a 2-second clip gives 60 + 200 - 11 =
			// 249.
			float xPos = 60f + e.time / go.animation[editorCurrentPlayString].length * 800f - 11f;
			Texture img = Resources.Load(editImagePathName) as Texture;  
			// The marker's bottom edge sits at height - 44, just above the slider, and its height
			// follows the texture.
			GUI.DrawTexture( new Rect(xPos, Screen.height - 44 - img.height, 21, img.height), img );
		}	
	}
	
	/// <summary>
	/// Uses the same timeline mapping to draw two markers for a trail: one at its start time and
	/// one at its end time.
	/// </summary>
	void EditorAnimTrailEventTexture( ref GameObject go, TrailPlayer trailPlayer, string editImagePathName ) {
		if(editorCurrentPlayString == trailPlayer.animationName) {
			float xPos = 60f + trailPlayer._startTimeSec / go.animation[editorCurrentPlayString].length * 800f - 11f;
			Texture img = Resources.Load(editImagePathName) as Texture;  
			GUI.DrawTexture( new Rect(xPos, Screen.height - 44 - img.height, 21, img.height), img );
			
			xPos = 60f + trailPlayer._endTimeSec / go.animation[editorCurrentPlayString].length * 800f - 11f;
			GUI.DrawTexture( new Rect(xPos, Screen.height - 44 - img.height, 21, img.height), img );
		}	
	}
	
	void CheckAnimationPlayMode( string animationName ) {
		if(!currentControlUnit)
			return;
		
		// A speed below 1e-08 counts as stopped, so a stopped clip set to exactly zero is detected
		// without a float equality test. The clip must exist, which holds when the name comes from
		// the clip list.
		if(currentControlUnit.animation[animationName].speed < 1e-08f) {
			editorAnimPlayMode = ANIMPLAY_MODE.STOP;
		}
		else {
			editorAnimPlayMode = ANIMPLAY_MODE.PLAY;
		}
	}

	/// <summary>
	/// Instantiates the unit prefab from the database at the given pose. It then runs InitUnit,
	/// InitData and InitUnitAnimEvent in that order and returns the new GameObject. Callers take
	/// its BaseUnit from the result.
	/// </summary>
	public GameObject SpawnUnit( EUnitID unitID, Vector3 spawnPos, Quaternion rot) {
		GameObject
			go			= null;
		
		go		= Instantiate(OBJFACTORY.unitDatabase.GetUnitGameObject(unitID), spawnPos, rot) as GameObject;
		BaseUnit unit   = go.GetComponent<BaseUnit>();
		unit.InitUnit(); // instatiated object must call init function at first.
		unit.InitData();
		InitUnitAnimEvent(unit);
		
		return go;
	}
}
