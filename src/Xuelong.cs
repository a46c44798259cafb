/*
 * Mage-class ranged unit that alternates between its primary skill and blizzard. OnUpdate switches
 * to blizzard when it is ready, the current skill is primary and nothing is animating. It returns
 * to primary once blizzard is not ready and its animation has ended. InitSkills must find blizzard
 * first.
 */
using UnityEngine;

public class Xuelong : RangedBaseUnit {
	protected SkillBase blizzard_Skill;
	
	public Xuelong() {
		unitID = EUnitID.C_Summon_Xuelong;
		unitClass = EUnitClass.UC_MAGE;
		spawnClass = unitClass;
	}
	
	public override void Awake()
	{
		base.Awake();
	}
	
	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills){
			if(skill.SKILLID == ESkillID.SI_BLIZZARD){
				blizzard_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		if(blizzard_Skill.bSkillReady && !currentSkill.bPlayingAnimation){
			if(currentSkill.SKILLID == primarySkill.SKILLID){
				SwitchCurrentSkill(blizzard_Skill);
			}
		}else if(!blizzard_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation){
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate(deltaTime);
	}
	
}
