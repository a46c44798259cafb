/*
 * Goliath-class ranged unit that alternates between its primary skill and the meteor strike held
 * in merteor_Skill. OnUpdate switches to the meteor when it is ready, the current skill is primary
 * and no animation plays. It returns to primary when the meteor is not ready and its animation has
 * ended.
 */
using UnityEngine;

public class Ignis : RangedBaseUnit {
	protected SkillBase merteor_Skill;
	
	public Ignis() {
		unitID = EUnitID.C_Summon_Ignis;
		unitClass = EUnitClass.UC_GOLIATH;
		spawnClass = unitClass;
	}
	
	public override void Awake()
	{
		base.Awake();
		animation["thunder"].wrapMode = WrapMode.Once;
	}
	
	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills){
			if(skill.SKILLID == ESkillID.SI_METEORSTRIKE){
				merteor_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		if(merteor_Skill.bSkillReady && !currentSkill.bPlayingAnimation){
			if(currentSkill.SKILLID == primarySkill.SKILLID){
				SwitchCurrentSkill(merteor_Skill);
			}
		}else if(!merteor_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation){
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate(deltaTime);
	}
	
}
