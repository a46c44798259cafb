/*
 * Keeps four pools of reusable scene objects (units, effects, projectiles and in-game UI) so
 * battle code can borrow and hand back instances instead of creating and destroying them each
 * time. InitFactoryUnits must run first: it creates the four persistent container objects that
 * every Add method parents new instances under, and it loads the UI database. Warm-up methods such
 * as SmartAddPartyObjects ask the databases to load a unit's prefabs and then add a fixed number
 * of inactive instances per ID. Each Get method hands out the first idle instance with the
 * matching ID and grows the pool when none is idle. Each Return method resets the object, marks it
 * idle and deactivates it, and the Clear methods destroy everything pooled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour, so it can call Instantiate, Destroy and DontDestroyOnLoad. Each pool entry is a
/// FactoryObject, and within this class its bInUse flag is the only record of whether a caller
/// currently holds that instance.
/// </summary>
public class ObjectFactory : MonoBehaviour {

    /// <summary>
    /// Prefab source for the unit pool. An ID has to be initialised here (for example by
    /// InitSwordsman) before AddFactoryUnit can find its GameObject; otherwise the add returns null
    /// and the pool is unchanged.
    /// </summary>
    public UnitDB unitDatabase;
    /// <summary>
    /// Prefab source for effects. AddFactoryEffect logs an error and returns null when this
    /// database gives back no GameObject for the requested ID.
    /// </summary>
    public EffectDB effectDatabase;
    /// <summary>
    /// Prefab source for projectiles. AddFactoryProjectile passes whatever this database returns
    /// straight to Instantiate, so the matching Init call always comes first in InitUnitPrefabs.
    /// </summary>
    public ProjectileDB projDatabase;
    /// <summary>
    /// Prefab source for in-game UI. Both InitFactoryUnits and InitInGameUIPrefabs call
    /// InitInGameUI on it before UI instances are added.
    /// </summary>
    public IngameUIDB ingameuiDatabase;

    /// <summary>
    /// Each pool is a flat list searched front to back. Several entries can share one typeID, and
    /// list order decides which idle copy a Get method hands out first. Entries stay in the list
    /// while borrowed and leave only through the Clear methods.
    /// </summary>
    public List<FactoryObject> 	InGameUIPool 	= new List<FactoryObject>();
	public List<FactoryObject> 	UnitPool 	= new List<FactoryObject>();
	public List<FactoryObject> 	EffectPool 	= new List<FactoryObject>();
	public List<FactoryObject> 	ProjPool 	= new List<FactoryObject>();
	
	/// <summary>
	/// Parent objects created by InitFactoryUnits and marked DontDestroyOnLoad, so pooled children
	/// survive scene loads. They stay null until that method runs, and every Add method
	/// dereferences one of them.
	/// </summary>
	private GameObject unitPoolObjContainer;
	private GameObject effectPoolObjContainer;
	private GameObject projPoolObjContainer;
	private GameObject InGameUIPoolObjContainer;
	
	/// <summary>
	/// Filled from the BattleManager object's BattleMain component during InitFactoryUnits. Only
	/// its isEditorMode flag is read in this class.
	/// </summary>
	public BattleMain battleMain;
    /// <summary>
    /// Scale written back onto every returned projectile, so a projectile handed out again starts
    /// at unit scale whatever scale it was given while in use.
    /// </summary>
    private Vector3 OneOneOneScale = new Vector3(1,1,1);

    /// <summary>
    /// Must run before any Add or Get call. Each call creates a fresh set of four containers, so
    /// calling it twice leaves the earlier containers in the scene while new instances go under the
    /// newest ones.
    /// </summary>
    public void InitFactoryUnits()
	{
        // Containers are created at the world origin with no components. DontDestroyOnLoad keeps
        // them, and with them every pooled child, alive across scene changes.
        unitPoolObjContainer = new GameObject("UnitPoolObjContainer");
        DontDestroyOnLoad(unitPoolObjContainer);
        effectPoolObjContainer = new GameObject("EffectPoolObjContainer");
        DontDestroyOnLoad(effectPoolObjContainer);
        projPoolObjContainer = new GameObject("ProjPoolObjContainer");
        DontDestroyOnLoad(projPoolObjContainer);
		InGameUIPoolObjContainer = new GameObject("InGameUIPoolObjContainer");
		DontDestroyOnLoad(InGameUIPoolObjContainer);


		// GameObject.Find returns null when no active object has this name. In that case
		// battleMain keeps whatever reference it already held, such as one assigned in the
		// Inspector.
		GameObject battleManager = GameObject.Find("BattleManager");

		if (battleManager != null)
			battleMain = battleManager.GetComponent<BattleMain>();

		// In editor mode the databases load all of their units, effects and projectiles at once,
		// so later Add calls find every prefab without the per-unit Init calls that
		// InitUnitPrefabs makes. Outside editor mode only the UI database is loaded here.
		if(battleMain != null && battleMain.isEditorMode)
		{
			unitDatabase.InitUnits();
			effectDatabase.InitEffects();
			projDatabase.InitProjectiles();
		}

		// Runs whether or not a BattleMain was found, so the UI database is ready for
		// AddFactoryIngameUI and GetIngameUI.
		ingameuiDatabase.InitInGameUI();
	}
	/// <summary>
	/// Creates one idle, inactive unit instance for the ID and appends it to UnitPool. It returns
	/// null without touching the pool when unitDatabase has no GameObject for the ID, which is the
	/// case until the unit's Init call has been made.
	/// </summary>
	private FactoryObject AddFactoryUnit(EUnitID _unitID)
	{
		FactoryObject _tFacObj = new FactoryObject();
		
		if (unitDatabase.GetUnitGameObject(_unitID) != null)
		{
			
			GameObject unitToAdd = unitDatabase.GetUnitGameObject(_unitID);

			// The copy is instantiated at the origin with no rotation. Setting transform.parent
			// afterwards keeps that world pose while placing the copy under the unit container.
			_tFacObj.obj = Instantiate(unitToAdd,Vector3.zero, Quaternion.identity) as GameObject;
			
			_tFacObj.obj.transform.parent = unitPoolObjContainer.transform;
			
			// typeID stores the enum as an int so GetUnit can match it with a cast. objType
			// records which of the four pools the entry belongs to.
			_tFacObj.objType 	= EObjType.EOT_UNIT;
			_tFacObj.typeID 	= (int)_unitID;
			_tFacObj.bInUse 	= false;
			
			// Marks the instance itself, as well as its container, to persist across scene loads.
			DontDestroyOnLoad(_tFacObj.obj);
			
			
			// Idle entries are kept inactive. SetActiveRecursively switches off the object and all
			// its children, and GetUnit switches them back on when it hands the unit out.
			_tFacObj.obj.SetActiveRecursively(false);
			// The name is built from the enum member name, for example unitInPool_C_SWORDSMAN.
			// GetUnit leaves the name as it is and ReturnUnit writes it again.
			_tFacObj.obj.name = "unitInPool_" + _unitID;
			
			UnitPool.Add(_tFacObj);
			
			return _tFacObj;
		}

		return null;
	}
	
	/// <summary>
	/// Hands out a unit through the ref parameter. It takes the first UnitPool entry that is idle
	/// and has the matching typeID, and adds a new instance when none exists, so the pool grows by
	/// one each time demand exceeds the warmed-up count. Example: after one C_SWORDSMAN has been
	/// warmed up, two GetUnit calls return the pooled copy and then a new one, leaving two entries
	/// in the list.
	/// </summary>
	public void GetUnit(EUnitID unitID ,ref BaseUnit unitRef)
	{
		// The loop only changes fields of the matching entry and then returns. Adding to UnitPool
		// happens after the loop ends, because modifying a List during foreach throws
		// InvalidOperationException.
		foreach ( FactoryObject fo in UnitPool)
		{
			// Both conditions must hold. A unit that was handed out and never returned stays
			// flagged and is skipped until ReturnUnit or ClearUnitPool runs.
			if (fo.bInUse == false && fo.typeID == (int)unitID)
			{
				fo.bInUse = true;
				// playAutomatically is cleared before activation so the Animation component does
				// not start its default clip by itself when the object becomes active. The caller
				// chooses what plays.
				fo.obj.animation.playAutomatically = false;
				fo.obj.SetActiveRecursively(true);

				// Only the reuse path mutes the AudioSource here. GetComponent looks on the unit's
				// root object only.
				fo.obj.GetComponent<AudioSource>().volume = 0;

				unitRef = fo.obj.GetComponent<BaseUnit>();
				
				return;
			}
		}
		
		// Reached only when every matching entry is in use or no entry exists. AddFactoryUnit
		// returns null when the unit's prefab has not been loaded, so the ID has to have gone
		// through InitUnitPrefabs or the editor-mode bulk load beforehand.
		FactoryObject _tFacObj = AddFactoryUnit(unitID);

		_tFacObj.obj.animation.playAutomatically = false;

		_tFacObj.bInUse = true;
		_tFacObj.obj.SetActiveRecursively(true);
		
		// The BaseUnit component is read from the root object. ReturnUnit uses the same lookup to
		// find the entry again.
		unitRef = _tFacObj.obj.GetComponent<BaseUnit>();

	}
	
	/// <summary>
	/// Takes back a unit handed out by GetUnit. The entry is found by comparing BaseUnit
	/// references, not by unitID, which is used only to rebuild the object's name. If the unit is
	/// not in UnitPool, its audio and transform are still reset but no entry changes. The ref
	/// argument is not cleared, so the caller still holds a reference to the now inactive object.
	/// </summary>
	public void ReturnUnit(EUnitID unitID ,ref BaseUnit unitRef)
	{
		// unitRef.audio is the legacy shortcut to the AudioSource on the unit. A unit without one
		// skips the Stop call.
		if(unitRef.audio != null)
			unitRef.audio.Stop();

		// World position and rotation are zeroed first, then the local ones; the local writes are
		// what hold relative to whatever parent the unit has at that moment. Unlike ReturnEffect
		// and ReturnProjectile, this method does not move the unit back under its container.
		unitRef.gameObject.transform.position = Vector3.zero;
		unitRef.gameObject.transform.localPosition = Vector3.zero;
		unitRef.gameObject.transform.rotation = Quaternion.identity;
		unitRef.gameObject.transform.localRotation = Quaternion.identity;
		
		// A linear search that calls GetComponent on every entry until it reaches the match, so
		// the cost grows with the size of UnitPool.
		foreach (FactoryObject fo in UnitPool)
		{
			BaseUnit _tempBaseUnit = fo.obj.GetComponent<BaseUnit>();

			if (unitRef == _tempBaseUnit)
			{
                // Stops any playing animation and sets the state to US_IDLE so that a reused unit
                // does not carry its last action into its next GetUnit.
                _tempBaseUnit.animation.Stop(); 
				_tempBaseUnit.unitState	=	EUnitState.US_IDLE;
	            fo.bInUse = false;
				fo.obj.name = "unitInPool_" + unitID;
				// Deactivated last, after state and name are set. The loop stops at the first
				// match because each Add creates a new instance, so each instance is listed once.
				fo.obj.SetActiveRecursively(false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Destroys every pooled unit, idle or in use, and empties the list. Unity applies Destroy at
	/// the end of the frame, and any caller still holding one of these units is left with a
	/// destroyed object. The container itself stays.
	/// </summary>
	public void ClearUnitPool()
	{
		// Destroy does not change UnitPool, so the count stays fixed while this index loop runs.
		// The list is emptied only afterwards.
		for(int i = 0; i < UnitPool.Count; i++)
		{
			Destroy(UnitPool[i].obj);
		}
		
		UnitPool.Clear();
	}
	
	//==============================================================================================================================
	private FactoryObject AddFactoryEffect(EEffectID effectID)
	{

		// Effect counterpart of AddFactoryUnit. It appends one inactive instance to EffectPool, or
		// logs an error and returns null when effectDatabase has no prefab for the ID.
		FactoryObject _tFacObj = new FactoryObject();
		
		GameObject effectToAdd = effectDatabase.GetEffectGameObject(effectID);

        // The logged message starts with the enum name, for example EID_SWORDMAN_HIT, and appears
        // whenever effectDatabase returns no GameObject for that ID.
        if(effectToAdd == null)
        {
            Debug.LogError(effectID.ToString() + " objectfactory is null");
            return null;
        }

		// Instantiate is called without a position, so the copy keeps the prefab's own position
		// and rotation. The unit and UI adds place their copies at the origin instead.
		_tFacObj.obj = Instantiate(effectToAdd) as GameObject;
		
		_tFacObj.obj.transform.parent = effectPoolObjContainer.transform;

		_tFacObj.objType 	= EObjType.EOT_EFFECT;
		_tFacObj.typeID 	= (int)effectID;
		_tFacObj.bInUse 	= false;
		
		DontDestroyOnLoad(_tFacObj.obj);
		
		_tFacObj.obj.SetActiveRecursively(false);
		// Example name: effectInPool_EID_SWORDMAN_HIT. Every copy of one ID carries the same name,
		// so names do not single out an entry.
		_tFacObj.obj.name = "effectInPool_" + effectID;
		
		EffectPool.Add(_tFacObj);

		return _tFacObj;
	}
	
	/// <summary>
	/// Same first-idle-match search as GetUnit. When no idle copy exists and a new one cannot be
	/// created, effectRef is set to null, so callers have to check the result before using it.
	/// </summary>
	public void GetEffect(EEffectID effectID , ref GameObject effectRef)
	{
		foreach ( FactoryObject fo in EffectPool)
		{
			if (fo.bInUse == false && fo.typeID == (int)effectID)
			{
				fo.bInUse = true;
				fo.obj.SetActiveRecursively(true);
				effectRef = fo.obj;
				
				return;
			}
		}
		
		// Reached when every copy of this effect is busy or none was warmed up. This is how the
		// pool grows past the counts set in InitUnitPrefabs.
		FactoryObject _tFacObj = AddFactoryEffect(effectID);
		if (_tFacObj == null)
		{
			effectRef = null;
			return;
		}
		// New instances come out of AddFactoryEffect inactive and idle, so they are flagged and
		// activated here exactly as a reused copy would be.
		_tFacObj.bInUse = true;
		_tFacObj.obj.SetActiveRecursively(true);
		
		effectRef = _tFacObj.obj;
	}
	
	/// <summary>
	/// Finds the entry by GameObject reference; effectID only rebuilds the name. The effect is
	/// moved back under the effect container before it is deactivated, which undoes any parenting
	/// the caller gave it while it was in use.
	/// </summary>
	public void ReturnEffect(EEffectID effectID ,ref GameObject effectRef)
	{
		if(effectRef.audio != null)
			effectRef.audio.Stop();

		// effectRef.gameObject is the object itself. Transforms are reset before the search, so
		// even an object that is not in EffectPool ends up zeroed.
		effectRef.gameObject.transform.position = Vector3.zero;
		effectRef.gameObject.transform.localPosition = Vector3.zero;
		effectRef.gameObject.transform.rotation = Quaternion.identity;
		effectRef.gameObject.transform.localRotation = Quaternion.identity;
		
		foreach (FactoryObject fo in EffectPool)
		{
			if (effectRef == fo.obj)
			{
				fo.bInUse = false;
				fo.obj.name = "effectInPool_" + effectID;

				// Re-parented while still active, then deactivated, so the idle copy sits inactive
				// under the effect container.
				fo.obj.transform.parent = effectPoolObjContainer.transform;
				fo.obj.SetActiveRecursively(false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Destroys all pooled effects, including those currently handed out, then empties EffectPool.
	/// The container remains for later adds.
	/// </summary>
	public void ClearEffectPool()
	{
		for(int i = 0; i < EffectPool.Count; i++)
		{
			Destroy(EffectPool[i].obj);
		}
		
		EffectPool.Clear();
	}
	//=================================================================================================================================
	private FactoryObject AddFactoryProjectile(EProjectileID projID)
	{

		// Projectile counterpart of AddFactoryEffect, without the null check. The prefab from
		// projDatabase goes directly to Instantiate, so the projectile's Init call has to run
		// first.
		FactoryObject _tFacObj = new FactoryObject();

		GameObject projToAdd = projDatabase.GetProjectileGameObject(projID);

		_tFacObj.obj = Instantiate(projToAdd) as GameObject;
		
		_tFacObj.obj.transform.parent = projPoolObjContainer.transform;


		_tFacObj.objType 	= EObjType.EOT_PROJ;
		_tFacObj.typeID 	= (int)projID;
		_tFacObj.bInUse 	= false;
		
		// As with units and effects, the instance itself is also marked DontDestroyOnLoad, besides
		// living under the persistent container.
		DontDestroyOnLoad(_tFacObj.obj);
		
		_tFacObj.obj.SetActiveRecursively(false);
		// Example name: projInPool_PID_ARCHER_PROJ. ReturnProjectile writes the same name back.
		_tFacObj.obj.name = "projInPool_" + projID;
		
		ProjPool.Add(_tFacObj);
		
		return _tFacObj;
	}
	
	/// <summary>
	/// Same search-then-grow pattern as GetUnit. The first idle copy with the matching typeID wins,
	/// and a new copy is added only when none is idle.
	/// </summary>
	public void GetProjectile(EProjectileID projID ,ref GameObject projRef)
	{
		foreach ( FactoryObject fo in ProjPool)
		{
			if (fo.bInUse == false && fo.typeID == (int)projID)
			{

				fo.bInUse = true;
				fo.obj.SetActiveRecursively(true);
				projRef = fo.obj;
				
				return;
			}
		}
		
		// A new projectile entry is created inactive and idle. Flagging and activating it here
		// mirrors the reuse path above.
		FactoryObject _tFacObj = AddFactoryProjectile(projID);
		_tFacObj.bInUse = true;
		_tFacObj.obj.SetActiveRecursively(true);
		
		projRef = _tFacObj.obj;
	}
	
	/// <summary>
	/// Returns a projectile and strips it for reuse. Position, rotation and scale are reset, and
	/// the ProjectileMovementBase and Spline components are destroyed, so each use has to add its
	/// own movement components after GetProjectile. Unity removes destroyed components at the end
	/// of the frame.
	/// </summary>
	public void ReturnProjectile(EProjectileID projID ,ref GameObject projRef)
	{
		if(projRef.audio != null)
			projRef.audio.Stop();
		
		projRef.gameObject.transform.position = Vector3.zero;
		projRef.gameObject.transform.localPosition = Vector3.zero;
		projRef.gameObject.transform.rotation = Quaternion.identity;
		projRef.gameObject.transform.localRotation = Quaternion.identity;
		// Scale is reset only for projectiles. The other Return methods leave scale as the caller
		// set it.
		projRef.gameObject.transform.localScale = OneOneOneScale;

		// These components are removed rather than reset, so nothing configured on them during the
		// last flight carries over to the next use.
		Destroy(projRef.gameObject.GetComponent<ProjectileMovementBase>());
		Destroy(projRef.gameObject.GetComponent<Spline>());

		// Matched by GameObject reference; projID only names the object.
		foreach (FactoryObject fo in ProjPool)
		{
			if (projRef == fo.obj)
			{
				fo.bInUse = false;
				fo.obj.name = "projInPool_" + projID;
				// Moved back under the projectile container, undoing any parent the caller set
				// while the projectile was out.
				fo.obj.transform.parent = projPoolObjContainer.transform;
				fo.obj.SetActiveRecursively(false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Destroys every pooled projectile, in flight or idle, then empties ProjPool. The container is
	/// kept.
	/// </summary>
	public void ClearProjPool()
	{
		for(int i = 0; i < ProjPool.Count; i++)
		{
			Destroy(ProjPool[i].obj);
		}
		
		ProjPool.Clear();
	}

	//=================================================================================================================================
	private FactoryObject AddFactoryIngameUI(EIngameuiID ingameuiID)
	{
		// UI counterpart of AddFactoryUnit. It returns null without changing the pool when
		// ingameuiDatabase has no GameObject for the ID. Unlike the other Add methods it does not
		// call DontDestroyOnLoad on the instance; the copy persists through its parent container.
		FactoryObject _tFacObj = new FactoryObject();
		
		if (ingameuiDatabase.GetIngameUIGameObject(ingameuiID) != null)
		{
			GameObject ingameuiToAdd = ingameuiDatabase.GetIngameUIGameObject(ingameuiID);
			
			_tFacObj.obj = Instantiate(ingameuiToAdd, Vector3.zero, Quaternion.identity) as GameObject;


            // Layer 24 is applied to the instance and its children only when a SceneChangeManager
            // instance exists. Otherwise the copy keeps the layers from its prefab.
            if (_tFacObj.obj != null && SceneChangeManager.instance != null)
            {
                NGUITools.SetLayer(_tFacObj.obj, 24);
            }
			
			// Parented before it is deactivated and listed, in the same order as the other Add
			// methods.
			_tFacObj.obj.transform.parent = InGameUIPoolObjContainer.transform;

			_tFacObj.objType 	= EObjType.EOT_UI;
			_tFacObj.typeID 	= (int)ingameuiID;
			_tFacObj.bInUse 	= false;
			
			_tFacObj.obj.SetActiveRecursively(false);
			// Example name: InGameUI_InPool_PID_SKILLDESC_LEFT. All five warm-up copies of that ID
			// share it.
			_tFacObj.obj.name = "InGameUI_InPool_" + ingameuiID;
			
			InGameUIPool.Add(_tFacObj);
			
			return _tFacObj;
		}
		
		return null;
	}
	
	/// <summary>
	/// Same first-idle-match search as the other Get methods, handing the object out through the
	/// ref parameter.
	/// </summary>
	public void GetIngameUI(EIngameuiID ingameuiID ,ref GameObject gameobj)
	{
		foreach ( FactoryObject fo in InGameUIPool)
		{
			if (fo.bInUse == false && fo.typeID == (int)ingameuiID)
			{
				fo.bInUse = true;
				fo.obj.SetActiveRecursively(true);
				gameobj = fo.obj;
				
				return;
			}
		}
		
		// Reached when every copy of this UI ID is busy. AddFactoryIngameUI returns null when the
		// UI database lacks the prefab, so InitInGameUI or InitGardianEffect has to have loaded
		// it.
		FactoryObject _tFacObj = AddFactoryIngameUI(ingameuiID);
		_tFacObj.bInUse = true;
		_tFacObj.obj.SetActiveRecursively(true);
		
		gameobj = _tFacObj.obj;
	}
	
	/// <summary>
	/// Return for UI objects. It stops audio, resets position and rotation, finds the entry by
	/// reference, marks it idle and deactivates it.
	/// </summary>
	public void ReturnIngameUI(EIngameuiID ingameuiID ,ref GameObject gameobj)
	{
		if(gameobj.audio != null)
			gameobj.audio.Stop();
		
		gameobj.gameObject.transform.position = Vector3.zero;
		gameobj.gameObject.transform.localPosition = Vector3.zero;
		gameobj.gameObject.transform.rotation = Quaternion.identity;
		gameobj.gameObject.transform.localRotation = Quaternion.identity;
		
		foreach (FactoryObject fo in InGameUIPool)
		{
			GameObject _tempGameObj = fo.obj;

			// Reference comparison; ingameuiID is used only to rebuild the pool name.
			if (gameobj == _tempGameObj)
			{
				fo.bInUse = false;
				fo.obj.name = "InGameUI_InPool_" + ingameuiID;
				
				// Deactivated in place. Unlike ReturnEffect and ReturnProjectile, this method does
				// not move the object back under the UI container.
				fo.obj.SetActiveRecursively(false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Destroys every pooled UI object and empties the list. The UI container remains.
	/// </summary>
	public void ClearIngameUIPool()
	{
		for(int i = 0; i < InGameUIPool.Count; i++)
		{
			Destroy(InGameUIPool[i].obj);
		}
		
		InGameUIPool.Clear();
	}

	/// <summary>
	/// Destroys every pooled object in all four pools, in the order effects, projectiles, units,
	/// UI. The four containers survive, so the pools can be filled again afterwards without calling
	/// InitFactoryUnits.
	/// </summary>
	public void ClearObjectFactory()
	{
		ClearEffectPool();
		ClearProjPool();
		ClearUnitPool();
		ClearIngameUIPool();
	}

	//=============================================================================================================================
	public void SmartAddPartyObjects(List<EUnitID> party)
	{
		// Warms up the pools for a party given as unit IDs by running InitUnitPrefabs on each
		// entry in order. Nothing checks for repeats: a list holding C_ARCHER twice adds two
		// archer units, four archer projectiles and four hit effects.
		EUnitID unitID = EUnitID.C_NONE;

		for(int i = 0; i < party.Count; i++)
		{
			unitID = party[i];

			InitUnitPrefabs(unitID);
		}

	}

	public void SmartAddPartyObjects(List<CharactorUI> party)
	{
		// Same warm-up for a party of CharactorUI entries, reading each entry's unitID. An empty
		// list adds nothing.
		EUnitID unitID = EUnitID.C_NONE;
		
		for(int i = 0; i < party.Count; i++)
		{
			unitID = party[i].unitID;
			
			InitUnitPrefabs(unitID);	
		}
	}
	
	/// <summary>
	/// Single-unit wrapper around InitUnitPrefabs, so the unit's effects and projectiles are warmed
	/// up along with the unit.
	/// </summary>
	private void AddUnit(EUnitID unitID)
	{
		InitUnitPrefabs(unitID);
	}

	public void InitInGameUIPrefabs()
	{
		// Loads the UI database again, then adds five idle copies each of the left and right skill
		// description panels. Up to five of each can be out at once before GetIngameUI has to
		// create more.
		ingameuiDatabase.InitInGameUI();

		// Skill Description
		// Left
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_LEFT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_LEFT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_LEFT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_LEFT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_LEFT);

		// Right
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_RIGHT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_RIGHT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_RIGHT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_RIGHT);
		AddFactoryIngameUI(EIngameuiID.PID_SKILLDESC_RIGHT);
	}

	public void InitGuardianEffectPrefabs(GuardianID _guardianID)
	{
		// InitGardianEffect has to load the prefab before AddFactoryIngameUI runs; otherwise the
		// add returns null and nothing is pooled.
		ingameuiDatabase.InitGardianEffect(_guardianID);

		// The enum member is found by name. The GuardianID value's name is appended to
		// PID_GUARDIANEFFECT_, so a value named X looks up PID_GUARDIANEFFECT_X. Enum.Parse throws
		// an ArgumentException when EIngameuiID has no such member, and each call adds one copy.
		EIngameuiID _ingameuiID = (EIngameuiID)System.Enum.Parse(typeof(EIngameuiID), "PID_GUARDIANEFFECT_" + _guardianID);
		AddFactoryIngameUI(_ingameuiID);
	}

	/// <summary>
	/// One branch per unit ID. Each branch first asks a database to load a prefab and then adds
	/// instances, in that order, because every Add method reads the prefab from the database. An ID
	/// with no branch, such as C_NONE, adds nothing. Shared effects and projectiles are added again
	/// by every branch that names them: calling this for C_SWORDSMAN and then C_DEMOLISHER leaves
	/// four EID_SWORDMAN_HIT copies in EffectPool.
	/// </summary>
	private void InitUnitPrefabs(EUnitID unitID)
	{

		if(unitID == EUnitID.C_SWORDSMAN)
		{
			// C_SWORDSMAN warms up one unit, two hit effects and two slash effects. These counts
			// are only starting sizes, since GetEffect adds copies when all of them are busy.
			unitDatabase.InitSwordsman();
			AddFactoryUnit(EUnitID.C_SWORDSMAN);
			
			// HIT
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			
			// SLASH
			effectDatabase.InitSwordsman_Slash();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_SLASH);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_SWORDSMAN)
        {
            // Loads the same hit and slash effects as C_SWORDSMAN, two of each. Only the unit
            // prefab differs.
            unitDatabase.InitRebelSwordsman();
            AddFactoryUnit(EUnitID.C_Rebel_SWORDSMAN);

            // HIT
            effectDatabase.InitSwordsman_Hit();
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);

            // SLASH
            effectDatabase.InitSwordsman_Slash();
            AddFactoryEffect(EEffectID.EID_SWORDMAN_SLASH);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_SLASH);
        }

        else if (unitID == EUnitID.C_Bandit_SWORDSMAN)
        {
            // This branch adds only the unit. Any effect the unit asks for is created by GetEffect
            // on first use, provided effectDatabase can already supply it.
            unitDatabase.InitBanditSwordsman();
            AddFactoryUnit(EUnitID.C_Bandit_SWORDSMAN);
        }

		else if(unitID == EUnitID.C_tutorial_SWORDSMAN)
		{
			// Uses the SWORDMANMON hit and slash effects rather than the SWORDMAN ones, two copies
			// of each.
			unitDatabase.InitTutSwordsman();
			AddFactoryUnit(EUnitID.C_tutorial_SWORDSMAN);

			// HIT
			effectDatabase.InitSwordsmanMon_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMANMON_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMANMON_HIT);
			
			// SLASH
			effectDatabase.InitSwordsmanMon_Slash();
			AddFactoryEffect(EEffectID.EID_SWORDMANMON_SLASH);
			AddFactoryEffect(EEffectID.EID_SWORDMANMON_SLASH);
		}
		else if(unitID == EUnitID.C_DESTROYER)
		{
			// Two DESTROYER_HIT and two DESTROYER_SLASH copies. The C_Rebel_DESTROYER branch below
			// prepares the same set.
			unitDatabase.InitDestroyer();
			AddFactoryUnit(EUnitID.C_DESTROYER);

			// HIT
			effectDatabase.InitDestroyer_Hit();
			AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
			AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
			
			// SLASH
			effectDatabase.InitDestroyer_Slash();
			AddFactoryEffect(EEffectID.EID_DESTROYER_SLASH);
			AddFactoryEffect(EEffectID.EID_DESTROYER_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_DESTROYER)
        {
            unitDatabase.InitRebelDestroyer();
            AddFactoryUnit(EUnitID.C_Rebel_DESTROYER);

            // HIT
            effectDatabase.InitDestroyer_Hit();
            AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
            AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);

            // SLASH
            effectDatabase.InitDestroyer_Slash();
            AddFactoryEffect(EEffectID.EID_DESTROYER_SLASH);
            AddFactoryEffect(EEffectID.EID_DESTROYER_SLASH);
        }

		else if(unitID == EUnitID.C_DEMOLISHER)
		{
			// Mixes effect sets: hits come from the swordsman set and slashes from the demolisher
			// set, two of each.
			unitDatabase.InitDemolisher();
			AddFactoryUnit(EUnitID.C_DEMOLISHER);
			
			// HIT
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			
			// SLASH
			effectDatabase.InitDemolisher_Slash();
			AddFactoryEffect(EEffectID.EID_DEMOLISHER_SLASH);
			AddFactoryEffect(EEffectID.EID_DEMOLISHER_SLASH);
		}

		else if(unitID == EUnitID.P_DEMOLISHER)
		{
			// The P_ variant repeats C_DEMOLISHER's effects with its own unit prefab.
			unitDatabase.InitParagonDemolisher();
			AddFactoryUnit(EUnitID.P_DEMOLISHER);
			
			// HIT
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			
			// SLASH
			effectDatabase.InitDemolisher_Slash();
			AddFactoryEffect(EEffectID.EID_DEMOLISHER_SLASH);
			AddFactoryEffect(EEffectID.EID_DEMOLISHER_SLASH);
		}
		else if(unitID == EUnitID.C_Rebel_DEMOLISHER)
		{
			// Differs from the other demolisher branches only in using the SWORDMANMON hit effect.
			unitDatabase.InitRebelDemolisher();
			AddFactoryUnit(EUnitID.C_Rebel_DEMOLISHER);
			
			// HIT
			effectDatabase.InitSwordsmanMon_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMANMON_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMANMON_HIT);
			
			// SLASH
			effectDatabase.InitDemolisher_Slash();
			AddFactoryEffect(EEffectID.EID_DEMOLISHER_SLASH);
			AddFactoryEffect(EEffectID.EID_DEMOLISHER_SLASH);
		}

		else if(unitID == EUnitID.C_WARRIOR)
		{
			// C_WARRIOR prepares four effect kinds at two copies each, which makes eight effect
			// instances alongside the one unit.
			unitDatabase.InitWarrior();
			AddFactoryUnit(EUnitID.C_WARRIOR);
			
			// HIT
			effectDatabase.InitWarrior_Hit();
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			
			// SLASH
			effectDatabase.InitWarrior_Slash();
			AddFactoryEffect(EEffectID.EID_WARRIOR_SLASH);
			AddFactoryEffect(EEffectID.EID_WARRIOR_SLASH);
			
			// JUMP
			effectDatabase.InitWarrior_Jump();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);

			// JUMP SLASH
			effectDatabase.InitWarrior_JumpSlash();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_WARRIOR)
        {
            // Uses the ORCWARRIOR hit and slash effects, loaded through the InitEnemyWarrior
            // calls, instead of the warrior set.
            unitDatabase.InitRebelWarrior();
            AddFactoryUnit(EUnitID.C_Rebel_WARRIOR);

            // HIT
            effectDatabase.InitEnemyWarrior_Hit();
            AddFactoryEffect(EEffectID.EID_ORCWARRIOR_HIT);
            AddFactoryEffect(EEffectID.EID_ORCWARRIOR_HIT);

            // SLASH
            effectDatabase.InitEnemyWarrior_Slash();
            AddFactoryEffect(EEffectID.EID_ORCWARRIOR_SLASH);
            AddFactoryEffect(EEffectID.EID_ORCWARRIOR_SLASH);
        }

		else if(unitID == EUnitID.C_BERSERKER)
		{
			// The berserker branches load only the destroyer hit effect, two copies, and no slash.
			unitDatabase.InitBerserker();
			AddFactoryUnit(EUnitID.C_BERSERKER);
			
			// HIT
			effectDatabase.InitDestroyer_Hit();
			AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
			AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
		}
		else if(unitID == EUnitID.P_BERSERKER)
		{
			unitDatabase.InitParagonBerserker();
			AddFactoryUnit(EUnitID.P_BERSERKER);
			
			// HIT
			effectDatabase.InitDestroyer_Hit();
			AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
			AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
		}
        else if (unitID == EUnitID.C_Rebel_BERSERKER)
        {
            unitDatabase.InitRebelBerserker();
            AddFactoryUnit(EUnitID.C_Rebel_BERSERKER);

            // HIT
            effectDatabase.InitDestroyer_Hit();
            AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
            AddFactoryEffect(EEffectID.EID_DESTROYER_HIT);
        }

		else if(unitID == EUnitID.C_SWORDMASTER)
		{
			// Prepares hit, jump and jump-slash effects, two each, but no plain warrior slash.
			unitDatabase.InitSwordMaster();
			AddFactoryUnit(EUnitID.C_SWORDMASTER);
			
			// HIT
			effectDatabase.InitWarrior_Hit();
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			
			
			// JUMP
			effectDatabase.InitWarrior_Jump();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
			
			// JUMP SLASH
			effectDatabase.InitWarrior_JumpSlash();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);

		}
		else if(unitID == EUnitID.P_SWORDMASTER)
		{
			unitDatabase.InitParagonSwordMaster();
			AddFactoryUnit(EUnitID.P_SWORDMASTER);
			
			// HIT
			effectDatabase.InitWarrior_Hit();
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			
			
			// JUMP
			effectDatabase.InitWarrior_Jump();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
			
			// JUMP SLASH
			effectDatabase.InitWarrior_JumpSlash();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
		}

		else if(unitID == EUnitID.C_SWORDDANCER)
		{
			// Sword dancer branches add two warrior hits, eight swordsman hits, two jump slashes
			// and two jumps: fourteen effect instances in all.
			unitDatabase.InitSwordDancer();
			AddFactoryUnit(EUnitID.C_SWORDDANCER);
			
			// HIT
			effectDatabase.InitWarrior_Hit();
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			
			// The eight copies are appended one call at a time. GetEffect hands out the earliest
			// idle one in list order.
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			
			// JUMP SLASH
			effectDatabase.InitWarrior_JumpSlash();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
			
			// JUMP
			effectDatabase.InitWarrior_Jump();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
		}
		else if(unitID == EUnitID.P_SWORDDANCER)
		{
			// The P_ variant has the same fourteen effect instances as C_SWORDDANCER.
			unitDatabase.InitParagonSwordDancer();
			AddFactoryUnit(EUnitID.P_SWORDDANCER);
			
			// HIT
			effectDatabase.InitWarrior_Hit();
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
			
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			
			// JUMP SLASH
			effectDatabase.InitWarrior_JumpSlash();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
			
			// JUMP
			effectDatabase.InitWarrior_Jump();
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
			AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
		}

        else if (unitID == EUnitID.C_Rebel_SWORDDANCER)
        {
            // The C_Rebel_ variant also repeats the C_SWORDDANCER effect set and counts.
            unitDatabase.InitRebelSwordDancer();
            AddFactoryUnit(EUnitID.C_Rebel_SWORDDANCER);

            // HIT
            effectDatabase.InitWarrior_Hit();
            AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);
            AddFactoryEffect(EEffectID.EID_WARRIOR_HIT);

            effectDatabase.InitSwordsman_Hit();
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
            AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);

            // JUMP SLASH
            effectDatabase.InitWarrior_JumpSlash();
            AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);
            AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP_SLASH);

            // JUMP
            effectDatabase.InitWarrior_Jump();
            AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
            AddFactoryEffect(EEffectID.EID_WARRIOR_JUMP);
        }

		else if(unitID == EUnitID.C_ARCHER)
		{
			// Ranged branches also warm up ProjPool. C_ARCHER adds two arrow projectiles and two
			// projectile-hit effects next to the unit.
			unitDatabase.InitArcher();
			AddFactoryUnit(EUnitID.C_ARCHER);
			
			projDatabase.InitArcher_Proj();
			AddFactoryProjectile(EProjectileID.PID_ARCHER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_ARCHER_PROJ);
			
			// HIT
			effectDatabase.InitArcher_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_ARCHER)
        {

            // Same projectile and hit counts as C_ARCHER.
            unitDatabase.InitRebelArcher();
            AddFactoryUnit(EUnitID.C_Rebel_ARCHER);

            projDatabase.InitArcher_Proj();
            AddFactoryProjectile(EProjectileID.PID_ARCHER_PROJ);
            AddFactoryProjectile(EProjectileID.PID_ARCHER_PROJ);

            // HIT
            effectDatabase.InitArcher_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
            AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
        }

		else if(unitID == EUnitID.C_tutorial_ARCHER)
		{
			// Uses the ARCHERMON projectile and hit effect, two copies of each.
			unitDatabase.InitTutArcher();
			AddFactoryUnit(EUnitID.C_tutorial_ARCHER);
			
			projDatabase.InitArcherMon_Proj();
			AddFactoryProjectile(EProjectileID.PID_ARCHERMON_PROJ);
			AddFactoryProjectile(EProjectileID.PID_ARCHERMON_PROJ);
			
			// HIT
			effectDatabase.InitArcherMon_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCHERMON_PROJ_HIT);
			AddFactoryEffect(EEffectID.EID_ARCHERMON_PROJ_HIT);
		}
		else if(unitID == EUnitID.C_DRILLSHOOTER)
		{
			// Two drill shooter projectiles and two matching hit effects.
			unitDatabase.InitDrillShooter();
			AddFactoryUnit(EUnitID.C_DRILLSHOOTER);
			
			projDatabase.InitDrillShooter_Proj();
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);
			
			// HIT
			effectDatabase.InitDrillShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
			AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_DRILLSHOOTER)
        {
            // Takes its projectile and hit effect from the GOBLINARCHER entries, not from the
            // drill shooter ones.
            unitDatabase.InitRebelDrillShooter();
            AddFactoryUnit(EUnitID.C_Rebel_DRILLSHOOTER);

            projDatabase.InitGoblinArcher_Proj();
            AddFactoryProjectile(EProjectileID.PID_GOBLINARCHER_PROJ);
            AddFactoryProjectile(EProjectileID.PID_GOBLINARCHER_PROJ);

            // HIT
            effectDatabase.InitGoblinArcher_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_GOBLINARCHER_HIT);
            AddFactoryEffect(EEffectID.EID_GOBLINARCHER_HIT);
        }

		else if(unitID == EUnitID.C_AUGERSHOOTER)
		{
			// Two auger shooter projectiles and two matching hits; the P_ variant below prepares
			// the same.
			unitDatabase.InitAugerShooter();
			AddFactoryUnit(EUnitID.C_AUGERSHOOTER);
			
			projDatabase.InitAugerShooter_Proj();
			AddFactoryProjectile(EProjectileID.PID_AUGERSHOOTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_AUGERSHOOTER_PROJ);
			
			// HIT
			effectDatabase.InitAugerShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_AUGERSHOOTER_HIT);
			AddFactoryEffect(EEffectID.EID_AUGERSHOOTER_HIT);
		}
		else if(unitID == EUnitID.P_AUGERSHOOTER)
		{
			unitDatabase.InitParagonAugerShooter();
			AddFactoryUnit(EUnitID.P_AUGERSHOOTER);
			
			projDatabase.InitAugerShooter_Proj();
			AddFactoryProjectile(EProjectileID.PID_AUGERSHOOTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_AUGERSHOOTER_PROJ);
			
			// HIT
			effectDatabase.InitAugerShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_AUGERSHOOTER_HIT);
			AddFactoryEffect(EEffectID.EID_AUGERSHOOTER_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_AUGERSHOOTER)
        {

            // Fires the BALLISTAR projectile while keeping the auger shooter hit effect.
            unitDatabase.InitRebelAugerShooter();
            AddFactoryUnit(EUnitID.C_Rebel_AUGERSHOOTER);

            projDatabase.InitBallistar_Proj();
            AddFactoryProjectile(EProjectileID.PID_BALLISTAR_PROJ);
            AddFactoryProjectile(EProjectileID.PID_BALLISTAR_PROJ);

            // HIT
            effectDatabase.InitAugerShooter_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_AUGERSHOOTER_HIT);
            AddFactoryEffect(EEffectID.EID_AUGERSHOOTER_HIT);
        }

		else if(unitID == EUnitID.C_INTERCEPTOR)
		{
			// Interceptor branches load two projectile kinds, PROJ and PROJ2, two copies each, and
			// share the drill shooter hit effect.
			unitDatabase.InitInterceptor();
			AddFactoryUnit(EUnitID.C_INTERCEPTOR);
			
			projDatabase.InitDrillShooter_Proj();
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);
			
			projDatabase.InitDrillShooter_Proj2();
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ2);
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ2);
		
			// HIT
			effectDatabase.InitDrillShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
			AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
		}
		else if(unitID == EUnitID.P_INTERCEPTOR)
		{
			unitDatabase.InitParagonInterceptor();
			AddFactoryUnit(EUnitID.P_INTERCEPTOR);
			
			projDatabase.InitDrillShooter_Proj();
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);
			
			projDatabase.InitDrillShooter_Proj2();
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ2);
			AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ2);
			
			// HIT
			effectDatabase.InitDrillShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
			AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_INTERCEPTOR)
        {
            unitDatabase.InitRebelInterceptor();
            AddFactoryUnit(EUnitID.C_Rebel_INTERCEPTOR);

            projDatabase.InitDrillShooter_Proj();
            AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);
            AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ);

            projDatabase.InitDrillShooter_Proj2();
            AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ2);
            AddFactoryProjectile(EProjectileID.PID_DRILLSHOOTER_PROJ2);

            // HIT
            effectDatabase.InitDrillShooter_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
            AddFactoryEffect(EEffectID.EID_DRILLSHOOTER_HIT);
        }

		else if(unitID == EUnitID.C_ARCSHOOTER)
		{
			// Arc shooter branches add a single copy of the projectile and of the hit. A second
			// simultaneous shot makes GetProjectile instantiate another copy.
			unitDatabase.InitArcShooter();
			AddFactoryUnit(EUnitID.C_ARCSHOOTER);
			
			projDatabase.InitArcShooter_Proj();
			AddFactoryProjectile(EProjectileID.PID_ARCSHOOTER_PROJ);
			
			// HIT
			effectDatabase.InitArcShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCSHOOTER_PROJ_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_ARCSHOOTER)
        {
            unitDatabase.InitRebelArcShooter();
            AddFactoryUnit(EUnitID.C_Rebel_ARCSHOOTER);

            projDatabase.InitArcShooter_Proj();
            AddFactoryProjectile(EProjectileID.PID_ARCSHOOTER_PROJ);

            // HIT
            effectDatabase.InitArcShooter_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_ARCSHOOTER_PROJ_HIT);
        }

		else if(unitID == EUnitID.C_HAWKEYE)
		{
			// Loads two projectile kinds at one copy each and reuses the archer hit effect.
			unitDatabase.InitHawkEye();
			AddFactoryUnit(EUnitID.C_HAWKEYE);
			
			projDatabase.InitHawkeye_Proj();
			AddFactoryProjectile(EProjectileID.PID_HAWKEYE_PROJ);

			projDatabase.InitHawkeye_sniping();
			AddFactoryProjectile(EProjectileID.PID_HAWKEYE_sniping);
			
			// HIT
			effectDatabase.InitArcher_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
		}
		else if(unitID == EUnitID.P_HAWKEYE)
		{
			unitDatabase.InitParagonHawkEye();
			AddFactoryUnit(EUnitID.P_HAWKEYE);
			
			projDatabase.InitHawkeye_Proj();
			AddFactoryProjectile(EProjectileID.PID_HAWKEYE_PROJ);
			
			projDatabase.InitHawkeye_sniping();
			AddFactoryProjectile(EProjectileID.PID_HAWKEYE_sniping);
			
			// HIT
			effectDatabase.InitArcher_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_HAWKEYE)
        {
            // The C_Rebel_ hawkeye loads only PID_HAWKEYE_PROJ, not the sniping projectile.
            unitDatabase.InitRebelHawkEye();
            AddFactoryUnit(EUnitID.C_Rebel_HAWKEYE);

            projDatabase.InitHawkeye_Proj();
            AddFactoryProjectile(EProjectileID.PID_HAWKEYE_PROJ);

            // HIT
            effectDatabase.InitArcher_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
        }

		else if(unitID == EUnitID.C_STINGER)
		{
			// Stinger branches load two projectile kinds and two hit kinds, the archer hit and the
			// stinger hit, one copy of each.
			unitDatabase.InitStinger();
			AddFactoryUnit(EUnitID.C_STINGER);
			
			projDatabase.InitStinger_Proj();
			AddFactoryProjectile(EProjectileID.PID_STINGER_PROJ);
			
			projDatabase.InitStinger_Proj2();
			AddFactoryProjectile(EProjectileID.PID_STINGER_PROJ2);
			
			// HIT
			effectDatabase.InitArcher_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
			
			effectDatabase.InitStinger_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_STINGER_HIT);
			
		}
		else if(unitID == EUnitID.P_STINGER)
		{
			unitDatabase.InitParagonStinger();
			AddFactoryUnit(EUnitID.P_STINGER);
			
			projDatabase.InitStinger_Proj();
			AddFactoryProjectile(EProjectileID.PID_STINGER_PROJ);
			
			projDatabase.InitStinger_Proj2();
			AddFactoryProjectile(EProjectileID.PID_STINGER_PROJ2);
			
			// HIT
			effectDatabase.InitArcher_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
			
			effectDatabase.InitStinger_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_STINGER_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_STINGER)
        {
            unitDatabase.InitRebelStinger();
            AddFactoryUnit(EUnitID.C_Rebel_STINGER);

            projDatabase.InitStinger_Proj();
            AddFactoryProjectile(EProjectileID.PID_STINGER_PROJ);

            projDatabase.InitStinger_Proj2();
            AddFactoryProjectile(EProjectileID.PID_STINGER_PROJ2);

            // HIT
            effectDatabase.InitArcher_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);

            effectDatabase.InitStinger_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_STINGER_HIT);

        }

		else if(unitID == EUnitID.C_MAGE)
		{
			// One fireball projectile and one mage hit effect.
			unitDatabase.InitMage();
			AddFactoryUnit(EUnitID.C_MAGE);
			
			projDatabase.InitMage_Proj();
			AddFactoryProjectile(EProjectileID.PID_MAGE_FIREBALL_PROJ);
			
			effectDatabase.InitMage_Hit();
			AddFactoryEffect(EEffectID.EID_MAGE_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_MAGE)
        {
            unitDatabase.InitRebelMage();
            AddFactoryUnit(EUnitID.C_Rebel_MAGE);

            projDatabase.InitMage_Proj();
            AddFactoryProjectile(EProjectileID.PID_MAGE_FIREBALL_PROJ);

            effectDatabase.InitMage_Hit();
            AddFactoryEffect(EEffectID.EID_MAGE_HIT);
        }
		
		else if(unitID == EUnitID.C_tutorial_MAGE)
		{
			// Uses the MAGEMON fireball and hit effect, one of each.
			unitDatabase.InitTutMage();
			AddFactoryUnit(EUnitID.C_tutorial_MAGE);
			
			projDatabase.InitMageMon_Proj();
			AddFactoryProjectile(EProjectileID.PID_MAGEMON_FIREBALL_PROJ);
			
			effectDatabase.InitMageMon_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_MAGEMON_PROJ_HIT);
		}

		else if (unitID == EUnitID.C_FIREMAGE)
		{
			// One fire mage projectile and one fire mage hit.
			unitDatabase.InitFireMage();
			AddFactoryUnit(EUnitID.C_FIREMAGE);
			
			projDatabase.InitFireMage_Proj();
			AddFactoryProjectile(EProjectileID.PID_FIREMAGE_PROJ);
			
			effectDatabase.InitFireMage_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_FIREMAGE_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_FIREMAGE)
        {
            unitDatabase.InitRebelFireMage();
            AddFactoryUnit(EUnitID.C_Rebel_FIREMAGE);

            projDatabase.InitFireMage_Proj();
            AddFactoryProjectile(EProjectileID.PID_FIREMAGE_PROJ);

            effectDatabase.InitFireMage_Proj_Hit();
            AddFactoryEffect(EEffectID.EID_FIREMAGE_HIT);
        }
		
		else if(unitID == EUnitID.C_FIREMASTER)
		{
			// Fire master branches prepare no projectile, only one firewall effect.
			unitDatabase.InitFireMaster();
			AddFactoryUnit(EUnitID.C_FIREMASTER);

			effectDatabase.InitFireMaster_Firewall();
			AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
		}
		else if(unitID == EUnitID.P_FIREMASTER)
		{
			unitDatabase.InitParagonFireMaster();
			AddFactoryUnit(EUnitID.P_FIREMASTER);

			effectDatabase.InitFireMaster_Firewall();
			AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
		}

        else if (unitID == EUnitID.C_Rebel_FIREMASTER)
        {
            unitDatabase.InitRebelFireMaster();
            AddFactoryUnit(EUnitID.C_Rebel_FIREMASTER);

            effectDatabase.InitFireMaster_Firewall();
            AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
        }

		else if(unitID == EUnitID.C_DOOMCASTER)
		{
			// Three projectiles and three meteor explosions, so three can be out together before
			// the pools grow, plus one firewall.
			unitDatabase.InitDoomCaster();
			AddFactoryUnit(EUnitID.C_DOOMCASTER);

			projDatabase.InitDoomCaster_Proj();
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);

			effectDatabase.InitDoomCaster_Explosion();
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);

			effectDatabase.InitFireMaster_Firewall();
			AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
		}
		else if(unitID == EUnitID.P_DOOMCASTER)
		{
			unitDatabase.InitParagonDoomCaster();
			AddFactoryUnit(EUnitID.P_DOOMCASTER);
			
			projDatabase.InitDoomCaster_Proj();
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			
			effectDatabase.InitDoomCaster_Explosion();
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			
			effectDatabase.InitFireMaster_Firewall();
			AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
		}

        else if (unitID == EUnitID.C_Rebel_DOOMCASTER)
        {
            unitDatabase.InitRebelDoomCaster();
            AddFactoryUnit(EUnitID.C_Rebel_DOOMCASTER);

            projDatabase.InitDoomCaster_Proj();
            AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
            AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
            AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);

            effectDatabase.InitDoomCaster_Explosion();
            AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
            AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
            AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);

            effectDatabase.InitFireMaster_Firewall();
            AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
        }

		else if(unitID == EUnitID.C_BLACKMAGE)
		{
			// One black mage projectile and one black mage hit.
			unitDatabase.InitBlackMage();
			AddFactoryUnit(EUnitID.C_BLACKMAGE);

			projDatabase.InitBlackMage_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKMAGE_PROJ);

			effectDatabase.InitBlackMage_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKMAGE_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_BLACKMAGE)
        {
            unitDatabase.InitRebelBlackMage();
            AddFactoryUnit(EUnitID.C_Rebel_BLACKMAGE);

            projDatabase.InitBlackMage_Proj();
            AddFactoryProjectile(EProjectileID.PID_BLACKMAGE_PROJ);

            effectDatabase.InitBlackMage_Hit();
            AddFactoryEffect(EEffectID.EID_BLACKMAGE_HIT);
        }

		else if(unitID == EUnitID.C_DEATHBRINGER)
		{
			// Deathbringer branches prepare a single poison field effect and no projectile.
			unitDatabase.InitDeathBringer();
			AddFactoryUnit(EUnitID.C_DEATHBRINGER);

			effectDatabase.InitDeathBfringer_PoisionField();
			AddFactoryEffect(EEffectID.EID_DEATHBRINGER_POISONFIELD);
		}
		else if(unitID == EUnitID.P_DEATHBRINGER)
		{
			unitDatabase.InitParagonDeathBringer();
			AddFactoryUnit(EUnitID.P_DEATHBRINGER);
			
			effectDatabase.InitDeathBfringer_PoisionField();
			AddFactoryEffect(EEffectID.EID_DEATHBRINGER_POISONFIELD);
		}

		else if(unitID == EUnitID.C_SILENCER)
		{
			// Loads the black mage projectile and hit alongside the silencer's own pair, one copy
			// of each of the four.
			unitDatabase.InitSilencer();
			AddFactoryUnit(EUnitID.C_SILENCER);

			projDatabase.InitBlackMage_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKMAGE_PROJ);
			
			effectDatabase.InitBlackMage_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKMAGE_HIT);

			projDatabase.InitSilencer_Proj();
			AddFactoryProjectile(EProjectileID.PID_SILENCER_PROJ);
			
			effectDatabase.InitSilencer_Hit();
			AddFactoryEffect(EEffectID.EID_SILENCER_HIT);

		}
		else if(unitID == EUnitID.P_SILENCER)
		{
			unitDatabase.InitParagonSilencer();
			AddFactoryUnit(EUnitID.P_SILENCER);
			
			projDatabase.InitBlackMage_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKMAGE_PROJ);
			
			effectDatabase.InitBlackMage_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKMAGE_HIT);
			
			projDatabase.InitSilencer_Proj();
			AddFactoryProjectile(EProjectileID.PID_SILENCER_PROJ);
			
			effectDatabase.InitSilencer_Hit();
			AddFactoryEffect(EEffectID.EID_SILENCER_HIT);
		}
        else if (unitID == EUnitID.C_Rebel_SILENCER)
        {
            unitDatabase.InitRebelSilencer();
            AddFactoryUnit(EUnitID.C_Rebel_SILENCER);

            projDatabase.InitBlackMage_Proj();
            AddFactoryProjectile(EProjectileID.PID_BLACKMAGE_PROJ);

            effectDatabase.InitBlackMage_Hit();
            AddFactoryEffect(EEffectID.EID_BLACKMAGE_HIT);

            projDatabase.InitSilencer_Proj();
            AddFactoryProjectile(EProjectileID.PID_SILENCER_PROJ);

            effectDatabase.InitSilencer_Hit();
            AddFactoryEffect(EEffectID.EID_SILENCER_HIT);
        }

		else if(unitID == EUnitID.C_KNIGHT)
		{
			// One knight hit effect with the unit.
			unitDatabase.InitKnight();
			AddFactoryUnit(EUnitID.C_KNIGHT);

			effectDatabase.InitKnight_Hit();
			AddFactoryEffect(EEffectID.EID_KNIGHT_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_KNIGHT)
        {
            unitDatabase.InitRebelKnight();
            AddFactoryUnit(EUnitID.C_Rebel_KNIGHT);

            effectDatabase.InitKnight_Hit();
            AddFactoryEffect(EEffectID.EID_KNIGHT_HIT);
        }

		else if(unitID == EUnitID.C_LANCER)
		{
			unitDatabase.InitLancer();
			AddFactoryUnit(EUnitID.C_LANCER);

			effectDatabase.InitLancer_Hit();
			AddFactoryEffect(EEffectID.EID_LANCER_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_LANCEER)
        {
            unitDatabase.InitRebelLancer();
            AddFactoryUnit(EUnitID.C_Rebel_LANCEER);

            effectDatabase.InitLancer_Hit();
            AddFactoryEffect(EEffectID.EID_LANCER_HIT);
        }

		else if(unitID == EUnitID.C_ASSAULTKNIGHT)
		{
			// C_ASSAULTKNIGHT takes the spearman hit, while C_Rebel_ASSAULTKNIGHT below takes the
			// knight hit.
			unitDatabase.InitAssaultKnight();
			AddFactoryUnit(EUnitID.C_ASSAULTKNIGHT);

			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
		}
        
        else if (unitID == EUnitID.C_Rebel_ASSAULTKNIGHT)
        {
            unitDatabase.InitRebelAssaultKnight();
            AddFactoryUnit(EUnitID.C_Rebel_ASSAULTKNIGHT);

            effectDatabase.InitKnight_Hit();
            AddFactoryEffect(EEffectID.EID_KNIGHT_HIT);   
        }
		else if(unitID == EUnitID.C_STRIKER)
		{
			// Striker branches reuse the lancer hit effect, one copy.
			unitDatabase.InitStriker();
			AddFactoryUnit(EUnitID.C_STRIKER);

			effectDatabase.InitLancer_Hit();
			AddFactoryEffect(EEffectID.EID_LANCER_HIT);
		}
		else if(unitID == EUnitID.P_STRIKER)
		{
			unitDatabase.InitParagonStriker();
			AddFactoryUnit(EUnitID.P_STRIKER);
			
			effectDatabase.InitLancer_Hit();
			AddFactoryEffect(EEffectID.EID_LANCER_HIT);
		}

		else if(unitID == EUnitID.C_STEELKNIGHT)
		{
			// One steel knight hit effect per branch.
			unitDatabase.InitSteelKnight();
			AddFactoryUnit(EUnitID.C_STEELKNIGHT);

			effectDatabase.InitSteelKnight_Hit();
			AddFactoryEffect(EEffectID.EID_STEELKNIGHT_HIT);
		}
		else if(unitID == EUnitID.P_STEELKNIGHT)
		{
			unitDatabase.InitParagonSteelKnight();
			AddFactoryUnit(EUnitID.P_STEELKNIGHT);
			
			effectDatabase.InitSteelKnight_Hit();
			AddFactoryEffect(EEffectID.EID_STEELKNIGHT_HIT);
		}

		else if(unitID == EUnitID.C_DRAGONKNIGHT)
		{
			// One spearman hit and one spearman slash.
			unitDatabase.InitDragonKnight();
			AddFactoryUnit(EUnitID.C_DRAGONKNIGHT);

			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);

			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}
		else if(unitID == EUnitID.P_DRAGONKNIGHT)
		{
			unitDatabase.InitParagonDragonKnight();
			AddFactoryUnit(EUnitID.P_DRAGONKNIGHT);
			
			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
			
			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_DRAGONKNIGHT)
        {
            unitDatabase.InitRebelDragonKnight();
            AddFactoryUnit(EUnitID.C_Rebel_DRAGONKNIGHT);

            effectDatabase.InitSpearMan_Hit();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);

            effectDatabase.InitSpearMan_Slash();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
        }

		// BASHER
		else if(unitID == EUnitID.C_BASHER)
		{
			// Basher branches use the same spearman hit and slash pair, one of each.
			unitDatabase.InitBasher();
			AddFactoryUnit(EUnitID.C_BASHER);
			
			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);

			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}

		else if(unitID == EUnitID.P_BASHER)
		{
			unitDatabase.InitParagonBasher();
			AddFactoryUnit(EUnitID.P_BASHER);
			
			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
			
			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}
        else if (unitID == EUnitID.C_Rebel_BASHER)
        {
            unitDatabase.InitRebelBasher();
            AddFactoryUnit(EUnitID.C_Rebel_BASHER);

            effectDatabase.InitSpearMan_Hit();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);

            effectDatabase.InitSpearMan_Slash();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
        }

		else if(unitID == EUnitID.C_DEFENDER)
		{
			// Defender prepares three effects, hit, slash and block, one copy each.
			unitDatabase.InitDefender();
			AddFactoryUnit(EUnitID.C_DEFENDER);

			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);

			// SLASH
			effectDatabase.InitDefender_Slash();
			AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);

			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}


        else if (unitID == EUnitID.C_Rebel_DEFENDER)
        {
            unitDatabase.InitRebelDefender();
            AddFactoryUnit(EUnitID.C_Rebel_DEFENDER);

            // HIT
            effectDatabase.InitDefender_Hit();
            AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);

            // SLASH
            effectDatabase.InitDefender_Slash();
            AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);

            // BLOCK
            effectDatabase.InitDefender_Block();
            AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
        }

		else if (unitID == EUnitID.C_tutorial_DEFENDER)
		{
			// Combines DEFENDERMON hit and block with the ordinary defender slash.
			unitDatabase.InitTutDefender();
			AddFactoryUnit(EUnitID.C_tutorial_DEFENDER);
			
			// HIT
			effectDatabase.InitDefenderMon_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDERMON_HIT);
			
			// SLASH
			effectDatabase.InitDefender_Slash();
			AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);
			
			// BLOCK
			effectDatabase.InitDefenderMon_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDERMON_BLOCK);
		}


		else if(unitID == EUnitID.C_PROTECTOR)
		{
			// Protector prepares hit and block but no slash.
			unitDatabase.InitProtector();
			AddFactoryUnit(EUnitID.C_PROTECTOR);

			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);

			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}

        else if (unitID == EUnitID.C_Rebel_PROTECTOR)
        {
            // Uses the ORCWARRIOR hit in place of the defender hit, with defender slash and block.
            unitDatabase.InitRebelProtector();
            AddFactoryUnit(EUnitID.C_Rebel_PROTECTOR);

            // HIT
            effectDatabase.InitEnemyWarrior_Hit();
            AddFactoryEffect(EEffectID.EID_ORCWARRIOR_HIT);

            // SLASH
            effectDatabase.InitDefender_Slash();
            AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);

            // BLOCK
            effectDatabase.InitDefender_Block();
            AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
        }

		else if(unitID == EUnitID.C_PALADIN)
		{
			// The same three defender effects, one copy each.
			unitDatabase.InitPaladin();
			AddFactoryUnit(EUnitID.C_PALADIN);
			
			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
			
			// SLASH
			effectDatabase.InitDefender_Slash();
			AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);

			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}

		else if (unitID == EUnitID.C_Rebel_PALADIN)
		{
			unitDatabase.InitRebelPaladin();
			AddFactoryUnit(EUnitID.C_Rebel_PALADIN);
			
			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
			
			// SLASH
			effectDatabase.InitDefender_Slash();
			AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);
			
			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}
		else if(unitID == EUnitID.C_DREADNAUGHT)
		{
			// Dreadnaught branches take defender hit and block only.
			unitDatabase.InitDreadnought();
			AddFactoryUnit(EUnitID.C_DREADNAUGHT);
			
			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);

			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}

		else if(unitID == EUnitID.P_DREADNAUGHT)
		{
			unitDatabase.InitParagonDreadnought();
			AddFactoryUnit(EUnitID.P_DREADNAUGHT);
			
			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
			
			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}

		else if(unitID == EUnitID.C_GUARDIAN)
		{
			// Block is added before hit here. Since Get matches by typeID, order between different
			// IDs does not change which copy is chosen.
			unitDatabase.InitGuardian();
			AddFactoryUnit(EUnitID.C_GUARDIAN);
			
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
			
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
		}
		else if(unitID == EUnitID.P_GUARDIAN)
		{
			unitDatabase.InitParagonGuardian();
			AddFactoryUnit(EUnitID.P_GUARDIAN);
			
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
			
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
		}
		else if (unitID == EUnitID.C_SMASHER)
		{
			// DEFENDERMON hit with the ordinary defender block.
			unitDatabase.InitSmasher();
			AddFactoryUnit(EUnitID.C_SMASHER);
			
			effectDatabase.InitDefenderMon_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDERMON_HIT);

			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}

		else if (unitID == EUnitID.P_SMASHER)
		{
			unitDatabase.InitParagonSmasher();
			AddFactoryUnit(EUnitID.P_SMASHER);
			
			effectDatabase.InitDefenderMon_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDERMON_HIT);
			
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}

        else if (unitID == EUnitID.C_Rebel_SMASHER)
        {
            unitDatabase.InitRebelSmasher();
            AddFactoryUnit(EUnitID.C_Rebel_SMASHER);

            effectDatabase.InitDefenderMon_Hit();
            AddFactoryEffect(EEffectID.EID_DEFENDERMON_HIT);

            effectDatabase.InitDefender_Block();
            AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
        }

		else if(unitID == EUnitID.C_SUPPRESSOR)
		{
			// Adds the shield dash effect on top of defender hit and block.
			unitDatabase.InitSuppressor();
			AddFactoryUnit(EUnitID.C_SUPPRESSOR);

			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
			
			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
			
			effectDatabase.InitSuppressor_ShieldDash();
			AddFactoryEffect(EEffectID.EID_SUPPRESSOR_SHIELDDASH);
		}
		else if(unitID == EUnitID.P_SUPPRESSOR)
		{
			unitDatabase.InitParagonSuppressor();
			AddFactoryUnit(EUnitID.P_SUPPRESSOR);
			
			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
			
			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
			
			effectDatabase.InitSuppressor_ShieldDash();
			AddFactoryEffect(EEffectID.EID_SUPPRESSOR_SHIELDDASH);
		}

        else if (unitID == EUnitID.C_Rebel_SUPPRESSOR)
        {
            unitDatabase.InitRebelSuppressor();
            AddFactoryUnit(EUnitID.C_Rebel_SUPPRESSOR);

            // HIT
            effectDatabase.InitDefender_Hit();
            AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);

            // BLOCK
            effectDatabase.InitDefender_Block();
            AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);

            effectDatabase.InitSuppressor_ShieldDash();
            AddFactoryEffect(EEffectID.EID_SUPPRESSOR_SHIELDDASH);
        }
		else if(unitID == EUnitID.C_SPEARMAN)
		{
			// One spearman hit and one spearman slash.
			unitDatabase.InitSpearMan();
			AddFactoryUnit(EUnitID.C_SPEARMAN);

			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
			
			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_SPEARMAN)
        {
            unitDatabase.InitRebelSpearMan();
            AddFactoryUnit(EUnitID.C_Rebel_SPEARMAN);

            effectDatabase.InitSpearMan_Hit();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);

            effectDatabase.InitSpearMan_Slash();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
        }

		else if(unitID == EUnitID.C_tutorial_SPEARMAN)
		{
			// Uses the SPEARMANMON hit and slash instead of the spearman pair.
			unitDatabase.InitTutSpearman();
			AddFactoryUnit(EUnitID.C_tutorial_SPEARMAN);
			
			effectDatabase.InitSpearmanMon_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMANMON_HIT);
			
			effectDatabase.InitSpearmanMon_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMANMON_SLASH);
		}
		else if(unitID == EUnitID.C_LONGSPEARMAN)
		{
			// Same spearman hit and slash pair as C_SPEARMAN.
			unitDatabase.InitLongSpearman();
			AddFactoryUnit(EUnitID.C_LONGSPEARMAN);

			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
			
			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_LONGSPEARMAN)
        {
            unitDatabase.InitRebelLongSpearman();
            AddFactoryUnit(EUnitID.C_Rebel_LONGSPEARMAN);

            effectDatabase.InitSpearMan_Hit();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);

            effectDatabase.InitSpearMan_Slash();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
        }

		else if(unitID == EUnitID.C_JAVELINTHROWER)
		{
			// One javelin projectile, with the arc shooter hit effect for its impact.
			unitDatabase.InitJavelinThrower();
			AddFactoryUnit(EUnitID.C_JAVELINTHROWER);
			
			projDatabase.InitJavelinThrewer_Proj();
			AddFactoryProjectile(EProjectileID.PID_JAVELINTHROWER_PROJ);
		
			// HIT
			effectDatabase.InitArcShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCSHOOTER_PROJ_HIT);
		}

		else if(unitID == EUnitID.C_EXECUTIONER)
		{
			// Executioner prepares hit, slash and power-swing slash, one copy each.
			unitDatabase.InitExecutioner();
			AddFactoryUnit(EUnitID.C_EXECUTIONER);
			
			effectDatabase.InitExecutioner_Hit();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_HIT);
			
			effectDatabase.InitExecutioner_Slash();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_SLASH);
			
			effectDatabase.InitExecutionerPowerSwing_Slash();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_POWERWING_SLASH);
		}
		else if(unitID == EUnitID.P_EXECUTIONER)
		{
			// P_EXECUTIONER loads the hit and power-swing slash but not the plain executioner
			// slash.
			unitDatabase.InitParagonExecutioner();
			AddFactoryUnit(EUnitID.P_EXECUTIONER);
			
			effectDatabase.InitExecutioner_Hit();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_HIT);
			
			effectDatabase.InitExecutionerPowerSwing_Slash();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_POWERWING_SLASH);
		}

		else if(unitID == EUnitID.C_Rebel_EXECUTIONER)
		{
			unitDatabase.InitRebelExecutioner();
			AddFactoryUnit(EUnitID.C_Rebel_EXECUTIONER);
			
			effectDatabase.InitExecutioner_Hit();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_HIT);
			
			effectDatabase.InitExecutioner_Slash();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_SLASH);
			
			effectDatabase.InitExecutionerPowerSwing_Slash();
			AddFactoryEffect(EEffectID.EID_EXECUTIONER_POWERWING_SLASH);
		}

		else if(unitID == EUnitID.C_SPARTAN)
		{
			// Spartan branches prepare spearman hit, defender block and spearman slash.
			unitDatabase.InitSpartan();
			AddFactoryUnit(EUnitID.C_SPARTAN);
			
			// HIT
			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
			
			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
			
			// SLASH
			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}
		else if(unitID == EUnitID.P_SPARTAN)
		{
			unitDatabase.InitParagonSpartan();
			AddFactoryUnit(EUnitID.P_SPARTAN);
			
			// HIT
			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
			
			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
			
			// SLASH
			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_SPARTAN)
        {
            unitDatabase.InitRebelSpartan();
            AddFactoryUnit(EUnitID.C_Rebel_SPARTAN);

            // HIT
            effectDatabase.InitSpearMan_Hit();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);

            // BLOCK
            effectDatabase.InitDefender_Block();
            AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);

            // SLASH
            effectDatabase.InitSpearMan_Slash();
            AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
        }

		else if(unitID == EUnitID.C_SWEEPER)
		{
			// Sweeper branches load a projectile only, with no hit effect.
			unitDatabase.InitSweeper();
			AddFactoryUnit(EUnitID.C_SWEEPER);
			
			projDatabase.InitSweeper_Proj();
			AddFactoryProjectile(EProjectileID.PID_SWEEPER_PROJ);
		}

		else if(unitID == EUnitID.P_SWEEPER)
		{
			unitDatabase.InitParagonSweeper();
			AddFactoryUnit(EUnitID.P_SWEEPER);
			
			projDatabase.InitSweeper_Proj();
			AddFactoryProjectile(EProjectileID.PID_SWEEPER_PROJ);
		}
		else if(unitID == EUnitID.C_HASTATI)
		{
			// One hastati projectile plus three effect kinds: arc shooter hit, swordsman hit and
			// defender block.
			unitDatabase.InitHastati();
			AddFactoryUnit(EUnitID.C_HASTATI);
			
			projDatabase.InitHastati_Proj();
			AddFactoryProjectile(EProjectileID.PID_HASTATI_PROJ);

			effectDatabase.InitArcShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCSHOOTER_PROJ_HIT);

			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);

			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}
		else if(unitID == EUnitID.P_HASTATI)
		{
			unitDatabase.InitParagonHastati();
			AddFactoryUnit(EUnitID.P_HASTATI);

			projDatabase.InitHastati_Proj();
			AddFactoryProjectile(EProjectileID.PID_HASTATI_PROJ);
			
			effectDatabase.InitArcShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCSHOOTER_PROJ_HIT);
			
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}

		else if(unitID == EUnitID.C_GOLIATH)
		{
			// One goliath hit effect.
			unitDatabase.InitGoliath();
			AddFactoryUnit(EUnitID.C_GOLIATH);
			
			effectDatabase.InitGoliath_Hit();
			AddFactoryEffect(EEffectID.EID_GOLIATH_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_GOLIATH)
        {
            unitDatabase.InitRebelGoliath();
            AddFactoryUnit(EUnitID.C_Rebel_GOLIATH);

            effectDatabase.InitGoliath_Hit();
            AddFactoryEffect(EEffectID.EID_GOLIATH_HIT);
        }

		else if(unitID == EUnitID.C_CYCLOPS)
		{
			// One cyclops hit and one cyclops slash.
			unitDatabase.InitCyclops();
			AddFactoryUnit(EUnitID.C_CYCLOPS);

			effectDatabase.InitCyclops_Hit();
			AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);
			
			effectDatabase.InitCyclops_Slash();
			AddFactoryEffect(EEffectID.EID_CYCLOPS_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_CYCLOPS)
        {
            unitDatabase.InitRebelCyclops();
            AddFactoryUnit(EUnitID.C_Rebel_CYCLOPS);

            effectDatabase.InitCyclops_Hit();
            AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);

            effectDatabase.InitCyclops_Slash();
            AddFactoryEffect(EEffectID.EID_CYCLOPS_SLASH);
        }

		else if(unitID == EUnitID.C_TITIAN)
		{
			// One titan hit effect for the C_TITIAN unit.
			unitDatabase.InitTitan();
			AddFactoryUnit(EUnitID.C_TITIAN);

			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_TITIAN)
        {
            unitDatabase.InitRebelTitan();
            AddFactoryUnit(EUnitID.C_Rebel_TITIAN);

            effectDatabase.InitTitan_Hit();
            AddFactoryEffect(EEffectID.EID_TITAN_HIT);
        }

		else if(unitID == EUnitID.C_GIGANTES)
		{
			unitDatabase.InitGigantes();
			AddFactoryUnit(EUnitID.C_GIGANTES);
			
			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}
		else if(unitID == EUnitID.P_GIGANTES)
		{
			unitDatabase.InitParagonGigantes();
			AddFactoryUnit(EUnitID.P_GIGANTES);
			
			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}

		else if(unitID == EUnitID.C_Rebel_GIGANTES)
		{
			// C_Rebel_GIGANTES uses the cyclops hit where the other gigantes branches use the
			// titan hit.
			unitDatabase.InitRebelGigantes();
			AddFactoryUnit(EUnitID.C_Rebel_GIGANTES);
			
			effectDatabase.InitCyclops_Hit();
			AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);
		}
		else if(unitID == EUnitID.C_COLOSSUS)
		{
			// Colossus branches load four effect kinds, one copy each: titan hit, goliath slash,
			// giant swing slash and cyclops hit.
			unitDatabase.InitColossus();
			AddFactoryUnit(EUnitID.C_COLOSSUS);

			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);

			// SLASH
			effectDatabase.InitGoliath_Slash();
			AddFactoryEffect(EEffectID.EID_GOLIATH_SLASH);

			// POWER SWING
			effectDatabase.InitGiantSwing_Slash();
			AddFactoryEffect(EEffectID.EID_GIANTSWING_SLASH);
			
			effectDatabase.InitCyclops_Hit();
			AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);
		}

		else if(unitID == EUnitID.P_COLOSSUS)
		{
			unitDatabase.InitParagonColossus();
			AddFactoryUnit(EUnitID.P_COLOSSUS);
			
			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
			
			// SLASH
			effectDatabase.InitGoliath_Slash();
			AddFactoryEffect(EEffectID.EID_GOLIATH_SLASH);
			
			// POWER SWING
			effectDatabase.InitGiantSwing_Slash();
			AddFactoryEffect(EEffectID.EID_GIANTSWING_SLASH);
			
			effectDatabase.InitCyclops_Hit();
			AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_COLOSSUS)
        {
            unitDatabase.InitRebelColossus();
            AddFactoryUnit(EUnitID.C_Rebel_COLOSSUS);

            effectDatabase.InitTitan_Hit();
            AddFactoryEffect(EEffectID.EID_TITAN_HIT);

            // SLASH
            effectDatabase.InitGoliath_Slash();
            AddFactoryEffect(EEffectID.EID_GOLIATH_SLASH);

            // POWER SWING
            effectDatabase.InitGiantSwing_Slash();
            AddFactoryEffect(EEffectID.EID_GIANTSWING_SLASH);

            effectDatabase.InitCyclops_Hit();
            AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);
        }
		else if(unitID == EUnitID.C_ATLAS)
		{
			// One titan hit effect per atlas branch.
			unitDatabase.InitAtlas();
			AddFactoryUnit(EUnitID.C_ATLAS);

			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}
		else if(unitID == EUnitID.P_ATLAS)
		{
			unitDatabase.InitParagonAtlas();
			AddFactoryUnit(EUnitID.P_ATLAS);
			
			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}

		else if(unitID == EUnitID.C_Rebel_ATLAS)
		{
			unitDatabase.InitRebelAtlas();
			AddFactoryUnit(EUnitID.C_Rebel_ATLAS);
			
			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}

		else if(unitID == EUnitID.C_STOMPER)
		{
			// Stomper branches use the titan hit, except C_Rebel_STOMPER, which uses the swordsman
			// hit.
			unitDatabase.InitStomper();
			AddFactoryUnit(EUnitID.C_STOMPER);

			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}
		else if(unitID == EUnitID.P_STOMPER)
		{
			unitDatabase.InitParagonStomper();
			AddFactoryUnit(EUnitID.P_STOMPER);
			
			effectDatabase.InitTitan_Hit();
			AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		}

		else if(unitID == EUnitID.C_Rebel_STOMPER)
		{
			unitDatabase.InitRebelStomper();
			AddFactoryUnit(EUnitID.C_Rebel_STOMPER);
			
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
		}

		else if(unitID == EUnitID.C_ROGUE)
		{
			// One rogue hit and one rogue slash.
			unitDatabase.InitRogue();
			AddFactoryUnit(EUnitID.C_ROGUE);
			
			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
			
			effectDatabase.InitRogue_Slash();
			AddFactoryEffect(EEffectID.EID_ROGUE_SLASH);
		}

		else if (unitID == EUnitID.C_Rebel_ROGUE)
		{
			unitDatabase.InitRebelRogue();
			AddFactoryUnit(EUnitID.C_Rebel_ROGUE);

			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
			
			effectDatabase.InitRogue_Slash();
			AddFactoryEffect(EEffectID.EID_ROGUE_SLASH);
		}

		else if(unitID == EUnitID.C_PIRATE)
		{
			// One pirate hit and one pirate slash.
			unitDatabase.InitPirate();
			AddFactoryUnit(EUnitID.C_PIRATE);

			effectDatabase.InitPirate_Hit();
			AddFactoryEffect(EEffectID.EID_PIRATE_HIT);

			effectDatabase.InitPirate_Slash();
			AddFactoryEffect(EEffectID.EID_PIRATE_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_PIRATE)
        {
            // Combines the rogue hit with the pirate slash.
            unitDatabase.InitRebelPirate();
            AddFactoryUnit(EUnitID.C_Rebel_PIRATE);

            effectDatabase.InitRogue_Hit();
            AddFactoryEffect(EEffectID.EID_ROGUE_HIT);

            effectDatabase.InitPirate_Slash();
            AddFactoryEffect(EEffectID.EID_PIRATE_SLASH);
        }

		else if(unitID == EUnitID.C_SHADOW)
		{
			// Shadow branches reuse the rogue hit and slash.
			unitDatabase.InitShadow();
			AddFactoryUnit(EUnitID.C_SHADOW);

			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);

			effectDatabase.InitRogue_Slash();
			AddFactoryEffect(EEffectID.EID_ROGUE_SLASH);
		}

        else if (unitID == EUnitID.C_Rebel_SHADOW)
        {
            unitDatabase.InitRebelShadow();
            AddFactoryUnit(EUnitID.C_Rebel_SHADOW);

            effectDatabase.InitRogue_Hit();
            AddFactoryEffect(EEffectID.EID_ROGUE_HIT);

            effectDatabase.InitRogue_Slash();
            AddFactoryEffect(EEffectID.EID_ROGUE_SLASH);
        }

		else if(unitID == EUnitID.C_PIRATECAPTAIN)
		{
			// One projectile with its own hit effect, plus the pirate hit.
			unitDatabase.InitPirateCaptain();
			AddFactoryUnit(EUnitID.C_PIRATECAPTAIN);

			projDatabase.InitBlackBeard_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKBEARD_PROJ);

			effectDatabase.InitBlackBeardProj_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKBEARDPROJ_HIT);

			effectDatabase.InitPirate_Hit();
			AddFactoryEffect(EEffectID.EID_PIRATE_HIT);
		}
		else if(unitID == EUnitID.P_PIRATECAPTAIN)
		{
			unitDatabase.InitParagonPirateCaptain();
			AddFactoryUnit(EUnitID.P_PIRATECAPTAIN);
			
			projDatabase.InitBlackBeard_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKBEARD_PROJ);
			
			effectDatabase.InitBlackBeardProj_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKBEARDPROJ_HIT);
			
			effectDatabase.InitPirate_Hit();
			AddFactoryEffect(EEffectID.EID_PIRATE_HIT);
		}

		else if(unitID == EUnitID.C_Rebel_PIRATECAPTAIN)
		{
			unitDatabase.InitRebelPirateCaptain();
			AddFactoryUnit(EUnitID.C_Rebel_PIRATECAPTAIN);
			
			projDatabase.InitBlackBeard_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKBEARD_PROJ);
			
			effectDatabase.InitBlackBeardProj_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKBEARDPROJ_HIT);
			
			effectDatabase.InitPirate_Hit();
			AddFactoryEffect(EEffectID.EID_PIRATE_HIT);
		}

		else if(unitID == EUnitID.C_PIRATESWORDSMAN)
		{
			// Three triple-stab hit effects, so three hits can show at once before the pool grows.
			unitDatabase.InitPirateSwordsman();
			AddFactoryUnit(EUnitID.C_PIRATESWORDSMAN);

			effectDatabase.InitTripleStabs_Hit();
			AddFactoryEffect(EEffectID.EID_TRIPLESTABS_HIT);
			AddFactoryEffect(EEffectID.EID_TRIPLESTABS_HIT);
			AddFactoryEffect(EEffectID.EID_TRIPLESTABS_HIT);
		}
		else if(unitID == EUnitID.P_PIRATESWORDSMAN)
		{
			unitDatabase.InitParagonPirateSwordsman();
			AddFactoryUnit(EUnitID.P_PIRATESWORDSMAN);
			
			effectDatabase.InitTripleStabs_Hit();
			AddFactoryEffect(EEffectID.EID_TRIPLESTABS_HIT);
			AddFactoryEffect(EEffectID.EID_TRIPLESTABS_HIT);
			AddFactoryEffect(EEffectID.EID_TRIPLESTABS_HIT);
		}

		else if (unitID == EUnitID.C_NINJA)
		{
			// Ninja branches take one rogue hit effect.
			unitDatabase.InitNinja();
			AddFactoryUnit(EUnitID.C_NINJA);

			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
		}
		else if (unitID == EUnitID.P_NINJA)
		{
			unitDatabase.InitParagonNinja();
			AddFactoryUnit(EUnitID.P_NINJA);
			
			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_NINJA)
        {
            unitDatabase.InitRebelNinja();
            AddFactoryUnit(EUnitID.C_Rebel_NINJA);

            effectDatabase.InitRogue_Hit();
            AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
        }

		else if(unitID == EUnitID.C_ASSASSIN)
		{
			// Assassin branches also take one rogue hit effect.
			unitDatabase.InitAssassin();
			AddFactoryUnit(EUnitID.C_ASSASSIN);
			
			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
		}

		else if(unitID == EUnitID.P_ASSASSIN)
		{
			unitDatabase.InitParagonAssassin();
			AddFactoryUnit(EUnitID.P_ASSASSIN);
			
			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
		}

        else if (unitID == EUnitID.C_Rebel_ASSASSIN)
        {
            unitDatabase.InitRebelAssassin();
            AddFactoryUnit(EUnitID.C_Rebel_ASSASSIN);

            effectDatabase.InitRogue_Hit();
            AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
        }

		else if( unitID == EUnitID.C_ELEMENTALIST)
		{
			// The elementalist branches from here through the earth variants add only the unit,
			// apart from the fire elementalist branches.
			unitDatabase.InitElementalist();
			AddFactoryUnit(EUnitID.C_ELEMENTALIST);
		}

        else if (unitID == EUnitID.C_Rebel_ELEMENTALIST)
        {
            unitDatabase.InitRebElementalist();
            AddFactoryUnit(EUnitID.C_Rebel_ELEMENTALIST);
        }

		else if( unitID == EUnitID.C_COMBATELEMENTALIST)
		{
			unitDatabase.InitCombatElementalist();
			AddFactoryUnit(EUnitID.C_COMBATELEMENTALIST);
		}

        else if (unitID == EUnitID.C_Rebel_COMBATELEMENTALIST)
        {
            unitDatabase.InitRebCombatElementalist();
            AddFactoryUnit(EUnitID.C_Rebel_COMBATELEMENTALIST);
        }

		else if(unitID == EUnitID.C_GUARDIANELEMENTALIST)
		{
			unitDatabase.InitGuardianElementalist();
			AddFactoryUnit(EUnitID.C_GUARDIANELEMENTALIST);
		}

        else if (unitID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
        {
            unitDatabase.InitRebGuardianElementalist();
            AddFactoryUnit(EUnitID.C_Rebel_GUARDIANELEMENTALIST);
        }

		else if(unitID == EUnitID.C_FIREELEMENTALIST)
		{
			// One ignition explosion and five ignition hits per fire elementalist branch.
			unitDatabase.InitFireElementalist();
			AddFactoryUnit(EUnitID.C_FIREELEMENTALIST);
			
			effectDatabase.Ignition_Explosion();
			AddFactoryEffect(EEffectID.EID_IGNITION_EXPLOSION);
			
			effectDatabase.Ignition_Hit();
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
		}

		else if(unitID == EUnitID.P_FIREELEMENTALIST)
		{
			unitDatabase.InitParagonFireElementalist();
			AddFactoryUnit(EUnitID.P_FIREELEMENTALIST);
			
			effectDatabase.Ignition_Explosion();
			AddFactoryEffect(EEffectID.EID_IGNITION_EXPLOSION);
			
			effectDatabase.Ignition_Hit();
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
		}

		else if(unitID == EUnitID.C_Rebel_FIREELEMENTALIST)
		{
			unitDatabase.InitRebFireElementalist();
			AddFactoryUnit(EUnitID.C_Rebel_FIREELEMENTALIST);
			
			effectDatabase.Ignition_Explosion();
			AddFactoryEffect(EEffectID.EID_IGNITION_EXPLOSION);
			
			effectDatabase.Ignition_Hit();
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
			AddFactoryEffect(EEffectID.EID_IGNITION_HIT);
		}

		else if(unitID == EUnitID.C_WATERELEMENTALIST)
		{
			unitDatabase.InitWaterElementalist();
			AddFactoryUnit(EUnitID.C_WATERELEMENTALIST);
		}
		else if (unitID == EUnitID.P_WATERELEMENTALIST)
		{
			unitDatabase.InitParagonWaterElementalist();
			AddFactoryUnit(EUnitID.P_WATERELEMENTALIST);
		}

		else if(unitID == EUnitID.C_WINDELEMENTALIST)
		{
			unitDatabase.InitWindElementalist();
			AddFactoryUnit(EUnitID.C_WINDELEMENTALIST);
		}
		else if( unitID == EUnitID.P_WINDELEMENTALIST)
		{
			unitDatabase.InitParagonWindElementalist();
			AddFactoryUnit(EUnitID.P_WINDELEMENTALIST);
		}

		else if(unitID == EUnitID.C_EARTHELEMENTALIST)
		{
			unitDatabase.InitEarthElementalist();
			AddFactoryUnit(EUnitID.C_EARTHELEMENTALIST);
		}
		else if(unitID == EUnitID.P_EARTHELEMENTALIST)
		{
			unitDatabase.InitParagonEarthElementalist();
			AddFactoryUnit(EUnitID.P_EARTHELEMENTALIST);
		}

        else if (unitID == EUnitID.C_Rebel_EARTHELEMENTALIST)
        {
            unitDatabase.InitRebEarthElementalist();
            AddFactoryUnit(EUnitID.C_Rebel_EARTHELEMENTALIST);               
        }

		else if( unitID == EUnitID.M_SWORDSMAN)
		{
			// The M_ branches mirror the effect and projectile counts of their C_ counterparts,
			// for example M_SWORDSMAN matches C_SWORDSMAN's two hits and two slashes.
			unitDatabase.InitMilitiaSwordsman();
			AddFactoryUnit(EUnitID.M_SWORDSMAN);
			
			// HIT
			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
			
			// SLASH
			effectDatabase.InitSwordsman_Slash();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_SLASH);
			AddFactoryEffect(EEffectID.EID_SWORDMAN_SLASH);
		}

		else if( unitID == EUnitID.M_ARCHER)
		{
			unitDatabase.InitMilitiaArcher();
			AddFactoryUnit(EUnitID.M_ARCHER);
			
			projDatabase.InitArcher_Proj();
			AddFactoryProjectile(EProjectileID.PID_ARCHER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_ARCHER_PROJ);
			
			// HIT
			effectDatabase.InitArcher_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
			AddFactoryEffect(EEffectID.EID_ARCHER_PROJ_HIT);
		}
		else if( unitID == EUnitID.M_MAGE)
		{
			unitDatabase.InitMilitiaMage();
			AddFactoryUnit(EUnitID.M_MAGE);
			
			projDatabase.InitMage_Proj();
			AddFactoryProjectile(EProjectileID.PID_MAGE_FIREBALL_PROJ);
			
			effectDatabase.InitMage_Hit();
			AddFactoryEffect(EEffectID.EID_MAGE_HIT);
		}
		else if( unitID == EUnitID.M_KNIGHT)
		{
			unitDatabase.InitMilitiaKnight();
			AddFactoryUnit(EUnitID.M_KNIGHT);
			
			effectDatabase.InitKnight_Hit();
			AddFactoryEffect(EEffectID.EID_KNIGHT_HIT);
		}
		else if( unitID == EUnitID.M_DEFENDER)
		{
			unitDatabase.InitMilitiaDefender();
			AddFactoryUnit(EUnitID.M_DEFENDER);
			
			// HIT
			effectDatabase.InitDefender_Hit();
			AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
			
			// SLASH
			effectDatabase.InitDefender_Slash();
			AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);

			// BLOCK
			effectDatabase.InitDefender_Block();
			AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		}
		else if( unitID == EUnitID.M_ELEMENTALIST)
		{
			unitDatabase.InitMilitiaElementalist();
			AddFactoryUnit(EUnitID.M_ELEMENTALIST);
		}
		else if( unitID == EUnitID.M_SPEARMAN)
		{
			unitDatabase.InitMilitiaSpearman();
			AddFactoryUnit(EUnitID.M_SPEARMAN);
			
			effectDatabase.InitSpearMan_Hit();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
			
			effectDatabase.InitSpearMan_Slash();
			AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		}
		else if( unitID == EUnitID.M_GOLIATH)
		{
			unitDatabase.InitMilitiaGoliath();
			AddFactoryUnit(EUnitID.M_GOLIATH);
			
			effectDatabase.InitGoliath_Hit();
			AddFactoryEffect(EEffectID.EID_GOLIATH_HIT);
		}
		else if( unitID == EUnitID.M_ROGUE)
		{
			unitDatabase.InitMilitiaRogue();
			AddFactoryUnit(EUnitID.M_ROGUE);
			
			effectDatabase.InitRogue_Hit();
			AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
			
			effectDatabase.InitRogue_Slash();
			AddFactoryEffect(EEffectID.EID_ROGUE_SLASH);
		}

		else if(unitID == EUnitID.C_Act_Boss_1)
		{
			// Reuses the fire mage projectile and hit effect, one of each.
			unitDatabase.InitActBoss1();
			AddFactoryUnit(EUnitID.C_Act_Boss_1);
			
			projDatabase.InitFireMage_Proj();
			AddFactoryProjectile(EProjectileID.PID_FIREMAGE_PROJ);
			
			effectDatabase.InitFireMage_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_FIREMAGE_HIT);
		}

		else if(unitID == EUnitID.C_Act_Boss_2)
		{
			// One orange thunder projectile and its hit effect.
			unitDatabase.InitActBoss2();
			AddFactoryUnit(EUnitID.C_Act_Boss_2);

			projDatabase.InitOrangeThunder_Proj();
			AddFactoryProjectile(EProjectileID.PID_ORANGETHUNDER_PROJ);

			effectDatabase.InitOrangeThunder_Hit();
			AddFactoryEffect(EEffectID.EID_ORANGETHUNDER_HIT);
		}

        else if (unitID == EUnitID.C_Act_Boss_3)
        {
            // Two projectile kinds, each with its own hit effect, one copy of each.
            unitDatabase.InitActBoss3();
            AddFactoryUnit(EUnitID.C_Act_Boss_3);

            projDatabase.InitYellowWitch_Proj();
            AddFactoryProjectile(EProjectileID.PID_YELLOWWITCH_PROJ);

            effectDatabase.InitYellowBaseProj_Hit();
            AddFactoryEffect(EEffectID.EID_YELLOW_HIT);

            projDatabase.InitYellowWitchSandStorm_Proj();
            AddFactoryProjectile(EProjectileID.PID_YELLOWWITCHSANDSTROM_PROJ);

            effectDatabase.InitSandStorm_Hit();
            AddFactoryEffect(EEffectID.EID_SANDSTORM_HIT);
        }

		else if(unitID == EUnitID.C_Act_Boss_4)
		{
			// One projectile plus two effects, a hit and a field.
			unitDatabase.InitActBoss4();
			AddFactoryUnit(EUnitID.C_Act_Boss_4);
			
			projDatabase.InitMissGreen_Proj();
			AddFactoryProjectile(EProjectileID.PID_MISSGREEN_PROJ);

			effectDatabase.InitMissGreen_Hit();
			AddFactoryEffect(EEffectID.EID_MISSGREEN_HIT);
			
			effectDatabase.InitMissGreen_Field();
			AddFactoryEffect(EEffectID.EID_MISSGREEN_GREENFIELD);
		}
		else if(unitID == EUnitID.C_Act_Boss_5)
		{
			// Act bosses 5 and 6 add only their unit.
			unitDatabase.InitActBoss5();
			AddFactoryUnit(EUnitID.C_Act_Boss_5);
		}

		else if(unitID == EUnitID.C_Act_Boss_6)
		{
			unitDatabase.InitActBoss6();
			AddFactoryUnit(EUnitID.C_Act_Boss_6);
		}

        else if (unitID == EUnitID.C_Act_Boss_7)
        {
            // Combines the orange thunder pair with the doom caster set, giving four projectiles
            // and five effects in all.
            unitDatabase.InitActBoss7();
            AddFactoryUnit(EUnitID.C_Act_Boss_7);

            projDatabase.InitOrangeThunder_Proj();
            AddFactoryProjectile(EProjectileID.PID_ORANGETHUNDER_PROJ);

            effectDatabase.InitOrangeThunder_Hit();
            AddFactoryEffect(EEffectID.EID_ORANGETHUNDER_HIT);

            projDatabase.InitDoomCaster_Proj();
            AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
            AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
            AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);

            effectDatabase.InitDoomCaster_Explosion();
            AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
            AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
            AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);

            effectDatabase.InitFireMaster_Firewall();
            AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
        }

		else if(unitID == EUnitID.C_Dungeon_Boss_1)
		{
			// One projectile with the arc shooter hit effect.
			unitDatabase.InitDungeonBoss1();
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_1);

			projDatabase.InitRobin_Proj();
			AddFactoryProjectile(EProjectileID.PID_ROBIN_PROJ);

			effectDatabase.InitArcShooter_Proj_Hit();
			AddFactoryEffect(EEffectID.EID_ARCSHOOTER_PROJ_HIT);
		}
		else if(unitID == EUnitID.C_Dungeon_Boss_2)
		{
			// One baldeon hit effect.
			unitDatabase.InitDungeonBoss2();
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_2);

			effectDatabase.InitBaldeon_Hit();
			AddFactoryEffect(EEffectID.EID_BALDEON_HIT);
		}
		else if(unitID == EUnitID.C_Dungeon_Boss_3)
		{
			unitDatabase.InitDungeonBoss3();
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_3);

			effectDatabase.InitSwordsman_Hit();
			AddFactoryEffect(EEffectID.EID_SWORDMAN_HIT);
		}

		else if(unitID == EUnitID.C_Dungeon_Boss_4)
		{
			// Two projectile kinds, each with its own hit effect.
			unitDatabase.InitDungeonBoss4();
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_4);

			projDatabase.InitBlackBeard_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKBEARD_PROJ);

			effectDatabase.InitBlackBeardProj_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKBEARDPROJ_HIT);

			projDatabase.InitBlackBeardCutlass_Proj();
			AddFactoryProjectile(EProjectileID.PID_BLACKBEARDCUTLASS_PROJ);

			effectDatabase.InitBlackBeardCutlassProj_Hit();
			AddFactoryEffect(EEffectID.EID_BLACKBEARDCUTLASSPROJ_HIT);
		}
        else if (unitID == EUnitID.C_Dungeon_Boss_5)
        {
            unitDatabase.InitDungeonBoss5();
            AddFactoryUnit(EUnitID.C_Dungeon_Boss_5);

            effectDatabase.InitDefender_Hit();
            AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
        }

		else if(unitID == EUnitID.C_Dungeon_Boss_6)
		{
			unitDatabase.InitDungeonBoss6();
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_6);

			projDatabase.InitSnowQueen_Proj();
			AddFactoryProjectile(EProjectileID.PID_SNOWQUEEN_PROJ);
			
			effectDatabase.InitSnowQueen_Hit();
			AddFactoryEffect(EEffectID.EID_SNOWQUEEN_HIT);
		}
		else if(unitID == EUnitID.C_Dungeon_Boss_7)
		{
			unitDatabase.InitDungeonBoss7();
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_7);
		}
		else if(unitID == EUnitID.C_Dungeon_Boss_8_Human)
		{
			// One database call serves two unit IDs: after InitDungeonBoss8 both the Human and the
			// Spider prefabs are added, one instance each. The Spider ID has no branch of its own,
			// so this is the only branch that warms it up.
			unitDatabase.InitDungeonBoss8();
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_8_Human);
			AddFactoryUnit(EUnitID.C_Dungeon_Boss_8_Spider);
		}

		// SUMMON UNIT
		else if(unitID == EUnitID.C_Summon_Xuelong)
		{
			// Summon branches start with the baldeon hit effect.
			unitDatabase.InitSummonXuelong();
			AddFactoryUnit(EUnitID.C_Summon_Xuelong);
			
			effectDatabase.InitBaldeon_Hit();
			AddFactoryEffect(EEffectID.EID_BALDEON_HIT);
		}
		else if(unitID == EUnitID.C_Summon_Druk)
		{
			unitDatabase.InitSummonDruk();
			AddFactoryUnit(EUnitID.C_Summon_Druk);
			
			effectDatabase.InitBaldeon_Hit();
			AddFactoryEffect(EEffectID.EID_BALDEON_HIT);

			projDatabase.InitOrangeThunder_Proj();
			AddFactoryProjectile(EProjectileID.PID_ORANGETHUNDER_PROJ);
			
			effectDatabase.InitOrangeThunder_Hit();
			AddFactoryEffect(EEffectID.EID_ORANGETHUNDER_HIT);
		}

		else if(unitID == EUnitID.C_Summon_Ignis)
		{
			// The baldeon hit plus the full doom caster set: three projectiles, three explosions
			// and a firewall.
			unitDatabase.InitSummonIgnis();
			AddFactoryUnit(EUnitID.C_Summon_Ignis);
			
			effectDatabase.InitBaldeon_Hit();
			AddFactoryEffect(EEffectID.EID_BALDEON_HIT);
			
			projDatabase.InitDoomCaster_Proj();
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			AddFactoryProjectile(EProjectileID.PID_DOOMCASTER_PROJ);
			
			effectDatabase.InitDoomCaster_Explosion();
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			AddFactoryEffect(EEffectID.EID_METEOR_EXPLOSION);
			
			effectDatabase.InitFireMaster_Firewall();
			AddFactoryEffect(EEffectID.EID_FIREMASTER_FIREWALL);
		}

        else if (unitID == EUnitID.C_Rebel_HEALER)
        {
            // The last branch adds only the unit. An ID matching none of the branches adds
            // nothing.
            unitDatabase.InitRebelHealer();
            AddFactoryUnit(EUnitID.C_Rebel_HEALER);
        }
    }

	/// <summary>
	/// Adds a fixed roster of unit instances, mostly two per ID, without calling any unitDatabase
	/// Init first. Each add succeeds only for IDs whose prefabs are already loaded, such as after
	/// the editor-mode bulk load in InitFactoryUnits; AddFactoryUnit adds nothing for the rest.
	/// </summary>
	private void PopulateUnits()
	{
		
		// FIREMAGIC
		AddFactoryUnit(EUnitID.C_FIREMAGE);
		AddFactoryUnit(EUnitID.C_FIREMAGE);
		AddFactoryUnit(EUnitID.C_FIREMASTER);
		AddFactoryUnit(EUnitID.C_FIREMASTER);
		
		// BLACKMAGIC
		AddFactoryUnit(EUnitID.C_BLACKMAGE);
		AddFactoryUnit(EUnitID.C_BLACKMAGE);
		
		// KNIGHT
		AddFactoryUnit(EUnitID.C_KNIGHT);
		AddFactoryUnit(EUnitID.C_KNIGHT);
		
		// LANCER
		AddFactoryUnit(EUnitID.C_LANCER);
		AddFactoryUnit(EUnitID.C_LANCER);
		
		// ASSAULTKNIGHT
		AddFactoryUnit(EUnitID.C_ASSAULTKNIGHT);
		AddFactoryUnit(EUnitID.C_ASSAULTKNIGHT);
		
		// STEELKNIGHT
		AddFactoryUnit(EUnitID.C_STEELKNIGHT);
		AddFactoryUnit(EUnitID.C_STEELKNIGHT);
		
		// BASHER
		AddFactoryUnit(EUnitID.C_BASHER);

		// DEFENDER
		AddFactoryUnit(EUnitID.C_DEFENDER);
		AddFactoryUnit(EUnitID.C_DEFENDER);
		
		// PROTECTOR
		AddFactoryUnit(EUnitID.C_PROTECTOR);
		AddFactoryUnit(EUnitID.C_PROTECTOR);

		// PALADIN
		AddFactoryUnit(EUnitID.C_PALADIN);
		AddFactoryUnit(EUnitID.C_PALADIN);
		
		// DREADNAUGHT
		AddFactoryUnit(EUnitID.C_DREADNAUGHT);
		
		//SPEARMAN
		AddFactoryUnit(EUnitID.C_SPEARMAN);
		AddFactoryUnit(EUnitID.C_SPEARMAN);
		
		// LONGSPEARMAN
		AddFactoryUnit(EUnitID.C_LONGSPEARMAN);
		AddFactoryUnit(EUnitID.C_LONGSPEARMAN);

		// JAVELINTHROWER
		AddFactoryUnit(EUnitID.C_JAVELINTHROWER);
		AddFactoryUnit(EUnitID.C_JAVELINTHROWER);

		// HASTATI
		AddFactoryUnit(EUnitID.C_HASTATI);
		AddFactoryUnit(EUnitID.C_HASTATI);

		// GOLIATH
		AddFactoryUnit(EUnitID.C_GOLIATH);
		AddFactoryUnit(EUnitID.C_GOLIATH);
		
		// CYCLOPS
		AddFactoryUnit(EUnitID.C_CYCLOPS);
		AddFactoryUnit(EUnitID.C_CYCLOPS);
		
		// TITIAN
		AddFactoryUnit(EUnitID.C_TITIAN);
		AddFactoryUnit(EUnitID.C_TITIAN);
		
		// ATLAS
		AddFactoryUnit(EUnitID.C_ATLAS);
		AddFactoryUnit(EUnitID.C_ATLAS);
		
		// ROGUE
		AddFactoryUnit(EUnitID.C_ROGUE);
		AddFactoryUnit(EUnitID.C_ROGUE);
		
		// PIRATE
		AddFactoryUnit(EUnitID.C_PIRATE);
		AddFactoryUnit(EUnitID.C_PIRATE);
		
		// SHADOW
		AddFactoryUnit(EUnitID.C_SHADOW);
		AddFactoryUnit(EUnitID.C_SHADOW);


		// The C_Rebel_ roster gets one or two copies per ID, for example one C_Rebel_DESTROYER and
		// two C_Rebel_WARRIOR.
		AddFactoryUnit(EUnitID.C_Rebel_DESTROYER);
		AddFactoryUnit(EUnitID.C_Rebel_WARRIOR);
		AddFactoryUnit(EUnitID.C_Rebel_WARRIOR);
		AddFactoryUnit(EUnitID.C_Rebel_DRILLSHOOTER);
		AddFactoryUnit(EUnitID.C_Rebel_DRILLSHOOTER);
		AddFactoryUnit(EUnitID.C_Rebel_AUGERSHOOTER);
		AddFactoryUnit(EUnitID.C_Rebel_HAWKEYE);
		AddFactoryUnit(EUnitID.C_Rebel_STINGER);
		AddFactoryUnit(EUnitID.C_Rebel_MAGE);
		AddFactoryUnit(EUnitID.C_Rebel_MAGE);
		AddFactoryUnit(EUnitID.C_Rebel_BLACKMAGE);
		AddFactoryUnit(EUnitID.C_Rebel_BLACKMAGE);
		AddFactoryUnit(EUnitID.C_Rebel_FIREMASTER);
		AddFactoryUnit(EUnitID.C_Rebel_KNIGHT);
		AddFactoryUnit(EUnitID.C_Rebel_KNIGHT);
		AddFactoryUnit(EUnitID.C_Rebel_LANCEER);
		AddFactoryUnit(EUnitID.C_Rebel_LANCEER);
		AddFactoryUnit(EUnitID.C_Rebel_ASSAULTKNIGHT);
		AddFactoryUnit(EUnitID.C_Rebel_BASHER);
		AddFactoryUnit(EUnitID.C_Rebel_DEFENDER);
		AddFactoryUnit(EUnitID.C_Rebel_DEFENDER);
		AddFactoryUnit(EUnitID.C_Rebel_PROTECTOR);
		AddFactoryUnit(EUnitID.C_Rebel_PROTECTOR);
		AddFactoryUnit(EUnitID.C_Rebel_LONGSPEARMAN);
		AddFactoryUnit(EUnitID.C_Rebel_LONGSPEARMAN);
		AddFactoryUnit(EUnitID.C_Rebel_CYCLOPS);
		AddFactoryUnit(EUnitID.C_Rebel_CYCLOPS);
		AddFactoryUnit(EUnitID.C_Rebel_ATLAS);
		AddFactoryUnit(EUnitID.C_Rebel_PIRATE);
		AddFactoryUnit(EUnitID.C_Rebel_PIRATE);
		
		// Two copies of each tutorial unit.
		AddFactoryUnit(EUnitID.C_tutorial_SWORDSMAN);
		AddFactoryUnit(EUnitID.C_tutorial_SWORDSMAN);
		AddFactoryUnit(EUnitID.C_tutorial_ARCHER);
		AddFactoryUnit(EUnitID.C_tutorial_ARCHER);
		AddFactoryUnit(EUnitID.C_tutorial_MAGE);
		AddFactoryUnit(EUnitID.C_tutorial_MAGE);
		AddFactoryUnit(EUnitID.C_tutorial_DEFENDER);
		AddFactoryUnit(EUnitID.C_tutorial_DEFENDER);
		AddFactoryUnit(EUnitID.C_tutorial_SPEARMAN);
		AddFactoryUnit(EUnitID.C_tutorial_SPEARMAN);

		// Two copies each of the act and dungeon bosses listed here.
		AddFactoryUnit(EUnitID.C_Act_Boss_1);
		AddFactoryUnit(EUnitID.C_Act_Boss_1);

		AddFactoryUnit(EUnitID.C_Act_Boss_2);
		AddFactoryUnit(EUnitID.C_Act_Boss_2);
	
		AddFactoryUnit(EUnitID.C_Dungeon_Boss_1);
		AddFactoryUnit(EUnitID.C_Dungeon_Boss_1);

		AddFactoryUnit(EUnitID.C_Dungeon_Boss_2);
		AddFactoryUnit(EUnitID.C_Dungeon_Boss_2);

		// Summon Unit
		AddFactoryUnit(EUnitID.C_Summon_Xuelong);
		AddFactoryUnit(EUnitID.C_Summon_Xuelong);

		// The summon units are also added in pairs.
		AddFactoryUnit(EUnitID.C_Summon_Druk);
		AddFactoryUnit(EUnitID.C_Summon_Druk);

		AddFactoryUnit(EUnitID.C_Summon_Ignis);
		AddFactoryUnit(EUnitID.C_Summon_Ignis);
	}
	
	/// <summary>
	/// Adds two copies of each listed effect without loading them first. AddFactoryEffect logs an
	/// error and adds nothing for any ID that effectDatabase cannot supply.
	/// </summary>
	private void PopulateEffects()
	{
		AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
		AddFactoryEffect(EEffectID.EID_ROGUE_HIT);
		
		AddFactoryEffect(EEffectID.EID_ROGUE_SLASH);
		AddFactoryEffect(EEffectID.EID_ROGUE_SLASH);
		
		AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);
		AddFactoryEffect(EEffectID.EID_DEFENDER_SLASH);
		
		AddFactoryEffect(EEffectID.EID_DEFENDERMON_HIT);
		AddFactoryEffect(EEffectID.EID_DEFENDERMON_HIT);
		
		AddFactoryEffect(EEffectID.EID_SPEARMANMON_HIT);
		AddFactoryEffect(EEffectID.EID_SPEARMANMON_HIT);
		
		AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		AddFactoryEffect(EEffectID.EID_TITAN_HIT);
		
		AddFactoryEffect(EEffectID.EID_BALDEON_HIT);
		AddFactoryEffect(EEffectID.EID_BALDEON_HIT);
		
		// No InitUnitPrefabs branch adds EID_ORANGE_HIT; this method is the only place in the
		// class that pools it.
		AddFactoryEffect(EEffectID.EID_ORANGE_HIT);
		AddFactoryEffect(EEffectID.EID_ORANGE_HIT);
		
		AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);
		AddFactoryEffect(EEffectID.EID_CYCLOPS_HIT);
		
		AddFactoryEffect(EEffectID.EID_CYCLOPS_SLASH);
		AddFactoryEffect(EEffectID.EID_CYCLOPS_SLASH);
		
		AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		AddFactoryEffect(EEffectID.EID_DEFENDER_BLOCK);
		AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
		AddFactoryEffect(EEffectID.EID_DEFENDER_HIT);
		
		AddFactoryEffect(EEffectID.EID_DEFENDERMON_BLOCK);
		AddFactoryEffect(EEffectID.EID_DEFENDERMON_BLOCK);
		
		AddFactoryEffect(EEffectID.EID_KNIGHT_HIT);
		AddFactoryEffect(EEffectID.EID_KNIGHT_HIT);
		
		AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
		AddFactoryEffect(EEffectID.EID_SPEARMAN_HIT);
		
		AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		AddFactoryEffect(EEffectID.EID_SPEARMAN_SLASH);
		
		AddFactoryEffect(EEffectID.EID_GOLIATH_HIT);
		AddFactoryEffect(EEffectID.EID_GOLIATH_HIT);
	}
	
	/// <summary>
	/// Adds two orange fireball projectiles. AddFactoryProjectile does not check the prefab, so
	/// projDatabase has to hold PID_ORANGE_FIREBALL_PROJ already when this runs.
	/// </summary>
	private void PopulateProjectiles()
	{
		AddFactoryProjectile(EProjectileID.PID_ORANGE_FIREBALL_PROJ);
		AddFactoryProjectile(EProjectileID.PID_ORANGE_FIREBALL_PROJ);
	}
}
