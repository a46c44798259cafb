/*
 * Secondary magic skill fired as a directional projectile. Fire starts the cooldown and shows the
 * banner, then hands spawning to the base Fire. GiveDamage deals a fixed 40 damage, or 60 on a
 * crit, and knocks the target back by knockbackDistance.
 */
using UnityEngine;

public class SandStorm_Skill : RangedAttackSkillBase 
{  
  public float knockbackDistance;

  public SandStorm_Skill()
  {
    skillID = ESkillID.SI_SANDSTORM;
    skillType = ESkillType.ST_SECONDARY;

    damageType = EDamageType.DT_MAGIC;
    shotType = EShotType.ST_DIRECTIONAL;
  }
    
  public override float Fire(BaseUnit targetUnit)
  {
    // The cooldown starts before base.Fire, so the skill is spent even when the base returns early
    // on silence or on a null target.
    bSkillReady = false;
    timer = cooldown;
		if (skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.SandStorm, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}

		else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.SandStorm, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
    return base.Fire(targetUnit);
  }
  
  public override float GiveDamage(BaseUnit targetUnit)
  {
    damageDealt = 0f;
    critDamage = 0f;
    // Base damage is fixed at 40 and does not depend on the owner's damage.
    nonCritDamage = 40;
    
    if (targetUnit != null)
    {
      skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET,
             new AttackEventArgs(targetUnit));
      if (skillOwner.isNextAttackCrit)
      {
        critDamage = nonCritDamage + nonCritDamage * 0.5f;
        damageDealt = targetUnit.TakeDamage(critDamage, skillOwner, damageType);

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
    
    // Knockback happens whenever there is a target, even if TakeDamage reported zero damage.
    if (targetUnit != null)
    {
      targetUnit.Knockback(knockbackDistance);
    }
    
    // The cooldown restarts again when the projectile hits.
    timer = cooldown;
    bSkillReady = false;
    return damageDealt;
  }
}
