/*
 * Swordsman that uses a deadly-swing skill for attacks flagged as critical. InitSkills caches
 * SI_DEADLYSWING and calls UnAssignEvents on it. OnUpdate switches to that skill when
 * isNextAttackCrit is set and no animation is playing, and back to the primary skill once no crit
 * is pending.
 */
using UnityEngine;

public class Warrior : Swordsman
{
	protected SkillBase		deadlySwing_Skill;
	
	public Warrior() : base()
	{
		unitID = EUnitID.C_WARRIOR;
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
			if ( skill.SKILLID == ESkillID.SI_DEADLYSWING)
			{
				deadlySwing_Skill  = skill;
				deadlySwing_Skill.UnAssignEvents();
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		// Only warrior and sword-master IDs run this switching; other IDs, such as SwordDancer's,
		// go straight to the base update.
		if (unitID == EUnitID.C_WARRIOR || unitID == EUnitID.C_SWORDMASTER || unitID == EUnitID.C_Rebel_WARRIOR || unitID == EUnitID.C_Rebel_SWORDMASTER)
		{
		 if ( isNextAttackCrit && !currentSkill.bPlayingAnimation)
			{
				SwitchCurrentSkill(deadlySwing_Skill);
			}
			else if( (currentSkill.SKILLID != primarySkill.SKILLID) && !currentSkill.bPlayingAnimation && !isNextAttackCrit )
			{
				SwitchCurrentSkill(primarySkill);
			}
		}
		base.OnUpdate(deltaTime);
	}

	
}
