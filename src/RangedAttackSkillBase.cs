/*
 * Base for ranged skills. Fire is hooked to the owner's BaseAttack_Delegate and spawns a
 * projectile at the target. It attaches a movement component chosen by shotType and subscribes
 * GiveDamage to the projectile's hit delegate. When the projectile hits, GiveDamage applies the
 * owner's damage, times 1.5 on a crit, and shows crit feedback. Fire also records supporting-fire
 * shots during class-combo apply and resets the owner's range and AI after a class-combo shot.
 * Subclasses override Fire or GiveDamage and call back into these bodies.
 */
using UnityEngine;

public class RangedAttackSkillBase : SkillBase 
{
  /// <summary>
  /// Read only when projectileID is 0.
  /// </summary>
  public string projectileName = string.Empty;
  
  public EShotType shotType;
  public EDamageType damageType;
  
  public EProjectileID projectileID;
  
  protected int MaxRange;
  protected int randomNum;
 
  /// <summary>
  /// These damage fields are overwritten on every GiveDamage call, and subclass overrides reuse
  /// them.
  /// </summary>
  protected float damageDealt;
  protected float nonCritDamage;
  protected float critDamage;
  
  #region Unit skill functions
  public override void AssignEvents()
  {
    bSkillReady = true;
    
    skillOwner.BaseAttack_Delegate += Fire;
  }
  
  public override void UnAssignEvents()
  {
    bSkillReady = false;
    
    skillOwner.BaseAttack_Delegate -= Fire;
  }

  public virtual float Fire(BaseUnit targetUnit)
  {
    // SupportingFireUnits and SupportingFireUnit_bShot are indexed in parallel. Each slot holding
    // this owner is marked as having shot.
    if(skillOwner.battleMain.BATTLESTATE == EBattleState.BS_CLASSCOMBOAPPLY)
    {
    for(int i=0; i<skillOwner.battleMain.SupportingFireUnits.Count; i++)
    {
      if (skillOwner.battleMain.SupportingFireUnits[i] == skillOwner)
      {
        skillOwner.battleMain.SupportingFireUnit_bShot[i] = true;
      }
    }
    }
    
  	EGameObjectLayer projectileLayer = skillOwner.GetProjectileLayer();
  	
    // A silenced, non-primary shot returns before spawning anything, and this path leaves timer
    // and bSkillReady as they are.
    if (bCanBeSilence && skillOwner.bSilenced
    	&& skillOwner.currentSkill.SKILLID != skillOwner.primarySkill.SKILLID)
    {
    	
      return 0f;
    }
    Vector3 firePos = Vector3.zero;
		// The three pirate-captain IDs take their firePos offset from PirateCaptain. Every other
		// owner takes it from RangedBaseUnit. The offset is added to the fireTransform position.
		if(skillOwner.unitID == EUnitID.C_PIRATECAPTAIN || skillOwner.unitID == EUnitID.C_Rebel_PIRATECAPTAIN ||
			skillOwner.unitID == EUnitID.P_PIRATECAPTAIN)
		{
		    firePos = skillOwner.fireTransform.position + (skillOwner as PirateCaptain).firePos;
		}
		else
		{
		    firePos = skillOwner.fireTransform.position + (skillOwner as RangedBaseUnit).firePos;
		}
    // A null target stops here, after the supporting-fire flag has already been set.
    if (targetUnit == null)
    {
      return 0f;
    }
    ProjectileBase projectile = null;
    // A projectileID of 0 spawns the projectile by projectileName. Any other ID uses the ID
    // overload.
    if(projectileID == 0)
    {
        projectile = skillOwner.battleMain.SpawnTargetProjectile(projectileName,skillOwner, firePos, targetUnit,(int) projectileLayer);
						    
    }
    else
    {
    		projectile = skillOwner.battleMain.SpawnTargetProjectile(projectileID,skillOwner, firePos, targetUnit,(int) projectileLayer);
    }
    if (projectile != null)
    {
      // The projectile calls back into GiveDamage, or a subclass override of it, when it deals
      // damage.
      projectile.SingleTargetDamage_Delegate += GiveDamage;
      
      if (shotType == EShotType.ST_STRAIGHT)
      {
        // Each shot type adds its own mover and subscribes that mover's MoveProjectile to
        // projectMovement. A shot type not listed here gets no mover.
        Projectile_StraightAtTarget straightScript = projectile.gameObject.AddComponent("Projectile_StraightAtTarget") as Projectile_StraightAtTarget;
        
        straightScript.Init(shotType, skillOwner, projectile.targetUnit, projectile.flyingSpeed);
        
        projectile.projectMovement += straightScript.MoveProjectile;
      }
      else if (shotType == EShotType.ST_ARC)
      {
        Projectile_ArcToTarget arcScript = null;
        arcScript = (Projectile_ArcToTarget)projectile.gameObject.AddComponent("Projectile_ArcToTarget");
        arcScript.Init(shotType, skillOwner, projectile.targetUnit, projectile.flyingSpeed);
        projectile.projectMovement += arcScript.MoveProjectile;
        
        // bOriginFast forces normal arc speed and bDoubleFast forces double speed. If neither is
        // set, the component keeps its own default.
        if(skillOwner.battleMain.bOriginFast)
				{
					arcScript.btwiceSpeed = false;
				}
				else if(skillOwner.battleMain.bDoubleFast)
				{
					arcScript.btwiceSpeed = true;
				}
      }
      else if(shotType == EShotType.ST_ARC_AREA)
      {
        Projectile_ArcToArea arcScript = null;
        arcScript = (Projectile_ArcToArea)projectile.gameObject.AddComponent("Projectile_ArcToArea");
        arcScript.Init(shotType, skillOwner, projectile.targetUnit, projectile.flyingSpeed);
        arcScript.projectileBase = projectile;
        projectile.projectMovement += arcScript.MoveProjectile;
      }
      else if (shotType == EShotType.ST_ABOVETARGET)
      {
        Projectile_FromAbove minScript = null;

        //make the projectile appear above the target.
        projectile.transform.localPosition = projectile.targetUnit.transform.localPosition  + new Vector3(0f, 10f, 0);
        minScript = (Projectile_FromAbove)projectile.gameObject.AddComponent("Projectile_FromAbove");
        // The landing point is the target's local position at fire time, saved before the
        // projectile moves.
        minScript.target_pos = projectile.targetUnit.transform.localPosition;
        minScript.Init(shotType, skillOwner, projectile.targetUnit, projectile.flyingSpeed);
        minScript.projectileBase = projectile;
        projectile.projectMovement += minScript.MoveProjectile;
      }
      else if(shotType == EShotType.ST_DIRECTIONAL)
      {
        Projectile_Directional scrpit = null;
        scrpit = (Projectile_Directional)projectile.gameObject.AddComponent("Projectile_Directional");
        scrpit.Init(shotType, skillOwner, projectile.targetUnit,projectile.flyingSpeed);
        scrpit.projectileBase = projectile;
        projectile.projectMovement += scrpit.MoveProjectile;
      }
      // The process starts only after the mover has been attached and subscribed.
      projectile.StartProjectileProcess();
    }
    
    // make sure to reset the attack range in the class combo state.
    if(skillOwner.battleMain.BATTLESTATE == EBattleState.BS_CLASSCOMBO)
    {
    // Restores the unscaled range and clears the animation flag set by DoSkill.
    skillOwner.attackRange_SCALED = skillOwner.Orign_attackRange;
    skillOwner.currentSkill.bPlayingAnimation = false;
    
    //Need to reset BehAttackRange script
    skillOwner.controller.currentBehavior.DoTransition(new AIBehaviorNone(skillOwner, true));
    }
    // Fire always returns 0; damage is reported later through GiveDamage.
    return 0f;
  }

