/*
 * Runs a timed damage-refund window. While bSkillReady, SkillUpdate shows the effect and HUD once,
 * counts ActiveTimer up to bBuffTime, then closes the window and restarts the cooldown; meanwhile
 * Attacked returns part of each hit to the owner's hit points.
 */
using UnityEngine;

public class IronWall_Skill : PassiveSkillBase
{
	public float bBuffTime;
	float ActiveTimer = 0;
	bool bCreateEffect = true;

	public IronWall_Skill()
	{
		skillID = ESkillID.SI_IRONWALL;
		skillType = ESkillType.ST_PASSIVE;

		timer = cooldown;
	}

	public override void AssignEvents()
	{
		skillOwner.Attacked_Delegate += Attacked;
	}

	public override void SkillUpdate(float dTime)
	{
		if(bSkillReady)
		{
			if(bCreateEffect)
			{
				float fYOfffset = skillOwner.unitHeight  * 0.5f;
				ParticleHelper.StartParticleEffect(skillOwner.transform,"Prefabs/Effects/defenders/dreadnaught/iron wall",new Vector3(0,fYOfffset,0));
				bCreateEffect = false;
				if(skillOwner.teamType == ETeamType.TT_TEAM1)
				{
					skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.IronWall, SkillTag.defensive);
					skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
				}
				else if(skillOwner.teamType == ETeamType.TT_TEAM2)
				{
					skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.IronWall, SkillTag.defensive);
					skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
				}
			}

			ActiveTimer += dTime;
			if(ActiveTimer >= bBuffTime)
			{
				bSkillReady = false;
				ActiveTimer = 0;
				timer = cooldown;
				// Re-arming the flag lets the next window show its effect again.
				bCreateEffect = true;
			}
		}

		base.SkillUpdate(dTime);
	}

	public float Attacked(BaseUnit attackingUnit, float damage, EDamageType damageType)
	{
		if(bSkillReady)
		{
			// Half of each hit comes back while the window is open, e.g. 80 damage restores 40.
			skillOwner.hitPoints += damage * 0.5f;
		}

		return 0;
	}
}
