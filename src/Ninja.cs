/*
 * Chooses the ninja's active skill each frame before the base update. A ready shuriken storm
 * replaces a dagger or stealth skill that is not animating. Next, a ready stealth replaces a
 * dagger or storm skill while this unit is inside an enemy's attack range. Otherwise a finished
 * non-primary skill returns to primary. InitSkills also locates the child transform used as the
 * fire point.
 */
using UnityEngine;

public class Ninja : Shadow {
	protected SkillBase shurikenStorm_Skill;
	
	/// <summary>
	/// Name of the child transform used as fireTransform. If no child matches, the unit's own
	/// transform is kept.
	/// </summary>
	public string fireNode = string.Empty;
	public Vector3 firePos = new Vector3(0,0,0);
	
	
	public Ninja()
	{
		unitID = EUnitID.C_NINJA;
	}
	
	public override void Awake()
	{
		base.Awake();
		
		animation["attack"].wrapMode = WrapMode.Once;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills){
			if(skill.SKILLID == ESkillID.SI_SHURIKENSTORM){
				shurikenStorm_Skill = skill;
			}
			else if(skill.SKILLID == ESkillID.SI_STEALTH)
			{
				stealth_Skill = skill;
				stealth_Skill.UnAssignEvents();
			}
		}
		// Runs after the skills are found, as part of the same initialization step.
		InitFireNode();
	}
	
	public override void InitFireNode()
	{
		// GetComponentsInChildren includes this object's own transform, so the loop can also match
		// the root by name.
		allChildren = GetComponentsInChildren<Transform>();
		fireTransform = transform;
		for(int i =0; i<allChildren.Length;i++){
			if(allChildren[i].name == fireNode){
				fireTransform = allChildren[i];
				break;
			}
		}
		
	}
	
	public override void OnUpdate(float deltaTime)
	{
		bInEnemyAttackRange = InEnemyAttackRange();
		if(shurikenStorm_Skill.bSkillReady){
			if(currentSkill.SKILLID == ESkillID.SI_DAGGER || currentSkill.SKILLID == ESkillID.SI_STEALTH){
				if(!currentSkill.bPlayingAnimation){
					SwitchCurrentSkill(shurikenStorm_Skill);
					
					base.OnUpdate(deltaTime);
					return;
				}
			}
		}
		
		// Unlike the storm check, not animating is tested before the skill ID here.
		if(stealth_Skill.bSkillReady && bInEnemyAttackRange && !currentSkill.bPlayingAnimation){
			if(currentSkill.SKILLID == ESkillID.SI_DAGGER || currentSkill.SKILLID == ESkillID.SI_SHURIKENSTORM){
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
