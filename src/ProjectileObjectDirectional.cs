/*
 * Applies a projectile's hit to enemy units its trigger touches: a living unit of another team
 * takes damage through SingleTargetDamage_Delegate. A hit effect then appears at the unit's feet
 * or body, plays its sound and has each particle system emit once.
 */
using UnityEngine;

public class ProjectileObjectDirectional : ProjectileBase 
{
	void OnTriggerEnter(Collider other)
	{
		BaseUnit tmpUnit = other.gameObject.GetComponent<BaseUnit>();
		if(tmpUnit == null) return;

		if(tmpUnit.teamType == owner.teamType) return;
		if(tmpUnit.unitState == EUnitState.US_DEAD) return;

		damageDealt = SingleTargetDamage_Delegate(tmpUnit);

		// This is half the target's radius back along the projectile's heading. For example, a
		// radius of 2 puts the body effect 1 unit from the unit's centre, on the side the shot
		// came from.
		Vector3 tmpPos = -0.5f*tmpUnit.unitRadius*gameObject.transform.forward;
		
		GameObject hitEffectObj = null;

		if(attackHit_Loc == HITEFFECTLOC.HE_FEET || attackHit_Loc == HITEFFECTLOC.HE_NOTSET)
		{
			tmpPos = this.transform.position;
			tmpPos.y = tmpUnit.transform.position.y;
			
			if(explosionEffectID == 0)
			{ hitEffectObj = ParticleHelper.StartParticleEffect(null, explosionEffect, tmpPos); }
			else
			{ hitEffectObj = ParticleHelper.StartParticleEffect(null, explosionEffectID, tmpPos); }
		}
		else if(attackHit_Loc == HITEFFECTLOC.HE_BODY)
		{
			tmpPos.y = tmpUnit.unitHeight*0.5f;
			
			if(explosionEffectID == 0)
			{ hitEffectObj = ParticleHelper.StartParticleEffect(tmpUnit.transform, explosionEffect, tmpPos); }
			else
			{ hitEffectObj = ParticleHelper.StartParticleEffect(tmpUnit.transform, explosionEffectID, tmpPos); }
		}

		if(hitEffectObj.audio != null)
		{
			hitEffectObj.audio.Play();
		}

		ParticleSystem[] anims = hitEffectObj.GetComponentsInChildren<ParticleSystem>();
		for(int i=0; i<anims.Length; ++i) anims[i].Emit(1);
	}
}
