/*
 * A straight-shot ranged base attack that uses the base Fire and damage. It is marked ready on
 * assignment and adds a range bonus scaled by ClGlobal.ScaleFactor, which unassignment removes.
 * For example, 2 times 1.5 adds 3.
 */
using UnityEngine;

public class TwinJavelin_Skill : RangedAttackSkillBase
{
	public float addedAttackRange = 0.0f;
	
	public TwinJavelin_Skill()
	{
        skillID = ESkillID.SI_TWINJAVELIN;
        skillType = ESkillType.ST_BASEATTACK;
		damageType = EDamageType.DT_RANGE;
		shotType = EShotType.ST_STRAIGHT;	
	}
	
	public override void AssignEvents()
	{
		bSkillReady = true;
		skillOwner.BaseAttack_Delegate += Fire;
		skillOwner.attackRange_SCALED += addedAttackRange * ClGlobal.ScaleFactor;
	}
	
	public override void UnAssignEvents()
	{
		bSkillReady = false;
		skillOwner.BaseAttack_Delegate -= Fire;
		skillOwner.attackRange_SCALED -= addedAttackRange * ClGlobal.ScaleFactor;
	}

}
