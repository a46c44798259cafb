using UnityEngine;
using System.Reflection; //리플렉션!

/**
* @file    ProjectileArcArea.cs
* @brief   스킬 발사체 관련 처리 클래스 정의.
*
*/

/**
* @class  ProjectileArcArea
* @brief  발사체를 포물선 곡선으로 진행
*
*/
public class ProjectileArcArea : ProjectileBase //메테오..
{
	/**
	@fn OnCollisionEnter(Collision collision);
	@brief 발사체 충돌 처리.
	- 충돌 목표 타입 캐스팅.
	- 데미지 값 결정.
	- 유효한 유닛 일 경우에만 데미지 처리 진행.
	- 폭발 이펙트 처리 관련 위치 기본값 셋팅.
	- 폭발 이펙트 인스턴스 생성 및 시동.
	- 폭팔 이펙트 사운드 처리.
	@param Collision collision
	@return None
	*/
	public override void OnCollisionEnter(Collision collision)
	{
		BaseUnit target = collision.gameObject.GetComponent<BaseUnit>();

		if(target == null)
		{
			return;
		}

		if(target.teamType == owner.teamType)
		{
			return;
		}

		if(target.unitState == EUnitState.US_DEAD)
		{
			return;
		}

		// This hits whichever enemy unit it collides with, not only targetUnit. The
		// effect placement below also uses that unit.
		damageDealt = SingleTargetDamage_Delegate(target); // 스킬데미지 대리자.

		// The hit point sits half a radius behind the projectile. The FEET and NONE branches
		// overwrite it; only the y value is replaced for BODY.
		Vector3 pos = -0.5f * target.unitRadius * transform.forward; //투사체와 타겟 유닛 중심 사이 공간.

		GameObject go = null;

		if(attackHit_Loc == HITEFFECTLOC.HE_FEET || attackHit_Loc == HITEFFECTLOC.HE_NOTSET)
		{
			pos   = transform.position;
			pos.y = target.transform.position.y;

			if(explosionEffectID == EEffectID.EID_NOTESET)
			{
				go = ParticleHelper.StartParticleEffect(null, explosionEffect, pos); //타겟의 y좌표로 변경 설정 
			}
			else
			{
				go = ParticleHelper.StartParticleEffect(null, explosionEffectID, pos); //타겟의 y좌표로 변경 설정
			}
		}
		else if(attackHit_Loc == HITEFFECTLOC.HE_BODY)
		{
			pos.y = target.unitHeight * 0.5f;

			if(explosionEffectID == EEffectID.EID_NOTESET)
			{
				go = ParticleHelper.StartParticleEffect(target.transform, explosionEffect, pos); //타겟 몸통 높이에 배치
			}
			else
			{
				go = ParticleHelper.StartParticleEffect(target.transform, explosionEffectID, pos); //타겟 몸통 높이에 배치
			}
		}

		// go stays null when attackHit_Loc matches none of the branches above.
		if(go.audio != null)
		{
			go.audio.Play(); //폭파 이펙트 사운드 처리
		}

		ParticleSystem[] psList = go.GetComponentsInChildren<ParticleSystem>();

		for(int i = 0; i < psList.Length; ++i)
		{
			psList[i].Emit(1);
		}
	}
}
