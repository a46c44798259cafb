/// <summary>
/// An arc-shot base attack that deals 10% of the owner's damage per shot. Fire counts shots since
/// assignment; on the fifth it resets the cooldown and shows the banner. During the class-combo
/// apply state, it also marks the owner's slot in battleMain's shot flags. Every call then goes on
/// to the base Fire.
/// </summary>
public class SupportingFire_Skill : RangedAttackSkillBase
{
	/// <summary>
	/// Reset only in AssignEvents. The counter equals 5 only once, so shots 6 and later never
	/// trigger the cooldown or banner again until the skill is reassigned.
	/// </summary>
	int fireCounter;
	public SupportingFire_Skill() 
	{
	    skillID = ESkillID.SI_SUPPORTINGFIRE;
	    skillType = ESkillType.ST_BASEATTACK;
		damageType = EDamageType.DT_RANGE;
		shotType = EShotType.ST_ARC;		
	}
	
	public override void AssignEvents()
	{
		fireCounter = 0;
		base.AssignEvents();
	}
	
	public override float Fire(BaseUnit targetUnit)
	{
		fireCounter ++;
		if (fireCounter == 5) {
			bSkillReady = false;
			timer = cooldown;
			
			// In-game effect
			if (skillOwner.teamType == ETeamType.TT_TEAM1) 
			{
				skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.SupportingFire, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
			}
			else if (skillOwner.teamType == ETeamType.TT_TEAM2) 
			{
				skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.SupportingFire, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
			}
		}
		
		if (skillOwner.battleMain.BATTLESTATE == EBattleState.BS_CLASSCOMBOAPPLY) {
			// SupportingFireUnits and SupportingFireUnit_bShot are read as parallel lists by
			// index. Every index that holds this owner is flagged.
			for (int i = 0; i < skillOwner.battleMain.SupportingFireUnits.Count; i ++) 
			{
				if (skillOwner.battleMain.SupportingFireUnits[i] == skillOwner) 
				{
					skillOwner.battleMain.SupportingFireUnit_bShot[i] = true;
				}
			}
		}
		return base.Fire(targetUnit);
	}
	
	public override float GiveDamage(BaseUnit targetUnit)
	{
		damageDealt = 0.0f;
		critDamage = 0.0f;
		// Example: GetDamage 100 gives 10, and a crit gives 10 + 1 = 11.
		nonCritDamage = skillOwner.GetDamage() * 0.1f;
		
		if(targetUnit != null) 
		{
			skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));
			
			if (skillOwner.isNextAttackCrit) 
			{
				critDamage = nonCritDamage + (nonCritDamage * 0.1f);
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
}
