/*
 * Rogue that enters stealth while an enemy could reach it. InitSkills caches SI_STEALTH and calls
 * UnAssignEvents on it. Each update, OnUpdate switches from the dagger to stealth when stealth is
 * ready and an enemy is in range, and returns to the primary skill once stealth is spent.
 */
using UnityEngine;

public class Shadow : Rogue
{
	protected SkillBase			stealth_Skill;
	protected 	bool 			bInEnemyAttackRange;
	
	public Shadow() : base()
	{
		unitID = EUnitID.C_SHADOW;
	}
	
	public override void InitSkills()
	{
		base.InitSkills();
		
		foreach( SkillBase skill in Skills)
		{
			if ( skill.SKILLID == ESkillID.SI_STEALTH)
			{
				stealth_Skill = skill;
				stealth_Skill.UnAssignEvents();
			}
		}
	}
	
	public override void OnUpdate(float deltaTime)
	{

		// Units with other IDs skip the stealth logic and run only the base update.
		if (unitID == EUnitID.C_SHADOW || unitID == EUnitID.C_Rebel_SHADOW)
		{
			bInEnemyAttackRange = InEnemyAttackRange();
		
			if (stealth_Skill.bSkillReady 
			&& bInEnemyAttackRange)				// if see enemy go stealth
			{
				if (currentSkill.SKILLID == ESkillID.SI_DAGGER)
				{
					SwitchCurrentSkill(stealth_Skill); 	
				}
			}
			else if( !stealth_Skill.bSkillReady && currentSkill.SKILLID == ESkillID.SI_STEALTH)
			{
				SwitchCurrentSkill(primarySkill);
			}
		}
		
		base.OnUpdate(deltaTime);
	}
	
	protected bool InEnemyAttackRange()
	{
		// Dead or unseen enemies are skipped, and an empty list gives false.
		foreach( BaseUnit enemy in enemies )
		{
			if ( enemy.unitState == EUnitState.US_DEAD || !enemy.bCanBeSeen)
			{
				continue;
			}
			
			Vector3 attackDist	= ((Transform)enemy.transform).position - ((Transform)this.transform).position;
			// This is the gap between the two units' edges, not their centres. Example: centres 5
			// apart with radii of 0.5 each give 4, which counts as in range when the enemy's
			// attackRange_SCALED is at least 3.5.
			float fAttackDist	= (float)(attackDist.magnitude - this.unitRadius - enemy.unitRadius);
			
            if( fAttackDist <= enemy.attackRange_SCALED + 0.5f)
			{
				return true;
			}			
		}
		
		return false;
	}
}
