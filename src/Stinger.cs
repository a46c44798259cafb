/*
 * ArcShooter subtype with a penetration-arrow skill. InitSkills caches SI_PENETRATIONARROW and
 * unassigns its events, and OnUpdate switches to it from SI_LONGBOW when it is ready and back to
 * primary when it is not.
 */
using UnityEngine;

public class Stinger : ArcShooter {

	protected SkillBase penetration_Skill;
	
	public Stinger()
	{
		unitID 				= EUnitID.C_STINGER;
	}
	
	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_PENETRATIONARROW) {
				penetration_Skill = skill;
				// Calls UnAssignEvents right after base initialization, so the skill starts with
				// its events unassigned.
				penetration_Skill.UnAssignEvents();
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		if(penetration_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			// The check compares against SI_LONGBOW specifically, not against primarySkill.
			if(currentSkill.SKILLID == ESkillID.SI_LONGBOW) {
				SwitchCurrentSkill(penetration_Skill);
			}
		}
		else if(!penetration_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// Returns to primary after the current animation once the arrow skill is cooling down.
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate (deltaTime);
	}
}
