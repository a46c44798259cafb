using UnityEngine;

/// <summary>
/// Heal skill whose SelfHeal only starts the cooldown, effect and announcement; no health change
/// occurs here.
/// </summary>
public class SelfHeal_Skill : SkillBase 
{  
  /// <summary>
  /// The amount minor heal heals.
  /// </summary>
  public float minorHealAmount = 50f;
  /// <summary>
  ///The effect name for minor heal.
  /// </summary>
  public GameObject minorHealHitEffect;
  
	public SelfHeal_Skill()
	{
		skillID = ESkillID.SI_SELFHEAL;
		skillType = ESkillType.ST_BASEHEAL;
	}
	
	/// <summary>
	/// Puts the skill on cooldown and plays the heal effect on the unit.
	/// </summary>
	public void SelfHeal()
	{
		bSkillReady = false;
		timer = cooldown;

        // Effect plays at half the unit's height, centered on the body.
        if (minorHealHitEffect != null)
        {
            ParticleHelper.StartParticleEffect(skillOwner.transform, minorHealHitEffect,
              new Vector3(0f, skillOwner.unitHeight * 0.5f, 0f));
        }
		if (skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Greaterheal, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}

		else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Greaterheal, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
	}
}
