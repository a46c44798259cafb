/*
 * Warrior that ranks three skills each update. Sword dance comes first, when it is ready and no
 * animation is playing, and is taken from the sword or deadly swing. A pending crit comes next and
 * leads to deadly swing. Otherwise the unit returns to its primary skill. InitSkills caches both
 * special skills and calls UnAssignEvents on each.
 */
using UnityEngine;

public class SwordDancer : Warrior
{
	protected SkillBase			swordDance_Skill;
	
	public SwordDancer() : base()
	{
		unitID = EUnitID.C_SWORDDANCER;
	}
	
	public override void Awake()
	{
		 base.Awake();	
		
		animation["attack"].wrapMode = WrapMode.Once;
	}
	
	public override void InitSkills()
	{
		base.InitSkills();
		
		foreach( SkillBase skill in Skills)
		{
			if ( skill.SKILLID == ESkillID.SI_SWORDDANCE)
			{
				swordDance_Skill = skill;
				swordDance_Skill.UnAssignEvents();
			}
			else if ( skill.SKILLID == ESkillID.SI_DEADLYSWING)
			{
				deadlySwing_Skill  = skill;
				deadlySwing_Skill.UnAssignEvents();
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
	
		if ( swordDance_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
		{
			if (currentSkill.SKILLID == ESkillID.SI_SWORD 
				|| currentSkill.SKILLID == ESkillID.SI_DEADLYSWING)
			{
				SwitchCurrentSkill(swordDance_Skill);
			}
		}
		else if ( isNextAttackCrit && !currentSkill.bPlayingAnimation)
		{
				// This is reached only when sword dance is not both ready and free to play.
				SwitchCurrentSkill(deadlySwing_Skill);
		}
		else if( !swordDance_Skill.bSkillReady && (currentSkill.SKILLID != primarySkill.SKILLID) && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
			
		// Warrior.OnUpdate runs next, but its ID check leaves out the sword-dancer IDs, so it does
		// not undo this switch.
		base.OnUpdate(deltaTime);
	}
}
