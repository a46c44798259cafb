using UnityEngine;

/// <summary>
/// Secondary ranged skill that drops a damage and slow field at the target's position.
/// </summary>
public class GravityField_Skill : RangedAttackSkillBase
{
	public float damagePer;
	public int numTicks;
	public GameObject gravityfieldEffect;

	public GravityField_Skill()
	{
		skillID = ESkillID.SI_GRAVITYFIELD;
		skillType = ESkillType.ST_SECONDARY;
	}

	/// <summary>
	/// Assigns the Gravity Field ability to the caster and allows the caster to use it
	/// </summary>
	public override void AssignEvents()
	{
		//assign skills to proper deligate
		skillOwner.BaseAttack_Delegate += GravityField;
	}

	/// <summary>
	/// Removes the Gravity Field ability from the caster and prevents the caster from using it
	/// </summary>
	public override void UnAssignEvents()
	{
		//remove skills from proper deligate
		skillOwner.BaseAttack_Delegate -= GravityField;
	}

	/// <summary>
	/// Do the thing with Gravity Field
	/// </summary>
	/// <param name="targetUnit"></param>
	/// <returns></returns>
	public float GravityField(BaseUnit targetUnit)
	{
		bSkillReady = false;//start cooldown
		timer = cooldown;	//start cooldown
		
		if(gravityfieldEffect != null)
		{
			// The effect is placed at the target's localPosition, which matches world position
			// only when the target has no parent.
			GameObject effect = ParticleHelper.StartParticleEffect(null, gravityfieldEffect, targetUnit.transform.localPosition);
			(effect.GetComponent("GravityField_Logic") as GravityField_Logic).skillParent = this;
			(effect.GetComponent("GravityField_Logic") as GravityField_Logic).owner = GetSkillOwner();
			(effect.GetComponent("GravityField_Logic") as GravityField_Logic).Awake();
			(effect.GetComponent("GravityField_Logic") as GravityField_Logic).damagePerTick = skillOwner.GetDamage() * damagePer;
			(effect.GetComponent("GravityField_Logic") as GravityField_Logic).procTicks = numTicks;
			// One second per tick plus half a second, so the last tick fires before the field is
			// destroyed; 3 ticks gives 3.5 s.
			effect.GetComponent<DestroyThisTimed>().destroyTime = numTicks * 1 + 0.5f;

			//Show skill portrait on HUD
			if(skillOwner.teamType == ETeamType.TT_TEAM1)
			{
				skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.GravityField, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
			}
			else if(skillOwner.teamType == ETeamType.TT_TEAM2)
			{
				skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.GravityField, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
			}
		}

		return 0;
	}
}
