/// <summary>
/// A ranged base attack that fires one targeted projectile at a random attackable enemy each time
/// the owner's base-attack delegate runs, then deals 60% of the owner's damage when that projectile
/// reports a hit. Fire picks the target and resets the cooldown. It spawns the projectile by ID or
/// by name and attaches a movement component that matches shotType. It also subscribes GiveDamage
/// to the projectile, so damage arrives only when the projectile lands. GiveDamage keeps a
/// per-owner hit counter in a dictionary, which decides when the skill banner and portrait effect
/// are shown.
/// </summary>
public class ShurikenStorm_Skill : RangedAttackSkillBase
{
	public float attackRangeAdd = 0.0f;
	/// <summary>
	/// Keyed by skillOwner.ToString(), so owners whose strings match share one counter. The value
	/// counts hits since the banner was last shown.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, int> NinjaShurikenCompare = new System.Collections.Generic.Dictionary<string, int>();
	public ShurikenStorm_Skill() 
	{
	    skillID = ESkillID.SI_SHURIKENSTORM;
	    skillType = ESkillType.ST_BASEATTACK;
		damageType = EDamageType.DT_RANGE;
		shotType = EShotType.ST_STRAIGHT;
		
		if (NinjaShurikenCompare.Count > 0) {
			NinjaShurikenCompare = new System.Collections.Generic.Dictionary<string, int>();
		}
	}
	
	public override void AssignEvents()
	{
		// The bonus is added here and subtracted in UnAssignEvents, so the two calls must stay
		// paired or the owner's range drifts by attackRangeAdd each time.
		skillOwner.attackRange_SCALED += attackRangeAdd;
		skillOwner.BaseAttack_Delegate += Fire;		
	}
	
	public override void UnAssignEvents()
	{
		skillOwner.attackRange_SCALED -= attackRangeAdd;
		skillOwner.BaseAttack_Delegate -= Fire;
	}
	
	public override float Fire(BaseUnit targetUnit)
	{
		// Pick a random attackable enemy
		System.Collections.Generic.List<BaseUnit> attackableUnits = skillOwner.FindAttackableEnemyUnits();
		// A random pick happens only with two or more candidates; with zero or one, the passed-in
		// target is kept. Range's int upper bound is exclusive, so 3 enemies give an index of 0, 1
		// or 2.
		if (attackableUnits.Count > 1) {
			int targetIndex = UnityEngine.Random.Range(0, attackableUnits.Count);
			targetUnit = attackableUnits[targetIndex];
		}

		// The cooldown is consumed before the silence and null-target checks, so a call that
		// returns early still puts the skill on cooldown.
		bSkillReady = false;
		timer = cooldown;
		EGameObjectLayer layer = skillOwner.GetProjectileLayer();
		
		// A silenced owner fires nothing unless its current skill is its primary skill.
		if (bCanBeSilence && skillOwner.bSilenced) 
		{
			if (skillOwner.currentSkill.SKILLID != skillOwner.primarySkill.SKILLID) 
			{
				return 0;
			}
		}
		
		// The owner must be a Ninja: otherwise the as-cast yields null and reading firePos throws.
		UnityEngine.Vector3 fireTransform = skillOwner.fireTransform.position + (skillOwner as Ninja).firePos;
		if(targetUnit == null) 
		{
			return 0;
		}
		ProjectileBase proj = null;
		// PID_NOTESET means no projectile ID is set, so the projectile is looked up by
		// projectileName instead.
		if (projectileID == EProjectileID.PID_NOTESET) {
			proj = skillOwner.battleMain.SpawnTargetProjectile(projectileName, skillOwner, fireTransform, targetUnit, (int)layer);			
		}else { 
			proj = skillOwner.battleMain.SpawnTargetProjectile(projectileID, skillOwner, fireTransform, targetUnit, (int)layer);
		}
		
		if (proj != null) 
		{
			// Damage is deferred: GiveDamage runs only when the projectile raises its
			// single-target damage delegate.
			proj.SingleTargetDamage_Delegate += GiveDamage;
			
			// The constructor sets ST_STRAIGHT, so the other branches apply only if shotType is
			// changed afterwards. Each branch adds its own movement component, initialised with
			// the projectile's target and flying speed, and hooks MoveProjectile into
			// projectMovement.
			if (shotType == EShotType.ST_STRAIGHT) 
			{
				Projectile_StraightAtTarget projcomponent = null;
				projcomponent = proj.gameObject.AddComponent("Projectile_StraightAtTarget") as Projectile_StraightAtTarget;
				projcomponent.Init(shotType, skillOwner, proj.targetUnit, proj.flyingSpeed);
				proj.projectMovement += projcomponent.MoveProjectile;
			}
			else if (shotType == EShotType.ST_ARC) 
			{
				Projectile_ArcToTarget projcomponent = null;
				projcomponent = proj.gameObject.AddComponent("Projectile_ArcToTarget") as Projectile_ArcToTarget;
				projcomponent.Init(shotType, skillOwner, proj.targetUnit, proj.flyingSpeed);
				proj.projectMovement += projcomponent.MoveProjectile;
			}
			else if (shotType == EShotType.ST_ARC_AREA) 
			{
				Projectile_ArcToArea projcomponent = null;
				projcomponent = proj.gameObject.AddComponent("Projectile_ArcToArea") as Projectile_ArcToArea;
				projcomponent.Init(shotType, skillOwner, proj.targetUnit, proj.flyingSpeed);
				projcomponent.projectileBase = proj;
				proj.projectMovement += projcomponent.MoveProjectile;
			}
			else if (shotType == EShotType.ST_ABOVETARGET) 
			{
				Projectile_StraightAtTarget projcomponent = null;
				// Places the projectile 10 units above the target's local position before the
				// straight-at-target movement takes over.
				proj.transform.localPosition = new UnityEngine.Vector3(proj.targetUnit.transform.localPosition.x, proj.targetUnit.transform.localPosition.y + 10.0f, proj.targetUnit.transform.localPosition.z);
				projcomponent = proj.gameObject.AddComponent("Projectile_StraightAtTarget") as Projectile_StraightAtTarget;
				projcomponent.Init(shotType, skillOwner, proj.targetUnit, proj.flyingSpeed);
				proj.projectMovement += projcomponent.MoveProjectile;
			}
			else if (shotType == EShotType.ST_DIRECTIONAL) 
			{
				Projectile_Directional projcomponent = null;
				projcomponent = proj.gameObject.AddComponent("Projectile_Directional") as Projectile_Directional;
				projcomponent.Init(shotType, skillOwner, proj.targetUnit, proj.flyingSpeed);
				projcomponent.projectileBase = proj;
				proj.projectMovement += projcomponent.MoveProjectile;
			}
			
			// Started only after the movement component is wired, so the first movement step
			// already has a handler.
			proj.StartProjectileProcess();
		}
		
		// Class Combo
		if (skillOwner.battleMain.BATTLESTATE == EBattleState.BS_CLASSCOMBO) 
		{
			// During a class combo this restores the original attack range, which also drops this
			// skill's range bonus. It then clears the animation flag and hands the AI to
			// AIBehaviorNone.
			skillOwner.attackRange_SCALED = skillOwner.Orign_attackRange;
			skillOwner.currentSkill.bPlayingAnimation = false;
			skillOwner.controller.currentBehavior.DoTransition(new AIBehaviorNone(skillOwner, true));
		}
		
		return 0;
	}
	
