/*
 * Ranged boss that uses SI_GUNFIRE whenever it is ready and otherwise uses its primary skill.
 * InitSkills caches the skill and OnUpdate switches between the two before the base update.
 */
using UnityEngine;

public class BlackBeard_Boss : RangedBaseUnit
{
	public BlackBeard_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_4;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;
		
	}

	private SkillBase gunFire_Skill;

	public override void InitSkills()
	{
		base.InitSkills();
		// The last matching entry wins; with no SI_GUNFIRE entry the field stays null and OnUpdate
		// throws.
		foreach(SkillBase skill in Skills) {
			if(skill.SKILLID == ESkillID.SI_GUNFIRE) {
				gunFire_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// Leaves the primary skill only when it is the current skill and no animation is playing.
		if(gunFire_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			if(currentSkill.SKILLID == primarySkill.SKILLID) {
				SwitchCurrentSkill(gunFire_Skill);
			}
		}
		else if(!gunFire_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			SwitchCurrentSkill(primarySkill);
		}
		// Called after the switch so that the chosen skill drives this frame.
		base.OnUpdate (deltaTime);
	}	
}
