/*
 * Long spearman that alternates between its primary skill and a power-swing skill. InitSkills
 * caches the SI_POWERSWING skill. OnUpdate switches to that skill when it is ready and no
 * animation is playing, and switches back to the primary skill once it is spent. Awake makes the
 * attack clip play once.
 */
using UnityEngine;

public class Executioner : LongSpearman
{
	protected SkillBase			powerSwing_Skill;
		
	public Executioner() : base()
	{
		unitID = EUnitID.C_EXECUTIONER;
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
			if ( skill.SKILLID == ESkillID.SI_POWERSWING)
			{
				powerSwing_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		if ( powerSwing_Skill.bSkillReady && !currentSkill.bPlayingAnimation)
		{
			if (currentSkill.SKILLID == primarySkill.SKILLID)
			{
				SwitchCurrentSkill(powerSwing_Skill);
			}
		}
		else if( !powerSwing_Skill.bSkillReady && (currentSkill.SKILLID != primarySkill.SKILLID) && !currentSkill.bPlayingAnimation)
		{
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate(deltaTime);
	}
}
