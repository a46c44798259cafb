/*
 * Melee skill that, when the owner's base attack fires, damages each living enemy inside a sphere
 * trigger. The trigger callbacks add enemy units to enemiesToHit as they enter and remove them as
 * they leave. AssignEvents subscribes GiveDamage to the owner's BaseAttack_Delegate and sets the
 * sphere radius to swingRadius. GiveDamage walks the list, deals the owner's damage and spawns hit
 * particles on each enemy. It then restarts the cooldown.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerSwing_Skill : MeleeAttackSkillBase 
{
  public SphereCollider sphereCollider; 
  public float swingRadius;
  
  /// <summary>
  /// Only the trigger callbacks change this list, and GiveDamage checks each entry for death again
  /// before hitting it.
  /// </summary>
  private List<BaseUnit> enemiesToHit = new List<BaseUnit>();
  
  public PowerSwing_Skill()
  {
    skillID = ESkillID.SI_POWERSWING;
    skillType = ESkillType.ST_SECONDARY;
    
    // Uses whatever value cooldown holds when the constructor runs.
    timer = cooldown;
  }
 
  public override void AssignEvents()
  {
    skillOwner.BaseAttack_Delegate += GiveDamage;
    // The sphere only takes the swingRadius size once events are assigned, so the trigger area is
    // not final before then.
    sphereCollider.radius = swingRadius;
  }

  public override void UnAssignEvents()
  {
    skillOwner.BaseAttack_Delegate -= GiveDamage;
  }

  public override float GiveDamage(BaseUnit targetUnit)
  {
  	// When the owner is silenced and its current skill is not the primary one, the swing is spent
  	// with no damage: the cooldown restarts and readiness clears.
  	if (bCanBeSilence && skillOwner.bSilenced
    	&& skillOwner.currentSkill.SKILLID != skillOwner.primarySkill.SKILLID)
    {
    	timer = cooldown;
    	bSkillReady = false;
      return 0f;
    }
    foreach(BaseUnit enemy in enemiesToHit)
    {
      if (enemy.unitState != EUnitState.US_DEAD)
      {
      	enemy.TakeDamage(skillOwner.GetDamage(),skillOwner, damageType);
        GameObject newParticles = null;
				if (hitLoc == HITEFFECTLOC.HE_FEET)
				{
					// Feet hits spawn unparented at the enemy's world position, so yOffset is
					// zero.
					yOffset = 0f;		

					// A hitEffectID of 0 selects the prefab overload with hitEffect. Any other ID
					// uses the ID overload.
					if (hitEffectID == 0)
					{
						newParticles = ParticleHelper.StartParticleEffect(null, hitEffect, enemy.transform.position);
					}
					else
					{
						newParticles = ParticleHelper.StartParticleEffect(null, hitEffectID, enemy.transform.position);
					}
				}
				else if(hitLoc == HITEFFECTLOC.HE_BODY)
				{
					// Body hits parent the effect to the enemy, raised half its height; unitHeight
					// 2 gives an offset of 1.
					yOffset = enemy.unitHeight * 0.5f;

					if (hitEffectID == 0)
					{
						newParticles = ParticleHelper.StartParticleEffect(enemy.transform, hitEffect, new Vector3(0f,yOffset,0f));
					}
					else
					{
						newParticles = ParticleHelper.StartParticleEffect(enemy.transform, hitEffectID, new Vector3(0f,yOffset,0f));
					}
				}
							
				if(newParticles != null && newParticles.audio != null)
				{
					newParticles.audio.Play();
				}
      }
    }
    // The skill banner and portrait effect only appear if the skill was ready when the swing
    // landed. Team 1 uses the left side and team 2 the right.
    if(bSkillReady == true)
    {
		  if (skillOwner.teamType == ETeamType.TT_TEAM1)
		  {
		  	  skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.PowerSwing, SkillTag.offensive);
			  skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		  }

		  else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		  {
			  skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.PowerSwing, SkillTag.offensive);
			  skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		  }
    }

    timer = cooldown;
    bSkillReady = false;
    return 0f;
  }
  
  private void OnTriggerEnter(Collider other)
  {
    BaseUnit colliderUnit = other.GetComponent<BaseUnit>();
    if (colliderUnit == null || skillOwner == null)
    {
      return;
    }
    
    // Allies and units already dead on entry are never added.
    if (colliderUnit.teamType == skillOwner.teamType || colliderUnit.unitState == EUnitState.US_DEAD)
    {
      return;
    }
    enemiesToHit.Add(colliderUnit);
  }
  
  private void OnTriggerExit(Collider other)
  {
    if (other == null)
    {
      return;
    }
    
    BaseUnit colliderUnit = other.GetComponent<BaseUnit>();
    if (colliderUnit == null || skillOwner == null)
    {
      return;
    }
    
    // Exit applies the same filter as entry before removing.
    if (colliderUnit.teamType == skillOwner.teamType || colliderUnit.unitState == EUnitState.US_DEAD)
    {
      return;
    }
    enemiesToHit.Remove(colliderUnit);
  }
}
