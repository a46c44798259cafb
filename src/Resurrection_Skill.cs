/*
 * Secondary skill that, when the owner's base attack fires, brings back the first dead unit in
 * skillOwner.allies at full hit points and then goes on cooldown.
 */
using UnityEngine;

public class Resurrection_Skill : RangedAttackSkillBase 
{

  public GameObject ressurectionEffect;
  
  public Resurrection_Skill()
  {
    skillID = ESkillID.SI_RESURRECTION;
    skillType = ESkillType.ST_SECONDARY;
    
    timer = cooldown;
  }

  public override void AssignEvents()
  {
    // AssignEvents adds 50 to the scaled attack range and UnAssignEvents takes the same 50 away,
    // so the two calls must stay paired.
    skillOwner.attackRange_SCALED += 50f;
    skillOwner.BaseAttack_Delegate += Resurrection;
  }

  public override void UnAssignEvents()
  {
    skillOwner.attackRange_SCALED -= 50f;
    skillOwner.BaseAttack_Delegate -= Resurrection;
  }

  public float Resurrection(BaseUnit targetUnit)
  {
    // If no ally is dead, the unit passed in by the attack is resurrected as it is.
    foreach (BaseUnit ally in skillOwner.allies)
    {
      if (ally.unitState == EUnitState.US_DEAD)
      {
        targetUnit = ally;
        break;
      }
    }
    
    ParticleHelper.StartParticleEffect(targetUnit.transform, ressurectionEffect, Vector3.zero);
    // Resurrects at maxHitPoints, which is full health.
    targetUnit.Resurrect(targetUnit.maxHitPoints);
		if (skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Resurrection, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}

		else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Resurrection, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
    bSkillReady = false;
    timer = cooldown;
    
    return 0f;
  }

}