	public override float GiveDamage(BaseUnit targetUnit)
	{
		damageDealt = 0.0f;
		critDamage = 0.0f;
		// Example: GetDamage 100 gives 60 normal damage, and a crit gives 60 + 36 = 96.
		nonCritDamage = skillOwner.GetDamage() * 0.6f;
		
		if(targetUnit != null) 
		{
			skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));
			
			if (skillOwner.isNextAttackCrit) 
			{
				critDamage = nonCritDamage + (nonCritDamage * 0.6f);
				damageDealt = targetUnit.TakeDamage(critDamage, skillOwner, damageType);
				if (damageDealt > 0.0f) 
				{
					// Crit text appears only when TakeDamage reports more than zero damage.
					skillOwner.battleMain.CreateInGameText(targetUnit.gameObject, UITEXTTYPE.CRITICAL);
				}
			}else { 
				damageDealt = targetUnit.TakeDamage(nonCritDamage, skillOwner, damageType);
			}
			
			string objNameCheck = skillOwner.ToString();
			if (NinjaShurikenCompare.ContainsKey(objNameCheck) == false) {
				NinjaShurikenCompare.Add(objNameCheck, 0);
			}

			// An owner on neither team still gets a counter entry, but that entry never advances.
			if (skillOwner.teamType == ETeamType.TT_TEAM1) {
				if(NinjaShurikenCompare.ContainsKey(objNameCheck))
				{
					int NinjaShurikenAttackedCount = NinjaShurikenCompare[objNameCheck];
					if(NinjaShurikenAttackedCount == 0)
					{
						skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.ShurikenStorm, SkillTag.offensive);
						skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
					}						
					// Trace: count 0 shows the banner and becomes 1, counts 1 to 5 step up to 6,
					// and 6 resets to 0 without a banner. The banner therefore shows on hits 1, 8,
					// 15 and so on, once every seven hits.
					if(NinjaShurikenAttackedCount > 5)
					{
						NinjaShurikenCompare[objNameCheck] = 0;
					}else { 	
						NinjaShurikenCompare[objNameCheck] = NinjaShurikenAttackedCount = NinjaShurikenAttackedCount + 1;
					}
				}
			}else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
				if(NinjaShurikenCompare.ContainsKey(objNameCheck))
				{
					int NinjaShurikenAttackedCount = NinjaShurikenCompare[objNameCheck];
					if(NinjaShurikenAttackedCount == 0)
					{
						skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.ShurikenStorm, SkillTag.offensive);
						skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
					}						
					if(NinjaShurikenAttackedCount > 5)
					{
						NinjaShurikenCompare[objNameCheck] = 0;
					}else { 	
						NinjaShurikenCompare[objNameCheck] = NinjaShurikenAttackedCount = NinjaShurikenAttackedCount + 1;
					}
				}
			}
		}
			
		// Returns what TakeDamage reported, or 0 when the target is null.
		return damageDealt;
	}
}
