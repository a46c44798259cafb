/*
 * Builds and serves a runtime lookup from EUnitID values to unit prefabs loaded through Unity's
 * Resources API. Each public one-line Init method passes a hard-coded resource path and an ID to
 * InitUnit, and InitDungeonBoss8 passes two such pairs. InitUnit loads the prefab, stores it in
 * the shared unitDB map and stamps the ID onto the prefab's BaseUnit component. InitUnits runs a
 * long fixed list of those Init methods, and GetUnitGameObject reads the map afterwards, so the
 * map must be filled before lookups return anything. InitUnit skips any ID that is already stored,
 * so repeated calls do no further loading.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// No Unity callback such as Awake or Start appears in this class, so unitDB stays empty until some
/// caller runs InitUnits or one of the single Init methods. As a MonoBehaviour, it exists only as a
/// component added to a GameObject.
/// </summary>
public class UnitDB : MonoBehaviour {

	/// <summary>
	/// Maps each unit ID to its loaded prefab asset, with at most one prefab per ID because
	/// Dictionary keys are unique. Unity does not serialize Dictionary fields, so the Inspector
	/// neither shows nor saves this map, and it holds only what is added while the game runs.
	/// Because the field is public, other code can read or change it directly without going through
	/// the duplicate check in InitUnit.
	/// </summary>
	public Dictionary<EUnitID,GameObject> unitDB = new Dictionary<EUnitID, GameObject> ();
	
	/// <summary>
	/// Looks up the prefab registered for uID. An ID that was never initialized, or whose resource
	/// failed to load, yields null rather than an exception, so callers must check the result
	/// before using it. For example, calling this with EUnitID.C_SWORDSMAN before InitSwordsman or
	/// InitUnits has run returns null.
	/// </summary>
	public GameObject GetUnitGameObject (EUnitID uID)
	{
		GameObject tempPrefab = null;
		// TryGetValue sets the out value to null when the key is missing, so its bool result can
		// be ignored here. A hit leaves the stored prefab in tempPrefab.
		unitDB.TryGetValue (uID, out tempPrefab);

		// The result is the shared prefab asset from Resources, not a scene instance. Callers need
		// Instantiate to place a unit, and any change made to this object directly alters the
		// prefab that every later lookup and every later copy starts from.
		return tempPrefab;
	}
	
	/// <summary>
	/// Loads the prefab at resourcePath and registers it under unitID. Paths are relative to a
	/// Resources folder and omit the file extension, as Resources.Load expects. The first
	/// successful call for an ID wins, and later calls with the same ID change nothing, even if
	/// they pass a different path.
	/// </summary>
	private void InitUnit(string resourcePath, EUnitID unitID)
	{
		// Dictionary.Add throws ArgumentException on a duplicate key, so without this check,
		// calling InitUnits twice or calling a single Init method after InitUnits would throw.
		// Returning early also skips reloading the resource and rewriting unitID.
		if (unitDB.ContainsKey (unitID)) {
			return;
		}
		// Resources.Load returns null when nothing exists at the path, and the 'as' cast turns an
		// asset of another type into null as well, so both cases reach the check below with obj ==
		// null. The load is synchronous and happens during the calling frame.
		GameObject obj = Resources.Load (resourcePath) as GameObject;
		// A failed load is dropped silently: no entry is added, so GetUnitGameObject later returns
		// null for this ID. Because the key is still absent, a later call for the same ID tries
		// the load again.
		if (obj != null) 
		{	
			// The entry is stored before the component is read, so if the next two lines throw,
			// the map already holds this prefab and further calls for the ID return early at the
			// guard above.
			unitDB.Add(unitID, obj);
			// The prefab is expected to carry a BaseUnit component on its root object. Otherwise
			// GetComponent returns null and the assignment below throws a NullReferenceException.
			BaseUnit newUnit = obj.GetComponent<BaseUnit>();
			// The ID is written onto the loaded prefab's BaseUnit, so code that reads the
			// component from this prefab sees the same ID that the map uses as its key.
			newUnit.unitID = unitID;
		}
	}
	/// <summary>
	/// Each one-line Init method only binds a fixed path to a fixed ID. Worked example:
	/// InitSwordsman calls InitUnit with 'Prefabs/Units/swordmans/sword man' and C_SWORDSMAN. On
	/// the first call, the prefab is loaded, added to unitDB and given BaseUnit.unitID =
	/// C_SWORDSMAN, and GetUnitGameObject(EUnitID.C_SWORDSMAN) then returns it. A second call stops
	/// at the ContainsKey guard.
	/// </summary>
	public void InitSwordsman(){ this.InitUnit("Prefabs/Units/swordmans/sword man", EUnitID.C_SWORDSMAN);}
	/// <summary>
	/// The base, C_Bandit_ and C_Rebel_ variants each use their own prefab and their own ID, so
	/// they are stored as separate entries and can be looked up independently.
	/// </summary>
	public void InitBanditSwordsman(){ this.InitUnit("Prefabs/Units/swordmans/bandit swordman", EUnitID.C_Bandit_SWORDSMAN);}
	public void InitRebelSwordsman(){ this.InitUnit("Prefabs/Units/swordmans/enemy sword man", EUnitID.C_Rebel_SWORDSMAN);}

	public void InitDestroyer(){ this.InitUnit("Prefabs/Units/swordmans/destroyer", EUnitID.C_DESTROYER);}
	public void InitRebelDestroyer(){ this.InitUnit("Prefabs/Units/swordmans/enemy destroyer", EUnitID.C_Rebel_DESTROYER);}
	
	public void InitWarrior(){ this.InitUnit("Prefabs/Units/swordmans/warrior", EUnitID.C_WARRIOR);}
	/// <summary>
	/// The asset named in this path differs from the method name. Only the path string decides
	/// which asset loads, and only the ID decides the key, so renaming or moving an asset under
	/// Resources requires editing this string to match.
	/// </summary>
	public void InitRebelWarrior(){ this.InitUnit("Prefabs/Units/swordmans/orc warrior", EUnitID.C_Rebel_WARRIOR);}

	public void InitDemolisher(){ this.InitUnit("Prefabs/Units/swordmans/demolisher", EUnitID.C_DEMOLISHER);}
	/// <summary>
	/// Groups with a P_ ID add a third entry alongside the C_ and C_Rebel_ ones. The P_ prefab sits
	/// in the same folder as its C_ counterpart.
	/// </summary>
	public void InitParagonDemolisher(){ this.InitUnit("Prefabs/Units/swordmans/paragon demolisher", EUnitID.P_DEMOLISHER);}
	public void InitRebelDemolisher(){ this.InitUnit("Prefabs/Units/swordmans/dread lord", EUnitID.C_Rebel_DEMOLISHER);}
	
	public void InitBerserker(){ this.InitUnit("Prefabs/Units/swordmans/berserker", EUnitID.C_BERSERKER);}
	public void InitParagonBerserker(){ this.InitUnit("Prefabs/Units/swordmans/paragon berserker", EUnitID.P_BERSERKER);}
	public void InitRebelBerserker(){ this.InitUnit("Prefabs/Units/swordmans/enemy berserker", EUnitID.C_Rebel_BERSERKER);}
	
	public void InitSwordMaster(){ this.InitUnit("Prefabs/Units/swordmans/sword master", EUnitID.C_SWORDMASTER);}
	public void InitParagonSwordMaster(){ this.InitUnit("Prefabs/Units/swordmans/paragon sword master", EUnitID.P_SWORDMASTER);}
	public void InitRebelSwordMaster(){ this.InitUnit("Prefabs/Units/swordmans/enemy swordmaster", EUnitID.C_Rebel_SWORDMASTER);}
	
	public void InitSwordDancer(){ this.InitUnit("Prefabs/Units/swordmans/sword dancer", EUnitID.C_SWORDDANCER);}
	public void InitParagonSwordDancer(){ this.InitUnit("Prefabs/Units/swordmans/paragon sword dancer", EUnitID.P_SWORDDANCER);}
	public void InitRebelSwordDancer(){ this.InitUnit("Prefabs/Units/swordmans/orc dancer", EUnitID.C_Rebel_SWORDDANCER);}
	
	/// <summary>
	/// Archer-line prefabs load from the archers folder. The folder segment is part of the path
	/// Resources looks up, so moving a prefab to another folder makes its load fail and leaves its
	/// ID unmapped.
	/// </summary>
	public void InitArcher(){ this.InitUnit("Prefabs/Units/archers/archer", EUnitID.C_ARCHER);}
	public void InitRebelArcher(){ this.InitUnit("Prefabs/Units/archers/enemy archer", EUnitID.C_Rebel_ARCHER);}
	
	public void InitDrillShooter(){ this.InitUnit("Prefabs/Units/archers/drill shooter", EUnitID.C_DRILLSHOOTER);}
	public void InitRebelDrillShooter(){ this.InitUnit("Prefabs/Units/archers/goblin archer", EUnitID.C_Rebel_DRILLSHOOTER);}
	
	public void InitArcShooter(){ this.InitUnit("Prefabs/Units/archers/arc shooter", EUnitID.C_ARCSHOOTER);}
	public void InitRebelArcShooter(){ this.InitUnit("Prefabs/Units/archers/enemy arc shooter", EUnitID.C_Rebel_ARCSHOOTER);}

	public void InitAugerShooter(){ this.InitUnit("Prefabs/Units/archers/auger shooter", EUnitID.C_AUGERSHOOTER);}
	public void InitParagonAugerShooter(){ this.InitUnit("Prefabs/Units/archers/paragon auger shooter", EUnitID.P_AUGERSHOOTER);}
	public void InitRebelAugerShooter(){ this.InitUnit("Prefabs/Units/archers/ballista", EUnitID.C_Rebel_AUGERSHOOTER);}
	
	public void InitInterceptor(){ this.InitUnit("Prefabs/Units/archers/interceptor", EUnitID.C_INTERCEPTOR);}
	public void InitParagonInterceptor(){ this.InitUnit("Prefabs/Units/archers/paragon interceptor", EUnitID.P_INTERCEPTOR);}
	public void InitRebelInterceptor(){ this.InitUnit("Prefabs/Units/archers/enemy interceptor", EUnitID.C_Rebel_INTERCEPTOR);}

	public void InitHawkEye(){ this.InitUnit("Prefabs/Units/archers/hawkeye", EUnitID.C_HAWKEYE);}
	public void InitParagonHawkEye(){ this.InitUnit("Prefabs/Units/archers/paragon hawkeye", EUnitID.P_HAWKEYE);}
	public void InitRebelHawkEye(){ this.InitUnit("Prefabs/Units/archers/enemy hawkeye", EUnitID.C_Rebel_HAWKEYE);}
	
	public void InitStinger(){ this.InitUnit("Prefabs/Units/archers/stinger", EUnitID.C_STINGER);}
	public void InitParagonStinger(){ this.InitUnit("Prefabs/Units/archers/paragon stinger", EUnitID.P_STINGER);}
	public void InitRebelStinger(){ this.InitUnit("Prefabs/Units/archers/enemy stinger", EUnitID.C_Rebel_STINGER);}

	/// <summary>
	/// Mage paths use the mages folder. As with the others, a typo in these strings is not caught
	/// at compile time and only shows up as a null from GetUnitGameObject.
	/// </summary>
	public void InitMage(){ this.InitUnit("Prefabs/Units/mages/blue mage", EUnitID.C_MAGE);}
	public void InitRebelMage(){ this.InitUnit("Prefabs/Units/mages/enemy mage", EUnitID.C_Rebel_MAGE);}

	public void InitFireMage(){ this.InitUnit("Prefabs/Units/mages/fire mage", EUnitID.C_FIREMAGE);}
	public void InitRebelFireMage(){ this.InitUnit("Prefabs/Units/mages/enemy fire mage", EUnitID.C_Rebel_FIREMAGE);}
	
	public void InitBlackMage(){ this.InitUnit("Prefabs/Units/mages/black mage", EUnitID.C_BLACKMAGE);}
	public void InitRebelBlackMage(){ this.InitUnit("Prefabs/Units/mages/sorcerer", EUnitID.C_Rebel_BLACKMAGE);}
	
	public void InitFireMaster(){ this.InitUnit("Prefabs/Units/mages/fire master", EUnitID.C_FIREMASTER);}
	public void InitParagonFireMaster(){ this.InitUnit("Prefabs/Units/mages/paragon fire master", EUnitID.P_FIREMASTER);}
	public void InitRebelFireMaster(){ this.InitUnit("Prefabs/Units/mages/enemy fire master", EUnitID.C_Rebel_FIREMASTER);}
	
	public void InitDoomCaster(){ this.InitUnit("Prefabs/Units/mages/doomcaster", EUnitID.C_DOOMCASTER);}
	public void InitParagonDoomCaster(){ this.InitUnit("Prefabs/Units/mages/paragon doomcaster", EUnitID.P_DOOMCASTER);}
	public void InitRebelDoomCaster(){ this.InitUnit("Prefabs/Units/mages/enemy doomcaster", EUnitID.C_Rebel_DOOMCASTER);}
	
	public void InitDeathBringer(){ this.InitUnit("Prefabs/Units/mages/death bringer", EUnitID.C_DEATHBRINGER);}
	public void InitParagonDeathBringer(){ this.InitUnit("Prefabs/Units/mages/paragon death bringer", EUnitID.P_DEATHBRINGER);}
	public void InitRebelDeathBringer(){ this.InitUnit("Prefabs/Units/mages/enemy deathbringer", EUnitID.C_Rebel_DEATHBRINGER);}

	public void InitSilencer(){ this.InitUnit("Prefabs/Units/mages/silencer", EUnitID.C_SILENCER);}
	public void InitParagonSilencer(){ this.InitUnit("Prefabs/Units/mages/paragon silencer", EUnitID.P_SILENCER);}
	public void InitRebelSilencer(){ this.InitUnit("Prefabs/Units/mages/enemy silencer", EUnitID.C_Rebel_SILENCER);}

	public void InitKnight(){ this.InitUnit("Prefabs/Units/knights/knight", EUnitID.C_KNIGHT);}
	public void InitRebelKnight(){ this.InitUnit("Prefabs/Units/knights/enemy knight", EUnitID.C_Rebel_KNIGHT);}

	public void InitLancer(){ this.InitUnit("Prefabs/Units/knights/lancer", EUnitID.C_LANCER);}
	public void InitRebelLancer(){ this.InitUnit("Prefabs/Units/knights/ghost knight", EUnitID.C_Rebel_LANCEER);}

	public void InitAssaultKnight(){ this.InitUnit("Prefabs/Units/knights/assault knight", EUnitID.C_ASSAULTKNIGHT);}
	public void InitRebelAssaultKnight(){ this.InitUnit("Prefabs/Units/knights/enemy assault knight", EUnitID.C_Rebel_ASSAULTKNIGHT);}

	public void InitStriker(){ this.InitUnit("Prefabs/Units/knights/striker", EUnitID.C_STRIKER);}
	public void InitParagonStriker(){ this.InitUnit("Prefabs/Units/knights/paragon striker", EUnitID.P_STRIKER);}
	public void InitRebelStriker(){ this.InitUnit("Prefabs/Units/knights/enemy striker", EUnitID.C_Rebel_STRIKER);}

	public void InitSteelKnight(){ this.InitUnit("Prefabs/Units/knights/steel knight", EUnitID.C_STEELKNIGHT);}
	public void InitParagonSteelKnight(){ this.InitUnit("Prefabs/Units/knights/paragon steel knight", EUnitID.P_STEELKNIGHT);}
	public void InitRebelSteelKnight(){ this.InitUnit("Prefabs/Units/knights/enemy steelknight", EUnitID.C_Rebel_STEELKNIGHT);}

	public void InitDragonKnight(){ this.InitUnit("Prefabs/Units/knights/dragon knight", EUnitID.C_DRAGONKNIGHT);}
	public void InitParagonDragonKnight(){ this.InitUnit("Prefabs/Units/knights/paragon dragon knight", EUnitID.P_DRAGONKNIGHT);}
	public void InitRebelDragonKnight(){ this.InitUnit("Prefabs/Units/knights/enemy dragon knight", EUnitID.C_Rebel_DRAGONKNIGHT);}

	public void InitBasher(){ this.InitUnit("Prefabs/Units/knights/basher", EUnitID.C_BASHER);}
	public void InitParagonBasher(){ this.InitUnit("Prefabs/Units/knights/paragon basher", EUnitID.P_BASHER);}
	public void InitRebelBasher(){ this.InitUnit("Prefabs/Units/knights/beast boss", EUnitID.C_Rebel_BASHER);}

	public void InitDefender(){ this.InitUnit("Prefabs/Units/defenders/defender", EUnitID.C_DEFENDER);}
	public void InitRebelDefender(){ this.InitUnit("Prefabs/Units/defenders/enemy defender", EUnitID.C_Rebel_DEFENDER);}
	
	public void InitProtector(){ this.InitUnit("Prefabs/Units/defenders/protector", EUnitID.C_PROTECTOR);}
	public void InitRebelProtector(){ this.InitUnit("Prefabs/Units/defenders/rhinoceros", EUnitID.C_Rebel_PROTECTOR);}
	
	public void InitPaladin(){ this.InitUnit("Prefabs/Units/defenders/paladin", EUnitID.C_PALADIN);}
	public void InitRebelPaladin(){ this.InitUnit("Prefabs/Units/defenders/enemy paladin", EUnitID.C_Rebel_PALADIN);}
	
	public void InitDreadnought(){ this.InitUnit("Prefabs/Units/defenders/dreadnaught", EUnitID.C_DREADNAUGHT);}
	public void InitParagonDreadnought(){ this.InitUnit("Prefabs/Units/defenders/paragon dreadnaught", EUnitID.P_DREADNAUGHT);}
	public void InitRebelDreadnought(){ this.InitUnit("Prefabs/Units/defenders/enemy dreadnought", EUnitID.C_Rebel_DREADNOUGHT);}
	
	public void InitGuardian(){ this.InitUnit("Prefabs/Units/defenders/guardian", EUnitID.C_GUARDIAN);}
	public void InitParagonGuardian(){ this.InitUnit("Prefabs/Units/defenders/paragon guardian", EUnitID.P_GUARDIAN);}
	public void InitRebelGuardian(){ this.InitUnit("Prefabs/Units/defenders/enemy guardian", EUnitID.C_Rebel_GUARDIAN);}

	public void InitSmasher(){ this.InitUnit("Prefabs/Units/defenders/smasher", EUnitID.C_SMASHER);}
	public void InitParagonSmasher(){ this.InitUnit("Prefabs/Units/defenders/paragon smasher", EUnitID.P_SMASHER);}
	public void InitRebelSmasher(){ this.InitUnit("Prefabs/Units/defenders/crusher", EUnitID.C_Rebel_SMASHER);}
	
	public void InitSuppressor(){ this.InitUnit("Prefabs/Units/defenders/suppressor", EUnitID.C_SUPPRESSOR);}
	public void InitParagonSuppressor(){ this.InitUnit("Prefabs/Units/defenders/paragon suppressor", EUnitID.P_SUPPRESSOR);}
	public void InitRebelSuppressor(){ this.InitUnit("Prefabs/Units/defenders/enemy suppressor", EUnitID.C_Rebel_SUPPRESSOR);}

	/// <summary>
	/// The healer group has only this C_Rebel_ entry, and InitUnits calls it on its own under the
	/// healer heading.
	/// </summary>
	public void InitRebelHealer(){ this.InitUnit("Prefabs/Units/healers/healer", EUnitID.C_Rebel_HEALER);}
	
	public void InitSpearMan(){ this.InitUnit("Prefabs/Units/spearmans/spear man", EUnitID.C_SPEARMAN);}
	public void InitRebelSpearMan(){ this.InitUnit("Prefabs/Units/spearmans/enemy spear man", EUnitID.C_Rebel_SPEARMAN);}
	
	public void InitLongSpearman(){ this.InitUnit("Prefabs/Units/spearmans/longspear man", EUnitID.C_LONGSPEARMAN);}
	public void InitRebelLongSpearman(){ this.InitUnit("Prefabs/Units/spearmans/octo", EUnitID.C_Rebel_LONGSPEARMAN);}
	
	public void InitJavelinThrower(){ this.InitUnit("Prefabs/Units/spearmans/javelin thrower", EUnitID.C_JAVELINTHROWER);}
	public void InitRebelJavelinThrower(){ this.InitUnit("Prefabs/Units/spearmans/enemy javelinthrower", EUnitID.C_Rebel_JAVELINTHROWER);}
	
	public void InitExecutioner(){ this.InitUnit("Prefabs/Units/spearmans/executioner", EUnitID.C_EXECUTIONER);}
	public void InitParagonExecutioner(){ this.InitUnit("Prefabs/Units/spearmans/paragon executioner", EUnitID.P_EXECUTIONER);}
	public void InitRebelExecutioner(){ this.InitUnit("Prefabs/Units/spearmans/moloch", EUnitID.C_Rebel_EXECUTIONER);}

	public void InitSpartan(){ this.InitUnit("Prefabs/Units/spearmans/spartan", EUnitID.C_SPARTAN);}
	public void InitParagonSpartan(){ this.InitUnit("Prefabs/Units/spearmans/paragon spartan", EUnitID.P_SPARTAN);}
	public void InitRebelSpartan(){ this.InitUnit("Prefabs/Units/spearmans/enemy spartan", EUnitID.C_Rebel_SPARTAN);}

	public void InitSweeper(){ this.InitUnit("Prefabs/Units/spearmans/sweeper", EUnitID.C_SWEEPER);}
	public void InitParagonSweeper(){ this.InitUnit("Prefabs/Units/spearmans/paragon sweeper", EUnitID.P_SWEEPER);}
	public void InitRebelSweeper(){ this.InitUnit("Prefabs/Units/spearmans/enemy sweeper", EUnitID.C_Rebel_SWEEPER);}
	
	public void InitHastati(){ this.InitUnit("Prefabs/Units/spearmans/hastati", EUnitID.C_HASTATI);}
	public void InitParagonHastati(){ this.InitUnit("Prefabs/Units/spearmans/paragon hastati", EUnitID.P_HASTATI);}
	public void InitRebelHastati(){ this.InitUnit("Prefabs/Units/spearmans/enemy hastati", EUnitID.C_Rebel_HASTATI);}
	
	public void InitGoliath(){ this.InitUnit("Prefabs/Units/goliaths/goliath", EUnitID.C_GOLIATH);}
	public void InitRebelGoliath(){ this.InitUnit("Prefabs/Units/goliaths/enemy goliath", EUnitID.C_Rebel_GOLIATH);}

	public void InitCyclops(){ this.InitUnit("Prefabs/Units/goliaths/cyclops", EUnitID.C_CYCLOPS);}
	public void InitRebelCyclops(){ this.InitUnit("Prefabs/Units/goliaths/ogre", EUnitID.C_Rebel_CYCLOPS);}

	public void InitTitan(){ this.InitUnit("Prefabs/Units/goliaths/titan", EUnitID.C_TITIAN);}
	public void InitRebelTitan(){ this.InitUnit("Prefabs/Units/goliaths/enemy titan", EUnitID.C_Rebel_TITIAN);}
	
	public void InitGigantes(){ this.InitUnit("Prefabs/Units/goliaths/gigantes", EUnitID.C_GIGANTES);}
	public void InitParagonGigantes(){ this.InitUnit("Prefabs/Units/goliaths/paragon gigantes", EUnitID.P_GIGANTES);}
	public void InitRebelGigantes(){ this.InitUnit("Prefabs/Units/goliaths/enemy gigantes", EUnitID.C_Rebel_GIGANTES);}

	public void InitColossus(){ this.InitUnit("Prefabs/Units/goliaths/colossus", EUnitID.C_COLOSSUS);}
	public void InitParagonColossus(){ this.InitUnit("Prefabs/Units/goliaths/paragon colossus", EUnitID.P_COLOSSUS);}
	public void InitRebelColossus(){ this.InitUnit("Prefabs/Units/goliaths/enemy colossus", EUnitID.C_Rebel_COLOSSUS);}

	public void InitAtlas(){ this.InitUnit("Prefabs/Units/goliaths/atlas", EUnitID.C_ATLAS);}
	public void InitParagonAtlas(){ this.InitUnit("Prefabs/Units/goliaths/paragon atlas", EUnitID.P_ATLAS);}
	public void InitRebelAtlas(){ this.InitUnit("Prefabs/Units/goliaths/the rock", EUnitID.C_Rebel_ATLAS);}

	public void InitStomper(){ this.InitUnit("Prefabs/Units/goliaths/stomper", EUnitID.C_STOMPER);}
	public void InitParagonStomper(){ this.InitUnit("Prefabs/Units/goliaths/paragon stomper", EUnitID.P_STOMPER);}
	public void InitRebelStomper(){ this.InitUnit("Prefabs/Units/goliaths/enemy stomper", EUnitID.C_Rebel_STOMPER);}
	
	public void InitRogue(){ this.InitUnit("Prefabs/Units/rogues/rogue", EUnitID.C_ROGUE);}
	public void InitRebelRogue(){ this.InitUnit("Prefabs/Units/rogues/enemy rogue", EUnitID.C_Rebel_ROGUE);}
	
	public void InitPirate(){ this.InitUnit("Prefabs/Units/rogues/pirate", EUnitID.C_PIRATE);}
	public void InitRebelPirate(){ this.InitUnit("Prefabs/Units/rogues/skeleton warrior", EUnitID.C_Rebel_PIRATE);}

	public void InitShadow(){ this.InitUnit("Prefabs/Units/rogues/shadow", EUnitID.C_SHADOW);}
	public void InitRebelShadow(){ this.InitUnit("Prefabs/Units/rogues/enemy shadow", EUnitID.C_Rebel_SHADOW);}

	public void InitPirateCaptain(){ this.InitUnit("Prefabs/Units/rogues/pirate captain", EUnitID.C_PIRATECAPTAIN);}
	public void InitParagonPirateCaptain(){ this.InitUnit("Prefabs/Units/rogues/paragon pirate captain", EUnitID.P_PIRATECAPTAIN);}
	public void InitRebelPirateCaptain(){ this.InitUnit("Prefabs/Units/rogues/enemy pirate captain", EUnitID.C_Rebel_PIRATECAPTAIN);}
	
	public void InitPirateSwordsman(){ this.InitUnit("Prefabs/Units/rogues/pirate swordman", EUnitID.C_PIRATESWORDSMAN);}
	public void InitParagonPirateSwordsman(){ this.InitUnit("Prefabs/Units/rogues/paragon pirate swordman", EUnitID.P_PIRATESWORDSMAN);}
	public void InitRebelPirateSwordsman(){ this.InitUnit("Prefabs/Units/rogues/enemy pirateswordsman", EUnitID.C_Rebel_PIRATESWORDSMAN);}

	public void InitNinja(){ this.InitUnit("Prefabs/Units/rogues/ninja", EUnitID.C_NINJA);}
	public void InitParagonNinja(){ this.InitUnit("Prefabs/Units/rogues/paragon ninja", EUnitID.P_NINJA);}
	public void InitRebelNinja(){ this.InitUnit("Prefabs/Units/rogues/storm", EUnitID.C_Rebel_NINJA);}
#region --> Team 6
	/// <summary>
	/// The #region lines only group code for editor folding and have no effect on what is compiled.
	/// </summary>
	public void InitAssassin(){ this.InitUnit("Prefabs/Units/rogues/assassin",EUnitID.C_ASSASSIN);}
	public void InitParagonAssassin(){ this.InitUnit("Prefabs/Units/rogues/paragon assassin",EUnitID.P_ASSASSIN);}
	public void InitRebelAssassin(){this.InitUnit("Prefabs/Units/rogues/enemy assassin",EUnitID.C_Rebel_ASSASSIN);}
#endregion

	/// <summary>
	/// The methods with the shorter Reb prefix in their names behave exactly like the Rebel methods
	/// above: one path, one ID and at most one entry each.
	/// </summary>
	public void InitElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/elementalist", EUnitID.C_ELEMENTALIST);}
	public void InitCombatElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/combat elementalist", EUnitID.C_COMBATELEMENTALIST);}
	public void InitGuardianElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/guardian elementalist", EUnitID.C_GUARDIANELEMENTALIST);}
	public void InitRebElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/enemy elementalist", EUnitID.C_Rebel_ELEMENTALIST);}
	public void InitRebCombatElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/enemy combat elementalist", EUnitID.C_Rebel_COMBATELEMENTALIST);}
	public void InitRebGuardianElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/enemy guardian elementalist", EUnitID.C_Rebel_GUARDIANELEMENTALIST);}
	
	
	public void InitRebEarthElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/enemy earth elementalist", EUnitID.C_Rebel_EARTHELEMENTALIST);}
	
	public void InitRebFireElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/enemy fire elementalist", EUnitID.C_Rebel_FIREELEMENTALIST);}
	public void InitFireElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/fire elementalist", EUnitID.C_FIREELEMENTALIST);}
	public void InitParagonFireElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/paragon fire elementalist", EUnitID.P_FIREELEMENTALIST);}
	
	public void InitWaterElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/water elementalist", EUnitID.C_WATERELEMENTALIST);}
	public void InitParagonWaterElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/paragon water elementalist", EUnitID.P_WATERELEMENTALIST);}

	public void InitEarthElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/earth elementalist", EUnitID.C_EARTHELEMENTALIST);}
	public void InitParagonEarthElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/paragon earth elementalist", EUnitID.P_EARTHELEMENTALIST);}

	public void InitWindElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/wind elementalist", EUnitID.C_WINDELEMENTALIST);}
	public void InitParagonWindElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/paragon wind elementalist", EUnitID.P_WINDELEMENTALIST);}

	/// <summary>
	/// Druid prefabs sit directly under Prefabs/Units rather than in a per-class subfolder.
	/// </summary>
	public void InitDruid(){ this.InitUnit("Prefabs/Units/druid", EUnitID.C_DRUID);}
	public void InitRebelDruid(){ this.InitUnit("Prefabs/Units/enemy druid", EUnitID.C_Rebel_DRUID);}
	
	// --Militia
	public void InitMilitiaSwordsman(){ this.InitUnit("Prefabs/Units/swordmans/militia swordman", EUnitID.M_SWORDSMAN);}
	
	/// <summary>
	/// Militia prefabs reuse the class folders but register under M_ IDs, so they never collide
	/// with the C_ entries for the same class.
	/// </summary>
	public void InitMilitiaArcher(){ this.InitUnit("Prefabs/Units/archers/militia archer", EUnitID.M_ARCHER);}
	
	public void InitMilitiaMage(){ this.InitUnit("Prefabs/Units/mages/militia mage", EUnitID.M_MAGE);}
	
	public void InitMilitiaKnight(){ this.InitUnit("Prefabs/Units/knights/militia knight", EUnitID.M_KNIGHT);}
	
	public void InitMilitiaDefender(){ this.InitUnit("Prefabs/Units/defenders/militia defender", EUnitID.M_DEFENDER);}
	
	public void InitMilitiaElementalist(){ this.InitUnit("Prefabs/Units/Elementalists/militia elementalist", EUnitID.M_ELEMENTALIST);}
	
	public void InitMilitiaSpearman(){ this.InitUnit("Prefabs/Units/spearmans/militia spearman", EUnitID.M_SPEARMAN);}
	
	public void InitMilitiaGoliath(){ this.InitUnit("Prefabs/Units/goliaths/militia goliath", EUnitID.M_GOLIATH);}
	
	public void InitMilitiaRogue(){ this.InitUnit("Prefabs/Units/rogues/militia rogue", EUnitID.M_ROGUE);}
	
	// --Tutorial
	public void InitTutSwordsman(){ this.InitUnit("Prefabs/Units/swordmans/sword monster", EUnitID.C_tutorial_SWORDSMAN);}
	
	/// <summary>
	/// Tutorial entries register under C_tutorial_ IDs, so they never replace the regular C_
	/// prefabs in the map.
	/// </summary>
	public void InitTutArcher(){ this.InitUnit("Prefabs/Units/archers/archer monster", EUnitID.C_tutorial_ARCHER);}
	
	public void InitTutMage(){ this.InitUnit("Prefabs/Units/mages/mage monster", EUnitID.C_tutorial_MAGE);}
	
	public void InitTutKnight(){ this.InitUnit("Prefabs/Units/", EUnitID.C_tutorial_KNIGHT);}
	
	public void InitTutDefender(){ this.InitUnit("Prefabs/Units/defenders/defender monster", EUnitID.C_tutorial_DEFENDER);}
	
	public void InitTutHealer(){ this.InitUnit("Prefabs/Units/", EUnitID.C_tutorial_HEALER);}
	
	public void InitTutSpearman(){ this.InitUnit("Prefabs/Units/spearmans/spear monster", EUnitID.C_tutorial_SPEARMAN);}
	
	public void InitTutGoliath(){ this.InitUnit("Prefabs/Units/", EUnitID.C_tutorial_GOLIATH);}
	
	public void InitTutRogue(){ this.InitUnit("Prefabs/Units/", EUnitID.C_tutorial_ROGUE);}
	
	// --Boss
	public void InitActBoss1(){ this.InitUnit("Prefabs/Units/bosses/red witch", EUnitID.C_Act_Boss_1);}
	/// <summary>
	/// The act bosses load from the bosses folder under C_Act_Boss_ IDs numbered 1 through 7, with
	/// one prefab per ID.
	/// </summary>
	public void InitActBoss2(){ this.InitUnit("Prefabs/Units/bosses/miss orange", EUnitID.C_Act_Boss_2);}
	public void InitActBoss3(){ this.InitUnit("Prefabs/Units/bosses/yellow witch", EUnitID.C_Act_Boss_3);}
	public void InitActBoss4(){ this.InitUnit("Prefabs/Units/bosses/miss green", EUnitID.C_Act_Boss_4);}
	public void InitActBoss5(){ this.InitUnit("Prefabs/Units/bosses/miss blue", EUnitID.C_Act_Boss_5);}
	public void InitActBoss6(){ this.InitUnit("Prefabs/Units/bosses/miss indigo", EUnitID.C_Act_Boss_6);}
	public void InitActBoss7(){ this.InitUnit("Prefabs/Units/bosses/miss purple", EUnitID.C_Act_Boss_7);}
	
	//--Boss Dungeon
	public void InitDungeonBoss1(){ this.InitUnit("Prefabs/Units/bosses/robin", EUnitID.C_Dungeon_Boss_1);}
	/// <summary>
	/// The dungeon boss methods follow the same pattern with C_Dungeon_Boss_ IDs.
	/// </summary>
	public void InitDungeonBoss2(){ this.InitUnit("Prefabs/Units/bosses/baldeon", EUnitID.C_Dungeon_Boss_2);}
	public void InitDungeonBoss3(){ this.InitUnit("Prefabs/Units/bosses/athos", EUnitID.C_Dungeon_Boss_3);}
	public void InitDungeonBoss4(){ this.InitUnit("Prefabs/Units/bosses/black beard", EUnitID.C_Dungeon_Boss_4);}
	public void InitDungeonBoss5(){ this.InitUnit("Prefabs/Units/bosses/vulcan", EUnitID.C_Dungeon_Boss_5);}
	public void InitDungeonBoss6(){ this.InitUnit("Prefabs/Units/bosses/snow queen", EUnitID.C_Dungeon_Boss_6);}
	public void InitDungeonBoss7(){ this.InitUnit("Prefabs/Units/bosses/jack", EUnitID.C_Dungeon_Boss_7);}
	/// <summary>
	/// Unlike the other one-line Init methods, this one registers two entries: the _Human and
	/// _Spider IDs each get their own prefab. Each InitUnit call passes the duplicate guard on its
	/// own, so if one load fails, the other entry can still be added.
	/// </summary>
	public void InitDungeonBoss8(){ this.InitUnit("Prefabs/Units/bosses/mis black", EUnitID.C_Dungeon_Boss_8_Human);
		InitUnit("Prefabs/Units/bosses/mis black spider", EUnitID.C_Dungeon_Boss_8_Spider);
	}


	/// <summary>
	/// Summon prefabs load from the mercenary folder under C_Summon_ IDs.
	/// </summary>
	public void InitSummonXuelong(){ this.InitUnit("Prefabs/Units/mercenary/xuelong", EUnitID.C_Summon_Xuelong);}
	public void InitSummonDruk(){ this.InitUnit("Prefabs/Units/mercenary/druk", EUnitID.C_Summon_Druk);}
	public void InitSummonIgnis(){ this.InitUnit("Prefabs/Units/mercenary/ignis", EUnitID.C_Summon_Ignis);}

	/// <summary>
	/// Registers the full set of units in one pass by calling the Init methods in a fixed order.
	/// The IDs passed are distinct, so the order does not change which prefab ends up under which
	/// key. Because of the guard in InitUnit, the whole method can run more than once, and a second
	/// run retries only the entries whose loads failed before. Every load is synchronous, so
	/// calling this during play may stall the frame it runs in.
	/// </summary>
	public void InitUnits()
	{
		/// Swordsman Tree
		this.InitSwordsman();		
		// Within a class group, the C_, P_ and C_Rebel_ calls are independent, so their relative
		// order, such as rebel before bandit here, has no effect on the result.
		this.InitRebelSwordsman();
		this.InitBanditSwordsman();
	
		this.InitDestroyer();
		this.InitRebelDestroyer();
		
		this.InitWarrior();
		this.InitRebelWarrior();
		
		this.InitDemolisher();
		this.InitParagonDemolisher();
		this.InitRebelDemolisher();
		
		this.InitBerserker();
		this.InitParagonBerserker();
		this.InitRebelBerserker();

		this.InitSwordMaster();
		this.InitParagonSwordMaster();
		this.InitRebelSwordMaster();
		
		this.InitSwordDancer();
		this.InitParagonSwordDancer();
		this.InitRebelSwordDancer();


		/// Archer Tree
		this.InitArcher();
		// Each heading block mirrors the method groups above. Adding a new unit needs both a new
		// Init method and a call to it, here or elsewhere, before GetUnitGameObject can find it.
		this.InitRebelArcher();
		
		this.InitDrillShooter();
		this.InitRebelDrillShooter();
		
		this.InitArcShooter();
		this.InitRebelArcShooter();
		
		this.InitAugerShooter();
		this.InitParagonAugerShooter();
		this.InitRebelAugerShooter();
		
		this.InitInterceptor();
		this.InitParagonInterceptor();
		this.InitRebelInterceptor();
		
		this.InitHawkEye();
		this.InitParagonHawkEye();
		this.InitRebelHawkEye();
		
		this.InitStinger();
		this.InitParagonStinger();
		this.InitRebelStinger();
		
		
		/// Mage Tree
		this.InitMage();
		this.InitRebelMage();
		
		this.InitFireMage();
		this.InitRebelFireMage();
		
		this.InitBlackMage();
		this.InitRebelBlackMage();
		
		this.InitFireMaster();
		this.InitRebelFireMaster();
		// Here the P_ call comes after the C_Rebel_ call, which is harmless because no entry
		// depends on another.
		this.InitParagonFireMaster();
		
		this.InitDoomCaster();
		this.InitParagonDoomCaster();
		this.InitRebelDoomCaster();
		
		this.InitDeathBringer();
		this.InitParagonDeathBringer();
		this.InitRebelDeathBringer();
		
		this.InitSilencer();
		this.InitParagonSilencer();
		this.InitRebelSilencer();
		
		
		/// Knight Tree
		this.InitKnight();
		this.InitRebelKnight();
		this.InitLancer();
		this.InitRebelLancer();
		
		this.InitAssaultKnight();
		this.InitRebelAssaultKnight();
		
		this.InitStriker();
		this.InitParagonStriker();
		this.InitRebelStriker();
		
		this.InitSteelKnight();
		this.InitParagonSteelKnight();
		this.InitRebelSteelKnight();
		
		this.InitDragonKnight();
		this.InitParagonDragonKnight();
		this.InitRebelDragonKnight();
		
		this.InitBasher();
		this.InitParagonBasher();
		this.InitRebelBasher();
		
		
		/// Defender Tree
		this.InitDefender();
		this.InitRebelDefender();
		
		this.InitProtector();
		this.InitRebelProtector();
		
		this.InitPaladin();
		this.InitRebelPaladin();
		
		this.InitDreadnought();
		this.InitParagonDreadnought();
		this.InitRebelDreadnought();
		
		this.InitGuardian();
		this.InitParagonGuardian();
		this.InitRebelGuardian();
		
		this.InitSmasher();
		this.InitParagonSmasher();
		this.InitRebelSmasher();
		
		this.InitSuppressor();
		this.InitParagonSuppressor();
		this.InitRebelSuppressor();

		
		
		/// Healer Tree
		this.InitRebelHealer();
		
		
		/// Spearman Tree
		this.InitSpearMan();
		this.InitRebelSpearMan();
		
		this.InitLongSpearman();
		this.InitRebelLongSpearman();
		
		this.InitJavelinThrower();
		this.InitRebelJavelinThrower();
		
		this.InitExecutioner();
		this.InitParagonExecutioner();
		this.InitRebelExecutioner();
		
		this.InitSpartan();
		this.InitParagonSpartan();
		this.InitRebelSpartan();
		
		this.InitSweeper();
		this.InitParagonSweeper();
		this.InitRebelSweeper();
		
		this.InitHastati();
		this.InitParagonHastati();
		this.InitRebelHastati();
		
		
		/// Goliath Tree

		this.InitGoliath();
		this.InitRebelGoliath();
		
		this.InitCyclops();
		this.InitRebelCyclops();
		
		this.InitTitan();
		this.InitRebelTitan();
		
		this.InitGigantes();
		this.InitParagonGigantes();
		this.InitRebelGigantes();
		
		this.InitColossus();
		this.InitParagonColossus();
		this.InitRebelColossus();
		
		this.InitAtlas();
		this.InitParagonAtlas();
		this.InitRebelAtlas();
		
		this.InitStomper();
		this.InitParagonStomper();
		this.InitRebelStomper();
		
		
		/// Rogues Tree
		this.InitRogue();
		this.InitRebelRogue();
		
		this.InitPirate();
		this.InitRebelPirate();

		this.InitShadow();
		this.InitRebelShadow();
		
		this.InitPirateCaptain();
		this.InitParagonPirateCaptain();
		this.InitRebelPirateCaptain();
		
		this.InitPirateSwordsman();
		this.InitParagonPirateSwordsman();
		this.InitRebelPirateSwordsman();
		
		this.InitNinja();
		this.InitParagonNinja();
		this.InitRebelNinja();
#region --> Team 6
		this.InitAssassin();
		this.InitParagonAssassin();
#endregion

		// ---- Elementalist
		this.InitElementalist();
		this.InitCombatElementalist();
		this.InitGuardianElementalist();
		
		this.InitFireElementalist();
		this.InitParagonFireElementalist();
		
		this.InitWaterElementalist();
		this.InitParagonWaterElementalist();
		
		this.InitEarthElementalist();
		this.InitParagonEarthElementalist();
		
		this.InitWindElementalist();
		this.InitParagonWindElementalist();
		
		//Beast Units
		this.InitDruid();
		this.InitRebelDruid();
		
		//--Militia
		this.InitMilitiaSwordsman();
		// Militia, tutorial, boss and summon entries load after all the class trees. Their IDs
		// differ from the class IDs, so their position in this list affects only the order in
		// which loading work happens.
		this.InitMilitiaArcher();
		this.InitMilitiaMage();
		this.InitMilitiaKnight();
		this.InitMilitiaDefender();
		this.InitMilitiaElementalist();
		this.InitMilitiaSpearman();
		this.InitMilitiaGoliath();
		this.InitMilitiaRogue();
		
		//--Tutorial
		this.InitTutSwordsman();
		this.InitTutArcher();
		this.InitTutMage();
		this.InitTutKnight();
		this.InitTutDefender();
		this.InitTutHealer();
		this.InitTutSpearman();
		this.InitTutGoliath();
		this.InitTutRogue();
		
		//--Boss
		this.InitActBoss1();
		this.InitActBoss2();
		this.InitActBoss3();
		this.InitActBoss4();
		this.InitActBoss5();
		this.InitActBoss6();
		this.InitActBoss7();
		
		//--Boss Dungeon
		this.InitDungeonBoss1();
		this.InitDungeonBoss2();
		this.InitDungeonBoss3();
		this.InitDungeonBoss4();
		this.InitDungeonBoss5();
		this.InitDungeonBoss6();
		this.InitDungeonBoss7();
		// This single call adds both the _Human and the _Spider entries.
		this.InitDungeonBoss8();

		//--Summons
		this.InitSummonXuelong();
		// The summon prefabs are the last entries loaded. Once this method returns, every lookup
		// for an ID whose load succeeded above returns its prefab.
		this.InitSummonDruk();
		this.InitSummonIgnis();
	}

}
