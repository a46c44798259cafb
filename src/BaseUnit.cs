/*
 * Implements a battle unit: it holds combat stats, snapshots their starting values in Awake so
 * ResetUnit and InitUnit can restore them, and gathers its skills from child components. OnUpdate
 * is not a Unity message, so the battle loop drives it with its own deltaTime; it runs
 * regeneration, buff, debuff, skill and power-skill timers, sight and range checks that send
 * events to the AIController, per-state turning and knockback, and the small-tile occupancy marks
 * kept in BattleMain. Damage enters through TakeDamage, which only lowers hit points; the next
 * OnUpdate notices zero hit points and calls OnDeath once. Animation events resolve attacks, apply
 * queued state changes and play sounds and particles. InitUnit clears the skill list, so InitData
 * and then InitSkills must run after it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Most state is public fields rather than properties, so any outside code can change a value
/// between frames without this class noticing; derived unit types override the virtual lifecycle,
/// search and animation-event methods.
/// </summary>
public class BaseUnit : MonoBehaviour 
{
	public bool			bTILECHECK = true;
	 
	[System.NonSerialized]	public int				m_WholeIdx;
	[System.NonSerialized]	public EUnitID 			unitID 				= 0;
	[System.NonSerialized]	public UnitTag			unitTag;
	[System.NonSerialized]	public EUnitType		unitType;
	[System.NonSerialized]	public EUnitCommandState unitCommandState; 
	[System.NonSerialized]	public EUnitClass		unitClass;
	[System.NonSerialized]	public EUnitClass		spawnClass;	// For spawning unit bonus
	/// <summary>
	/// Created in InitSkills when m_ePSkillID is not None, keeping any instance already assigned;
	/// OnUpdate ticks its timers only when m_ePSkillID is set, while TakeDamage and GetDamage test
	/// this reference for null instead.
	/// </summary>
	public PowerSkill		m_kPowerSkill;
	public PowerSkillID		m_ePSkillID;
	public int				m_iPSkillLevel;
	[System.NonSerialized]	public EUnitState	 	unitState 			= EUnitState.US_IDLE;
	/// <summary>
	/// Read by AddItemStats during InitUnit; an item whose ID is above 2000 contributes nothing.
	/// </summary>
	[System.NonSerialized]	public List<BaseItem>	itemsEquiped 		= new List<BaseItem>();
	
	[System.NonSerialized] public bool				bVictoryTurn = false;
	
	/// <summary>
	/// Each *_Default field is a snapshot of the live field beside it, taken in Awake; ResetUnit
	/// and InitUnit copy the snapshots back, so whatever a field holds at Awake becomes its
	/// baseline.
	/// </summary>
	protected float		hitPoints_Default;
	public float		hitPoints				= 100f;
	/// <summary>
	/// Hit points added once per second of OnUpdate time while alive; AddItemStats raises it by a
	/// fraction of maxHitPoints.
	/// </summary>
	public float		hpRegenAmount			= 0;
	[System.NonSerialized]
	public float		maxHitPoints			= 100f;
	protected float		maxHitPoints_Default;
	protected float		baseAttackDamage_Default;
	public float		baseAttackDamage		= 10f;
	protected float		damagerMultiplier_Default;
	/// <summary>
	/// Scales baseAttackDamage in GetDamage.
	/// </summary>
	public float		damagerMultiplier		= 1.0f;
	public PowerSkillID m_ePSkillBuff			= PowerSkillID.None;
	public PowerSkillID m_ePSkillDeBuff			= PowerSkillID.None;
	protected float		critChance_Default;
	/// <summary>
	/// A fraction from 0 to 1; AnimEventBaseAttack turns it into critMaxRange as (int)(100 *
	/// critChance).
	/// </summary>
	public float		critChance				= 0.1f;
	
	protected float		armor_Default					= 0.0f;
	public float		armor					= 0.0f;
	/// <summary>
	/// Flat amount subtracted from incoming damage of any type except DT_PURE and DT_DOT, before
	/// armor, with the result clamped at zero; InitUnit sets it back to 0.
	/// </summary>
	public float		damageMitigation		= 0f;
	protected float		armorMultiplier_Default;
	/// <summary>
	/// Scales armor only in the positive-armor branch of TakeDamage.
	/// </summary>
	public float		armorMultiplier			= 1.0f;
	protected float		moveSpeed_Default;
	public float		moveSpeed				= 3f;
	[System.NonSerialized]
	public float		moveSpeed_SCALED;
	public float		moveSpeedMultiplier		= 1.0f;
	protected float		blockChance_Default				= 0f;
	public float		blockChance				= 0f;
	protected float		cooldownModifier_Default;
	public float		cooldownModifier		= 1f;
	protected float		attackSpeed_Default;
	public float		attackSpeed				= 1.0f;
	/// <summary>
	/// Multiplied with attackSpeed by ApplyAttackSpeed every frame to set the attack clip speeds.
	/// </summary>
	public float		attackSpeedMultiplier	= 1.0f;
	protected float		rotationSpeed_Default;
	/// <summary>
	/// Used as the Slerp rate in OnUpdate; at 13 and a 0.016 s frame the unit covers about 21
	/// percent of its remaining turn each frame.
	/// </summary>
	public float		rotationSpeed			= 13f;
	protected float		unitRadius_Default;
	public float		unitRadius				= 0.25f;
	protected float		unitHeight_Default;
	public float		unitHeight				= 1f;
	
	public float		attackRange				= 5f;
	public float		Orign_attackRange		= 0f;
	protected float		attackRange_Default;
	[System.NonSerialized]
	public float		attackRange_SCALED;
	
	public float		sightRange				= 3f;
	protected float		sightRange_Default;
	[System.NonSerialized]
	public float		sightRange_SCALED;
	[System.NonSerialized]
	public int			ID						= 0;
	[System.NonSerialized]
	public bool			isAttackTarget			= false;
	[System.NonSerialized]
	public bool			isAbleNextAction		= true;
	[System.NonSerialized]
	public int			targetID				= 0;
	[System.NonSerialized]
	public Vector3		spawnLocation			= Vector3.zero;
	[System.NonSerialized]
	public Vector3		finalDestLocation		= Vector3.zero;
	[System.NonSerialized]
	public Vector3		skillGroundPos			= Vector3.zero;
	
	/// <summary>
	/// Small-tile cell the unit occupies; OnUpdate, TeleportSetPos, GetFlyToLocation and the
	/// knockback step update it together with the PT_BLOCK_UNIT bit and standingUnit in
	/// battleMain.smallTileInfo, which is indexed [z, x].
	/// </summary>
	public int			smallTileIndexX			= 0;
	public int			smallTileIndexZ			= 0;
	[System.NonSerialized]
	public float		criticalDmg				= 0f;
	[System.NonSerialized]
	public Vector3		skillDirection			= Vector3.zero;
	
	[System.NonSerialized]
	public Vector3		moveTarget				= Vector3.zero;
	[System.NonSerialized]
	public Vector3		jumpVelocity			= Vector3.zero;
	
	[System.NonSerialized]
	public BattleMain	battleMain				= null;
	[System.NonSerialized]
	public BattleUI		battleUI				= null;
	
	[System.NonSerialized]
	public float		unitStateTime			= 0f;
	[System.NonSerialized]
	public float		unitStateEndTime		= 0f;
	/// <summary>
	/// When true OnUpdate calls CheckSight every frame; checkTargetRange below does the same for
	/// CheckTargetRange.
	/// </summary>
	public bool			checkSight				= false;
	
	[System.NonSerialized]
	public bool			checkTargetRange		= false;
	[System.NonSerialized]
	public bool			isPathBlocked			= false;
	
	public SkinnedMeshRenderer 	skinnedMeshRenderer;
	[System.NonSerialized]
	public MeshRenderer[]	meshRenderers	= null;
	[System.NonSerialized]
	public BaseUnit		targetUnit				= null;
	[System.NonSerialized]
	public ETeamType	teamType;
	[System.NonSerialized]
	public AIController	controller				= null;
		
	[System.NonSerialized]
	public List<BaseUnit>	enemies				= null;
	[System.NonSerialized]
	public List<BaseUnit>	enemiesDead			= null;
	[System.NonSerialized]
	public List<BaseUnit>	allies				= null;
	[System.NonSerialized]
	public List<BaseUnit>	alliesDead			= null;
	
	[System.NonSerialized]
	private BaseUnit		guyThatKilledMe		= null;
	
	public SkillBase			primarySkill		= null;
	public SkillBase			currentSkill	= null;
	/// <summary>
	/// Filled from child SkillBase components by InitData and cleared by ResetUnit and InitUnit.
	/// </summary>
	protected List<SkillBase>	Skills			= new List<SkillBase>();
	
	// Attack Delegate - (damageDealt) attack style
	[System.NonSerialized]
	public SkillDelegates.SingleTarget_Delegate		BaseAttack_Delegate		= null; 
	
	// Attacked Delegate - (attacker, rawDamageTaken). 
	// rawDamageTaken is the incoming damage modified by passive stats. 
	[System.NonSerialized]
	public SkillDelegates.Attacked_Delegate			Attacked_Delegate		= null; 
	
	// Heal Delegate - (amountToHeal, criticalHit) heal style(critical or not). If NULL: no heal ability
	[System.NonSerialized]
	public SkillDelegates.SingleTarget_Delegate		BaseHeal_Delegate		= null;
	
	// Dodge Delegate - (return isDodged) returns true on a successful dodge. Does no calculation on type of dodge.
	[System.NonSerialized]
	public SkillDelegates.Dodge_Delegate			Dodge_Delegate			= null;
	
	// Block Delegate - (return isBlocked) returns true when successful in blocking attack.
	[System.NonSerialized]
	public SkillDelegates.Block_Delegate			Block_Delegate			= null;
	
	// Update Skill Delegate - () Uses this function to update the skills timer, cooldown, animations, etc.
	[System.NonSerialized]
	public SkillDelegates.SkillUpdate_Delegate		SkillUpdate_Delegate	= null;
	
	// Update Debuff Delegate - () Uses this to update the Debuff's timer and functionaility.
	[System.NonSerialized]
	public DebuffDelegates.DebuffUpdate_Delegate	DebuffUpdate_Delegate	= null;
	
	// Update Buff Delegate - () Uses this to update the Buff's timer and functionaility.
	[System.NonSerialized]
	public DebuffDelegates.BuffUpdate_Delegate		BuffUpdate_Delegate		= null;
	
	// Secondary Skill Delegate 
	[System.NonSerialized]
	public SkillDelegates.Secondary_Delegate		Secondary_Delegate		= null;
	
	[System.NonSerialized]
	public List<DebuffBase>	debuffsApplied		= new List<DebuffBase>();
	[System.NonSerialized]
	public List<BuffBase>	buffsApplied		= new List<BuffBase>();
	
	[System.NonSerialized]
	public List<DebuffBase>	debuffsApply		= new List<DebuffBase>();
	[System.NonSerialized]
	public List<BuffBase>	buffsApply			= new List<BuffBase>();
	
	public int				buffsUIStaticCount	= 0;
	public List<BuffUIData>	buffsUIList			= new List<BuffUIData>();
	
	[System.NonSerialized]
	public bool	bDebuffImmune			= false;
	[System.NonSerialized]
	public bool bCanBeSeen				= true;
	[System.NonSerialized]
	public bool	bCanAttackFlying		= false;
	[System.NonSerialized]
	public bool	bCanBlockFlying			= false;
	[System.NonSerialized]
	public bool bInvulnerable			= false;
	[System.NonSerialized]
	public bool	isNextAttackCrit		= false;
	public int critMaxRange				= 0;
	public int critRandomNum			= 0;
	
	public Renderer	myRendForStealth;
	public Texture	myTextureForStealth;
	/// <summary>
	/// While true, SwitchCurrentSkill replaces any skill other than the primary with primarySkill.
	/// </summary>
	public bool	bSilenced				= false;
	
	/// <summary>
	/// True for TakeDamage_MeshShake_Time seconds after a hit; LateUpdate jitters ShakeBone while
	/// it holds.
	/// </summary>
	bool	bMeshShake					= false;
	/// <summary>
	/// Countdown for the wait after a stealth skill, during which OnUpdate returns early; it resets
	/// to 0.5 when it runs out.
	/// </summary>
	float	stealthTime					= 0.5f;
	bool	waitForStealthAnim			= false;
	/// <summary>
	/// Seconds collected toward the next one-second regeneration step.
	/// </summary>
	float	hpRegenTick					= 0f;
	/// <summary>
	/// Scratch values of the latest TakeDamage call, reset to zero at its start.
	/// </summary>
	float	DmgRatio					= 0.0f;
	float	damageTaken					= 0.0f;
	/// <summary>
	/// The running shake coroutine; TakeDamage advances the old one before starting another, and
	/// the flash coroutine below is handled the same way.
	/// </summary>
	IEnumerator TakeDamage_MeshShakeRutin;
	bool		bMeshShakeProcess		= true;
	public Transform ShakeBone			= null;
	/// <summary>
	/// Makes OnUpdate call OnDeath once per death; InitUnit and Resurrect clear it.
	/// </summary>
	public bool sendDeadEvent			= false;
	
	[System.NonSerialized]
	public BaseUnit	teleportTarget				= null;
	
	[System.NonSerialized]
	public bool		bIsFlying					= false;
	[System.NonSerialized]
	public BaseUnit		blockingUnit			= null;
	
	[System.NonSerialized]
	public Renderer	myRenderer					= null;
	[System.NonSerialized]
	public Transform	fireTransform			= null;
	
	float TakeDamage_MeshShake_Time = 0.1f;
	/// <summary>
	/// ShakeBone's local position captured when a shake starts; each jitter is applied relative to
	/// it.
	/// </summary>
	public Vector3 OriginVector = Vector3.zero;
	
	[System.NonSerialized]
	public Transform[] allChildren				= null;
	
	IEnumerator TakeDamage_ShaderChangeRutin;
	float TakeDamage_ShaderChange_Time			= 0.2f;
	Color Origin_HighlightColor					= Color.white;
	Color Origin_ShadowColor					= Color.white;
	
	public Transform CameraFocusTransform		= null;
	
	public byte m_bSlotIndex;
	public byte m_bSlotIndex2;
	
	/// <summary>
	/// Scratch state for FindByClosestLogic and FindByPriorityLogic; foundEnemy keeps the last
	/// result and is what FindAttackableEnemyUnit returns.
	/// </summary>
	public BaseUnit		foundEnemy			= null;
	float			nearestRange			= float.MaxValue;
	public float	dist					= 0f;
	int 			currentPriority 		= int.MaxValue;
	int				highestPriority 		= int.MaxValue;
	
	/// <summary>
	/// Scratch state for FindHealableAlly and FindDebuffedAlly.
	/// </summary>
	private float allyHealthPercent;
	private float lowestAllyHealthPercent;
	private BaseUnit allyToHeal				= null;
	
	/// <summary>
	/// Reused list that FindDebuffedAlly clears and refills on each call.
	/// </summary>
	List<BaseUnit>	debuffedAllies			= new List<BaseUnit>();
	
	/// <summary>
	/// Knockback progress per second; at 5 the move from knockBackStart to knockBackEnd finishes in
	/// 0.2 s.
	/// </summary>
	float knockbackSpeed					= 5f;
	float tParam 							= 0f;
	Vector3 knockBackStart					= Vector3.zero;
	Vector3 knockBackEnd					= Vector3.zero;
	
	/// <summary>
	/// Classes in order of preference: a lower index wins in FindByPriorityLogic, and an empty list
	/// makes CheckSight use the closest search.
	/// </summary>
	[SerializeField] public List<EUnitClass> attackPriority = new List<EUnitClass>();
	
	/// <summary>
	/// The interpolated knockback position for the current frame.
	/// </summary>
	float x_cur				= 0f;
	float y_cur				= 0f;
	float z_cur				= 0f;
	
	/// <summary>
	/// Tile indices of the knockback destination, used for the border check in Knockback.
	/// </summary>
	int knockbackEndSmallTileX	= 0;
	int knockbackEndSmallTileZ	= 0;
	
	/// <summary>
	/// Clip speeds captured by SetOriginSpeed in InitUnit, which the speed presets scale;
	/// Prev_animspeed holds the speeds OnPause saved for OnResume. Both match clips by enumeration
	/// position.
	/// </summary>
	List<float>	Origin_animspeed = new List<float>();
	List<float> Prev_animspeed = new List<float>();
	
	[System.NonSerialized]
	public bool bNonHealersLeft = true;
	
	/// <summary>
	/// For bosses and the listed unit IDs, lets only the first sound event in victory state play;
	/// InitUnit sets it back to true.
	/// </summary>
	bool bPlayVictorySoundOnce = true;
	
	[System.NonSerialized]
	protected EUnitState				queuedStateChange					= EUnitState.US_INVALID;
	
	/// <summary>
	/// Return value of the last BaseAttack_Delegate call made from AnimEventBaseAttack.
	/// </summary>
	public float						damageDealt;
	
	/// <summary>
	/// Runs when the component object is created, before Awake; teamType starts as TT_NOTSET and
	/// must be set before InitUnit, which picks the enemy and ally lists by it.
	/// </summary>
	public BaseUnit()
	{
		ID			= 0;
		teamType	= ETeamType.TT_NOTSET;
		controller	= new AIController(this);
	}
	
	/// <summary>
	/// Snapshots the current stat values as the defaults that ResetUnit and InitUnit restore; only
	/// the fields copied here have a snapshot.
	/// </summary>
	public virtual void Awake()
	{
		hitPoints_Default			= hitPoints;
		maxHitPoints_Default		= maxHitPoints;
		baseAttackDamage_Default	= baseAttackDamage;
		damagerMultiplier_Default	= damagerMultiplier;
		critChance_Default			= critChance;
		armor_Default				= armor;
		moveSpeed_Default			= moveSpeed;
		blockChance_Default			= blockChance;
		cooldownModifier_Default	= cooldownModifier;
		attackSpeed_Default			= attackSpeed;
		rotationSpeed_Default		= rotationSpeed;
		unitRadius_Default   		= unitRadius;
		unitHeight_Default			= unitHeight;
		attackRange_Default			= attackRange;
		sightRange_Default			= sightRange;
		// Takes the first SkinnedMeshRenderer on this object or its children, or null when there
		// is none.
		myRenderer = gameObject.transform.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
    }
	
	/// <summary>
	/// Returns the unit to its Awake snapshot, hit points, max hit points, damage and armor
	/// included, and drops targets, skills, delegates and applied buffs and debuffs without calling
	/// DeActivate on them. It does not look up BattleMain, so battleMain and battleUI stay null
	/// until InitUnit runs.
	/// </summary>
	public virtual void ResetUnit()
	{
		unitState				= EUnitState.US_IDLE;
		hitPoints				= hitPoints_Default;
		maxHitPoints			= maxHitPoints_Default;
		baseAttackDamage		= baseAttackDamage_Default;
		damagerMultiplier		= damagerMultiplier_Default;
		critChance				= critChance_Default;
		armor					= armor_Default;
		moveSpeed				= moveSpeed_Default;
		blockChance				= blockChance_Default;
		cooldownModifier		= cooldownModifier_Default;
		attackSpeed				= attackSpeed_Default;
		rotationSpeed			= rotationSpeed_Default;
		unitRadius   			= unitRadius_Default;
		unitHeight				= unitHeight_Default;
		
		attackRange				= attackRange_Default;
		sightRange				= sightRange_Default;
		
		isAttackTarget			= false;
		targetID				= 0;
		skillGroundPos			= Vector3.zero;
		smallTileIndexX			= 0;
		smallTileIndexZ			= 0;
		criticalDmg				= 0f;
		skillDirection			= Vector3.zero;
		
		moveTarget				= Vector3.zero;
		jumpVelocity			= Vector3.zero;
		
		battleMain				= null;
		battleUI				= null;
		
		unitStateTime			= 0f;
		unitStateEndTime		= 0f;
		checkSight				= false;
		
		checkTargetRange		= false;
		isPathBlocked			= false;
		
		targetUnit				= null;

		isAbleNextAction		= true;
		
		spawnLocation			= Vector3.zero;
		finalDestLocation		= Vector3.zero;
		
		if (enemies != null)
		{
			enemies.Clear();
		}
		if (enemiesDead != null)
		{
			enemiesDead.Clear();
		}
		if (allies != null)
		{
			allies.Clear();
		}
		if (alliesDead != null)
		{
			alliesDead.Clear();
		}
		
		guyThatKilledMe		= null;
		
		// After this, InitData must refill Skills before InitSkills can set primary and current
		// skills again.
		Skills.Clear();
		primarySkill				= null;
		currentSkill				= null;
		BaseAttack_Delegate		= null;
		Attacked_Delegate			= null;
		BaseHeal_Delegate			= null;
		Dodge_Delegate				= null;
		Block_Delegate				= null;
		SkillUpdate_Delegate		= null;
		DebuffUpdate_Delegate		= null;
		BuffUpdate_Delegate			= null;
		Secondary_Delegate			= null;
		debuffsApplied.Clear();
		buffsApplied.Clear();
		
		bDebuffImmune				= false;
		bCanBeSeen					= true;
		bInvulnerable				= false;
		
		isNextAttackCrit			= false;
		critMaxRange				= 0;
		critRandomNum 				= 0;
	}
	
	/// <summary>
	/// Prepares the unit for a battle: it restores the snapshots it lists (hit points, max hit
	/// points, base damage and armor are not among them), sets the multipliers and per-battle state
	/// back to their starting values, finds the object named BattleManager, takes its enemy and
	/// ally lists for teamType, adds item bonuses and derives the scaled ranges.
	/// </summary>
	public virtual void InitUnit()
	{
		bPlayVictorySoundOnce = true;
		
		unitState					= EUnitState.US_IDLE;
		
		damagerMultiplier			= damagerMultiplier_Default;
		critChance					= critChance_Default;
		moveSpeed					= moveSpeed_Default;
		blockChance					= blockChance_Default;
		cooldownModifier			= cooldownModifier_Default;
		attackSpeed					= attackSpeed_Default;
		rotationSpeed				= rotationSpeed_Default;
		unitRadius					= unitRadius_Default;
		unitHeight					= unitHeight_Default;
		attackRange					= attackRange_Default;
		sightRange					= sightRange_Default;
		
		damageMitigation			= 0f;
		armorMultiplier				= 1.0f;
		moveSpeedMultiplier			= 1.0f;
		attackSpeedMultiplier		= 1.0f;
		
		isAttackTarget				= false;
		targetID					= 0;
		skillGroundPos				= Vector3.zero;
		smallTileIndexX				= 0;
		smallTileIndexZ				= 0;
		criticalDmg					= 0f;
		skillDirection				= Vector3.zero;
		
		moveTarget					= Vector3.zero;
		jumpVelocity				= Vector3.zero;	
		
		battleMain					= null;
		
		unitStateTime				= 0f;
		unitStateEndTime			= 0f;
		checkSight					= false;
		
		checkTargetRange			= false;
		isPathBlocked				= false;
		
		targetUnit					= null;
		
		isAbleNextAction			= true;
		spawnLocation				= Vector3.zero;
		finalDestLocation			= Vector3.zero;
		
		if (enemies != null)
		{
			enemies.Clear();
		}
		if (enemiesDead != null)
		{
			enemiesDead.Clear();
		}
		if (allies != null)
		{
			allies.Clear();
		}
		if (alliesDead != null)
		{
			alliesDead.Clear();
		}
		guyThatKilledMe				= null;
		
		Skills.Clear();
		primarySkill				= null;
		currentSkill				= null;
		BaseAttack_Delegate			= null;
		Attacked_Delegate			= null;
		BaseHeal_Delegate			= null;
		Dodge_Delegate				= null;
		Block_Delegate				= null;
		SkillUpdate_Delegate		= null;
		DebuffUpdate_Delegate		= null;
		BuffUpdate_Delegate			= null;
		Secondary_Delegate			= null;
		debuffsApplied.Clear();
		buffsApplied.Clear();
		
		bDebuffImmune				= false;
		bCanBeSeen					= true;
		bInvulnerable				= false;
		
		isNextAttackCrit			= false;
		critMaxRange				= 0;
		critRandomNum 				= 0;
		
		// Throws if no active object named BattleManager exists or it has no BattleMain; teamType
		// must already be set because both lists are chosen by it.
		battleMain					= GameObject.Find("BattleManager").GetComponent<BattleMain>();
		enemies						= battleMain.GetEnemyList(teamType);
		allies						= battleMain.GetAllyList(teamType);
		
		// Runs after battleMain is set because it reads battleMain.itemDB, and before the scaled
		// values so item bonuses to moveSpeed and attackRange are included in them.
		AddItemStats();
		// For example, moveSpeed 3 plus a 0.5 item bonus with ScaleFactor 2 gives 7.
		moveSpeed_SCALED			= moveSpeed * ClGlobal.ScaleFactor;
		sightRange_SCALED			= sightRange * ClGlobal.ScaleFactor;
		attackRange_SCALED			= attackRange;
		
		sendDeadEvent				= false;

		// Captures clip speeds now so the speed presets have a baseline; a clip added to the
		// Animation component later has no recorded speed.
		SetOriginSpeed();
		
		m_ePSkillBuff = PowerSkillID.None;
		m_ePSkillDeBuff = PowerSkillID.None;
		
		buffsUIList.Clear();
	}
	
	public virtual void InitFireNode()
	{
	}
	
	/// <summary>
	/// Caches renderers and the bone named Bip01 for the hit shake; without that bone TakeDamage
	/// logs and skips the shake. AlwaysAnimate keeps clips, and so their animation events, running
	/// while the unit is off screen.
	/// </summary>
	public virtual void Start () 
	{
		skinnedMeshRenderer = GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>();
		meshRenderers = GetComponentsInChildren<UnityEngine.MeshRenderer>();
		
		ShakeBone = Utilities.Find(transform, "Bip01");
		
		// Starting moveTarget at the current position makes the idle and move states aim at where
		// the unit already stands.
		moveTarget				= transform.position;
		if( animation ) animation.cullingType = AnimationCullingType.AlwaysAnimate;
	}
	
	/// <summary>
	/// Appends every SkillBase on this object and its children; a second call without a clear in
	/// between adds each skill again.
	/// </summary>
	public virtual void InitData()
	{
		Skills.AddRange(GetComponentsInChildren<SkillBase>());
	}
	
	/// <summary>
	/// Binds each collected skill to this unit. Passive and evasion skills add their stats here,
	/// once per call, and a base attack or base heal becomes both primarySkill and currentSkill,
	/// the last one in list order winning if there are several. Secondary skills only get their
	/// owner set and no events assigned.
	/// </summary>
	public virtual void InitSkills()
	{
		foreach(SkillBase s in Skills)
		{
			s.SetSkillOwner(this);
			if( s.SKILLTYPE == ESkillType.ST_SECONDARY )
			{
			}
			else
			{
				if (s.SKILLTYPE == ESkillType.ST_PASSIVE || s.SKILLTYPE == ESkillType.ST_EVASION)
				{
					(s as PassiveSkillBase).AddStatAmount(this);
				}
				else if (s.SKILLTYPE == ESkillType.ST_BASEATTACK)
				{
					currentSkill = primarySkill = s;
				}
				else if (s.SKILLTYPE == ESkillType.ST_BASEHEAL)
				{
					currentSkill = primarySkill = s;
				}
				s.AssignEvents();
			}
		}
		// teamType must be set by now because the power skill is initialised with it.
		if( m_ePSkillID != PowerSkillID.None )
		{
			if( m_kPowerSkill == null ) m_kPowerSkill = new PowerSkill();
			m_kPowerSkill.Initalize( this, teamType );
		}
	}

	public virtual void OnDestroy()
	{
	}
	
	public virtual void OnPreUpdate( float deltaTime )
	{
		if( unitState == EUnitState.US_DEAD )
			return;
		
	}
	
	/// <summary>
	/// Per-frame logic in a fixed order: death detection, then timers and delegates, then sight and
	/// range events, the AI, per-state facing or knockback, and finally tile occupancy. A unit
	/// whose hit points reached zero since its last update is switched to US_DEAD first and takes
	/// only the dead branch.
	/// </summary>
	public virtual void OnUpdate(float deltaTime)
	{
		// TakeDamage only lowers hit points; death becomes OnDeath here, once per death thanks to
		// sendDeadEvent, with the attacker that TakeDamage recorded.
		if( hitPoints <= 0f) 
		{
			hitPoints = 0f;			
			if (unitState != EUnitState.US_DEAD && !sendDeadEvent)
			{
				sendDeadEvent = true;
				OnDeath(guyThatKilledMe);
			}
		}
		
		if (unitState == EUnitState.US_DEAD)
		{
			// Time since death accumulates here.
			unitStateTime += deltaTime;
			if (unitStateTime > 3f)
			{
			}
		}
		else
		{
			// hpRegenTick collects frame time and each full second adds hpRegenAmount, clamped to
			// maxHitPoints. At 2 per second and 0.4 s frames the tick reads 0.4, 0.8 and then 1.2,
			// when 2 hit points are added and the tick drops to 0, so the extra 0.2 s is lost.
			if(hpRegenTick < 1f)
			{
				if(hpRegenAmount > 0) 
				{
					hpRegenTick += deltaTime;
					if(hpRegenTick >= 1f)
					{
						hitPoints += hpRegenAmount;
						if( hitPoints > maxHitPoints )
							hitPoints = maxHitPoints;
						hpRegenTick = 0f;
					}
				}
			}
			
			// Buffs, debuffs, the current skill and the secondary skill are updated through their
			// delegates in this order each frame.
			if (BuffUpdate_Delegate != null)
			{
				BuffUpdate_Delegate(deltaTime);
			}
			
			if (DebuffUpdate_Delegate != null)
			{
				DebuffUpdate_Delegate(deltaTime);
			}
			
			if (SkillUpdate_Delegate != null)
			{
				SkillUpdate_Delegate(deltaTime);
			}
			
			if( Secondary_Delegate != null )
			{
				Secondary_Delegate( deltaTime );
			}
			
			// Needs m_kPowerSkill to exist whenever m_ePSkillID is set, which InitSkills arranges.
			if( m_ePSkillID != PowerSkillID.None )
			{
				m_kPowerSkill.UpdateCoolTime( deltaTime );
				m_kPowerSkill.UpdateLifeTime( deltaTime );
			}
			
			// Runs every frame so changes to attackSpeedMultiplier or the battle speed flags reach
			// the attack clips at once.
			ApplyAttackSpeed();
			
			if (checkTargetRange)
			{
				CheckTargetRange();
			}
			
			if (checkSight)
			{
				CheckSight();
			}
			
			// currentSkill must be set here. A current skill with the stealth ID is run every
			// frame and starts a 0.5 s wait during which OnUpdate returns early, skipping the AI,
			// turning and tile updates.
			if (currentSkill.SKILLID == ESkillID.SI_STEALTH)
			{
				currentSkill.DoSkill();
				waitForStealthAnim = true;
			}
			
			if (waitForStealthAnim)
			{
				if (stealthTime > 0)
				{
					stealthTime -= deltaTime;
					waitForStealthAnim = true;
					return;
				}
				
				else
				{
					// When the wait ends, a unit in US_MOVE goes back to its run clip.
					stealthTime = 0.5f;
					waitForStealthAnim = false;
					if (unitState == EUnitState.US_MOVE)
					{
						CrossFadeAnim("run");
					}	
				}
			}
			
			// The AI controller updates after the sight and range checks above have sent their
			// events.
			controller.Update(deltaTime);
			
			bool	turnToGoal = false;
			Vector3	targetLocation = new Vector3(0f, 0f, 0f);
			
			// Apart from knockback, this switch only chooses whether to turn and toward which
			// point; no position change is made here for the other states.
			switch(unitState)
			{
			case EUnitState.US_MOVE	:
				turnToGoal = true;
				targetLocation = moveTarget;
				break;
			case EUnitState.US_BASE_ATTACK	:
				BaseUnit targetUnit = this.targetUnit;
				if (targetUnit != null)
				{
					turnToGoal = true;
					targetLocation = targetUnit.transform.position;
				}
				
				// Fires the attack when the skill is ready and not already animating; failing
				// that, if the Animation component plays nothing, the playing flag is cleared and
				// the skill fired anyway, so a stale bPlayingAnimation cannot hold the unit in
				// place.
				if(currentSkill.bSkillReady && unitState == EUnitState.US_BASE_ATTACK && !currentSkill.bPlayingAnimation)
				{
					currentSkill.DoSkill();	
				}
				else if(!animation.isPlaying)
				{
					currentSkill.bPlayingAnimation = false;
					currentSkill.DoSkill();
				}
				break;
			
			case EUnitState.US_SKILL		:
				if (unitCommandState == EUnitCommandState.UCS_SKILL_TARGET)
				{
					BaseUnit skillTargetUnit = null;
					if (skillTargetUnit != null)
					{
						turnToGoal = true;
						targetLocation = skillTargetUnit.transform.position;
					}
				}
				else if (unitCommandState == EUnitCommandState.UCS_SKILL_GROUND)
				{
					// Ground skills face skillGroundPos, and direction skills face the point one
					// skillDirection ahead of the unit.
					turnToGoal = true;
					targetLocation = skillGroundPos;
				}
				else if (unitCommandState == EUnitCommandState.UCS_SKILL_DIR)
				{
					turnToGoal = true;
					targetLocation = transform.position + skillDirection;
				}
				break;
				
			case EUnitState.US_IDLE:
				turnToGoal = false;
				targetLocation = moveTarget;
				break;
				
			case EUnitState.US_KNOCKBACK :
				// Progress uses Time.deltaTime times knockbackSpeed, and each axis is lerped from
				// start to end; with 5 and 0.02 s frames the knockback takes 10 frames.
				if(tParam < 1f)
				{
					tParam += (Time.deltaTime * knockbackSpeed);
					
					x_cur = Mathf.Lerp(knockBackStart.x, knockBackEnd.x, tParam); 
					y_cur = Mathf.Lerp(knockBackStart.y, knockBackEnd.y, tParam); 
					z_cur = Mathf.Lerp(knockBackStart.z, knockBackEnd.z, tParam);
					
					// The occupancy mark moves with the unit: the old cell is cleared before the
					// position changes, and the cell found from the lerped coordinates is then
					// marked.
					if(x_cur != 0f || z_cur != 0f)
					{
						battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType &= ~EPathType.PT_BLOCK_UNIT;
						battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = null;
						
						transform.localPosition = new Vector3(x_cur, y_cur, z_cur);
						
						smallTileIndexX = battleMain.GetSmallTileXIndex(x_cur);
						smallTileIndexZ = battleMain.GetSmallTileXIndex(z_cur);
						
						battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
						battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
					}
				}
				else
				{
					// On completion the knockback values are cleared, the unit goes idle and the
					// AI is switched to an attack-move behavior with the argument 4f.
					tParam = 0f;
					
					knockBackStart 	= Vector3.zero;
					knockBackEnd	= Vector3.zero;
					
					x_cur = 0f;
					y_cur = 0f;
					z_cur = 0f;
					
					ChangeUnitState(EUnitState.US_IDLE, true);
					controller.currentBehavior.DoTransition(new AIBehaviorAttackMove(this,4f));
				}
				
				break;
				
			case EUnitState.US_DASH :
				Debug.Log("[" + base.name + "] IN EUnitState.US_DASH");
				break;
			}
			
			// Turn to goal logic
			if (turnToGoal)
			{
				// Turning is skipped within 1e-6 of the goal, where the look direction would be
				// nearly zero and LookRotation has no usable answer.
				if ((targetLocation-transform.position).sqrMagnitude > 1e-12f)
				{
					Vector3 direction = targetLocation-transform.position;
					direction.x += float.Epsilon;
					Quaternion dest		= Quaternion.LookRotation(targetLocation-transform.position);
					// Zeroing x and z keeps only the yaw part of the rotation, so the unit turns
					// about the vertical axis without tilting.
					dest.x = 0f;
					dest.z = 0f;
					transform.rotation	= Quaternion.Slerp(transform.rotation, dest, deltaTime * rotationSpeed);
				}
			}
			
			// Leaving a cell clears its PT_BLOCK_UNIT bit and standingUnit, and the entered cell
			// gets both, so the grid shows the unit only in its current cell.
			int newTileIndexX = battleMain.GetSmallTileXIndex(transform.position.x);
			int newTileIndexZ = battleMain.GetSmallTileZIndex(transform.position.z);
			if (newTileIndexX != this.smallTileIndexX || newTileIndexZ != this.smallTileIndexZ)
			{
				// Set pathtype, previous small tile
				battleMain.smallTileInfo[this.smallTileIndexZ, this.smallTileIndexX].pathType &= ~EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[this.smallTileIndexZ, this.smallTileIndexX].standingUnit = null;
				
				// Set pathtype, current small tile
				battleMain.smallTileInfo[newTileIndexZ, newTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[newTileIndexZ, newTileIndexX].standingUnit = this;
			}
			this.smallTileIndexX = newTileIndexX;
			this.smallTileIndexZ = newTileIndexZ;
		}
	}
	
	/// <summary>
	/// Runs after animation has posed the skeleton, so the jitter shows for this frame;
	/// TakeDamage_MeshShakeProcess sets bMeshShakeProcess again straight away, so a jitter is
	/// applied on every LateUpdate while bMeshShake holds.
	/// </summary>
	public void LateUpdate()
	{
		if(bMeshShake && bMeshShakeProcess)
		{
			bMeshShakeProcess = false;
			TakeDamage_MeshShakeProcess();
		}
	}
	
	/// <summary>
	/// Sets the attack and attack2 clip speeds from attackSpeed * attackSpeedMultiplier and the
	/// battle speed flag; only the first true flag in the order original, half, quarter, double
	/// applies, and with none set the speeds stay as they were. For 1.2 * 1.5 = 1.8, half speed
	/// gives 0.9 and double speed 3.6. Nothing happens in editor mode with editorTBMode 0.
	/// </summary>
	public virtual void ApplyAttackSpeed()
	{
		if( battleMain.isEditorMode && battleMain.editorTBMode == 0 )
			return;
		
		float 	fAttackSpeed = attackSpeed * attackSpeedMultiplier;
		if(this.animation && battleMain) 
		{
			if(animation["attack"])
			{
				if(battleMain.bOriginFast) {
					animation["attack"].speed = fAttackSpeed;	
				}
				else if(battleMain.bHalfFast) {
					animation["attack"].speed = fAttackSpeed/2.0f;	
				}
				else if(battleMain.bQuarterFast) {
					animation["attack"].speed = fAttackSpeed/4.0f;	
				}
				else if(battleMain.bDoubleFast) {
					animation["attack"].speed = fAttackSpeed*2.0f;	
				}
			}
			
			if(animation["attack2"])
			{
				if(battleMain.bOriginFast) {
					animation["attack2"].speed = fAttackSpeed;			
				}
				else if(battleMain.bHalfFast) {
					animation["attack2"].speed = fAttackSpeed/2.0f;	
				}
				else if(battleMain.bQuarterFast) {
					animation["attack2"].speed = fAttackSpeed/4.0f;	
				}
				else if(battleMain.bDoubleFast) {
					animation["attack2"].speed = fAttackSpeed*2.0f;	
				}
			}
		}
	}
	
	void ApplyAttackRange()
	{
	}
	
	public virtual void OnProjectileCollision(BaseUnit unit, ProjectileBase projectile, float damageDealt)
	{	
	}
	
	/// <summary>
	/// Any hit with a TT_TEAM2 unit on either side, attacker or victim, calls SkillStart on that
	/// unit's power skill; team 1 units never trigger here, and a team 2 unit hitting another team
	/// 2 unit triggers both.
	/// </summary>
	void	EnemyAutoSkillAI( BaseUnit _attacker )
	{
		if( _attacker.teamType == ETeamType.TT_TEAM2 )
		{
			if( _attacker.m_kPowerSkill != null )
			{
				_attacker.m_kPowerSkill.SkillStart( _attacker.transform );
			}
		}
		
		if( teamType == ETeamType.TT_TEAM2 )
		{
			if( m_kPowerSkill != null )
			{
				m_kPowerSkill.SkillStart( transform );
			}
		}
	}

	/// <summary>
	/// Applies one hit and returns the damage subtracted from hitPoints, or 0 when invulnerable,
	/// dodged or blocked. Flat mitigation and armor apply to every type except DT_PURE and DT_DOT,
	/// and then Attacked_Delegate may reduce the result. Death is not processed here: the killer is
	/// recorded for OnUpdate, and the hit also feeds the guardian gauges and starts the flash and
	/// shake.
	/// </summary>
	public virtual float TakeDamage(float AD, BaseUnit attacker, EDamageType damageType)
	{
		// Runs before any early return, so even an invulnerable, dodged or blocked hit can start a
		// power skill.
		if( attacker != null ) EnemyAutoSkillAI( attacker );
		
		DmgRatio		= 0f;
		damageTaken		= 0f;
		
		if(bInvulnerable) return 0f;
		// Dodge is checked first, so when a dodge succeeds the block delegate is not called.
		if(Dodge_Delegate != null && Dodge_Delegate(damageType)) 	return 0f;
		if(Block_Delegate != null && Block_Delegate(damageType)) 	return 0f;
		
		if(damageType != EDamageType.DT_PURE && damageType != EDamageType.DT_DOT)
		{
			AD -= damageMitigation;
			if(AD < 0f) AD = 0f;
			
			// Piercing lowers the armor used by the amount SkillBuff returns from the attacker's
			// power skill.
			float fArmor = armor;
			if( attacker != null && attacker.m_kPowerSkill != null )
			{
				fArmor -= attacker.m_kPowerSkill.SkillBuff( PowerSkillID.Piercing, fArmor );
			}
			
			// The branch is chosen by the unreduced armor field. For positive armor the ratio is
			// 100 / (100 + fArmor * armorMultiplier), so 50 armor with multiplier 1 turns 30
			// damage into 30 * 100/150 = 20. Otherwise it is 2 - 100 / (100 - fArmor): 0 armor
			// gives 1, and -50 gives 2 - 100/150, about 1.33, so 30 becomes 40.
			if(armor > 0f) {
				DmgRatio = 100f / (100f + fArmor * armorMultiplier );
			}
			else {
				DmgRatio = 2 - (100f / (100f - fArmor));
			}
			damageTaken = AD * DmgRatio;
		}
		else
		{
			damageTaken = AD;
		}
		
		if(Attacked_Delegate != null) 
		{
			// Only a positive return is subtracted; zero or negative returns leave the damage as
			// it is.
			float attackedDelegateReturnValue = Attacked_Delegate(attacker, damageTaken, damageType);
			if (attackedDelegateReturnValue > 0f)
			{
				damageTaken -= attackedDelegateReturnValue;
			}
		}
		
		hitPoints -= damageTaken;
		// Vengeance on the victim's power skill is fed the final damage after all reductions.
		if( m_kPowerSkill != null )
		{
			m_kPowerSkill.SkillBuff( PowerSkillID.Vengeance, damageTaken );
		}
		
		// Every hit that leaves hit points at or below zero before the next OnUpdate overwrites
		// the killer, so the last one is credited, and each such hit triggers the attacker's
		// Assassin buff.
		if(hitPoints <= 0f && unitState != EUnitState.US_DEAD)
		{
			guyThatKilledMe = attacker;
			if( attacker != null && attacker.m_kPowerSkill != null )
			{
				attacker.m_kPowerSkill.SkillBuff( PowerSkillID.Assassin, 0f );
			}
		}
		
		// SkillDeBuff runs for every hit from an attacker that has a power skill, including hits
		// reduced to zero, but not for invulnerable, dodged or blocked ones.
		if( attacker != null && attacker.m_kPowerSkill != null )
		{
			attacker.m_kPowerSkill.SkillDeBuff();
		}

		// A team 1 victim adds the damage to its own guardian when that is phanes, zephyr,
		// valkyrie or misswhite, and to the team 2 guardian when that is odin or tiamat; team 2
		// victims mirror this. battleMain.battleUI and both guardian managers must exist.
		if(teamType == ETeamType.TT_TEAM1)
		{
			if(battleMain.battleUI.team1GuardianMan.guardian_ID == GuardianID.phanes
				|| battleMain.battleUI.team1GuardianMan.guardian_ID == GuardianID.zephyr
				|| battleMain.battleUI.team1GuardianMan.guardian_ID == GuardianID.valkyrie
				|| battleMain.battleUI.team1GuardianMan.guardian_ID == GuardianID.misswhite)
			{
				battleMain.battleUI.team1GuardianMan.Add_MillstoneValue(damageTaken);
			}
			
			if(battleMain.battleUI.team2GuardianMan.guardian_ID == GuardianID.odin
				|| battleMain.battleUI.team2GuardianMan.guardian_ID == GuardianID.tiamat)
			{
				battleMain.battleUI.team2GuardianMan.Add_MillstoneValue(damageTaken);
			}
		}
		else if(teamType == ETeamType.TT_TEAM2)
		{
			if(battleMain.battleUI.team1GuardianMan.guardian_ID == GuardianID.odin
				|| battleMain.battleUI.team1GuardianMan.guardian_ID == GuardianID.tiamat)
			{
				battleMain.battleUI.team1GuardianMan.Add_MillstoneValue(damageTaken);
			}
			
			if(battleMain.battleUI.team2GuardianMan.guardian_ID == GuardianID.phanes
				|| battleMain.battleUI.team2GuardianMan.guardian_ID == GuardianID.zephyr
				|| battleMain.battleUI.team2GuardianMan.guardian_ID == GuardianID.valkyrie
				|| battleMain.battleUI.team2GuardianMan.guardian_ID == GuardianID.misswhite)
			{
				battleMain.battleUI.team2GuardianMan.Add_MillstoneValue(damageTaken);
			}
		}
		
		// A flash still running is resumed past its wait by MoveNext, so its normal-shader step
		// runs at once, and then a fresh flash starts.
		if(TakeDamage_ShaderChangeRutin != null)
		{
			TakeDamage_ShaderChangeRutin.MoveNext();
			TakeDamage_ShaderChangeRutin = null;	
		}
		TakeDamage_ShaderChangeRutin = TakeDamage_ShaderChange();
		StartCoroutine(TakeDamage_ShaderChangeRutin);
		
		// The shake is restarted the same way, which also clears bMeshShake early; it needs the
		// Bip01 bone found in Start.
		if(ShakeBone!= null)
		{
			if(TakeDamage_MeshShakeRutin != null)
			{
				TakeDamage_MeshShakeRutin.MoveNext();
				TakeDamage_MeshShakeRutin = null;
			}
			TakeDamage_MeshShakeRutin = TakeDamage_MeshShake();
			StartCoroutine(TakeDamage_MeshShakeRutin);
		}
		else
		{
			Debug.Log("ShakeBone is null");
		}
		
		return damageTaken;
	}

	/// <summary>
	/// Marks the shake active for TakeDamage_MeshShake_Time seconds and records the bone's rest
	/// position; LateUpdate does the moving.
	/// </summary>
	IEnumerator TakeDamage_MeshShake()
	{
		bMeshShake = true;
		OriginVector = ShakeBone.localPosition;
		yield return new WaitForSeconds(TakeDamage_MeshShake_Time);
		bMeshShake = false;
	}
	
	/// <summary>
	/// Offsets the bone from its recorded rest position by a random horizontal vector up to 0.08
	/// long, then re-arms LateUpdate for the next frame.
	/// </summary>
	void TakeDamage_MeshShakeProcess()
	{
		ShakeBone.localPosition = OriginVector;					
		Vector3 v = UnityEngine.Random.insideUnitSphere*0.08f;
		v.y = 0;
		ShakeBone.localPosition = OriginVector + v;
		bMeshShakeProcess = true;
	}
	
	/// <summary>
	/// Switches every skinned renderer except those named low plane and octo mask to
	/// battleMain.takedamageShader with a tint for TakeDamage_ShaderChange_Time seconds, then back
	/// to battleMain.normalShader; reading Renderer.material gives each renderer its own material
	/// instance.
	/// </summary>
	IEnumerator TakeDamage_ShaderChange()
	{
		foreach(SkinnedMeshRenderer tempRenderer in gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			if(tempRenderer.gameObject.name != "low plane" && tempRenderer.gameObject.name != "octo mask")
			{
				tempRenderer.material.shader = battleMain.takedamageShader;
				tempRenderer.material.SetColor("_Color", new Color(1f, 0.89f, 0.45f, 1f));
			}
		}
		
		yield return new WaitForSeconds(TakeDamage_ShaderChange_Time);
		
		foreach(SkinnedMeshRenderer tempRenderer in gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
		{
			if(tempRenderer.gameObject.name != "low plane" && tempRenderer.gameObject.name != "octo mask")
			{
				tempRenderer.material.shader = battleMain.normalShader;
			}
		}
	}
	
	protected virtual void OnDealDamage(BaseUnit target, float damage)
	{
	}
	
	/// <summary>
	/// Called once per death from OnUpdate. The state change comes first, so the dead clip plays
	/// and hit points are pinned to 0; then the controller and BattleMain are told, the low plane
	/// child is hidden, and all buffs and debuffs are deactivated but kept in their lists for
	/// Resurrect.
	/// </summary>
	public virtual void OnDeath(BaseUnit attacker) 
	{
		ChangeUnitState(EUnitState.US_DEAD, false);
		controller.SendEvent(EEventType.EVT_DIED, new AttackEventArgs(attacker));
		
		battleMain.ProcessDeath(this, attacker);
		
		Transform tempTransform = transform.Find("low plane");
		if(tempTransform != null) tempTransform.gameObject.SetActiveRecursively(false);
		
		// Looping over a copy keeps the loop valid even if DeActivate removes entries from
		// buffsApplied.
		List<BuffBase> buffsAppliedTemp = new List<BuffBase>(buffsApplied);
		foreach(BuffBase buff in buffsAppliedTemp)
		{
			if(buff != null)
				buff.DeActivate();
		}

		List<DebuffBase>	debuffsAppliedTemp	= new List<DebuffBase>(debuffsApplied);
		foreach(DebuffBase debuff in debuffsAppliedTemp)
		{
			if(debuff != null)
				debuff.DeActivate();
		}
	}
	
	/// <summary>
	/// Picks the preferred visible enemy, by priority when attackPriority has entries and by
	/// distance otherwise, and sends EVT_SEE_TARGET only when it differs from targetUnit; the event
	/// carries null when no enemy qualifies but a target is set.
	/// </summary>
	protected virtual void CheckSight()
	{
		BaseUnit unit = null;
		
		if(attackPriority.Count > 0)
		{
			unit = FindAttackableEnemyUnit(EUnitFindType.EUFT_PRIORITY);
		}
		else
		{
			unit = FindAttackableEnemyUnit(EUnitFindType.EUFT_CLOSEST);
		}
		
		float dist = GetDistanceToUnit(unit);
		float dist2 = GetDistanceToUnit(targetUnit);
		
		if (unit != targetUnit)
		{
			controller.SendEvent(EEventType.EVT_SEE_TARGET, new AttackEventArgs(unit));	
		}
	}
	
	/// <summary>
	/// Edge-to-edge distance: centers 2.0 apart with radii 0.25 and 0.5 give 1.25, and overlapping
	/// units give a negative value. A null target returns float.MaxValue, so it fails any
	/// below-range test.
	/// </summary>
	public float GetDistanceToUnit(BaseUnit target)
	{
		if (target == null)
		{
			return float.MaxValue;
		}
		
		return (target.transform.position - transform.position).magnitude - unitRadius - target.unitRadius;
	}
	
	/// <summary>
	/// Runs the requested search and returns foundEnemy; a priority search with an empty
	/// attackPriority falls back to the closest search, and a find type matched by none of the
	/// branches returns foundEnemy from the previous search.
	/// </summary>
	public virtual BaseUnit FindAttackableEnemyUnit(EUnitFindType findType)
	{		
		if (findType == EUnitFindType.EUFT_NOTSET)
		{
			FindByClosestLogic();
		}
		else if (findType == EUnitFindType.EUFT_NOTSET)
		{
		}
		else if (findType == EUnitFindType.EUFT_CLOSEST)
		{
			FindByClosestLogic();
		}
		else if (findType == EUnitFindType.EUFT_PRIORITY && attackPriority.Count == 0)
		{
			FindByClosestLogic();
		}
		else if (findType == EUnitFindType.EUFT_PRIORITY)
		{
			FindByPriorityLogic();
		}
		
		return foundEnemy;
	}
	
	/// <summary>
	/// Returns a new list of every living, visible enemy within attackRange_SCALED edge to edge, in
	/// enemies order; the dist field is left holding the last distance computed.
	/// </summary>
	public virtual List<BaseUnit> FindAttackableEnemyUnits()
	{
		List<BaseUnit> unitList = new List<BaseUnit>();
		dist					= 0f;
		
		foreach(BaseUnit unit in enemies)
		{
			if (unit.unitState == EUnitState.US_DEAD)
				continue;
			
			// This skips flying enemies unless the flag is set, so a unit that cannot attack flying
			// ignores flyers here; the same test appears in both finder methods.
			if (unit.bIsFlying && !bCanAttackFlying)
				continue;
			
			if (unit.bCanBeSeen == false)
				continue;
			
			dist = (unit.transform.position - transform.position).magnitude - unitRadius - unit.unitRadius;
			if(dist < attackRange_SCALED)
			{
				unitList.Add(unit);
			}
		}
		
		return unitList;
	}
	
	/// <summary>
	/// Keeps the living, visible, attackable enemy with the smallest edge distance; on equal
	/// distance the earlier entry stays, and with no candidate foundEnemy is null.
	/// </summary>
	void FindByClosestLogic()
	{
		nearestRange	= float.MaxValue;
		foundEnemy		= null;
		dist			= 0f;
		
		foreach(BaseUnit unit in enemies)
		{
			if (unit.unitState == EUnitState.US_DEAD)
				continue;
			
			if (unit.bIsFlying && !bCanAttackFlying)
				continue;
			
			if (unit.bCanBeSeen == false)
				continue;
			
			dist = (unit.transform.position - transform.position).magnitude - unitRadius - unit.unitRadius;
			
			if(dist < nearestRange)
			{
				nearestRange = dist;
				foundEnemy = unit;
			}
		}
	}
	
	/// <summary>
	/// Chooses the candidate whose class comes earliest in attackPriority without regard to
	/// distance, and among enemies of that class the first in enemies order. With attackPriority
	/// holding class A and then class B, any A beats a nearer B. When no candidate's class is
	/// listed it falls back to the closest search.
	/// </summary>
	void FindByPriorityLogic()
	{
		foundEnemy 			= null;
		currentPriority 	= int.MaxValue;
		highestPriority 	= int.MaxValue;
		
		foreach(BaseUnit unit in enemies)
		{
			if (unit.unitState == EUnitState.US_DEAD)
				continue;
			
			if (unit.bCanBeSeen == false)
				continue;
			
			if (unit.bIsFlying && !bCanAttackFlying)
				continue;
			
			if (!attackPriority.Contains(unit.unitClass))
				continue;
			
			currentPriority = attackPriority.IndexOf(unit.unitClass);
			dist = (unit.transform.position - transform.position).magnitude - unitRadius - unit.unitRadius;
			
			if (currentPriority < highestPriority)
			{
				highestPriority = currentPriority;
				foundEnemy = unit;
			}
		}
		
		if (foundEnemy == null)
		{
			FindByClosestLogic();
		}
	}	
	
	/// <summary>
	/// Returns the living ally with the lowest hit-point fraction below 1, or null when all are
	/// full. Allies at 80 of 100 and 30 of 60 score 0.8 and 0.5, so the second is chosen.
	/// </summary>
	protected virtual BaseUnit FindHealableAlly()
	{
		allyHealthPercent 		= 1f;
		lowestAllyHealthPercent = 1f;
		allyToHeal 				= null;
		
		foreach (BaseUnit u in allies)
		{
			if (u.unitState == EUnitState.US_DEAD)
				continue;
			
			allyHealthPercent = u.hitPoints / u.maxHitPoints;
			
			if (allyHealthPercent < lowestAllyHealthPercent)
			{
				lowestAllyHealthPercent = allyHealthPercent;
				allyToHeal = u;
			}
		}
		
		return allyToHeal;
	}
	
	/// <summary>
	/// Picks uniformly at random among living allies with any applied debuff and falls back to
	/// FindHealableAlly when none has one; the int Random.Range excludes its upper bound, so every
	/// pick is a valid index.
	/// </summary>
	protected virtual BaseUnit FindDebuffedAlly()
	{
		allyToHeal = null;
		debuffedAllies.Clear();
		
		foreach (BaseUnit a in allies)
		{
			if (a.unitState == EUnitState.US_DEAD)
				continue;
			
			if (a.debuffsApplied.Count > 0)
			{
				debuffedAllies.Add(a);
			}
		}
		if(debuffedAllies.Count == 0) return FindHealableAlly();
		return debuffedAllies[UnityEngine.Random.Range(0, debuffedAllies.Count)];
	}
	
	protected void CheckTargetRange()
	{
		IsInTargetRange(targetID);
	}
	
	/// <summary>
	/// Compares the horizontal center distance to targetUnit, with y dropped and no radii
	/// subtracted, against attackRange_SCALED, and sends EVT_REACHED_DESTINATION when inside or
	/// EVT_TARGET_OUT_OF_RANGE otherwise, so each call with a target emits an event.
	/// </summary>
	protected bool IsInTargetRange(int _targetID)
	{
		BaseUnit targetUnit = this.targetUnit;
		if(targetUnit == null)
		{
			if(targetID != 0)
			{
				targetID = 0;
			}
			return false;
		}
		
		Vector3 direction = transform.position-targetUnit.transform.position;
		direction.y = 0f;
		float dist = direction.magnitude;
		
		// If Target is in attackRange
		if (dist < attackRange_SCALED)
		{
			controller.SendEvent(EEventType.EVT_REACHED_DESTINATION);	// !!!!!! Adding this because with a priority second or third unit in range, he may not be able to release arrow 
			return true;
		}
		else
		{
			controller.SendEvent(EEventType.EVT_TARGET_OUT_OF_RANGE);
		}
		
		return false;
	}
	
	public bool IsDead()
	{
		return unitState == EUnitState.US_DEAD;
	}
	
	public virtual void SetTarget(BaseUnit _targetUnit)
	{
		targetUnit = _targetUnit;
	}
	
	/// <summary>
	/// Projectiles go on a per-team layer; a unit with no team gets the default layer.
	/// </summary>
	public EGameObjectLayer GetProjectileLayer()
	{
		if(teamType == ETeamType.TT_TEAM1)
			return EGameObjectLayer.GOL_TEAM1_PROJ;
		else if(teamType == ETeamType.TT_TEAM2)
			return EGameObjectLayer.GOL_TEAM2_PROJ;
		else
			 return EGameObjectLayer.GOL_Default;
	}

	public virtual void PathBlocked()
	{
	}
	
	public virtual void PathBlocked(BaseUnit blockUnit)
	{
	}
	
	/// <summary>
	/// Adds equipped item bonuses looked up in battleMain.itemDB. Every item with an ID up to 2000
	/// adds its RangeAdd to attackRange whatever stat it affects, and its rank picks one value from
	/// StatBase to Stat5Star. Block chance, damage, armor and move speed add that value,
	/// cooldownModifier is multiplied by it, and life regeneration adds it times maxHitPoints.
	/// Attack-speed and vitality items add only range, and an unlisted rank adds nothing.
	/// </summary>
	public virtual void AddItemStats()
	{
		// Add item stats
		float defenseAdded = armor;
		
		foreach(BaseItem item in itemsEquiped)
		{
			// If this is a trinket.. Don't add the stats
			if((int)item.itemID > 2000)
			{
				continue;
			}
			
			ItemData	d	= battleMain.itemDB.GetItemData((ItemID)item.itemID);
			attackRange		+= d.RangeAdd;
			
			if(d.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
			{
				continue;
			}
			else if(d.StatEffected == EUnitStatistic.USTAT_BLOCKRATE)
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					blockChance += d.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					blockChance += d.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					blockChance += d.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					blockChance += d.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					blockChance += d.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					blockChance += d.Stat5Star;
				}
			}
			else if(d.StatEffected == EUnitStatistic.USTAT_COOLDOWN)
			{
				// Cooldown bonuses multiply, so two items at 0.9 turn 1.0 into 0.81.
				if(item.itemRank == EItemRank.IR_BASE)
				{
					cooldownModifier *= d.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					cooldownModifier *= d.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					cooldownModifier *= d.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					cooldownModifier *= d.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					cooldownModifier *= d.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					cooldownModifier *= d.Stat5Star;
				}
			}
			else if(d.StatEffected == EUnitStatistic.USTAT_DAMAGE)
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					baseAttackDamage += d.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					baseAttackDamage += d.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					baseAttackDamage += d.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					baseAttackDamage += d.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					baseAttackDamage += d.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					baseAttackDamage += d.Stat5Star;
				}
			}
			else if(d.StatEffected == EUnitStatistic.USTAT_DEFENSE)
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					armor += d.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					armor += d.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					armor += d.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					armor += d.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					armor += d.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					armor += d.Stat5Star;
				}
			}
			else if(d.StatEffected == EUnitStatistic.USTAT_LIFEREGEN)
			{
				// Regeneration is a fraction of maxHitPoints: 0.01 on a 100 hit-point unit gives 1
				// hit point per second in OnUpdate.
				if(item.itemRank == EItemRank.IR_BASE)
				{
					hpRegenAmount += (d.StatBase * maxHitPoints);
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					hpRegenAmount += (d.Stat1Star * maxHitPoints);
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					hpRegenAmount += (d.Stat2Star * maxHitPoints);
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					hpRegenAmount += (d.Stat3Star * maxHitPoints);
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					hpRegenAmount += (d.Stat4Star * maxHitPoints);
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					hpRegenAmount += (d.Stat5Star * maxHitPoints);
				}
			}
			else if(d.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					moveSpeed += d.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					moveSpeed += d.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					moveSpeed += d.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					moveSpeed += d.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					moveSpeed += d.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					moveSpeed += d.Stat5Star;
				}
			}
			else if(d.StatEffected == EUnitStatistic.USTAT_VITATLITY)
			{
				
			}
		}
	}

	/// <summary>
	/// Returns baseAttackDamage * damagerMultiplier plus any Vengeance bonus, for example 10 * 1.5
	/// + 4 = 19. Each call also fires Vampire, whose return is added straight to hitPoints, and the
	/// Thunder and LighteningFlash buffs, so it counts as an attack to the power skill every time.
	/// </summary>
	public float GetDamage()
	{
		float fVengeance = 0f;
		if( m_kPowerSkill != null )
		{
			fVengeance += m_kPowerSkill.GetVengeance();
			hitPoints += m_kPowerSkill.SkillBuff( PowerSkillID.Vampire, baseAttackDamage * damagerMultiplier );
			m_kPowerSkill.SkillBuff( PowerSkillID.Thunder, 0 );
			m_kPowerSkill.SkillBuff( PowerSkillID.LighteningFlash, 0 );
		}
		return baseAttackDamage * damagerMultiplier + fVengeance;
	}

	/// <summary>
	/// Unhooks the old skill's events before hooking the new one, so only the current skill stays
	/// assigned. While silenced, any skill other than the primary is replaced by primarySkill;
	/// newSkill and primarySkill must not be null.
	/// </summary>
	public void SwitchCurrentSkill(SkillBase newSkill)
	{
		if (currentSkill != null)
		{
			currentSkill.UnAssignEvents();
		}
		
		currentSkill = null;

		// If silenced, force the primary skill
		if(newSkill.SKILLID != primarySkill.SKILLID && bSilenced)
		{
			currentSkill = primarySkill;	
		}
		else
		{
			currentSkill = newSkill;
		}
		currentSkill.AssignEvents();
	}
	
	/// <summary>
	/// Adds up to the missing hit points and returns the amount actually restored: a unit at 90 of
	/// 100 healed by 30 ends at 100 and 10 is returned. A dead unit or one at zero hit points gets
	/// nothing, so healing cannot revive.
	/// </summary>
	public float Heal(float amount)
	{
		if (unitState != EUnitState.US_DEAD && hitPoints > 0)
		{
			float healedAmount = amount;
			hitPoints += amount;
			if (hitPoints > maxHitPoints)
			{
				healedAmount -= hitPoints - maxHitPoints;
				hitPoints = maxHitPoints;
			}
			return healedAmount;
		}
		return 0;
	}
	
	/// <summary>
	/// Only flags each debuff; the list itself is left unchanged here.
	/// </summary>
	public void RemoveDebuffs()
	{
		foreach(DebuffBase d in debuffsApplied)
		{
			d.bDestroy = true;
		}
	}

	/// <summary>
	/// Pushes the unit back by distance, opposite its facing. If the move is accepted, the AI is
	/// parked in AIBehaviorNone, the skill's playing flag is cleared and US_KNOCKBACK is entered;
	/// OnUpdate then performs the motion.
	/// </summary>
	public virtual void Knockback(float distance)
	{
		knockBackStart 	= transform.position;
		knockBackEnd 	= transform.position - transform.forward.normalized * distance;
		
		knockbackEndSmallTileX = battleMain.GetSmallTileXIndex(knockBackEnd.x);
		knockbackEndSmallTileZ = battleMain.GetSmallTileXIndex(knockBackEnd.z);
		
		// A destination on the grid's outer ring of cells, index 0 or the last index, or beyond
		// it, cancels the knockback with no state changed.
		if( knockbackEndSmallTileX <= 0 
			|| knockbackEndSmallTileX >= battleMain.smallTileWidthNum - 1
			|| knockbackEndSmallTileZ <= 0 
			|| knockbackEndSmallTileZ >= battleMain.smallTileHeightNum - 1 )
		return;
		
		controller.currentBehavior.DoTransition(new AIBehaviorNone(this, true));
		
		currentSkill.bPlayingAnimation = false;
		ChangeUnitState(EUnitState.US_KNOCKBACK, true);
	}
	
	/// <summary>
	/// Records every clip speed in Animation enumeration order; the preset methods assume that
	/// order and clip count stay the same.
	/// </summary>
	public void SetOriginSpeed()
	{
		Origin_animspeed.Clear();
		
		foreach(AnimationState a in animation)
		{
			Origin_animspeed.Add(a.speed);
		}
	}
	
	/// <summary>
	/// Saves the current speeds before zeroing them, so OnResume returns to whichever preset was
	/// active rather than to the originals.
	/// </summary>
	public void OnPause()
	{
		Prev_animspeed.Clear();
		
		foreach(AnimationState a in animation)
		{
			Prev_animspeed.Add(a.speed);
			a.speed = 0.0f;
		}
	}
	
	/// <summary>
	/// Restores saved speeds by position; clips beyond the saved count keep the zero speed OnPause
	/// gave them.
	/// </summary>
	public void OnResume()
	{
		int idx = 0;

		foreach(AnimationState a in animation)
		{
			if(Prev_animspeed.Count > idx)
			{
				a.speed = Prev_animspeed[idx];
				idx++;
			}
		}
	}
	
	/// <summary>
	/// The preset methods set each clip to its SetOriginSpeed value times 1, 0.5, 0.25 or 2, so a
	/// clip at 1.2 becomes 0.6 at half and 0.3 at quarter speed; ApplyAttackSpeed then sets the
	/// attack clips each frame from the matching battleMain flag.
	/// </summary>
	public void OnOriginFast()
	{
		int idx = 0;
		
		foreach(AnimationState a in animation)
		{
			if(Origin_animspeed.Count > idx)
			{
				a.speed = Origin_animspeed[idx];
				idx++;
			}
		}
	}
	
	public void OnHalfFast()
	{
		int idx = 0;
		
		foreach(AnimationState a in animation)
		{
			if(Origin_animspeed.Count > idx)
			{
				a.speed = Origin_animspeed[idx] * 0.5f;
				idx++;
			}
		}
	}
	
	public void OnQuarterFast()
	{
		int idx = 0;
		
		foreach(AnimationState a in animation)
		{
			if(Origin_animspeed.Count > idx)
			{
				a.speed = Origin_animspeed[idx] * 0.25f;
				idx++;
			}
		}
	}
	
	public void OnDoubleFast()
	{
		int idx = 0;
		
		foreach(AnimationState a in animation)
		{
			if(Origin_animspeed.Count > idx)
			{
				a.speed = Origin_animspeed[idx] * 2.0f;
				idx++;
			}
		}
	}
	
    // Sets unit to use its primary skill
	public virtual void Silence()
	{
		bSilenced = true;
		
		// bSilenced is set in every case; the switch happens now only if the current skill allows
		// silencing, is not the primary and is not mid-animation, and otherwise later
		// SwitchCurrentSkill calls enforce the primary.
		if(currentSkill.bCanBeSilence &&
			primarySkill.SKILLID != currentSkill.SKILLID &&
			!currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
	}
	
	/// <summary>
	/// Clears the flag only; the current skill stays as it is until something switches it.
	/// </summary>
	public virtual void UnSilence()
	{
		bSilenced = false;
	}
	
	/// <summary>
	/// Reports whether any of the eight cells around targetUnit is free according to
	/// battleMain.IsTileBlocked, checked in the order Teleport uses; a unit with no team always
	/// gets false.
	/// </summary>
	public virtual bool CanTeleport(BaseUnit targetUnit)
	{
		if( teamType == ETeamType.TT_TEAM1 )
		{
			if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ + 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ - 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ + 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ - 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ + 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ - 1))
			{
				return true;
			}
		}
		else if( teamType == ETeamType.TT_TEAM2 )
		{
			if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ + 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ - 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ + 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ - 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ + 1))
			{
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ - 1))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Moves the unit to the position battleMain gives for the target's cell shifted by the
	/// offsets, keeping its height, and moves its occupancy mark from the old cell to the new one.
	/// </summary>
	public virtual void TeleportSetPos(BaseUnit targetUnit, int xTileOffset, int zTileOffset)
	{
		float posX = 0.0f;
		float posZ = 0.0f;
		
		posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX + xTileOffset);
		posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ + zTileOffset);
		
		battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType &= ~EPathType.PT_BLOCK_UNIT;
		battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = null;
		transform.localPosition = new Vector3(posX, transform.localPosition.y, posZ);
		smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
		smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
		battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
		battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
	}
	
	/// <summary>
	/// Moves next to targetUnit on the first free neighbour. Team 1 tries the +x column first, then
	/// the target's own column, then -x; team 2 starts from -x. Within a side column the order is
	/// same z, z+1, z-1, and the own column tries z+1 then z-1. Returns false without moving when
	/// all eight are blocked or the team is unset.
	/// </summary>
	public virtual bool Teleport(BaseUnit targetUnit)
	{
		if( teamType == ETeamType.TT_TEAM1 )
		{
			if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ))
			{
				TeleportSetPos( targetUnit, 1, 0 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ + 1))
			{
				TeleportSetPos( targetUnit, 1, 1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ - 1))
			{
				TeleportSetPos( targetUnit, 1, -1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ + 1))
			{
				TeleportSetPos( targetUnit, 0, 1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ - 1))
			{
				TeleportSetPos( targetUnit, 0, -1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ))
			{
				TeleportSetPos( targetUnit, -1, 0 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ + 1))
			{
				TeleportSetPos( targetUnit, -1, 1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ - 1))
			{
				TeleportSetPos( targetUnit, -1, -1 );
				return true;
			}
		}
		else if( teamType == ETeamType.TT_TEAM2 )
		{
			if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ))
			{
				TeleportSetPos( targetUnit, -1, 0 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ + 1))
			{
				TeleportSetPos( targetUnit, -1, 1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ - 1))
			{
				TeleportSetPos( targetUnit, -1, -1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ + 1))
			{
				TeleportSetPos( targetUnit, 0, 1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ - 1))
			{
				TeleportSetPos( targetUnit, 0, -1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ))
			{
				TeleportSetPos( targetUnit, 1, 0 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ + 1))
			{
				TeleportSetPos( targetUnit, 1, 1 );
				return true;
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ - 1))
			{
				TeleportSetPos( targetUnit, 1, -1 );
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Chooses a neighbour of targetUnit in the same order as Teleport, reserves it at once by
	/// marking it blocked with this unit as standingUnit and by updating the unit's own tile
	/// indices, and returns that local position at the current height. The previous cell is left
	/// marked and the transform is not moved here; Vector3.zero means no free cell or no team.
	/// </summary>
	public virtual Vector3 GetFlyToLocation(BaseUnit targetUnit)
	{
		if( teamType == ETeamType.TT_TEAM1 )
		{
			if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX + 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ + 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX + 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ + 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ - 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX + 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ - 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ + 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ + 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ - 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ - 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX - 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ + 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX - 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ + 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ - 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX - 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ - 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
		}
		else if( teamType == ETeamType.TT_TEAM2 )
		{
			if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX - 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ + 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX - 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ + 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX - 1, targetUnit.smallTileIndexZ - 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX - 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ - 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ + 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ + 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX, targetUnit.smallTileIndexZ - 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ - 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX + 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ + 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX + 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ + 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
			else if(!battleMain.IsTileBlocked(targetUnit.smallTileIndexX + 1, targetUnit.smallTileIndexZ - 1))
			{
				float posX = 0.0f;
				float posZ = 0.0f;
				
				posX = battleMain.GetSmallTileXIndexPos(targetUnit.smallTileIndexX + 1);
				posZ = battleMain.GetSmallTileZIndexPos(targetUnit.smallTileIndexZ - 1);
				smallTileIndexX = battleMain.GetSmallTileXIndex(posX);
				smallTileIndexZ = battleMain.GetSmallTileZIndex(posZ);
				
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].pathType |= EPathType.PT_BLOCK_UNIT;
				battleMain.smallTileInfo[smallTileIndexZ, smallTileIndexX].standingUnit = this;
				
				return new Vector3(posX, transform.localPosition.y, posZ);
			}
		}
		
		return Vector3.zero;
	}
	
	/// <summary>
	/// Returns the first enemy in list order whose hit points are below percent of its maximum, for
	/// example below 60 for 0.3 and a maximum of 200; unit state is not checked.
	/// </summary>
	public BaseUnit FindTargetUnderPercentageHealth(float percent)
	{
		foreach(BaseUnit u in enemies)
		{
			if(u.hitPoints < (u.maxHitPoints) * percent )
			{
				return u;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Brings a dead unit back with fHealth hit points on a free respawn tile chosen by battleMain,
	/// facing -90 degrees of yaw on team 1 and +90 otherwise. Clearing sendDeadEvent lets OnUpdate
	/// report a later death again, and the buffs and debuffs OnDeath deactivated are activated
	/// again; unitState is not set here.
	/// </summary>
	public void Resurrect(float fHealth)
	{
		// AI stuff
		hitPoints = fHealth;
		targetUnit = null;
		sendDeadEvent = false;
		
		currentSkill.bPlayingAnimation = false;
		
		// Game stuff
		transform.localPosition = battleMain.FindEmptyRespawnTile(this);
		if(teamType == ETeamType.TT_TEAM1)
		{
			transform.localRotation = Quaternion.identity;
			transform.Rotate(Vector3.up , -90);
		}
		else
		{
			transform.localRotation = Quaternion.identity;
			transform.Rotate(Vector3.up , 90);
		}

		battleMain.SetUnitAI(this);
		
		// Reactivate Buffs
		foreach(BuffBase buff in buffsApplied)
		{
			if(buff != null)
				buff.Activate();
		}

		// Reactivate Debuffs
		foreach(DebuffBase debuff in debuffsApplied)
		{
			if(debuff != null)
				debuff.Activate();
		}
	}
	
	/// <summary>
	/// True as soon as one living ally has a class other than UC_ELEMENTALIST; an empty list gives
	/// false.
	/// </summary>
	public bool CheckForNonHealers()
	{
		foreach(BaseUnit s in allies)
		{
			if(s.unitClass != EUnitClass.UC_ELEMENTALIST && s.unitState != EUnitState.US_DEAD)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Re-arms the one-shot particle events tied to the clip, then blends to it over
	/// battleMain.animBlendTime; a missing clip is skipped, though the re-arm still happens.
	/// </summary>
	public void CrossFadeAnim(string anim)
	{
		AnimEventReset( anim );
		if(animation[anim] != null) 
		{
			animation.CrossFade(anim, battleMain.animBlendTime);
		}
	}
	
	/// <summary>
	/// Uses a fixed 0.05 s blend and does not touch battleMain, so it works outside a battle.
	/// </summary>
	public void CrossFadeAnim_NotBattle(string anim)
	{
		AnimEventReset( anim );
		if(animation[anim] != null) 
		{
			animation.CrossFade(anim, 0.05f);
		}
	}
	
	/// <summary>
	/// Rewinding first makes a repeated attack restart from its first frame instead of blending
	/// into the clip where it left off.
	/// </summary>
	public virtual void CrossFadeAttackAnim(string animName)
	{	
		animation.Rewind(animName);
		CrossFadeAnim(animName);
	}
	
	// This is to ensure that unit state change specific events are called from only
	// from within ChangeUnitState
	public virtual void ChangeUnitState(EUnitState eState, bool force)
	{
		bool playAnim = true;
		
		// Asking for the current state does nothing, so its clip is not restarted.
		if (unitState == eState)
		{
			playAnim = false;
			return;
		}

		if (unitState == EUnitState.US_DEAD && unitClass == EUnitClass.UC_KNIGHT)
		{			
			Debug.Log("[BaseUnit] - ChangeUnitStated: " + eState);
		}

		// A mage in idle or base attack has its playing flag cleared before the guard below, so
		// for a mage that guard never applies.
		if(unitClass == EUnitClass.UC_MAGE)
		{
			if(unitState == EUnitState.US_IDLE || unitState == EUnitState.US_BASE_ATTACK )
			{
				if(currentSkill.bPlayingAnimation == true)
				{
					currentSkill.bPlayingAnimation = false;
				}
			}
		}

		// While a base attack clip plays, only death, victory, knockback and flee can interrupt;
		// other requests are dropped rather than queued, unless the unit is a silenced mage.
		if (currentSkill.bPlayingAnimation && unitState == EUnitState.US_BASE_ATTACK
			&& eState != EUnitState.US_DEAD
			&& eState != EUnitState.US_VICTORY
			&& eState != EUnitState.US_KNOCKBACK
			&& eState != EUnitState.US_FLEE
		)
		{
			if( unitClass != EUnitClass.UC_MAGE )
				return;
			
			if( bSilenced == false )
				return;
		}
		
		unitState = eState;
		
		// Any accepted change cancels a pending queued state.
		queuedStateChange = EUnitState.US_INVALID;
		
		// Entering idle frees the unit for its next action and clears the attack-target flag and
		// the command state.
		if(eState == EUnitState.US_IDLE)
		{
			if (playAnim == true)
			{
				CrossFadeAnim("idle");
			}
			isAbleNextAction 	= true;
			isAttackTarget		= false;
			unitCommandState = EUnitCommandState.UCS_NONE;
		}
		else if(eState == EUnitState.US_MOVE)
		{
			if(playAnim == true)
			{
				if (currentSkill.SKILLID == ESkillID.SI_SHIELDDASH)
				{
					CrossFadeAnim(currentSkill.skillAnimString);
				}
				else
					CrossFadeAnim("run");
			}
			
			isAbleNextAction = true;
		}
		else if (eState == EUnitState.US_BASE_ATTACK)
		{
			// Fires the skill at once when it is ready; otherwise OnUpdate keeps retrying each
			// frame while the unit stays in this state.
			if(isAbleNextAction && playAnim == true)
			{
				if(currentSkill.bSkillReady && !currentSkill.bPlayingAnimation) 
				{
					currentSkill.DoSkill();
				}
			}
		}
		else if(eState == EUnitState.US_DEAD)
		{
			// Entering death pins hit points to 0, restarts the death timer and drops the target.
			CrossFadeAnim("dead");
			hitPoints				= 0f;
			unitStateTime		 	= 0;
			targetUnit				= null;
		}
		else if(eState == EUnitState.US_TURN)
		{
			
			// The three basher IDs turn with their knockback clip; every other unit uses turn.
			if(unitID == EUnitID.C_BASHER || unitID == EUnitID.C_Rebel_BASHER || unitID == EUnitID.P_BASHER)
			{
				CrossFadeAnim("knockback");
			}
			else
			{
				CrossFadeAnim("turn");
			}
		}
		else if(eState == EUnitState.US_KNOCKBACK)
		{
			// Knockback reuses the run clip.
			CrossFadeAnim("run");
		}
		else if(eState == EUnitState.US_VICTORY)
		{
			// Faces the battle camera by yaw only, zeroing x and z of the rotation, then plays the
			// victory clip directly with no blend.
			transform.LookAt(battleMain.clCamera.transform, Vector3.up);
			Quaternion lookAtRotation = transform.localRotation;
			lookAtRotation.x = 0;
			lookAtRotation.z = 0;
			transform.localRotation = lookAtRotation;
			
			animation.Play("victory");
			isAbleNextAction = true;
		}
	}
	
	/// <summary>
	/// Anim Events
	/// </summary>
	public virtual void AnimEventBaseAttack(int param)
	{
		// Called from the attack clip's hit event. Units outside the listed boss, summon, hastati
		// and dragon-knight IDs that are not flagged isAttackTarget only validate here: they end
		// the skill animation, report a lost, dead or out-of-range target to the controller, and
		// apply a queued state only when the target is lost or dead. All other units take the
		// second branch, which may run the damage delegate and rolls the next crit.
		if(unitID != EUnitID.C_Dungeon_Boss_2
			&& unitID != EUnitID.C_Summon_Xuelong
			&& unitID != EUnitID.C_Summon_Druk
			&& unitID != EUnitID.C_Summon_Ignis
			&& unitID != EUnitID.C_HASTATI
			&& unitID != EUnitID.P_HASTATI
			&& unitID != EUnitID.C_Rebel_HASTATI
			&& unitID != EUnitID.C_DRAGONKNIGHT
			&& unitID != EUnitID.P_DRAGONKNIGHT
			&& unitID != EUnitID.C_Rebel_DRAGONKNIGHT
			&& !isAttackTarget )
		{
			bool continueAttack = true;
			if(currentSkill != null)
			{
				currentSkill.SkillAnimEnded();
			}
			
			BaseUnit targetUnit = this.targetUnit;
			
			if(targetUnit == null)
			{
				controller.SendEvent(EEventType.EVT_TARGET_LOST, EventArgs.none);
				continueAttack = false;
			}
			else if(targetUnit.unitState == EUnitState.US_DEAD)
			{
				controller.SendEvent(EEventType.EVT_TARGET_DIED, EventArgs.none);
				continueAttack = false;
			}
			
			if (continueAttack)
			{
				// Edge distance checked against the unscaled attackRange; outside it,
				// EVT_TARGET_OUT_OF_RANGE is sent.
				float	risk = (transform.position-targetUnit.transform.position).magnitude - unitRadius - targetUnit.unitRadius;
				
				if(risk > attackRange)
				{
					controller.SendEvent(EEventType.EVT_TARGET_OUT_OF_RANGE, EventArgs.none);
					continueAttack = false;
				}
			}
			else if (queuedStateChange != EUnitState.US_INVALID)
			{
				ChangeUnitState(queuedStateChange, true);
			}
		}
		else
		{
			// The condition groups as isAttackTarget || (one of the four boss and summon IDs &&
			// targetUnit != null), so isAttackTarget alone is enough; hastati and dragon-knight
			// units that are not flagged deal no damage here and only roll the crit.
			if(isAttackTarget || (unitID == EUnitID.C_Dungeon_Boss_2 || unitID == EUnitID.C_Summon_Xuelong || unitID == EUnitID.C_Summon_Druk || unitID == EUnitID.C_Summon_Ignis) && targetUnit != null) 
			{
				// For a dead target the controller is told, elementalist IDs still run their
				// delegate, other units apply any queued state, and the method returns before the
				// crit roll.
				if(targetUnit != null && targetUnit.unitState == EUnitState.US_DEAD)
				{
					controller.SendEvent(EEventType.EVT_TARGET_DIED, EventArgs.none);
					
					if(unitID == EUnitID.C_WINDELEMENTALIST || unitID == EUnitID.C_FIREELEMENTALIST || unitID == EUnitID.C_WATERELEMENTALIST 
						|| unitID == EUnitID.P_WINDELEMENTALIST || unitID == EUnitID.P_FIREELEMENTALIST || unitID == EUnitID.P_WATERELEMENTALIST
						|| unitID == EUnitID.C_Rebel_WINDELEMENTALIST || unitID == EUnitID.C_Rebel_FIREELEMENTALIST || unitID == EUnitID.C_Rebel_WATERELEMENTALIST)
					{
						if(BaseAttack_Delegate != null) {
							damageDealt = BaseAttack_Delegate(targetUnit);
						}
					}
					else if (queuedStateChange != EUnitState.US_INVALID)
					{
						ChangeUnitState(queuedStateChange, true);
					}
					return;
				}
				else
				{
					if(BaseAttack_Delegate != null) {
						damageDealt = BaseAttack_Delegate(targetUnit);
					}
				}
			}

			isNextAttackCrit 	= false;
			
			// critMaxRange is (int)(100 * critChance) and the roll is an int from 0 to 99, with a
			// crit when roll <= critMaxRange; critChance 0.1 gives 10, so rolls 0 to 10, 11 of the
			// 100, succeed.
			critMaxRange		= (int)(100 * critChance);
			critRandomNum		= UnityEngine.Random.Range(0,100);
			
			if(critRandomNum <= critMaxRange) {
				isNextAttackCrit = true;	
			}
		}
	}
	
	public virtual void AnimEventSkill(int param)
	{
	}
	
	/// <summary>
	/// Clip end: the unit may act again, and a queued state takes priority; otherwise a unit in
	/// base attack ends the skill animation and checks its target the same way AnimEventBaseAttack
	/// does.
	/// </summary>
	public virtual void AnimEventAnimEnd(int param)
	{
		isAbleNextAction = true;
		
		if(queuedStateChange != EUnitState.US_INVALID)
		{
			ChangeUnitState(queuedStateChange, true);
		}
		else if(unitState == EUnitState.US_BASE_ATTACK)
		{
			bool continueAttack = true;
			currentSkill.SkillAnimEnded();

			BaseUnit targetUnit = this.targetUnit;
			
			if(targetUnit == null)
			{
				controller.SendEvent(EEventType.EVT_TARGET_LOST, EventArgs.none);
				continueAttack = false;
			}
			else if(targetUnit.unitState == EUnitState.US_DEAD)
			{
				controller.SendEvent(EEventType.EVT_TARGET_DIED, EventArgs.none);
				continueAttack = false;
			}
			
			if (continueAttack)
			{
				float	risk = (transform.position - targetUnit.transform.position).magnitude - unitRadius - targetUnit.unitRadius;
				
				if(risk > attackRange)
				{
					controller.SendEvent(EEventType.EVT_TARGET_OUT_OF_RANGE, EventArgs.none);
					continueAttack = false;
				}
			}
			
			if (!continueAttack && queuedStateChange != EUnitState.US_INVALID)
			{
				ChangeUnitState(queuedStateChange, true);
			}
		}
	}
	
	/// <summary>
	/// Plays the clip registered for EventID in the unit's UnitInfo and skips IDs past the end of
	/// the list. For bosses and the listed IDs in victory state, the first call passes and clears
	/// bPlayVictorySoundOnce, and later calls return early.
	/// </summary>
	public virtual void AnimEventSound(int EventID)
	{
		if((unitTag == UnitTag.Boss) || (unitID == EUnitID.M_ARCHER) || (unitID == EUnitID.C_ARCHER) || (unitID == EUnitID.C_ARCSHOOTER) || (unitID == EUnitID.C_DRILLSHOOTER)
			|| (unitID == EUnitID.C_SWORDMASTER) || (unitID == EUnitID.P_SWORDMASTER) || (unitID == EUnitID.C_KNIGHT) 
			|| (unitID == EUnitID.C_DRAGONKNIGHT) || (unitID == EUnitID.P_DRAGONKNIGHT) || (unitID == EUnitID.C_Rebel_DRAGONKNIGHT) 
			
			|| (unitID == EUnitID.C_BLACKMAGE) || (unitID == EUnitID.C_SMASHER) || (unitID == EUnitID.P_SMASHER) 
			
			|| (unitID == EUnitID.C_Rebel_SUPPRESSOR) || (unitID == EUnitID.C_Rebel_PROTECTOR) || (unitID == EUnitID.C_Rebel_STOMPER) 
			|| (unitID == EUnitID.C_MAGE)
			)
		{
			if(unitState == EUnitState.US_VICTORY && !bPlayVictorySoundOnce)
			{
				return;	
			}
		}
		if((unitTag == UnitTag.Boss) || (unitID == EUnitID.C_ARCHER) || (unitID == EUnitID.M_ARCHER) || (unitID == EUnitID.C_ARCSHOOTER) || (unitID == EUnitID.C_DRILLSHOOTER)
			|| (unitID == EUnitID.C_SWORDMASTER) || (unitID == EUnitID.P_SWORDMASTER) || (unitID == EUnitID.C_KNIGHT) 
			|| (unitID == EUnitID.C_DRAGONKNIGHT) || (unitID == EUnitID.P_DRAGONKNIGHT) || (unitID == EUnitID.C_Rebel_DRAGONKNIGHT) 
			
			|| (unitID == EUnitID.C_BLACKMAGE) || (unitID == EUnitID.C_SMASHER) || (unitID == EUnitID.P_SMASHER) 
			
			|| (unitID == EUnitID.C_Rebel_SUPPRESSOR) || (unitID == EUnitID.C_Rebel_PROTECTOR) || (unitID == EUnitID.C_Rebel_STOMPER) 
			|| (unitID == EUnitID.C_MAGE)
			)
		{			
			if(unitState == EUnitState.US_VICTORY && bPlayVictorySoundOnce)	bPlayVictorySoundOnce = false;
		}

		UnitInfo a = ClGlobal.GetUnitInfo(unitID);
		if(EventID < a.animEventSounds.Count)
		{
			SoundEventInfo	info = a.animEventSounds[EventID];
			audio.PlayOneShot(info.clip);
		}
	}
	
	/// <summary>
	/// Spawns the effect registered for EventID in UnitInfo. The Once spawn types fire a single
	/// time until AnimEventReset re-enables them when their clip is cross-faded again; the flag is
	/// cleared even if nothing ends up spawning.
	/// </summary>
	public virtual void AnimEventParticle(int EventID)
	{
		UnitInfo a = ClGlobal.GetUnitInfo(unitID);
		if(EventID >= a.animEventParticles.Count)
		{
			return;
		}
		
		ParticleEventInfo	info = a.animEventParticles[EventID];
		
		if( info.spawnType == EPSpawnType.ParentOnce
			|| info.spawnType == EPSpawnType.WorldOnce
			|| info.spawnType == EPSpawnType.GroundOnce
			)
		{
			if(info.bEnable == true)
			{
				info.bEnable = false;
			}
			else
			{
				return;
			}
		}
		
		Transform	trans = null;
		// With no node name the effect uses this transform; otherwise the named child is searched,
		// and if it is missing nothing spawns.
		if(info.node == String.Empty)
		{
			trans = transform;
		}
		else
		{
			trans = ClGlobal.FindChild(transform, info.node);
		}
		
		if(trans != null)
		{
			GameObject	go = null;
			// Effects without an ID are loaded from Resources by the obj path and named after it;
			// a failed load ends the call.
			if(info.effectID == EEffectID.EID_NOTESET)
			{
				UnityEngine.Object efx = Resources.Load(info.obj); 
				if(efx)	go = (GameObject)GameObject.Instantiate(efx);
				else	return;
				go.name = info.obj;
			}
			else
			{
				go	= null;
				if( info.effectID == EEffectID.EID_WARRIOR_JUMP_SLASH )
					Debug.Log("[CharacterAnim] AnimEventParticle: " + EventID);
				// Pooled effects come from GameMain's object factory, or BattleMain's when
				// GameMain is absent, and get a DestroyThisTimed set up with their type and ID;
				// when GameMain's levelNameForQuit is Main, nothing is spawned.
				if(GameMain.instance != null && GameMain.instance.levelNameForQuit == "Main")
				{
				}
				else
				{
					if(GameMain.instance == null)
						GameObject.Find("BattleManager").GetComponent<BattleMain>().OBJFACTORY.GetEffect(info.effectID, ref go);
					else
						GameMain.instance.OBJFACTORY.GetEffect(info.effectID, ref go);
					DestroyThisTimed	destroy = go.GetComponent<DestroyThisTimed>();
					destroy.Init();
					destroy.objType = EObjType.EOT_EFFECT;
					destroy.objID = (int)info.effectID;
					go.name = info.effectID.ToString();
				}
			}
			
			if(go != null)
			{
				// Parent types attach to the node and use info.pos and info.rot as local offsets.
				if(info.spawnType == EPSpawnType.Parent 
					|| info.spawnType == EPSpawnType.ParentOnce)
				{
					go.transform.parent				= trans;
					go.transform.localPosition		= info.pos;
					go.transform.localRotation 		= Quaternion.Euler(info.rot);
				}
				else if(info.spawnType == EPSpawnType.World 
					|| info.spawnType == EPSpawnType.WorldOnce)
				{
					// World types rotate info.pos by the node rotation combined with info.rot and
					// add it to the node's world position without parenting, so the effect stays
					// put when the unit moves.
					Matrix4x4	matrix4x4 = new Matrix4x4();
					matrix4x4.SetTRS(new Vector3(0, 0, 0), trans.rotation * Quaternion.Euler(info.rot), new Vector3(1, 1, 1));
					Vector3		posMove = matrix4x4.MultiplyPoint3x4(info.pos);
					
					go.transform.position			= trans.position + posMove;
					go.transform.rotation			= trans.rotation * Quaternion.Euler(info.rot);
				}
				else if( info.spawnType == EPSpawnType.Ground 
					|| info.spawnType == EPSpawnType.GroundOnce )
				{
					// Ground types are placed relative to skillGroundPos, ignoring the node.
					go.transform.position			= skillGroundPos + info.pos;
					go.transform.rotation 			= Quaternion.Euler(info.rot);
				}
				
				// Each legacy emitter emits a random burst between its minimum and maximum
				// emission and is then simulated forward by info.advance seconds.
				ParticleEmitter[] particles = go.GetComponentsInChildren<ParticleEmitter>();
				for (int i=0; i<particles.Length; i++)
				{
					particles[i].Emit((int)UnityEngine.Random.Range(particles[i].minEmission, particles[i].maxEmission));
				}
				
				foreach(ParticleEmitter particle in particles)
				{
					particle.Simulate(info.advance);
				}
			}
		}
	}
	
	/// <summary>
	/// Shake requests are counted in the camera's list: each On adds an entry and each Off removes
	/// one if any remain, so nested On and Off pairs from several units balance out.
	/// </summary>
	public void CameraBigShakeOn()
	{
		Debug.Log("BaseUnit(" + gameObject.name + ") : CameraBigShakeOn(" + battleMain.clCamera.cameraBigShakeList.Count + ")");
		battleMain.clCamera.cameraBigShakeList.Add(true);
	}
	
	public void CameraBigShakeOff()
	{
		Debug.Log("BaseUnit(" + gameObject.name + ") : CameraBigShakeOff_Start(" + battleMain.clCamera.cameraBigShakeList.Count + ")");
		if(battleMain.clCamera.cameraBigShakeList.Count > 0)
			battleMain.clCamera.cameraBigShakeList.RemoveAt(0);
		Debug.Log("BaseUnit(" + gameObject.name + ") : CameraBigShakeOff_Done(" + battleMain.clCamera.cameraBigShakeList.Count + ")");
	}
	
	public void CameraSmallShakeOn()
	{
		Debug.Log("BaseUnit(" + gameObject.name + ") : CameraSmallShakeOn(" + battleMain.clCamera.cameraSmallShakeList.Count + ")");
		battleMain.clCamera.cameraSmallShakeList.Add(true);
	}
	
	public void CameraSmallShakeOff()
	{
		Debug.Log("BaseUnit(" + gameObject.name + ") : CameraSmallShakeOff_Stat(" + battleMain.clCamera.cameraSmallShakeList.Count + ")");
		if(battleMain.clCamera.cameraSmallShakeList.Count > 0)
			battleMain.clCamera.cameraSmallShakeList.RemoveAt(0);
		Debug.Log("BaseUnit(" + gameObject.name + ") : CameraSmallShakeOff_Done(" + battleMain.clCamera.cameraSmallShakeList.Count + ")");
	}

	/// <summary>
	/// Re-enables every particle event whose ani matches anim_name; CrossFadeAnim calls it so
	/// one-shot effects can fire again each time their clip starts.
	/// </summary>
	public void AnimEventReset( string anim_name )
	{
		UnitInfo a = ClGlobal.GetUnitInfo(unitID);
		foreach(ParticleEventInfo k in a.animEventParticles)
		{
			if( k.ani == anim_name )
			{
				k.bEnable = true;
			}
		}
	}
}
