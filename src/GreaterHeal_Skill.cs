using UnityEngine;

/// <summary>
/// Base heal that restores a fixed amount to the target.
/// </summary>
public class GreaterHeal_Skill : SkillBase
{
	public GameObject greaterHealHitEffect;
	public float greaterHealAmount = 100;

	public GreaterHeal_Skill()
	{
		skillID = ESkillID.SI_GREATERHEAL;
		skillType = ESkillType.ST_BASEHEAL;
	}
	
	public override void AssignEvents()
	{
		skillOwner.BaseHeal_Delegate += GreaterHeal;
	}
	
	/// <summary>
	/// Remove ourselves from the heal event
	/// </summary>
	public override void UnAssignEvents()
	{
		skillOwner.BaseHeal_Delegate -= GreaterHeal;
	}
	
	/// <summary>
	/// Heal our target
	/// </summary>
	/// <param name="targetUnit"></param>
	/// <returns></returns>
	public float GreaterHeal(BaseUnit targetUnit)
	{
		bSkillReady = false;//start cooldown
		timer = cooldown;	//start cooldown
		
		if(greaterHealHitEffect  != null)
			ParticleHelper.StartParticleEffect(targetUnit.transform,greaterHealHitEffect, new Vector3(0,targetUnit.unitHeight * 0.5f,0));
		
		// Returns what Heal reports, used as the skill's result.
		return targetUnit.Heal(greaterHealAmount);
	}
}
