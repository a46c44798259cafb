/*
 * Heals a single target by a fixed amount through the owner's heal delegate, restarting the
 * cooldown, spawning an optional effect at half the target's height and posting a HUD portrait for
 * the owner's team.
 */
using UnityEngine;

public class Heal_Skill : SkillBase
{
	public GameObject minorHealHitEffect;
	/// <summary>
	/// Fixed heal per cast, with no scaling by the owner's stats.
	/// </summary>
	public float minorHealAmount = 50;

	public Heal_Skill()
	{
		skillID = ESkillID.SI_HEAL;
		skillType = ESkillType.ST_BASEHEAL;
	}

	public override void AssignEvents()
	{
		skillOwner.BaseHeal_Delegate += Heal;
	}

	/// <summary>
	/// Remove ourselves from the heal event
	/// </summary>
	public override void UnAssignEvents()
	{
		skillOwner.BaseHeal_Delegate -= Heal;
	}

	/// <summary>
	/// Heal our target
	/// </summary>
	/// <param name="targetUnit"></param>
	/// <returns></returns>
	public float Heal(BaseUnit targetUnit)
	{
		bSkillReady = false;//start cooldown
		timer = cooldown;	//start cooldown
		
		if(minorHealHitEffect  != null)
			ParticleHelper.StartParticleEffect(targetUnit.transform, minorHealHitEffect, new Vector3(0,targetUnit.unitHeight * 0.5f,0));
		
		if(skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Greaterheal, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if(skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Greaterheal, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
		// The returned value is whatever Heal reports for minorHealAmount, which is 50 unless set
		// otherwise on the component.
		return targetUnit.Heal(minorHealAmount);
	}
}
