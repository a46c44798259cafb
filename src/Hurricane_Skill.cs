using UnityEngine;

/// <summary>
/// Secondary skill that hits every living enemy at once, then spawns the delayed knockback.
/// </summary>
public class Hurricane_Skill : RangedAttackSkillBase
{
	public float damagePercent;
	public Hurricane_Skill()
	{
		skillID = ESkillID.SI_HURRICANE;
		skillType = ESkillType.ST_SECONDARY;
		damageType = EDamageType.DT_MAGIC;
	}

	/// <summary>
	/// Assigns the Hurricane ability to the caster and allows the caster to use it
	/// </summary>
	public override void AssignEvents()
	{
		Debug.Log("[Hurricane_Skill] - AssignEvents");
		//assign skills to proper deligate
		skillOwner.BaseAttack_Delegate += Hurricane;
	}
	
	/// <summary>
	/// Removes the Hurricane ability from the caster and prevents the caster from using it
	/// </summary>
	public override void UnAssignEvents()
	{
		Debug.Log("[Hurricane_Skill] - UnAssignEvents");
		//remove skills from proper deligate
		skillOwner.BaseAttack_Delegate -= Hurricane;
	}
	
	/// <summary>
	/// Do the thing with Hurricane
	/// </summary>
	/// <param name="targetUnit"></param>
	/// <returns></returns>
	public float Hurricane(BaseUnit targetUnit)
	{
		damageDealt = 0;
		critDamage = 0;
		// Damage per enemy, e.g. 40 damage times 1.5 gives 60, or 90 on a crit.
		nonCritDamage = skillOwner.GetDamage() * damagePercent;
		
		foreach(BaseUnit units in skillOwner.enemies)
		{
			if(units.unitState == EUnitState.US_DEAD)
			{
				continue;
			}
			else
			{
				if(skillOwner.isNextAttackCrit)
				{
					critDamage = nonCritDamage + nonCritDamage * 0.5f;
					// The crit flag is read per enemy, so all enemies crit together or none do.
					damageDealt += units.TakeDamage(critDamage,skillOwner, damageType);
				}
				else
				{
					damageDealt += units.TakeDamage(nonCritDamage,skillOwner, damageType);
				}
			}
		}

		
		GameObject go = ParticleHelper.StartParticleEffect(skillOwner.transform,"Prefabs/Effects/elementalists/wind elementalist/hurricane",new Vector3(0,0,0));
		Hurricane_Logic newHurricane = go.GetComponent<Hurricane_Logic>();
		newHurricane.ownerUnit = skillOwner;
		// Awake is repeated now that ownerUnit is set, hooking the knockback timer.
		newHurricane.Awake();

		//Show skill portrait on HUD
		if(skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Hurricane, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if(skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Hurricane, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}

		bSkillReady = false;
		timer = cooldown;
		
		return damageDealt;
	}
}
