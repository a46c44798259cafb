/*
 * Keeps a lookup from projectile IDs to prefab GameObjects loaded from Resources, so callers can
 * fetch a projectile template by ID. Each Init method pairs one resource path with one ID and
 * passes them to InitProj, which loads a prefab at most once per ID. InitProjectiles runs a fixed
 * batch of these, and IDs outside that batch only resolve after their own Init method is called.
 * GetProjectileGameObject only reads the table and returns null for any ID not yet loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileDB : MonoBehaviour 
{
	/// <summary>
	/// Values are the loaded prefab assets themselves, shared by every lookup; this class only ever
	/// adds entries.
	/// </summary>
	public Dictionary<EProjectileID, GameObject> projectileDB = new Dictionary<EProjectileID, GameObject>();

	public GameObject GetProjectileGameObject(EProjectileID pID)
	{
		GameObject projectileObj = null;
		// TryGetValue writes null to the out value when the key is absent, so an unloaded ID
		// yields null rather than an exception.
		projectileDB.TryGetValue(pID, out projectileObj);
		return projectileObj;
	}
	
	private void InitProj(string resourcePath, EProjectileID pID)
	{
		// Skipping known IDs makes repeated Init calls harmless, since Dictionary.Add throws on a
		// duplicate key, and it also avoids reloading the prefab.
		if(projectileDB.ContainsKey(pID)) return;
		
		// Resources.Load gives null for a missing path, and the as cast gives null for an asset
		// that is not a GameObject. Either way nothing is stored, the ID stays unresolved, and a
		// later call for that ID tries the load again.
		GameObject tmpObj = Resources.Load(resourcePath) as GameObject;
		if(tmpObj != null) {projectileDB.Add(pID, tmpObj);}
	}
	
	public void InitArcher_Proj()
	{ InitProj("Prefabs/Projectiles/archer projectile", EProjectileID.PID_ARCHER_PROJ); }
	
	public void InitArcherMon_Proj()
	{ InitProj("Prefabs/Projectiles/archer monster projectile", EProjectileID.PID_ARCHERMON_PROJ); }
	
	public void InitArcShooter_Proj()
	{ InitProj("Prefabs/Projectiles/arc shooter projectile", EProjectileID.PID_ARCSHOOTER_PROJ); }
	
	public void InitOrange_Proj()
	{ InitProj("Prefabs/Projectiles/miss orange projectile", EProjectileID.PID_ORANGE_FIREBALL_PROJ); }
	
	public void InitMage_Proj()
	{ InitProj("Prefabs/Projectiles/mage projectile", EProjectileID.PID_MAGE_FIREBALL_PROJ); }
	
	public void InitMageMon_Proj()
	{ InitProj("Prefabs/Projectiles/mage monster projectile", EProjectileID.PID_MAGEMON_FIREBALL_PROJ); }
	
	public void InitDrillShooter_Proj()
	{ InitProj("Prefabs/Projectiles/drill shooter projectile", EProjectileID.PID_DRILLSHOOTER_PROJ); }
	
	public void InitDrillShooter_Proj2()
	{ InitProj("Prefabs/Projectiles/drill shooter projectile2", EProjectileID.PID_DRILLSHOOTER_PROJ2); }
	
	public void InitAugerShooter_Proj()
	{ InitProj("Prefabs/Projectiles/auger shooter projectile", EProjectileID.PID_AUGERSHOOTER_PROJ); }
	
	public void InitGoblinArcher_Proj()
	{ InitProj("Prefabs/Projectiles/goblin archer projectile", EProjectileID.PID_GOBLINARCHER_PROJ); }
	
	public void InitHawkeye_Proj()
	{ InitProj("Prefabs/Projectiles/hawkeye projectile", EProjectileID.PID_HAWKEYE_PROJ); }

	public void InitHawkeye_sniping()
	{ InitProj("Prefabs/Projectiles/hawkeye sniping projectile", EProjectileID.PID_HAWKEYE_sniping); }

	public void InitStinger_Proj()
	{ InitProj("Prefabs/Projectiles/stinger projectile", EProjectileID.PID_STINGER_PROJ); }
	
	public void InitStinger_Proj2()
	{ InitProj("Prefabs/Projectiles/stinger penetration projectile", EProjectileID.PID_STINGER_PROJ2); }

	public void InitFireMage_Proj()
	{ InitProj("Prefabs/Projectiles/red witch projectile", EProjectileID.PID_FIREMAGE_PROJ); }

	/// <summary>
	/// This prefab, like the sand storm one further down, is loaded from the Effects folder rather
	/// than Projectiles; the table treats it like any other entry.
	/// </summary>
	public void InitDoomCaster_Proj()
	{ InitProj("Prefabs/Effects/mages/doomcaster/meteorite", EProjectileID.PID_DOOMCASTER_PROJ); }

	public void InitBlackMage_Proj()
	{ InitProj("Prefabs/Projectiles/poison arrow projectile", EProjectileID.PID_BLACKMAGE_PROJ); }
	
	public void InitJavelinThrewer_Proj()
	{ InitProj("Prefabs/Projectiles/javelin thrower projectile", EProjectileID.PID_JAVELINTHROWER_PROJ); }

	public void InitHastati_Proj()
	{ InitProj("Prefabs/Projectiles/hastati projectile", EProjectileID.PID_HASTATI_PROJ); }
	
	public void InitOrangeThunder_Proj()
	{ InitProj("Prefabs/Projectiles/thunder projectile", EProjectileID.PID_ORANGETHUNDER_PROJ); }
	
	public void InitYellowWitch_Proj()
	{ InitProj("Prefabs/Projectiles/yellow witch projectile", EProjectileID.PID_YELLOWWITCH_PROJ); }

	public void InitYellowWitchSandStorm_Proj()
	{InitProj("Prefabs/Effects/bosses/yellow witch/sand storm",EProjectileID.PID_YELLOWWITCHSANDSTROM_PROJ);}

	public void InitMissGreen_Proj()
	{ InitProj("Prefabs/Projectiles/miss green projectile", EProjectileID.PID_MISSGREEN_PROJ); }
	
	public void InitRobin_Proj()
	{ InitProj("Prefabs/Projectiles/robin projectile", EProjectileID.PID_ROBIN_PROJ); }
	
	public void InitBlackBeard_Proj()
	{ InitProj("Prefabs/Projectiles/black beard projectile", EProjectileID.PID_BLACKBEARD_PROJ); }
	
	public void InitBlackBeardCutlass_Proj()
	{ InitProj("Prefabs/Projectiles/black beard cutlass projectile", EProjectileID.PID_BLACKBEARDCUTLASS_PROJ); }
	
	public void InitSnowQueen_Proj()
	{ InitProj("Prefabs/Projectiles/snow queen projectile", EProjectileID.PID_SNOWQUEEN_PROJ); }
	
	public void InitSilencer_Proj()
	{ InitProj("Prefabs/Projectiles/silence projectile", EProjectileID.PID_SILENCER_PROJ); }
	
	public void InitSweeper_Proj()
	{ InitProj("Prefabs/Projectiles/sweeper projectile", EProjectileID.PID_SWEEPER_PROJ); }
	
	/// <summary>
	/// The Ballistar ID gets its own entry from the enemy auger shooter prefab, separate from
	/// PID_AUGERSHOOTER_PROJ.
	/// </summary>
	public void InitBallistar_Proj()
	{ InitProj("Prefabs/Projectiles/enemy auger shooter projectile", EProjectileID.PID_BALLISTAR_PROJ); }

	/// <summary>
	/// Each call is independent, so a failed load only leaves its own ID unset and does not stop
	/// the rest.
	/// </summary>
	public void InitProjectiles()
	{
		InitArcher_Proj();
		InitArcherMon_Proj();
		InitDrillShooter_Proj();
		InitDrillShooter_Proj2();
		InitGoblinArcher_Proj();
		InitArcShooter_Proj();
		InitAugerShooter_Proj();
		InitBallistar_Proj();
		InitHawkeye_Proj();
		InitStinger_Proj();
		InitStinger_Proj2();
		InitMage_Proj();
		InitMageMon_Proj();
		InitFireMage_Proj();
		InitDoomCaster_Proj();
		InitBlackMage_Proj();
		InitOrange_Proj();
		InitSilencer_Proj();
		InitSweeper_Proj();
		InitMissGreen_Proj();
	}
}
