/*
 * Makes the owner's base attack a straight ranged shot and widens attack range while assigned.
 */
using UnityEngine;

public class Javelin_Skill : RangedAttackSkillBase
{
	public float addedAttackRange;

	public Javelin_Skill()
	{
		skillID = ESkillID.SI_JAVELIN;
		skillType = ESkillType.ST_SECONDARY;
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
		// The removed amount matches the added one only while ClGlobal.ScaleFactor is unchanged.
		skillOwner.attackRange_SCALED -= addedAttackRange * ClGlobal.ScaleFactor;
	}
}
