/*
 * Defines a straight-shot ranged base attack that poisons what it hits: each GiveDamage creates
 * and activates a poison debuff bound to target and caster, or shows immune text when the target
 * is debuff-immune.
 */
using UnityEngine;

public class PoisonArrow_Skill : RangedAttackSkillBase
{
	public GameObject poisonEffect_Obj;

    public PoisonArrow_Skill()
    {
        //instance data
        skillID = ESkillID.SI_POISONARROW;
        skillType = ESkillType.ST_BASEATTACK;
        damageType = EDamageType.DT_RANGE;
        shotType = EShotType.ST_STRAIGHT;
    }
	
	public override float GiveDamage(BaseUnit targetUnit)
	{
		if (!targetUnit.bDebuffImmune)
        {
            GameObject newDebuff = GameObject.Instantiate(Resources.Load("Prefabs/Debuffs/Poison_Debuff")) as GameObject;
			Poison_Debuff pbuff = newDebuff.GetComponent<Poison_Debuff>();
			
            pbuff.SetDebuffOwner(targetUnit);
            pbuff.SetDebuffCaster(skillOwner);
            pbuff.SetPoisonEffect(poisonEffect_Obj);
            pbuff.Activate();
        }
		else
		{
			targetUnit.battleMain.CreateInGameText(targetUnit.gameObject,UITEXTTYPE.IMMUNE);
		}
		
        // Base damage is applied in both cases, after the debuff step.
        return base.GiveDamage(targetUnit);
	}
}
