/// <summary>
/// A secondary melee skill hooked straight into the owner's base-attack delegate, so every base
/// attack runs GiveDamage. Each call checks silence, shows the banner on a four-hit cycle, resets
/// the cooldown, and deals the base melee damage.
/// </summary>
public class SwordDance_Skill : MeleeAttackSkillBase
{
	private int Count_IngameSkillDesc = 0;
	public SwordDance_Skill() 
	{
	    skillID = ESkillID.SI_SWORDDANCE;
	    skillType = ESkillType.ST_SECONDARY;

		// This reads cooldown as it stands when the constructor runs; SetSkillOwner later scales
		// cooldown but not timer.
		timer = cooldown;
	}
	
	public override void AssignEvents()
	{
		skillOwner.BaseAttack_Delegate += GiveDamage;
	}
	
	public override void UnAssignEvents()
	{
		skillOwner.BaseAttack_Delegate -= GiveDamage;
	}
	
	public override float GiveDamage(BaseUnit targetUnit)
	{
		// A silenced owner returns before the cooldown reset and deals no damage, unless its
		// current skill is its primary skill.
		if (bCanBeSilence && skillOwner.bSilenced) 
		{
			if (skillOwner.currentSkill.SKILLID != skillOwner.primarySkill.SKILLID) 
			{
				return 0;
			}
		}
		// Trace: count 0 shows the banner and becomes 1, then 2, then 3; the next hit makes 4,
		// which wraps to 0. The banner therefore shows on hits 1, 5, 9 and so on.
		if (Count_IngameSkillDesc == 0) {
			// In-game effect
			if (skillOwner.teamType == ETeamType.TT_TEAM1) 
			{
				skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.SwordDance, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
			}
			else if (skillOwner.teamType == ETeamType.TT_TEAM2) 
			{
				skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.SwordDance, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
			}
			Count_IngameSkillDesc ++;
		}else { 
			Count_IngameSkillDesc ++;
			if (Count_IngameSkillDesc >= 4) {
				Count_IngameSkillDesc = 0;
			}
		}
		
		timer = cooldown;
		bSkillReady = false;
		return base.GiveDamage(targetUnit);
	}
	
	
}
