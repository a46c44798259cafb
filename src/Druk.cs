/*
 * Mage-class ranged unit that alternates between its primary skill and thunder. OnUpdate switches
 * to thunder when it is ready, no animation plays and the current skill is primary. It switches
 * back once thunder is not ready and its animation has ended. InitSkills must find thunder first.
 */
using UnityEngine;

public class Druk : RangedBaseUnit {
	protected SkillBase thunder_Skill;
	
	public Druk() {
		unitID = EUnitID.C_Summon_Druk;
		unitClass = EUnitClass.UC_MAGE;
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
			if(skill.SKILLID == ESkillID.SI_THUNDER){
				thunder_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		if(thunder_Skill.bSkillReady && !currentSkill.bPlayingAnimation){
			if(currentSkill.SKILLID == primarySkill.SKILLID){
				SwitchCurrentSkill(thunder_Skill);
			}
		}else if(!thunder_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation){
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate(deltaTime);
	}
	
}
