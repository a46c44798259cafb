/*
 * Hits every living enemy inside a trigger sphere when the owner's base attack fires. The trigger
 * callbacks keep a list of enemies currently in range, and GiveDamage walks that list, damaging,
 * knocking back and spawning a hit effect on each. AssignEvents must run before any swing, since
 * it both hooks GiveDamage onto the owner's attack delegate and sizes the sphere.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiantSwing_Skill : MeleeAttackSkillBase
{
	public SphereCollider sphereCollider;
	public float swingRadius;
	public float knockbackDistance;
	/// <summary>
	/// Filled by OnTriggerEnter and emptied by OnTriggerExit; a unit that dies while inside stays
	/// listed, because exit ignores dead units, but GiveDamage skips it.
	/// </summary>
	List<BaseUnit> enemiesToHit = new List<BaseUnit>();

	public GiantSwing_Skill()
	{
		skillID = ESkillID.SI_GIANTSWING;
		skillType = ESkillType.ST_SECONDARY;
		timer = cooldown;
	}

	public override void AssignEvents()
	{
		skillOwner.BaseAttack_Delegate += GiveDamage;
		sphereCollider.radius = swingRadius;
	}

	public override void UnAssignEvents()
	{
		skillOwner.BaseAttack_Delegate -= GiveDamage;
	}

	public override float GiveDamage(BaseUnit targetUnit)
	{
		timer = cooldown;
		bSkillReady = false;
		
		// The cooldown above restarts even when silence cancels the swing; silence only blocks it
		// when the skill in use is not the owner's primary skill.
		if(bCanBeSilence && skillOwner.bSilenced && !(skillOwner.currentSkill.SKILLID == skillOwner.primarySkill.SKILLID))
		{
			return 0;
		}
		
		//do damage
		for(int i = 0; i < enemiesToHit.Count; i++)
		{
			if(enemiesToHit[i].unitState != EUnitState.US_DEAD)
			{
				// Each listed enemy takes the owner's full damage, not a fraction of it.
				enemiesToHit[i].TakeDamage( skillOwner.GetDamage(),skillOwner, damageType);
				enemiesToHit[i].Knockback(knockbackDistance);
				GameObject go = null;
				if(hitLoc == HITEFFECTLOC.HE_FEET || hitLoc == HITEFFECTLOC.HE_NOTSET)
				{
					yOffset = 0;
					if(hitEffectID == EEffectID.EID_NOTESET)
						go = ParticleHelper.StartParticleEffect(null,hitEffect,enemiesToHit[i].transform.position);
					else
						go = ParticleHelper.StartParticleEffect(null,hitEffectID,enemiesToHit[i].transform.position);
				}
				else if(hitLoc == HITEFFECTLOC.HE_BODY)
				{
					// Body hits attach the effect to the target at half its height, e.g. a unit 2
					// tall gets an offset of 1.
					yOffset = enemiesToHit[i].unitHeight * 0.5f;
					if(hitEffectID == EEffectID.EID_NOTESET)
						go = ParticleHelper.StartParticleEffect( enemiesToHit[i].transform,hitEffect,new Vector3(0,yOffset, 0));
					else
						go = ParticleHelper.StartParticleEffect( enemiesToHit[i].transform,hitEffectID,new Vector3(0,yOffset, 0));
				}

				if(go.audio != null)
					go.audio.Play();
			}
		}
		
		if(bSkillReady)
		{
			if(skillOwner.teamType == ETeamType.TT_TEAM1)
			{
				skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.GiantSwing, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
			}
			else if(skillOwner.teamType == ETeamType.TT_TEAM2)
			{
				skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.GiantSwing, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
			}
		}
		// Damage is dealt through TakeDamage above, so the caller always gets 0 back.
		return 0;
	}

	/// <summary>
	/// Adds enemy to list, for giving damage
	/// </summary>
	/// <param name="other"></param>
	void OnTriggerEnter(Collider other)
	{
		BaseUnit GO = other.GetComponent<BaseUnit>();

		if(GO == null||skillOwner == null)
		{
			return;
		}

		if(GO.teamType == skillOwner.teamType || GO.unitState == EUnitState.US_DEAD)
		{
			return;
		}
		
		enemiesToHit.Add(GO);
	}
	
	/// <summary>
	/// Removes enemies from list
	/// </summary>
	/// <param name="other"></param>
	void OnTriggerExit(Collider other)
	{
		if(other == null)
		{
			return;
		}

		BaseUnit GO = other.GetComponent<BaseUnit>();

		if(GO == null||skillOwner == null)
		{
			return;
		}

		if(GO.teamType == skillOwner.teamType || GO.unitState == EUnitState.US_DEAD)
		{
			return;
		}

		enemiesToHit.Remove(GO);
	}
}
