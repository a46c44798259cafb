/*
 * Keeps game-wide data in static state. On its first call, Start clears and rebuilds the unit
 * registry, a record per EUnitID, and fills each record's prefab path. Level experience tables, a
 * recursive child search for Unity transforms and an append-mode text log sit alongside it. In
 * this code, records enter unitDB only through GetUnitInfo, so the init routines and later readers
 * share the same objects. Start must run before records are read, and LogStart must run before
 * LogWrite, LogWriteLine or LogEnd, since those use the writer it opens.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
public static partial class ClGlobal
{
	/// <summary>
	/// Written as a double literal cast to float, so the stored value is 0.4f.
	/// </summary>
	public static float ScaleFactor = (float)0.4;
	public static EUnitID debugType = EUnitID.C_ROGUE;

	/// <summary>
	/// Guards Start. The first call sets it to true, and later calls skip the whole setup,
	/// including the reset of unitDB and the tables.
	/// </summary>
	public static bool initGameData = false;
	/// <summary>
	/// Registry of per-unit records. GetUnitInfo creates entries on demand, and Start replaces the
	/// whole dictionary on its first run.
	/// </summary>
	public static Dictionary<EUnitID, UnitInfo> unitDB = new Dictionary<EUnitID, UnitInfo>();

	/// <summary>
	/// Fifteen per-step experience costs. Entry i is the gap between entries i and i+1 of
	/// levelEXPAccumTable.
	/// </summary>
	public static int[] levelEXPNeedTable = new int[15];
	/// <summary>
	/// Sixteen running totals, one more than the need table. Entry 0 is the starting total, and
	/// each entry i+1 adds need entry i to the one before it.
	/// </summary>
	public static int[] levelEXPAccumTable = new int[16];

	public static bool logGoalInfo = false;
	/// <summary>
	/// LogStart opens this writer and LogEnd closes it. It stays null until LogStart runs, so the
	/// write methods depend on that call having happened.
	/// </summary>
	public static TextWriter logTextWriter = null;

	/// <summary>
	/// Runs once. The flag is set before any work, so a second call returns at once, even one made
	/// during the Init calls below.
	/// </summary>
	public static void Start()
	{
		if (!initGameData)
		{
			initGameData = true;

			// Fresh arrays of zeros, sized to match the fixed loop in InitGamePreference: 15 costs
			// and 16 totals.
			levelEXPNeedTable = new int[15];
			levelEXPAccumTable = new int[16];

			logGoalInfo = false;
			logTextWriter = null;
			// This dictionary must exist before InitPrefabName, which adds records to it through
			// GetUnitInfo. Any records made before Start are dropped here.
			unitDB = new Dictionary<EUnitID, UnitInfo>();
			InitPrefabName();
			InitAnimEventBaseAttack();
			InitAnimEventAnimEnd();
			InitAnimEventSkill();
			InitAnimEventParticle();
			InitSoundEvent();
			InitAnimEventCallMethod();
		}
	}

	/// <summary>
	/// Get-or-create lookup. TryGetValue leaves info null when the key is absent, so a new empty
	/// UnitInfo is stored and returned. Later calls for that id return the same instance, which is
	/// why callers can set fields directly on the result, as InitPrefabName does.
	/// </summary>
	public static UnitInfo GetUnitInfo(EUnitID uid)
	{
		UnitInfo info;

		unitDB.TryGetValue(uid, out info);
		// A key already present but mapped to null also lands here, and Add then throws
		// ArgumentException because the key exists.
		if (info == null)
		{
			info = new UnitInfo();
			unitDB.Add(uid, info);
		}

		return info;
	}

	/// <summary>
	/// Depth-first search below parent, not including parent itself. Each child's name is compared
	/// exactly, then its whole subtree is searched before the next sibling. For example, if the
	/// first child A has a grandchild named "hp" and the second child B is also named "hp", the
	/// grandchild under A is returned. Returns null when nothing matches.
	/// </summary>
	public static Transform FindChild(Transform parent, string name)
	{
		Transform child;

		for (int i = 0; i < parent.GetChildCount(); i++)
		{
			child = parent.GetChild(i);

			if (child.name == name)
			{
				return child;
			}

			//find again by the child object
			child = FindChild(child, name);
			// A null result only means this branch had no match, so the loop moves on to the next
			// sibling instead of ending the search.
			if (child == null)
			{
				continue;
			}
			else
			{
				return child;
			}
		}

		return null;
	}

	/*******************LOG****************************/

	public static void LogStart()
	{
		// The path is built by plain concatenation with no separator before the suffix. A scene
		// named Battle gives dataPath + "/scene file/RawData/Battledebug.txt".
		string sceneName = Application.loadedLevelName;
		string resourceDir = Application.dataPath;
		// FileMode.Append creates the file if it is missing and starts writing at its end, so each
		// session adds to earlier logs. The RawData folder must already exist, or FileStream
		// throws.
		logTextWriter = new StreamWriter(new FileStream(resourceDir + "/scene file/RawData/" + sceneName + "debug.txt", FileMode.Append));
	}

	public static void LogWriteLine(string str)
	{
		// Throws NullReferenceException if LogStart has not run, since logTextWriter starts out
		// null.
		logTextWriter.WriteLine(str);
	}

	public static void LogWrite(string str)
	{
		logTextWriter.Write(str);
	}

	public static void LogEnd()
	{
		// Close flushes the StreamWriter's buffer to the file. The field keeps the closed writer,
		// so later writes throw ObjectDisposedException until LogStart opens a new one.
		logTextWriter.Close();
	}

	/// <summary>
	/// Fills the experience tables. Costs rise by 50 from 150 to 600, jump by 100 to 700, then rise
	/// by 50 again up to 900.
	/// </summary>
	private static void InitGamePreference()
	{
		levelEXPNeedTable[0] = 150;
		levelEXPNeedTable[1] = 200;
		levelEXPNeedTable[2] = 250;
		levelEXPNeedTable[3] = 300;
		levelEXPNeedTable[4] = 350;
		levelEXPNeedTable[5] = 400;
		levelEXPNeedTable[6] = 450;
		levelEXPNeedTable[7] = 500;
		levelEXPNeedTable[8] = 550;
		levelEXPNeedTable[9] = 600;
		levelEXPNeedTable[10] = 700;
		levelEXPNeedTable[11] = 750;
		levelEXPNeedTable[12] = 800;
		levelEXPNeedTable[13] = 850;
		levelEXPNeedTable[14] = 900;

		// Running sum, where accum[i+1] = accum[i] + need[i]. Trace: accum[0]=0, [1]=150, [2]=350,
		// [3]=600, [4]=900, and the last entry [15] = 3750 + 4000 = 7750.
		int sumExp = 0;
		
		levelEXPAccumTable[0] = 0;
		
		// The bound 15 is fixed, so resizing the tables means changing this loop, the field
		// initializers and the reset in Start together.
		for (int i = 0; i < 15; i++)
		{
			sumExp += levelEXPNeedTable[i];
			levelEXPAccumTable[i+1] = sumExp;
		}
	}

	/// <summary>
	/// Stores a resource path string on each unit's record, creating records through GetUnitInfo as
	/// it goes. Assignments run in order, so when an id appears twice, the later string is the one
	/// that remains.
	/// </summary>
	private static void InitPrefabName()
	{
		GetUnitInfo(EUnitID.C_SWORDSMAN).prefabName = "Prefabs/Units/swordmans/sword man";
		GetUnitInfo(EUnitID.M_SWORDSMAN).prefabName = "Prefabs/Units/swordmans/militia swordman";
		GetUnitInfo(EUnitID.C_Rebel_SWORDSMAN).prefabName = "Prefabs/Units/swordmans/enemy sword man";
		// This value is replaced by the tutorial block further down, which sets a path without the
		// swordmans folder.
		GetUnitInfo(EUnitID.C_tutorial_SWORDSMAN).prefabName = "Prefabs/Units/swordmans/sword monster";
		GetUnitInfo(EUnitID.C_DESTROYER).prefabName = "Prefabs/Units/swordmans/destroyer";
		GetUnitInfo(EUnitID.C_Rebel_DESTROYER).prefabName = "Prefabs/Units/swordmans/enemy destroyer";

		GetUnitInfo(EUnitID.C_WARRIOR).prefabName = "Prefabs/Units/swordmans/warrior";
		GetUnitInfo(EUnitID.C_Rebel_WARRIOR).prefabName = "Prefabs/Units/swordmans/orc warrior";
		GetUnitInfo(EUnitID.C_DEMOLISHER).prefabName = "Prefabs/Units/swordmans/demolisher";
		GetUnitInfo(EUnitID.P_DEMOLISHER).prefabName = "Prefabs/Units/swordmans/paragon demolisher";
		GetUnitInfo(EUnitID.C_Rebel_DEMOLISHER).prefabName = "Prefabs/Units/swordmans/dread lord";
		GetUnitInfo(EUnitID.C_BERSERKER).prefabName = "Prefabs/Units/swordmans/berserker";
		GetUnitInfo(EUnitID.P_BERSERKER).prefabName = "Prefabs/Units/swordmans/paragon berserker";
		GetUnitInfo(EUnitID.C_Rebel_BERSERKER).prefabName = "Prefabs/Units/swordmans/enemy berserker";
		GetUnitInfo(EUnitID.C_SWORDMASTER).prefabName = "Prefabs/Units/swordmans/sword master";
		GetUnitInfo(EUnitID.P_SWORDMASTER).prefabName = "Prefabs/Units/swordmans/paragon sword master";
		GetUnitInfo(EUnitID.C_SWORDDANCER).prefabName = "Prefabs/Units/swordmans/sword dancer";
		GetUnitInfo(EUnitID.P_SWORDDANCER).prefabName = "Prefabs/Units/swordmans/paragon sword dancer";
		GetUnitInfo(EUnitID.C_Rebel_SWORDDANCER).prefabName = "Prefabs/Units/swordmans/orc dancer";

		GetUnitInfo(EUnitID.C_Bandit_SWORDSMAN).prefabName = "Prefabs/Units/swordmans/bandit swordman";
	
		GetUnitInfo(EUnitID.C_ARCHER).prefabName = "Prefabs/Units/archers/archer";
		GetUnitInfo(EUnitID.M_ARCHER).prefabName = "Prefabs/Units/archers/militia archer";
		// C_tutorial_ARCHER is set again further down to this same string, so its final path is
		// the same either way.
		GetUnitInfo(EUnitID.C_tutorial_ARCHER).prefabName = "Prefabs/Units/archers/archer monster";
		GetUnitInfo(EUnitID.C_Rebel_ARCHER).prefabName = "Prefabs/Units/archers/enemy archer";
		GetUnitInfo(EUnitID.C_DRILLSHOOTER).prefabName = "Prefabs/Units/archers/drill shooter";
		GetUnitInfo(EUnitID.C_Rebel_DRILLSHOOTER).prefabName = "Prefabs/Units/archers/goblin archer";
		GetUnitInfo(EUnitID.C_ARCSHOOTER).prefabName = "Prefabs/Units/archers/arc shooter";
		GetUnitInfo(EUnitID.C_Rebel_ARCSHOOTER).prefabName = "Prefabs/Units/archers/enemy arc shooter";

		GetUnitInfo(EUnitID.C_AUGERSHOOTER).prefabName = "Prefabs/Units/archers/auger shooter";
		GetUnitInfo(EUnitID.P_AUGERSHOOTER).prefabName = "Prefabs/Units/archers/paragon auger shooter";
		GetUnitInfo(EUnitID.C_Rebel_AUGERSHOOTER).prefabName = "Prefabs/Units/archers/ballista";
		GetUnitInfo(EUnitID.C_INTERCEPTOR).prefabName = "Prefabs/Units/archers/interceptor";
		GetUnitInfo(EUnitID.P_INTERCEPTOR).prefabName = "Prefabs/Units/archers/paragon interceptor";
		GetUnitInfo(EUnitID.C_Rebel_INTERCEPTOR).prefabName = "Prefabs/Units/archers/enemy interceptor";
		GetUnitInfo(EUnitID.C_HAWKEYE).prefabName = "Prefabs/Units/archers/hawkeye";
		GetUnitInfo(EUnitID.P_HAWKEYE).prefabName = "Prefabs/Units/archers/paragon hawkeye";
		GetUnitInfo(EUnitID.C_Rebel_HAWKEYE).prefabName = "Prefabs/Units/archers/enemy hawkeye";
		GetUnitInfo(EUnitID.C_STINGER).prefabName = "Prefabs/Units/archers/stinger";
		GetUnitInfo(EUnitID.P_STINGER).prefabName = "Prefabs/Units/archers/paragon stinger";
		GetUnitInfo(EUnitID.C_Rebel_STINGER).prefabName = "Prefabs/Units/archers/enemy stinger";

		GetUnitInfo(EUnitID.C_MAGE).prefabName = "Prefabs/Units/mages/blue mage";
		GetUnitInfo(EUnitID.M_MAGE).prefabName = "Prefabs/Units/mages/militia mage";
		// This value is replaced further down by a path directly under Prefabs/Units, without the
		// mages folder.
		GetUnitInfo(EUnitID.C_tutorial_MAGE).prefabName = "Prefabs/Units/mages/mage monster";
		GetUnitInfo(EUnitID.C_Rebel_MAGE).prefabName = "Prefabs/Units/mages/enemy mage";
		GetUnitInfo(EUnitID.C_FIREMAGE).prefabName = "Prefabs/Units/mages/fire mage";
		GetUnitInfo(EUnitID.C_Rebel_FIREMAGE).prefabName = "Prefabs/Units/mages/enemy fire mage";
		GetUnitInfo(EUnitID.C_BLACKMAGE).prefabName = "Prefabs/Units/mages/black mage";
		GetUnitInfo(EUnitID.C_Rebel_BLACKMAGE).prefabName = "Prefabs/Units/mages/sorcerer";
		GetUnitInfo(EUnitID.C_FIREMASTER).prefabName = "Prefabs/Units/mages/fire master";
		GetUnitInfo(EUnitID.P_FIREMASTER).prefabName = "Prefabs/Units/mages/paragon fire master";
		GetUnitInfo(EUnitID.C_Rebel_FIREMASTER).prefabName = "Prefabs/Units/mages/enemy fire master";
		GetUnitInfo(EUnitID.C_DOOMCASTER).prefabName = "Prefabs/Units/mages/doomcaster";
		GetUnitInfo(EUnitID.P_DOOMCASTER).prefabName = "Prefabs/Units/mages/paragon doomcaster";
		GetUnitInfo(EUnitID.C_Rebel_DOOMCASTER).prefabName = "Prefabs/Units/mages/enemy doomcaster";
		GetUnitInfo(EUnitID.C_DEATHBRINGER).prefabName = "Prefabs/Units/mages/death bringer";
		GetUnitInfo(EUnitID.P_DEATHBRINGER).prefabName = "Prefabs/Units/mages/paragon death bringer";
		GetUnitInfo(EUnitID.C_SILENCER).prefabName = "Prefabs/Units/mages/silencer";
		GetUnitInfo(EUnitID.P_SILENCER).prefabName = "Prefabs/Units/mages/paragon silencer";
		GetUnitInfo(EUnitID.C_Rebel_SILENCER).prefabName = "Prefabs/Units/mages/enemy silencer";

		GetUnitInfo(EUnitID.C_KNIGHT).prefabName = "Prefabs/Units/knights/knight";
		GetUnitInfo(EUnitID.M_KNIGHT).prefabName = "Prefabs/Units/knights/militia knight";
		GetUnitInfo(EUnitID.C_Rebel_KNIGHT).prefabName = "Prefabs/Units/knights/enemy knight";
		GetUnitInfo(EUnitID.C_LANCER).prefabName = "Prefabs/Units/knights/lancer";
		GetUnitInfo(EUnitID.C_Rebel_LANCEER).prefabName = "Prefabs/Units/knights/ghost knight";
		GetUnitInfo(EUnitID.C_ASSAULTKNIGHT).prefabName = "Prefabs/Units/knights/assault knight";
		GetUnitInfo(EUnitID.C_Rebel_ASSAULTKNIGHT).prefabName = "Prefabs/Units/enemy assault knight";
		GetUnitInfo(EUnitID.C_STRIKER).prefabName = "Prefabs/Units/knights/striker";
		GetUnitInfo(EUnitID.P_STRIKER).prefabName = "Prefabs/Units/knights/paragon striker";
		GetUnitInfo(EUnitID.C_STEELKNIGHT).prefabName = "Prefabs/Units/knights/steel knight";
		GetUnitInfo(EUnitID.P_STEELKNIGHT).prefabName = "Prefabs/Units/knights/paragon steel knight";
		GetUnitInfo(EUnitID.C_DRAGONKNIGHT).prefabName = "Prefabs/Units/knights/dragon knight";
		GetUnitInfo(EUnitID.P_DRAGONKNIGHT).prefabName = "Prefabs/Units/knights/paragon dragon knight";
		GetUnitInfo(EUnitID.C_Rebel_DRAGONKNIGHT).prefabName = "Prefabs/Units/knights/enemy dragon knight";
		GetUnitInfo(EUnitID.C_BASHER).prefabName = "Prefabs/Units/knights/basher";
		GetUnitInfo(EUnitID.P_BASHER).prefabName = "Prefabs/Units/knights/paragon basher";
		GetUnitInfo(EUnitID.C_Rebel_BASHER).prefabName = "Prefabs/Units/knights/beast boss";

		GetUnitInfo(EUnitID.C_DEFENDER).prefabName = "Prefabs/Units/defenders/defender";
		GetUnitInfo(EUnitID.M_DEFENDER).prefabName = "Prefabs/Units/defenders/militia defender";
		// This value is replaced further down by a path directly under Prefabs/Units, without the
		// defenders folder.
		GetUnitInfo(EUnitID.C_tutorial_DEFENDER).prefabName = "Prefabs/Units/defenders/defender monster";
		GetUnitInfo(EUnitID.C_Rebel_DEFENDER).prefabName = "Prefabs/Units/defenders/enemy defender";
		GetUnitInfo(EUnitID.C_PROTECTOR).prefabName = "Prefabs/Units/defenders/protector";
		GetUnitInfo(EUnitID.C_Rebel_PROTECTOR).prefabName = "Prefabs/Units/defenders/rhinoceros";
		GetUnitInfo(EUnitID.C_PALADIN).prefabName = "Prefabs/Units/defenders/paladin";
		GetUnitInfo(EUnitID.C_Rebel_PALADIN).prefabName = "Prefabs/Units/defenders/enemy paladin";
		GetUnitInfo(EUnitID.C_DREADNAUGHT).prefabName = "Prefabs/Units/defenders/dreadnaught";
		GetUnitInfo(EUnitID.P_DREADNAUGHT).prefabName = "Prefabs/Units/defenders/paragon dreadnaught";
		GetUnitInfo(EUnitID.C_GUARDIAN).prefabName = "Prefabs/Units/defenders/guardian";
		GetUnitInfo(EUnitID.P_GUARDIAN).prefabName = "Prefabs/Units/defenders/paragon guardian";
		GetUnitInfo(EUnitID.C_SMASHER).prefabName = "Prefabs/Units/defenders/smasher";
		GetUnitInfo(EUnitID.P_SMASHER).prefabName = "Prefabs/Units/defenders/paragon smasher";
		GetUnitInfo(EUnitID.C_Rebel_SMASHER).prefabName = "Prefabs/Units/defenders/crusher";
		GetUnitInfo(EUnitID.C_SUPPRESSOR).prefabName = "Prefabs/Units/defenders/suppressor";
		GetUnitInfo(EUnitID.P_SUPPRESSOR).prefabName = "Prefabs/Units/defenders/paragon suppressor";
		GetUnitInfo(EUnitID.C_Rebel_SUPPRESSOR).prefabName = "Prefabs/Units/defenders/enemy suppressor";

		// C_Rebel_HEALER is the only id in this method that uses the healers folder.
		GetUnitInfo(EUnitID.C_Rebel_HEALER).prefabName = "Prefabs/Units/healers/healer";

		GetUnitInfo(EUnitID.C_SPEARMAN).prefabName = "Prefabs/Units/spearmans/spear man";
		GetUnitInfo(EUnitID.M_SPEARMAN).prefabName = "Prefabs/Units/spearmans/militia spearman";
		GetUnitInfo(EUnitID.C_Rebel_SPEARMAN).prefabName = "Prefabs/Units/spearmans/enemy spear man";
		// This value is replaced further down by a path directly under Prefabs/Units, without the
		// spearmans folder.
		GetUnitInfo(EUnitID.C_tutorial_SPEARMAN).prefabName = "Prefabs/Units/spearmans/spear monster"; 
		GetUnitInfo(EUnitID.C_LONGSPEARMAN).prefabName = "Prefabs/Units/spearmans/longspear man";
		GetUnitInfo(EUnitID.C_Rebel_LONGSPEARMAN).prefabName = "Prefabs/Units/spearmans/octo";
		GetUnitInfo(EUnitID.C_JAVELINTHROWER).prefabName = "Prefabs/Units/spearmans/javelin thrower";
		GetUnitInfo(EUnitID.C_EXECUTIONER).prefabName = "Prefabs/Units/spearmans/executioner";
		GetUnitInfo(EUnitID.P_EXECUTIONER).prefabName = "Prefabs/Units/spearmans/paragon executioner";
		GetUnitInfo(EUnitID.C_Rebel_EXECUTIONER).prefabName = "Prefabs/Units/spearmans/moloch";
		GetUnitInfo(EUnitID.C_SPARTAN).prefabName = "Prefabs/Units/spearmans/spartan";
		GetUnitInfo(EUnitID.P_SPARTAN).prefabName = "Prefabs/Units/spearmans/paragon spartan";
		GetUnitInfo(EUnitID.C_Rebel_SPARTAN).prefabName = "Prefabs/Units/spearmans/enemy spartan";
		GetUnitInfo(EUnitID.C_SWEEPER).prefabName = "Prefabs/Units/spearmans/sweeper";
		GetUnitInfo(EUnitID.P_SWEEPER).prefabName = "Prefabs/Units/spearmans/paragon sweeper";
		GetUnitInfo(EUnitID.C_HASTATI).prefabName = "Prefabs/Units/spearmans/hastati";
		GetUnitInfo(EUnitID.P_HASTATI).prefabName = "Prefabs/Units/spearmans/paragon hastati";

		GetUnitInfo(EUnitID.C_GOLIATH).prefabName = "Prefabs/Units/goliaths/goliath";
		GetUnitInfo(EUnitID.M_GOLIATH).prefabName = "Prefabs/Units/goliaths/militia goliath";
		GetUnitInfo(EUnitID.C_Rebel_GOLIATH).prefabName = "Prefabs/Units/goliaths/enemy goliath";
		GetUnitInfo(EUnitID.C_CYCLOPS).prefabName = "Prefabs/Units/goliaths/cyclops";
		GetUnitInfo(EUnitID.C_Rebel_CYCLOPS).prefabName = "Prefabs/Units/goliaths/ogre";
		GetUnitInfo(EUnitID.C_TITIAN).prefabName = "Prefabs/Units/goliaths/titan";
		GetUnitInfo(EUnitID.C_Rebel_TITIAN).prefabName = "Prefabs/Units/goliaths/enemy titan";
		GetUnitInfo(EUnitID.C_GIGANTES).prefabName = "Prefabs/Units/goliaths/gigantes";
		GetUnitInfo(EUnitID.P_GIGANTES).prefabName = "Prefabs/Units/goliaths/paragon gigantes";
		GetUnitInfo(EUnitID.C_Rebel_GIGANTES).prefabName = "Prefabs/Units/goliaths/enemy gigantes";
		GetUnitInfo(EUnitID.C_COLOSSUS).prefabName = "Prefabs/Units/goliaths/colossus";
		GetUnitInfo(EUnitID.P_COLOSSUS).prefabName = "Prefabs/Units/goliaths/paragon colossus";
		GetUnitInfo(EUnitID.C_Rebel_COLOSSUS).prefabName = "Prefabs/Units/goliaths/enemy colossus";
		GetUnitInfo(EUnitID.C_ATLAS).prefabName = "Prefabs/Units/goliaths/atlas";
		GetUnitInfo(EUnitID.P_ATLAS).prefabName = "Prefabs/Units/goliaths/paragon atlas";
		GetUnitInfo(EUnitID.C_Rebel_ATLAS).prefabName = "Prefabs/Units/goliaths/the rock";
		GetUnitInfo(EUnitID.C_STOMPER).prefabName = "Prefabs/Units/goliaths/stomper";
		GetUnitInfo(EUnitID.P_STOMPER).prefabName = "Prefabs/Units/goliaths/paragon stomper";
		GetUnitInfo(EUnitID.C_Rebel_STOMPER).prefabName = "Prefabs/Units/goliaths/enemy stomper";
		GetUnitInfo(EUnitID.C_ROGUE).prefabName = "Prefabs/Units/rogues/rogue";
		GetUnitInfo(EUnitID.M_ROGUE).prefabName = "Prefabs/Units/rogues/militia rogue";
		GetUnitInfo(EUnitID.C_Rebel_ROGUE).prefabName = "Prefabs/Units/rogues/enemy rogue";
		GetUnitInfo(EUnitID.C_PIRATE).prefabName = "Prefabs/Units/rogues/pirate";
		GetUnitInfo(EUnitID.C_Rebel_PIRATE).prefabName = "Prefabs/Units/rogues/skeleton warrior";
		GetUnitInfo(EUnitID.C_SHADOW).prefabName = "Prefabs/Units/rogues/shadow";
		GetUnitInfo(EUnitID.C_Rebel_SHADOW).prefabName = "Prefabs/Units/rogues/enemy shadow";
		GetUnitInfo(EUnitID.C_PIRATECAPTAIN).prefabName = "Prefabs/Units/rogues/pirate captain";
		GetUnitInfo(EUnitID.P_PIRATECAPTAIN).prefabName = "Prefabs/Units/rogues/paragon pirate captain";
		GetUnitInfo(EUnitID.C_Rebel_PIRATECAPTAIN).prefabName = "Prefabs/Units/rogues/enemy pirate captain";
		GetUnitInfo(EUnitID.C_PIRATESWORDSMAN).prefabName = "Prefabs/Units/rogues/pirate swordman";
		GetUnitInfo(EUnitID.P_PIRATESWORDSMAN).prefabName = "Prefabs/Units/rogues/paragon pirate swordman";
		GetUnitInfo(EUnitID.C_NINJA).prefabName = "Prefabs/Units/rogues/ninja";
		GetUnitInfo(EUnitID.P_NINJA).prefabName = "Prefabs/Units/rogues/paragon ninja";
		GetUnitInfo(EUnitID.C_Rebel_NINJA).prefabName = "Prefabs/Units/rogues/strom";
		GetUnitInfo(EUnitID.C_ASSASSIN).prefabName = "Prefabs/Units/rogues/assassin";
		GetUnitInfo(EUnitID.P_ASSASSIN).prefabName = "Prefabs/Units/rogues/paragon assassin";
		GetUnitInfo(EUnitID.C_Rebel_ASSASSIN).prefabName = "Prefabs/Units/rogues/enemy assassin";

		GetUnitInfo(EUnitID.C_ELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/elementalist";
		GetUnitInfo(EUnitID.M_ELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/militia elementalist";
		GetUnitInfo(EUnitID.C_COMBATELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/combat elementalist";
		GetUnitInfo(EUnitID.C_GUARDIANELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/guardian elementalist";
		GetUnitInfo(EUnitID.C_Rebel_ELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/enemy elementalist";
		GetUnitInfo(EUnitID.C_Rebel_COMBATELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/enemy combat elementalist";
		GetUnitInfo(EUnitID.C_Rebel_GUARDIANELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/enemy guardian elementalist";
		GetUnitInfo(EUnitID.C_FIREELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/fire elementalist";
		GetUnitInfo(EUnitID.C_Rebel_FIREELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/enemy fire elementalist";
		GetUnitInfo(EUnitID.P_FIREELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/paragon fire elementalist";
		GetUnitInfo(EUnitID.C_WINDELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/wind elementalist";
		GetUnitInfo(EUnitID.P_WINDELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/paragon wind elementalist";
		GetUnitInfo(EUnitID.C_WATERELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/water elementalist";
		GetUnitInfo(EUnitID.P_WATERELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/paragon water elementalist";
		GetUnitInfo(EUnitID.C_EARTHELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/earth elementalist";
		GetUnitInfo(EUnitID.P_EARTHELEMENTALIST).prefabName = "Prefabs/Units/Elementalists/paragon earth elementalist";


		// These five tutorial ids were already set in their class groups. Because these
		// assignments run later, they are the ones that stay, and four of them drop the class
		// subfolder.
		GetUnitInfo(EUnitID.C_tutorial_SWORDSMAN).prefabName = "Prefabs/Units/sword monster";
		GetUnitInfo(EUnitID.C_tutorial_ARCHER).prefabName = "Prefabs/Units/archers/archer monster";
		GetUnitInfo(EUnitID.C_tutorial_MAGE).prefabName = "Prefabs/Units/mage monster";
		GetUnitInfo(EUnitID.C_tutorial_DEFENDER).prefabName = "Prefabs/Units/defender monster";
		GetUnitInfo(EUnitID.C_tutorial_SPEARMAN).prefabName = "Prefabs/Units/spear monster";
		
		// Each boss id is assigned only here in this method, so these paths stand as written.
		GetUnitInfo(EUnitID.C_Act_Boss_1).prefabName = "Prefabs/Units/bosses/red witch";
		GetUnitInfo(EUnitID.C_Act_Boss_2).prefabName = "Prefabs/Units/bosses/miss orange";
		GetUnitInfo(EUnitID.C_Act_Boss_3).prefabName = "Prefabs/Units/bosses/yellow witch";
		GetUnitInfo(EUnitID.C_Act_Boss_4).prefabName = "Prefabs/Units/bosses/miss green";
		GetUnitInfo(EUnitID.C_Act_Boss_5).prefabName = "Prefabs/Units/bosses/miss blue";
		GetUnitInfo(EUnitID.C_Act_Boss_6).prefabName = "Prefabs/Units/bosses/miss indigo";
		GetUnitInfo(EUnitID.C_Act_Boss_7).prefabName = "Prefabs/Units/bosses/miss purple";
		GetUnitInfo(EUnitID.C_Dungeon_Boss_1).prefabName = "Prefabs/Units/bosses/robin";
		GetUnitInfo(EUnitID.C_Dungeon_Boss_2).prefabName = "Prefabs/Units/bosses/baldeon";
		GetUnitInfo(EUnitID.C_Dungeon_Boss_3).prefabName = "Prefabs/Units/bosses/athos";
		GetUnitInfo(EUnitID.C_Dungeon_Boss_4).prefabName = "Prefabs/Units/bosses/black beard";
		GetUnitInfo(EUnitID.C_Dungeon_Boss_5).prefabName = "Prefabs/Units/bosses/vulcan";
		GetUnitInfo(EUnitID.C_Dungeon_Boss_6).prefabName = "Prefabs/Units/bosses/snow queen";
		GetUnitInfo(EUnitID.C_Dungeon_Boss_7).prefabName = "Prefabs/Units/bosses/jack";
		// Summon ids use the mercenary folder rather than a class folder, and each is assigned
		// only once.
		GetUnitInfo(EUnitID.C_Summon_Xuelong).prefabName = "Prefabs/Units/mercenary/xuelong";
		GetUnitInfo(EUnitID.C_Summon_Druk).prefabName = "Prefabs/Units/mercenary/druk";
		GetUnitInfo(EUnitID.C_Summon_Ignis).prefabName = "Prefabs/Units/mercenary/ignis";
	}
}
