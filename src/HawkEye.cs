/*
 * ArcShooter subtype with a sniping skill. InitSkills caches SI_SNIPING and unassigns its events,
 * and OnUpdate switches to it from SI_LONGBOW when it is ready and back to primary when it is not.
 */
using UnityEngine;

public class HawkEye : ArcShooter {

	

	public HawkEye()
	{
		unitID 				= EUnitID.C_HAWKEYE;
	}
	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;
	}
	protected SkillBase sniping_Skill;

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_SNIPING) {
				sniping_Skill = skill;
				// Calls UnAssignEvents immediately after base initialization, so the skill starts
				// with its events unassigned.
				sniping_Skill.UnAssignEvents();
			}
		}
	}

	public override void OnUpdate (float deltaTime)
	{
		if(sniping_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			// The switch condition checks for SI_LONGBOW specifically, not for primarySkill.
			if(currentSkill.SKILLID == ESkillID.SI_LONGBOW) {
				SwitchCurrentSkill(sniping_Skill);
			}
		}
		else if(!sniping_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// Reverts after the current animation once sniping is on cooldown.
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate (deltaTime);
	}
}
