/// <summary>
/// A secondary melee skill hooked into the owner's base-attack delegate. Every base attack resets
/// its cooldown and then deals the base melee damage.
/// </summary>
public class TripleStabs_Skill : MeleeAttackSkillBase
{
	public TripleStabs_Skill() 
	{
	    skillID = ESkillID.SI_TRIPLESTABS;
	    skillType = ESkillType.ST_SECONDARY;
	    damageType = EDamageType.DT_MELEE;
	}
	
	public override void AssignEvents()
	{
		skillOwner.BaseAttack_Delegate += GiveDamage;
	}
	
	public override void UnAssignEvents()
	{
		skillOwner.BaseAttack_Delegate -= GiveDamage;
	}
	
	public override float GiveDamage(BaseUnit targetUnit)
	{
		bSkillReady = false;
		timer = cooldown;
		return base.GiveDamage(targetUnit);
	}
}
