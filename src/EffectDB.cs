/*
 * Caches effect prefabs loaded from Resources, keyed by EEffectID. Each public Init method passes
 * a fixed resource path and ID to InitEffect. InitEffect stores the loaded prefab only when the ID
 * is not yet present and the load returned non-null, so the first successful load of an ID wins
 * and repeated calls do nothing. GetEffectGameObject reads this cache and returns null for any ID
 * whose Init method has not run or whose path failed to load, so the matching Init method, or
 * InitEffects, must run before a lookup. Several IDs share one path, and two methods register the
 * same path and ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectDB : MonoBehaviour {
	
	/// <summary>
	/// Holds the loaded prefab assets themselves, not scene instances. It is public, so code
	/// elsewhere can also add or remove entries without going through the duplicate and null checks
	/// in InitEffect.
	/// </summary>
	public Dictionary<EEffectID, GameObject> effectDB = new Dictionary<EEffectID, GameObject>();
   
    public GameObject GetEffectGameObject(EEffectID eID)
    {
        // TryGetValue leaves g null for a missing ID instead of throwing, so callers have to check
        // the result before using it.
        GameObject g = null;
        effectDB.TryGetValue(eID ,out g);
		return g;
    }
	
	/// <summary>
	/// Loads one prefab and registers it under unitID. The ID check runs first, so an ID already
	/// cached is never reloaded and Dictionary.Add never meets a duplicate key.
	/// </summary>
	void InitEffect(string resourcePath, EEffectID unitID)
	{
		if(effectDB.ContainsKey(unitID))
			return;

		// If no asset exists at the path, Resources.Load returns null, both casts pass it through,
		// and nothing is added. If the asset is of another type, the direct GameObject cast throws
		// before the as runs.
		GameObject objEffect = (GameObject)Resources.Load(resourcePath) as GameObject;
	    // Skipping null keeps null entries out of the cache. Unless the public dictionary is
	    // edited directly, a null from GetEffectGameObject therefore means the ID was never loaded
	    // successfully.
	    if(objEffect != null)
		{
			effectDB.Add(unitID, objEffect);
		}
	}
	
    /// <summary>
    /// Each Init method from here on is a one-line wrapper that fixes a path under Prefabs/Effects
    /// and the ID it is stored under. Calling one twice, or after InitEffects has already run it,
    /// returns at the ID check.
    /// </summary>
    public void InitSwordsman_Hit()
	{
		InitEffect("Prefabs/Effects/sword mans/sword man/sword man hit", EEffectID.EID_SWORDMAN_HIT);
	}
	
    public void InitSwordsman_Slash()
	{
		InitEffect("Prefabs/Effects/sword mans/sword man/sword man slash", EEffectID.EID_SWORDMAN_SLASH);
	}
	
	public void InitMage_Hit()
	{
		InitEffect("Prefabs/Effects/mages/mage/mage hit", EEffectID.EID_MAGE_HIT);
	}
	
	public void InitMissGreen_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/miss green/miss green hit", EEffectID.EID_MISSGREEN_HIT);
	}
	
	public void InitMissGreen_Field()
	{
		InitEffect("Prefabs/Effects/bosses/miss green/green poison field", EEffectID.EID_MISSGREEN_GREENFIELD);
	}
	
	public void InitDefender_Slash()
	{
		InitEffect("Prefabs/Effects/defenders/defender/defender slash", EEffectID.EID_DEFENDER_SLASH);
	}
	
	public void InitDefender_Hit()
	{
		InitEffect("Prefabs/Effects/defenders/defender/defender hit", EEffectID.EID_DEFENDER_HIT);
	}
	
	public void InitDefender_Block()
	{
		InitEffect("Prefabs/Effects/defenders/defender/defender block", EEffectID.EID_DEFENDER_BLOCK);
	}
	
	public void InitRogue_Hit()
	{
		InitEffect("Prefabs/Effects/rogues/rogue/rogue hit", EEffectID.EID_ROGUE_HIT);
	}
	
	public void InitRogue_Slash()
	{
		InitEffect("Prefabs/Effects/rogues/rogue/rogue slash", EEffectID.EID_ROGUE_SLASH);
	}
	
    public void InitArcher_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/archers/archer/archer hit", EEffectID.EID_ARCHER_PROJ_HIT);
	}
	
	public void InitArcShooter_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/archers/arc shooter/arc shooter hit", EEffectID.EID_ARCSHOOTER_PROJ_HIT);
	}
	
	public void InitArcherMon_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/archers/archer/archer monster hit", EEffectID.EID_ARCHERMON_PROJ_HIT);
	}
	
	public void InitDefenderMon_Hit()
	{
		InitEffect("Prefabs/Effects/defenders/defender/defender monster hit", EEffectID.EID_DEFENDERMON_HIT);
	}
	
	public void InitDefenderMon_Block()
	{
		InitEffect("Prefabs/Effects/defenders/defender/defender monster block", EEffectID.EID_DEFENDERMON_BLOCK);
	}
	
	/// <summary>
	/// Loads the same path as InitMage_Hit but under a second ID. Running InitMage_Hit and then
	/// this leaves two entries, EID_MAGE_HIT and EID_MAGEMON_PROJ_HIT, both loaded from mage hit.
	/// </summary>
	public void InitMageMon_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/mages/mage/mage hit", EEffectID.EID_MAGEMON_PROJ_HIT);
	}
	
	public void InitSpearmanMon_Hit()
	{
		InitEffect("Prefabs/Effects/spear mans/spear man/spear monster hit", EEffectID.EID_SPEARMANMON_HIT);
	}
	
	public void InitSpearmanMon_Slash()
	{
		InitEffect("Prefabs/Effects/spear mans/spear man/spear monster slash", EEffectID.EID_SPEARMANMON_SLASH);
	}
	
	public void InitExecutioner_Hit()
	{
		InitEffect("Prefabs/Effects/spear mans/executioner/executioner hit", EEffectID.EID_EXECUTIONER_HIT);
	}
	
	public void InitExecutioner_Slash()
	{
		InitEffect("Prefabs/Effects/spear mans/executioner/executioner slash", EEffectID.EID_EXECUTIONER_SLASH);
	}
	
	public void InitExecutionerPowerSwing_Slash()
	{
		InitEffect("Prefabs/Effects/spear mans/executioner/power swing slash", EEffectID.EID_EXECUTIONER_POWERWING_SLASH);
	}
	
	public void InitSwordsmanMon_Hit()
	{
		InitEffect("Prefabs/Effects/sword mans/sword man/sword monster hit", EEffectID.EID_SWORDMANMON_HIT);
	}
	
	public void InitSwordsmanMon_Slash()
	{
		InitEffect("Prefabs/Effects/sword mans/sword man/sword monster slash", EEffectID.EID_SWORDMANMON_SLASH);
	}
	
	public void InitTitan_Hit()
	{
		InitEffect("Prefabs/Effects/goliaths/titan/titan hit", EEffectID.EID_TITAN_HIT);
	}
	
	public void InitGiantSwing_Slash()
	{
		InitEffect("Prefabs/Effects/goliaths/colossus/giant swing slash", EEffectID.EID_GIANTSWING_SLASH);
	}
	
	public void InitBaldeon_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/baldeon/baldeon hit", EEffectID.EID_BALDEON_HIT);
	}
	
	public void InitOrange_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/miss orange/miss orange hit", EEffectID.EID_ORANGE_HIT);
	}
	
	public void InitCyclops_Hit()
	{
		InitEffect("Prefabs/Effects/goliaths/cyclops/cyclops hit", EEffectID.EID_CYCLOPS_HIT);
	}
	
	public void InitCyclops_Slash()
	{
		InitEffect("Prefabs/Effects/goliaths/cyclops/cyclops slash", EEffectID.EID_CYCLOPS_SLASH);
	}
	
	/// <summary>
	/// Uses the same path and ID as InitCyclops_Slash. If InitCyclops_Slash ran first,
	/// ContainsKey(EID_CYCLOPS_SLASH) is true and this returns; if this runs first,
	/// InitCyclops_Slash then returns.
	/// </summary>
	public void InitGigantes_Slash()
	{
		InitEffect("Prefabs/Effects/goliaths/cyclops/cyclops slash", EEffectID.EID_CYCLOPS_SLASH);
	}
	
	public void InitKnight_Hit()
	{
		InitEffect("Prefabs/Effects/knights/knight/knight hit", EEffectID.EID_KNIGHT_HIT);
	}
	
	public void InitGoliath_Hit()
	{
		InitEffect("Prefabs/Effects/goliaths/goliat/goliath hit", EEffectID.EID_GOLIATH_HIT);
	}
	
	public void InitGoliath_Slash()
	{
		InitEffect("Prefabs/Effects/goliaths/goliat/goliath slash", EEffectID.EID_GOLIATH_SLASH);
	}
	
	public void InitDestroyer_Hit()
	{
		InitEffect("Prefabs/Effects/sword mans/destroyer/destroyer hit", EEffectID.EID_DESTROYER_HIT);
	}
	
	public void InitDestroyer_Slash()
	{
		InitEffect("Prefabs/Effects/sword mans/destroyer/destroyer slash", EEffectID.EID_DESTROYER_SLASH);
	}
	
	public void InitDemolisher_Slash()
	{
		InitEffect("Prefabs/Effects/sword mans/demolisher/demolisher slash", EEffectID.EID_DEMOLISHER_SLASH);
	}
	
	public void InitSpearMan_Hit()
	{
		InitEffect("Prefabs/Effects/spear mans/spear man/spear man hit", EEffectID.EID_SPEARMAN_HIT);
	}
	
	public void InitSpearMan_Slash()
	{
		InitEffect("Prefabs/Effects/spear mans/spear man/spear man slash", EEffectID.EID_SPEARMAN_SLASH);
	}
	
	public void InitWarrior_Hit()
	{
		InitEffect("Prefabs/Effects/sword mans/warrior/warrior hit", EEffectID.EID_WARRIOR_HIT);
	}
	
	public void InitWarrior_Slash()
	{
		InitEffect("Prefabs/Effects/sword mans/warrior/warrior slash", EEffectID.EID_WARRIOR_SLASH);
	}
	
	public void InitWarrior_Jump()
	{
		InitEffect("Prefabs/Effects/sword mans/warrior/warrior jump", EEffectID.EID_WARRIOR_JUMP);
	}
	
	public void InitWarrior_JumpSlash()
	{
		InitEffect("Prefabs/Effects/sword mans/warrior/warrior jump slash", EEffectID.EID_WARRIOR_JUMP_SLASH);
	}
	
	public void InitEnemyWarrior_Hit()
	{
		InitEffect("Prefabs/Effects/sword mans/orc warrior/orc warrior hit", EEffectID.EID_ORCWARRIOR_HIT);
	}
	
	public void InitEnemyWarrior_Slash()
	{
		InitEffect("Prefabs/Effects/sword mans/orc warrior/orc warrior slash", EEffectID.EID_ORCWARRIOR_SLASH);
	}
	
	public void InitDrillShooter_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/archers/drill shooter/drill shooter hit", EEffectID.EID_DRILLSHOOTER_HIT);
	}
	
	public void InitGoblinArcher_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/archers/drill shooter/goblin archer hit", EEffectID.EID_GOBLINARCHER_HIT);
	}
	
	public void InitAugerShooter_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/archers/auger shooter/auger shooter hit", EEffectID.EID_AUGERSHOOTER_HIT);
	}
	
	public void InitStinger_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/archers/stinger/stinger hit", EEffectID.EID_STINGER_HIT);
	}
	
	public void InitFireMage_Proj_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/red witch/explosion effect", EEffectID.EID_FIREMAGE_HIT);
	}
	
	public void InitFireMaster_Firewall()
	{
		InitEffect("Prefabs/Effects/mages/fire master/fire wall", EEffectID.EID_FIREMASTER_FIREWALL);
	}

	public void InitDoomCaster_Explosion()
	{
		InitEffect("Prefabs/Effects/mages/doomcaster/meteo explosion", EEffectID.EID_METEOR_EXPLOSION);
	}

	public void InitBlackMage_Hit()
	{
		InitEffect("Prefabs/Effects/mages/black mage/poison arrow hit", EEffectID.EID_BLACKMAGE_HIT);
	}
	
	public void InitDeathBfringer_PoisionField()
	{
		InitEffect("Prefabs/Effects/mages/death bringer/poison field", EEffectID.EID_DEATHBRINGER_POISONFIELD);
	}
	
	public void InitLancer_Hit()
	{
		InitEffect("Prefabs/Effects/knights/lancer/lancer hit", EEffectID.EID_LANCER_HIT);
	}
	
	public void InitSteelKnight_Hit()
	{
		InitEffect("Prefabs/Effects/steel knight/steel knight hit", EEffectID.EID_STEELKNIGHT_HIT);
	}
	
	public void InitPirate_Hit()
	{
		InitEffect("Prefabs/Effects/rogues/pirate/pirate hit", EEffectID.EID_PIRATE_HIT);
	}
	
	public void InitPirate_Slash()
	{
		InitEffect("Prefabs/Effects/rogues/pirate/pirate slash", EEffectID.EID_PIRATE_SLASH);
	}
	
	public void InitSuppressor_ShieldDash()
	{
		InitEffect("Prefabs/Effects/defenders/suppressor/shield dash hit", EEffectID.EID_SUPPRESSOR_SHIELDDASH);
	}
	
	public void InitOrangeThunder_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/miss orange/thunder/thunder hit", EEffectID.EID_ORANGETHUNDER_HIT);
	}
	
	public void InitBlackBeardProj_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/black beard/black beard explosion", EEffectID.EID_BLACKBEARDPROJ_HIT);
	}
	
	public void InitBlackBeardCutlassProj_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/black beard/black beard attack hit", EEffectID.EID_BLACKBEARDCUTLASSPROJ_HIT);
	}
	
	/// <summary>
	/// Shares its path with InitBlackBeardProj_Hit under a different ID. InitEffects calls only
	/// this one, so EID_BLACKBEARDPROJ_HIT stays absent unless InitBlackBeardProj_Hit is called
	/// directly.
	/// </summary>
	public void InitBullet_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/black beard/black beard explosion", EEffectID.EID_BULLET_HIT);
	}
	
	public void InitSnowQueen_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/snow queen/snow queen hit", EEffectID.EID_SNOWQUEEN_HIT);
	}
	
	public void InitSilencer_Hit()
	{
		InitEffect("Prefabs/Effects/mages/silencer/silence hit", EEffectID.EID_SILENCER_HIT);
	}
	
	public void InitTripleStabs_Hit()
	{
		InitEffect("Prefabs/Effects/rogues/pirate swordman/triple stabs hit", EEffectID.EID_TRIPLESTABS_HIT);
	}
	
	public void InitYellowBaseProj_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/yellow witch/yellow witch hit", EEffectID.EID_YELLOW_HIT);
	}
	
	public void InitSandStorm_Hit()
	{
		InitEffect("Prefabs/Effects/bosses/yellow witch/sand storm hit", EEffectID.EID_SANDSTORM_HIT);
	}
	
	/// <summary>
	/// These two ignition methods lack the Init prefix but register through InitEffect like the
	/// rest, and InitEffects calls both.
	/// </summary>
	public void Ignition_Explosion()
	{
		InitEffect("Prefabs/Effects/elementalists/fire elementalist/ignition explosion", EEffectID.EID_IGNITION_EXPLOSION);
	}
	
	public void Ignition_Hit()
	{
		InitEffect("Prefabs/Effects/elementalists/fire elementalist/ignition hit", EEffectID.EID_IGNITION_HIT);
	}
	
	/// <summary>
	/// Registers a fixed batch of effects in one pass. Call order does not change the result,
	/// because each ID is stored independently and IDs already present are skipped. Some Init
	/// methods are not called here, such as the executioner, pirate, snow queen and black beard
	/// ones, so their IDs stay absent until those methods are called directly. Running InitEffects
	/// again loads nothing new.
	/// </summary>
	public void InitEffects()
	{
		InitSwordsman_Hit();
		InitSwordsman_Slash();
		
		InitSwordsmanMon_Hit();
		InitSwordsmanMon_Slash();
		
		InitDestroyer_Hit();
		InitDestroyer_Slash();
		InitDemolisher_Slash();
		
		InitWarrior_Hit();
		InitWarrior_Slash();
		InitWarrior_Jump();
		InitWarrior_JumpSlash();
		
		InitEnemyWarrior_Hit();
		InitEnemyWarrior_Slash();
		
		InitArcher_Proj_Hit();
		InitArcherMon_Proj_Hit();
		InitArcShooter_Proj_Hit();
		
		InitDrillShooter_Proj_Hit();
		InitAugerShooter_Proj_Hit();
		
		InitGoblinArcher_Proj_Hit();
		
		InitStinger_Proj_Hit();
		
		// InitMageMon_Proj_Hit loads the mage hit path again under its own ID. This is a second
		// Resources.Load rather than a cache hit, because the cache is keyed by ID, not by path.
		InitMage_Hit();
		InitMageMon_Proj_Hit();
		InitFireMage_Proj_Hit();
		InitFireMaster_Firewall();
		InitDoomCaster_Explosion();
		InitBlackMage_Hit();
		InitDeathBfringer_PoisionField();
		
		InitRogue_Hit();
		InitRogue_Slash();
		
		InitDefenderMon_Hit();
		
		InitSpearmanMon_Hit();
		InitDefender_Slash();
		
		InitTitan_Hit();
		
		InitBaldeon_Hit();
		
		InitOrange_Hit();
		
		InitCyclops_Hit();
		InitCyclops_Slash();
		
		// These defender calls sit apart from InitDefender_Slash above. The grouping is only for
		// reading, since each call is independent.
		InitDefender_Block();
		InitDefender_Hit();
		InitDefenderMon_Block();
		
		InitKnight_Hit();
		
		InitLancer_Hit();
		
		InitSpearMan_Hit();
		
		InitSpearMan_Slash();
		
		InitGoliath_Hit();
		
		InitSilencer_Hit();
		
		InitBullet_Hit();
		
		InitTripleStabs_Hit();
		
		InitSandStorm_Hit();
		
		InitMissGreen_Hit();
		InitMissGreen_Field();
		
		Ignition_Explosion();
		Ignition_Hit();
	}
}