  public virtual float GiveDamage(BaseUnit targetUnit)
  {
    // Resets all three fields so a null target returns 0.
    damageDealt = 0f;
    critDamage = 0f;
    nonCritDamage = skillOwner.GetDamage();

    if (targetUnit != null)
    {
      // The attacked-target event goes out before any damage is applied.
      skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET,
             new AttackEventArgs(targetUnit));
      if (skillOwner.isNextAttackCrit)
      {
        // A crit adds half again: 40 base damage becomes 60.
        critDamage = nonCritDamage + nonCritDamage * 0.5f;
        damageDealt = targetUnit.TakeDamage(critDamage, skillOwner, damageType);
        
        // Crit text and banners only appear if TakeDamage reports damage above zero.
        if(damageDealt>0f)
        {
	        skillOwner.battleMain.CreateInGameText(targetUnit.gameObject,UITEXTTYPE.CRITICAL);
          if (skillOwner.teamType == ETeamType.TT_TEAM1)
          {
            skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
          }
          else if (skillOwner.teamType == ETeamType.TT_TEAM2)
          {
            skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
          }
        }
      }
      else
      {
        damageDealt = targetUnit.TakeDamage(nonCritDamage, skillOwner, damageType);
      }
    }
    return damageDealt;
  }
  #endregion
  
	public override void DoSkill()
  {
    // DoSkill only starts the attack animation and does not fire by itself.
    bPlayingAnimation = true;
    skillOwner.CrossFadeAttackAnim(skillAnimString);
  }
}
