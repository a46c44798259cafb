/*
 * Grants the owner an Impregnable_Buff through the secondary delegate. Its own cooldown countdown
 * in SkillUpdate pauses while the owner is invulnerable, while the cooldown is zero, or while the
 * owner is silenced and the skill can be silenced.
 */
using UnityEngine;

public class Impregnable_Skill : SkillBase
{
	public Renderer myRendForSkill;
	public Texture myTextureForSkill;
	public GameObject impregEffect;

	public Impregnable_Skill()
	{
		skillID = ESkillID.SI_IMPREGNABLE;
		skillType = ESkillType.ST_SECONDARY;
	}

	public override void AssignEvents()
	{
		skillOwner.Secondary_Delegate += Impregnable;
	}
	
	public override void UnAssignEvents()
	{
		skillOwner.Secondary_Delegate -= Impregnable;
	}
	
	public override void SkillUpdate(float dTime)
	{
		//ignore it
		if(skillOwner.bInvulnerable)
		{
			return;
		}

		//ignore it
		if(cooldown == 0)
		{
			return;
		}

		//cant activate while silence
		if(bCanBeSilence && skillOwner.bSilenced)
		{
			return;
		}
		
		//cooldown
		if(!bSkillReady)
		{
			// The timer only drops while the skill is not ready, e.g. a 12-second cooldown at 0.5
			// per update needs 24 updates.
			timer -= dTime;
		}
		
		//skill ready
		if(timer <= 0 && !bSkillReady)
		{
			bSkillReady = true;
		}
	}

	public void Impregnable(float dTime)
	{
		// The cooldown restarts before the buff is made, so readiness drops on every call.
		bSkillReady = false;
		timer = cooldown;
		
		Impregnable_Buff newBuff = (Instantiate(Resources.Load("Prefabs/Buffs/Impregnable_Buff")) as GameObject).GetComponent<Impregnable_Buff>();

		GameObject go = null;
		go = ParticleHelper.StartParticleEffect(skillOwner.transform, impregEffect, new Vector3(0,skillOwner.unitHeight * 0.5f,0));

		if(go.audio != null)
			go.audio.Play();
		if(skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Impregnability, SkillTag.defensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if(skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Impregnability, SkillTag.defensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}

		// The buff gets its owner and is activated only after the effect and HUD portrait are
		// created.
		newBuff.SetBuffOwner(skillOwner);
		newBuff.Activate();
	}
}
