/*
 * DrillShooter subtype with a supporting-fire skill. InitSkills caches SI_SUPPORTINGFIRE, and
 * OnUpdate switches to it from the primary skill when it is ready and back to primary when it is
 * not.
 */
using UnityEngine;

public class Interceptor : DrillShooter {


	public Interceptor()
	{
		unitID 				= EUnitID.C_INTERCEPTOR;
	}
	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;
	}
	protected SkillBase supportingFire_Skill;

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			// Without a matching entry the field stays null and OnUpdate throws; with duplicates
			// the last match is kept.
			if(skill.SKILLID == ESkillID.SI_SUPPORTINGFIRE) {
				supportingFire_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		if(supportingFire_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			// Only the primary skill is replaced, and only between animations.
			if(currentSkill.SKILLID == primarySkill.SKILLID) {
				SwitchCurrentSkill(supportingFire_Skill);
			}
		}
		else if(!supportingFire_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// Goes back to primary after the current animation once the skill is cooling down.
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate (deltaTime);
	}
	
}
