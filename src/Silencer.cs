/*
 * Keeps BlackMage behaviour and cycles between its primary and silence skills. OnUpdate switches
 * to silence when it is ready, the current skill is primary and no animation plays. It switches
 * back once silence is not ready and its animation has ended.
 */
using UnityEngine;

public class Silencer : BlackMage
{
	protected SkillBase silence_Skill;
	
	public Silencer()
	{
		unitID = EUnitID.C_SILENCER;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills){
			if(skill.SKILLID == ESkillID.SI_SILENCE){
				silence_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		if(silence_Skill.bSkillReady && !currentSkill.bPlayingAnimation){
			if(currentSkill.SKILLID == primarySkill.SKILLID){
				SwitchCurrentSkill(silence_Skill);
			}
		}else if(!silence_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation){
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate(deltaTime);
	}
	
}
