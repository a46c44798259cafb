/*
 * Pirate that switches from its dagger skill to triple stabs when that skill is ready and no
 * animation is playing, and back to its primary skill once triple stabs is spent.
 */
using UnityEngine;

public class PirateSwordsman : Pirate
{
	protected SkillBase			tripleStabs_Skill;
		
	public PirateSwordsman() : base()
	{
		unitID = EUnitID.C_PIRATESWORDSMAN;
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
			if ( skill.SKILLID == ESkillID.SI_TRIPLESTABS)
			{
				tripleStabs_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		// The base update runs first, so a switch made below takes effect from the next update.
		base.OnUpdate (deltaTime);

		if ( tripleStabs_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
			{
				if (currentSkill.SKILLID == ESkillID.SI_DAGGER)
					{
						SwitchCurrentSkill(tripleStabs_Skill);
					}
			}
			else if( !tripleStabs_Skill.bSkillReady  && (currentSkill.SKILLID != primarySkill.SKILLID) && !currentSkill.bPlayingAnimation)
			{
				SwitchCurrentSkill(primarySkill);
			}
	}
}
