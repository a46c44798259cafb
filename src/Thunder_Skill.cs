/*
 * A magic ranged attack that fires on every owner base attack. It deals the fixed damage field
 * rather than a value taken from the owner, and adds a range bonus while assigned. Fire resets the
 * cooldown only when one is set, shows the banner, and delegates to the base Fire; the base then
 * calls GiveDamage on hit. Assigning marks the skill ready; unassigning clears that and removes
 * the bonus.
 */
using UnityEngine;

public class Thunder_Skill : RangedAttackSkillBase
{
	public float damage = 0.0f;
	public float attackRangeAdd = 0.0f;
	
	public Thunder_Skill()
	{
	    skillID = ESkillID.SI_THUNDER;
        
        damageType = EDamageType.DT_MAGIC;
        shotType = EShotType.ST_STRAIGHT;
	}
	
	public override void AssignEvents()
	{
		bSkillReady = true;
		skillOwner.BaseAttack_Delegate += Fire;
		skillOwner.attackRange_SCALED += attackRangeAdd;
	}
	
	public override void UnAssignEvents()
	{
		bSkillReady = false;
		skillOwner.BaseAttack_Delegate -= Fire;
		skillOwner.attackRange_SCALED -= attackRangeAdd;
	}
	
	public override float GiveDamage(BaseUnit targetUnit)
	{
		damageDealt = 0.0f;
		critDamage = 0.0f;
		// Example: damage 40 deals 40, or 60 on a crit.
		nonCritDamage = damage;
		
		if(targetUnit != null) 
		{
		    
			skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));
			
			if (skillOwner.isNextAttackCrit) 
			{
				critDamage = nonCritDamage + (nonCritDamage * 0.5f);
				damageDealt = targetUnit.TakeDamage(critDamage, skillOwner, damageType);
				if (damageDealt > 0.0f) 
				{
					skillOwner.battleMain.CreateInGameText(targetUnit.gameObject, UITEXTTYPE.CRITICAL);
					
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
			}else { 
				damageDealt = targetUnit.TakeDamage(nonCritDamage, skillOwner, damageType);
			}
		}
		
		return damageDealt;
	}
	
	public override float Fire(BaseUnit targetUnit)
    {
		// With cooldown 0, readiness is left alone. SkillBase.SkillUpdate also returns early at
		// zero cooldown, so the skill stays ready from AssignEvents onward.
		if (cooldown > 0) {
			bSkillReady = false;
			timer = cooldown;
		}
		
		// In-game effect
		if (skillOwner.teamType == ETeamType.TT_TEAM1) 
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Thunder, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if (skillOwner.teamType == ETeamType.TT_TEAM2) 
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Thunder, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
		
		return base.Fire(targetUnit);
	}
}
