/*
 * Turns the owner's base attack into a straight magic shot with extra range and extra damage.
 * AssignEvents and UnAssignEvents add and remove the range bonus and the Fire hook as a pair, Fire
 * flags the shooter during a class combo and then defers to the base shot, and GiveDamage computes
 * and applies the hit.
 */
using UnityEngine;

public class GunFire_Skill : RangedAttackSkillBase
{
	public float attackRangeAdd;
	public float attackAddPer;

	public GunFire_Skill()
	{
		skillID = ESkillID.SI_GUNFIRE;
		skillType = ESkillType.ST_SECONDARY;
		damageType = EDamageType.DT_MAGIC;
		shotType = EShotType.ST_STRAIGHT;
	}

	/// <summary>
	/// Adds Base Attack and attack range amount
	/// </summary>
	public override void AssignEvents()
	{
		skillOwner.attackRange_SCALED += attackRangeAdd;
		skillOwner.BaseAttack_Delegate += Fire;
	}
	
	/// <summary>
	/// removes Base attack and attack range amount
	/// </summary>
	public override void UnAssignEvents()
	{
		skillOwner.attackRange_SCALED -= attackRangeAdd;
		skillOwner.BaseAttack_Delegate -= Fire;
	}

	/// <summary>
	/// Fire Bullets
	/// </summary>
	/// <param name="targetUnit"></param>
	/// <returns></returns>
	public override float Fire(BaseUnit targetUnit)
	{
		if(skillOwner.battleMain.BATTLESTATE == EBattleState.BS_CLASSCOMBOAPPLY)
		{
			for(int i = 0; i < skillOwner.battleMain.SupportingFireUnits.Count; i++)
			{
				if(skillOwner.battleMain.SupportingFireUnits[i] == skillOwner)
				{
					// SupportingFireUnit_bShot is indexed in step with SupportingFireUnits, so the
					// flag lands on this owner's slot.
					skillOwner.battleMain.SupportingFireUnit_bShot[i] = true;
				}
			}
		}
		return base.Fire(targetUnit);
	}

	public override float GiveDamage(BaseUnit targetUnit)
	{
		damageDealt = 0;
		critDamage = 0;
		// With damage 40 and attackAddPer 0.25 this gives 40 * 1.25 = 50; a crit adds half again,
		// giving 75.
		nonCritDamage = skillOwner.GetDamage() * (attackAddPer + 1);
		if(targetUnit != null)
		{
			skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));
			
			if(skillOwner.isNextAttackCrit)
			{
				critDamage = nonCritDamage + nonCritDamage * 0.5f;
				damageDealt = targetUnit.TakeDamage(critDamage,skillOwner, damageType);
				if(damageDealt >0)
				{
					// Crit text and the HUD portrait only appear when the target actually lost
					// health.
					skillOwner.battleMain.CreateInGameText(targetUnit.gameObject, UITEXTTYPE.CRITICAL);
					
					if(skillOwner.teamType == ETeamType.TT_TEAM1)
					{
						skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
						skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
					}
					else if(skillOwner.teamType == ETeamType.TT_TEAM2)
					{
						skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
						skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
					}
				}
			}
			else
			{
				damageDealt = targetUnit.TakeDamage(nonCritDamage,skillOwner, damageType);
			}
		}
		
		// The cooldown restarts even when targetUnit is null, in which case 0 is returned.
		bSkillReady = false;
		timer = cooldown;
		
		return damageDealt;
	}
}
