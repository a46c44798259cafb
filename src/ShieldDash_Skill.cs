/*
 * Base-attack melee skill whose damage scales with the target's maximum hit points, capped at 300
 * and raised by half on a crit. Each hit shows the ShieldDash banner and spawns particles at the
 * target's feet or body. A silenced, non-primary use is spent without damage. Every call ends by
 * restarting the cooldown.
 */
using UnityEngine;

public class ShieldDash_Skill : MeleeAttackSkillBase 
{
  /// <summary>
  /// A fraction multiplied directly by maxHitPoints, so 0.1 means one tenth.
  /// </summary>
  public float damagePer;
    
  public ShieldDash_Skill()
  {
    skillID = ESkillID.SI_SHIELDDASH;
    skillType = ESkillType.ST_BASEATTACK;
    timer = cooldown;
  }
 
  public override float GiveDamage(BaseUnit targetUnit)
  {
    damageDealt = 0f;
    // Reset so the feet path and a null target leave no stale offset.
    yOffset = 0f;
    
    if (bCanBeSilence && skillOwner.bSilenced
    	&& skillOwner.currentSkill.SKILLID != skillOwner.primarySkill.SKILLID)
    {
    	// Spends the skill with no damage when the owner is silenced and its current skill is not
    	// the primary one.
    	timer = cooldown;
    	bSkillReady = false;
      return 0f;
    }
    
    if(targetUnit != null)
    {
      // With damagePer 0.1, maxHitPoints 2000 gives 200 and 5000 gives 500, which is clamped to
      // 300.
      nonCritDamage = targetUnit.maxHitPoints * damagePer;
      if (nonCritDamage > 300)
      {
        nonCritDamage = 300f;
      }
      skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));
      if(skillOwner.isNextAttackCrit )
      {
        // The crit bonus is added after the cap, so a capped 300 becomes 450.
        damageDealt = targetUnit.TakeDamage(nonCritDamage + nonCritDamage * 0.5f, skillOwner, damageType);
        
        // Crit text and crit banners need TakeDamage to report damage above zero.
        if(damageDealt > 0f)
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

		    // The ShieldDash banner shows on both the crit and non-crit paths, whatever damage was
		    // dealt.
		    if (skillOwner.teamType == ETeamType.TT_TEAM1)
		    {
		    	skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.ShieldDash, SkillTag.offensive);
			    skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		    }

		    else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		    {
		    	skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.ShieldDash, SkillTag.offensive);
			    skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		    }
      }
      else
      {
        damageDealt = targetUnit.TakeDamage(nonCritDamage, skillOwner, damageType);
        
		    if (skillOwner.teamType == ETeamType.TT_TEAM1)
		    {
		    	skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.ShieldDash, SkillTag.offensive);
			    skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		    }
		    else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		    {
		    	skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.ShieldDash, SkillTag.offensive);
			    skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		    }
      }
			
			// Particles only spawn when there is a target.
			GameObject newParticles = null;
			if (hitLoc == HITEFFECTLOC.HE_FEET)
			{
				yOffset = 0f;		

				// A hitEffectID of 0 selects the prefab hitEffect. Any other ID uses the ID
				// overload.
				if (hitEffectID == 0)
				{
					// Feet effects are unparented and placed at the target's world position.
					newParticles = ParticleHelper.StartParticleEffect(null, hitEffect, targetUnit.transform.position);
				}
				else
				{
					newParticles = ParticleHelper.StartParticleEffect(null, hitEffectID, targetUnit.transform.position);
				}
			}
			else if(hitLoc == HITEFFECTLOC.HE_BODY)
			{
				// Body effects are parented to the target, raised half its height; unitHeight 2
				// gives an offset of 1.
				yOffset = targetUnit.unitHeight * 0.5f;

				if (hitEffectID == 0)
				{
					newParticles = ParticleHelper.StartParticleEffect(targetUnit.transform, hitEffect, new Vector3(0f,yOffset,0f));
				}
				else
				{
					newParticles = ParticleHelper.StartParticleEffect(targetUnit.transform, hitEffectID, new Vector3(0f,yOffset,0f));
				}
			}
			
			// Plays the effect's audio only when the spawned object has an audio component.
			if(newParticles != null && newParticles.audio != null)
			{
				newParticles.audio.Play();
			}
    }

    // The cooldown restarts even when the target is null, and damageDealt then stays 0.
    bSkillReady = false;
    timer = cooldown;
    return damageDealt;
  }
}
