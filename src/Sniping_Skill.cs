/// <summary>
/// A secondary ranged skill that fires a shot dealing damageModifier times the owner's damage. It
/// prefers the first living mage or elementalist among the enemies. Fire resets the cooldown,
/// checks silence, retargets, shows the banner, and then delegates to the base Fire. GiveDamage
/// scales the owner's damage and adds 50% on a crit.
/// </summary>
public class Sniping_Skill : RangedAttackSkillBase
{	
	public float damageModifier = 2.0f;
	
	public Sniping_Skill() 
	{
	    skillID = ESkillID.SI_SNIPING;
	    skillType = ESkillType.ST_SECONDARY;
		damageType = EDamageType.DT_RANGE;
		shotType = EShotType.ST_STRAIGHT;
		
		// This reads cooldown as it stands when the constructor runs. SetSkillOwner later scales
		// cooldown but not timer.
		timer = cooldown;
	}
	
	public override void AssignEvents()
	{
		base.AssignEvents();
	}
	
	public override void UnAssignEvents()
	{
		base.UnAssignEvents();
	}
	
	// Snipe 
	public override float Fire(BaseUnit targetUnit)
	{
		timer = cooldown;
		bSkillReady = false;
		
		// A silenced owner returns before any retargeting or banner, unless its current skill is
		// its primary skill.
		if (bCanBeSilence && skillOwner.bSilenced) 
		{
			if (skillOwner.currentSkill.SKILLID != skillOwner.primarySkill.SKILLID) 
			{
				return 0;
			}
		}
		
		// The first non-dead mage or elementalist in list order wins. If none is found, the
		// passed-in target is kept.
		for (int i = 0; i < skillOwner.enemies.Count; i++) 
		{
			if (skillOwner.enemies[i].unitState == EUnitState.US_DEAD) 
			{
				continue;
			}
			
			if (skillOwner.enemies[i].unitClass == EUnitClass.UC_MAGE || skillOwner.enemies[i].unitClass == EUnitClass.UC_ELEMENTALIST) 
			{
				targetUnit = skillOwner.enemies[i];
				break;
			}
		}
		
		// In-game effect
		if (skillOwner.teamType == ETeamType.TT_TEAM1) 
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Sniping, SkillTag.buff);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if (skillOwner.teamType == ETeamType.TT_TEAM2) 
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Sniping, SkillTag.buff);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
		
		return base.Fire(targetUnit);
	}
	
	// Damage
	public override float GiveDamage(BaseUnit targetUnit)
	{
		damageDealt = 0.0f;
		critDamage = 0.0f;
		// Example: GetDamage 100 with the default modifier 2 gives 200, and a crit gives 300.
		nonCritDamage = skillOwner.GetDamage() * damageModifier;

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
					
					// The crit banner for the owner's side shows only when the crit actually dealt
					// damage.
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
}
