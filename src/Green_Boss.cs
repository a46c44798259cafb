/*
 * Ranged boss that alternates its primary attack with one secondary skill. InitSkills caches that
 * skill from Skills, and OnUpdate switches to it when it is ready and back to primary when it is
 * not.
 */
using UnityEngine;

public class Green_Boss : RangedBaseUnit
{

	public Green_Boss()
	{
		unitID 				= EUnitID.C_Act_Boss_4;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;

	}

	/// <summary>
	/// Holds the Skills entry whose ID is SI_FIREWALL; it must exist, or OnUpdate throws on null.
	/// </summary>
	protected SkillBase poisonField_Skill;

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_FIREWALL) {
				poisonField_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// The switch happens only from the primary skill and only between animations.
		if(poisonField_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			if(currentSkill.SKILLID == primarySkill.SKILLID) {
				SwitchCurrentSkill(poisonField_Skill);
			}
		}
		else if(!poisonField_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// Once the secondary skill is cooling down, the boss reverts after the current
			// animation ends.
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate (deltaTime);
	}
}
