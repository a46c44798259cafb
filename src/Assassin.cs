/*
 * Chooses the assassin's active skill each frame, then runs the base update. A ready mage-killer
 * skill wins when the current skill is dagger or stealth and not animating, and a living non-Boss
 * mage or elementalist is in reach and CanTeleport allows it. Next comes a ready stealth skill
 * while this unit is inside an enemy's attack range. Otherwise a finished non-primary skill
 * returns to the primary. InitSkills must run before OnUpdate, since OnUpdate reads both skill
 * fields.
 */
using UnityEngine;

public class Assassin : Shadow {
	protected SkillBase mageKiller_Skill;
	protected MageKiller_Skill mageKiller_SkillClass;
	
	public Assassin()
	{
		unitID = EUnitID.C_ASSASSIN;
	}
	
	public override void Awake()
	{
		base.Awake();
		
		animation["attack"].wrapMode = WrapMode.Once;
		animation["mage killer"].wrapMode = WrapMode.Once;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills){
			if(skill.SKILLID == ESkillID.SI_STEALTH){
				stealth_Skill = skill;
			}else if(skill.SKILLID == ESkillID.SI_MAGEKILLER){
				mageKiller_Skill = skill;
				mageKiller_SkillClass = mageKiller_Skill.GetComponent<MageKiller_Skill>();
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{
		bInEnemyAttackRange = InEnemyAttackRange();
		// Cleared each frame so that only a target found in this update can start the teleport.
		teleportTarget = null;
		
		if(mageKiller_Skill.bSkillReady){
			if(currentSkill.SKILLID == ESkillID.SI_DAGGER || currentSkill.SKILLID == ESkillID.SI_STEALTH){
				
				if(!currentSkill.bPlayingAnimation){
					foreach(BaseUnit enemy in enemies) {
						if(enemy.unitState == EUnitState.US_DEAD) {
							continue;
						}
						if(enemy.unitClass == EUnitClass.UC_MAGE || enemy.unitClass == EUnitClass.UC_ELEMENTALIST){
							// check distance
							if(GetDistanceToUnit(enemy) < attackRange_SCALED + mageKiller_SkillClass.attackRangeAdd) {
								teleportTarget = enemy;
								break;
							}
							
						}
					}
					
					if(teleportTarget != null && teleportTarget.unitTag != UnitTag.Boss && CanTeleport(teleportTarget)){
						SwitchCurrentSkill(mageKiller_Skill);
						base.OnUpdate (deltaTime);
						return;
					}
				}
			}
		}
		
		if(stealth_Skill.bSkillReady && bInEnemyAttackRange){
			if(currentSkill.SKILLID == ESkillID.SI_DAGGER || currentSkill.SKILLID == ESkillID.SI_MAGEKILLER){
					SwitchCurrentSkill(stealth_Skill);
					
					base.OnUpdate(deltaTime);
					return;
			}
		}
		
		if(currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation){
			SwitchCurrentSkill(primarySkill);
		}
		
		base.OnUpdate(deltaTime);
	}
}
