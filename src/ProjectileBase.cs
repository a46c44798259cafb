using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Reflection; //리플렉션!

/**
* @file    ProjectileBase.cs
* @brief   스킬 발사체 관련 처리 클래스 정의.
*
*/

/**
* @class  ProjectileBase
* @brief  발사체 기본 기능.
*
*/
public class ProjectileBase : MonoBehaviour
{
    //단일 타격딜게이트 함수.
    //자기자신 참조. 타겟에대한 대리자.
    [NonSerialized] public SkillDelegates.SingleTarget_Delegate SingleTargetDamage_Delegate;

    //=============
    public delegate void ProjectileMovement_Delegate();
    public ProjectileMovement_Delegate projectMovement;
    //=============

    //==============================================
    // 발사체 정보.
    //==============================================

	//발사체 고유 아이디 값.
    public EProjectileID projID;

	//폭발 이펙트 게임 오브젝트.
    public GameObject explosionEffect;

	//폭발 이펙트 고유 아이디 값.
    public EEffectID explosionEffectID;

	//폭발 이펙트 개별 위치.
    public HITEFFECTLOC attackHit_Loc = HITEFFECTLOC.HE_NOTSET;


	//발사체를 생성, 이동시키는 유닛 전역 변수.
    [NonSerialized] public BaseUnit owner;

    //발사체의 타겟 정보. 
    [NonSerialized] public BaseUnit targetUnit;

    protected float damageDealt = 0.0f;
    
    //==============================================
    // 발사체 비행 속도 전역 변수.
    //==============================================
    private float Origin_movespeed;
    private float Prev_movespeed;
    public float flyingSpeed = 12f;
    private float Origin_speed;
    private float Prev_speed;

    //==============================================
    // 유니티 오브젝트 상태에 대한 모든 콜백.
    //==============================================

	/**
	@fn Awake();
	@brief 스킬 발사체 관련 초기화. 
	@param None
	@return None
	*/
	public virtual void Awake()
	{
		OnSetOrigin();
	}

	/**
	@fn StartProjectileProcess();
	@brief 발사체 처리 시작(상속 클래스에서 구현).
	@param None
	@return None
	*/
	public virtual void StartProjectileProcess()
	{
	}

	/**
	@fn FixedUpdate();
	@brief 발사체 관련 처리 업데이트.
	@param None
	@return None
	*/
    public void FixedUpdate()
    {
        if(projectMovement != null)
		{
			projectMovement(); //발사체 이동
		}
    }

	/**
	@fn MoveProjectile();
	@brief 발사체 이동(상속 클래스에서 구현).
	@param None
	@return None
	*/
	public virtual void MoveProjectile()
	{
	}

	/**
	@fn OnCollisionEnter(Collision collision);
	@brief 발사체 충돌 처리.
	 - 발사체 충돌 대상이 없으면 폭파 및 팩토리 반환
	 - 발사체 충돌 체크 및 공격 이펙트 처리
	@param Collision collision
	@return None
	*/
	public virtual void OnCollisionEnter(Collision collision)
	{
		// With no target, arrows are destroyed and every other projectile type goes back to the
		// pool.
		if(targetUnit == null) // 발사체 충돌 대상이 없다면.
		{
			switch(projID) // 발사체 고유 아이디 값에 따른 처리.
			{
			case EProjectileID.PID_NOTESET:
				Destroy(gameObject);
				break;

			default:
				EProjectileID projID_ = projID;
				GameObject projGO  = gameObject;

				SingleTargetDamage_Delegate = null;

				ProjectileMovementBase comp = gameObject.GetComponent<ProjectileMovementBase>();

				if(comp != null) //발사체 움직임 관리 컴포넌트가 있으면.
				{ 
					// The movement delegate must be detached before the component is destroyed, so
					// a pooled projectile does not keep calling a dead component.
					projectMovement -= comp.MoveProjectile;
					Destroy(comp);
				}

				try
				{
					owner.battleMain.OBJFACTORY.ReturnProjectile(projID_, ref projGO); // 팩토리 내 발사체 반환 처리.
				}
				catch(Exception e)
				{
					Debug.Log("Trying to return projectile Exception: " + e);
				}
				break;
			}

			return;
		}

        // Meteor strike projectiles explode on any collision. Other skill projectiles react only
        // to their own target's object.
        if(owner.currentSkill.SKILLID != ESkillID.SI_METEORSTRIKE)
        {
            if(targetUnit.gameObject != collision.gameObject) // 발사체 타겟 유닛 정보와 충돌 게임 오브젝트 정보가 일치하지 않는다면 
                return;
        }
		
		StopAllCoroutines(); // 코루틴(메테오 발사체 상승 및 폭파) 중지.

		// Scale 0 hides the projectile right away, while pooling or destroying happens later in
		// this method.
		transform.localScale = Vector3.zero; //발사체 폭파 시 크기 0로 처리하여 사라지게 처리.

		damageDealt = SingleTargetDamage_Delegate(targetUnit); // 스킬 타격 딜게이트(발사체 타격 시 발사체 클래스에서 속성 별로 구분)

		owner.OnProjectileCollision(targetUnit, this, damageDealt); //발사체 충돌 유닛에 대한 정보를 넘기기.

		// 포지션.
		Vector3 pos = -0.5f * targetUnit.unitRadius * transform.forward;      //안전하게 플레이어의 후면(플레이어 중심)에 폭발이펙트 배치처리.

		//게임 오브젝트.
		GameObject go = null;

		if(attackHit_Loc == HITEFFECTLOC.HE_FEET || attackHit_Loc == HITEFFECTLOC.HE_NOTSET)
		{
			pos         = transform.position;
			pos.y       = targetUnit.transform.position.y; //타겟의 y좌표로 변경 설정 

			if(explosionEffectID == EEffectID.EID_NOTESET)
			{
				go = ParticleHelper.StartParticleEffect(null, explosionEffect, pos); 
			}
			else
			{
				go = ParticleHelper.StartParticleEffect(null, explosionEffectID, pos); 
			}
		}
		else if(attackHit_Loc == HITEFFECTLOC.HE_BODY)
		{
			pos.y       = targetUnit.unitHeight * 0.5f; //타겟 몸통 높이에 배치

			if(explosionEffectID == EEffectID.EID_NOTESET)
			{
				go = ParticleHelper.StartParticleEffect(targetUnit.transform, explosionEffect, pos); 
			}
			else
			{
				go = ParticleHelper.StartParticleEffect(targetUnit.transform, explosionEffectID, pos); 
			}
		}
 
		if(go.audio != null) // 폭파 이펙트 사운드 처리
		{
			go.audio.Play();
		}

		ParticleSystem[] psList = go.GetComponentsInChildren<ParticleSystem>();

		for(int i = 0; i < psList.Length; ++i)
		{
			psList[i].Emit(1);
		}

		if(projID == EProjectileID.PID_NOTESET)
		{
			Destroy(gameObject); // 오브젝트 제거.
		}
		else
		{
			EProjectileID projID_ = projID;
			GameObject projGO  = gameObject;

			SingleTargetDamage_Delegate = null;
			// Both the delegate and the target are cleared before pooling, so a reused projectile
			// keeps no link to this hit.
			targetUnit = null;

			ProjectileMovementBase comp = gameObject.GetComponent<ProjectileMovementBase>();

			if(comp != null) //발사체 움직임 관리 컴포넌트가 있으면.
			{ 
				projectMovement -= comp.MoveProjectile;
				Destroy(comp);
			}
					
			// Falls back to looking up the BattleManager object by name when no GameMain instance
			// exists.
			if(GameMain.instance != null)
			{
				GameMain.instance.OBJFACTORY.ReturnProjectile(projID_, ref projGO); // 팩토리 내 발사체 반환 처리.
			}
			else
			{
				GameObject.Find("BattleManager").GetComponent<BattleMain>().OBJFACTORY.ReturnProjectile(projID_, ref projGO); // 팩토리 내 발사체 반환 처리.
			}
		}
    }

	/**
	@fn ManualCollisionEnter();
	@brief 충돌 없이 발사체를 수동으로 폭파 처리하는 함수.
	따라서 발사체 관련 처리는 OnCollisionEnter을 참조하면 됨.
	@param None
	@return None
	*/
	public virtual void ManualCollisionEnter()
	{
		StopAllCoroutines(); // 코루틴(메테오 발사체 상승 및 폭파) 중지.
		transform.localScale = Vector3.zero; //발사체 폭파 시 크기 0로 처리하여 사라지게 처리.

		// targetUnit must be set before this is called; the placement rules are the same as in
		// OnCollisionEnter.
		Vector3 pos = -0.5f * targetUnit.unitRadius * transform.forward; 
		GameObject go = null;

		if(attackHit_Loc == HITEFFECTLOC.HE_FEET || attackHit_Loc == HITEFFECTLOC.HE_NOTSET)
		{
			pos   = transform.position;
			pos.y = targetUnit.transform.position.y;

			if(explosionEffectID == EEffectID.EID_NOTESET)
			{
				go = ParticleHelper.StartParticleEffect(null, explosionEffect, pos); 
			}
			else
			{
				go = ParticleHelper.StartParticleEffect(null, explosionEffectID, pos); 
			}
		}
		else if(attackHit_Loc == HITEFFECTLOC.HE_BODY)
		{
			pos.y = targetUnit.unitHeight * 0.5f;

			if(explosionEffectID == EEffectID.EID_NOTESET)
			{
				go = ParticleHelper.StartParticleEffect(targetUnit.transform, explosionEffect, pos); 
			}
			else
			{
				go = ParticleHelper.StartParticleEffect(targetUnit.transform, explosionEffectID, pos); 
			}
		}

		if(go.audio != null) // 폭파 이펙트 사운드 처리
		{
			go.audio.Play();
		}

		ParticleSystem[] psList = go.GetComponentsInChildren<ParticleSystem>();

		for(int i = 0; i < psList.Length; ++i)
		{
			psList[i].Emit(1);
		}
 
		if(projID == EProjectileID.PID_NOTESET)
		{
			Destroy(gameObject); // 오브젝트 제거.
		}
		else
		{
			EProjectileID projID_ = projID;
			GameObject projGO  = gameObject;

			SingleTargetDamage_Delegate = null;
			targetUnit = null;

			ProjectileMovementBase comp = gameObject.GetComponent<ProjectileMovementBase>();

			if(comp != null) //발사체 움직임 관리 컴포넌트가 있으면.
			{ 
				projectMovement -= comp.MoveProjectile;
				Destroy(comp);
			}

			if(GameMain.instance != null)
			{
				GameMain.instance.OBJFACTORY.ReturnProjectile(projID_, ref projGO); // 팩토리 내 발사체 반환 처리.
			}
			else
			{
				GameObject.Find("BattleManager").GetComponent<BattleMain>().OBJFACTORY.ReturnProjectile(projID_, ref projGO); // 팩토리 내 발사체 반환 처리.
			}
		}
	}


	//============================================================
	//한 프레임 뒤 발사체를 제거하거나 팩토리에 반환함.
	public virtual IEnumerator PlayExplosionSound() 
	{
		// Waits one frame so the sound and effects started this frame can play before the object
		// is pooled or destroyed.
		yield return null;

		if(projID == EProjectileID.PID_NOTESET)
		{
			Destroy(gameObject); // 오브젝트 제거.
		}
		else
		{
			EProjectileID projID_    = projID;
			GameObject    projGO     = gameObject;

			SingleTargetDamage_Delegate    = null;

			ProjectileMovementBase comp   = gameObject.GetComponent<ProjectileMovementBase>();

			if(comp != null) //발사체 움직임 관리 컴포넌트가 있으면.
			{ 
				projectMovement -= comp.MoveProjectile;
				Destroy(comp);
			}

			if(GameMain.instance != null)
			{
				GameMain.instance.OBJFACTORY.ReturnProjectile(projID_, ref projGO); // 팩토리 내 발사체 반환 처리.
			}
			else
			{
				GameObject.Find("BattleManager").GetComponent<BattleMain>().OBJFACTORY.ReturnProjectile(projID_, ref projGO); // 팩토리 내 발사체 반환 처리.
			}
		}
	}

	/**
	  @fn OnDestroy();
	  @brief 발사체에 설정된 코루틴 함수를 게임 오브젝트를 파괴(Destory)시 강제적으로 중지 시키는 함수.
	  @param None
	  @return None
	*/
	public virtual void OnDestroy()
	{
		StopAllCoroutines(); // 코루틴 즉시 중지.
	}

	//============================================================
	// 배틀맵 틈새시간 처리 추가.
	//============================================================

	/**
	  @fn OnSetOrigin();
	  @brief 발사체에 설정된 기본 이동속도 및 스킬발사체 이동속도 값 셋팅.
	  @param None
	  @return None
	*/
	public void OnSetOrigin()
	{
		//이동속도.
		ProjectileMovementBase Comp;
		Comp = gameObject.GetComponent<ProjectileMovementBase>();
		if(Comp != null)
		{
			Origin_movespeed = Comp.flyingSpeed;
		}

		//스킬 발사체 속도.
		ProjectileBase Comp_;
		// This finds the first ProjectileBase on the object, which is normally this component, so
		// Origin_speed becomes its own flyingSpeed.
		Comp_ = gameObject.GetComponent<ProjectileBase>();
		if(Comp_ != null)
		{
			Origin_speed = Comp_.flyingSpeed;
		}
	}    

	/**
	  @fn OnPause();
	  @brief 발사체에 설정된 기본 이동속도 값 pause 효과.
	  @param None
	  @return None
	*/
	public void OnPause()
	{
		// An Origin_movespeed of 0 means the origins were never captured, or no movement component
		// was present, so they are read again.
		if(Origin_movespeed == 0f)
		{
			OnSetOrigin();
		}

		ProjectileMovementBase Comp;
		Comp     = gameObject.GetComponent<ProjectileMovementBase>();
		if(Comp != null)
		{
			Prev_movespeed      = Comp.flyingSpeed;
			// The current speeds are saved before being set to 0, so OnResume can restore speeds
			// changed by game-speed scaling.
			Comp.flyingSpeed    = 0f;
		}

		ProjectileBase Comp2;
		Comp2    = gameObject.GetComponent<ProjectileBase>();
		if(Comp2 != null)
		{
			Prev_speed     = Comp2.flyingSpeed;
			Comp2.flyingSpeed   = 0f;
		}
	}

	/**
	  @fn OnResume();
	  @brief 발사체에 설정된 기본 이동속도 값 resume 효과.
	  @param None
	  @return None
	*/
	public void OnResume()
	{
		if(Origin_movespeed == 0f)
		{
			OnSetOrigin();
		}

		// 이동속도.
		ProjectileMovementBase Comp;
		Comp        = gameObject.GetComponent<ProjectileMovementBase>();
		if(Comp != null)
		{
			// Only the movement component speed is restored here. This component's own flyingSpeed
			// keeps the 0 set by OnPause.
			Comp.flyingSpeed      = Prev_movespeed;
		}
	}

	/**
	  @fn OnOriginFast();
	  @brief 발사체에 설정된 기본 이동속도 값 original speed 효과.
	  @param None
	  @return None
	*/
	public void OnOriginFast()
	{
		if(Origin_movespeed == 0f)
		{
			OnSetOrigin();
		}

		// 이동속도.
		ProjectileMovementBase Comp;
		Comp       = gameObject.GetComponent<ProjectileMovementBase>();
		if(Comp != null)
		{
			Comp.btwiceSpeed   = false;
			Comp.flyingSpeed   = Origin_movespeed;
		}

		// 스킬 발사체 속도.
		ProjectileBase Comp_;
		Comp_ = gameObject.GetComponent<ProjectileBase>();
		if(Comp_ != null)
		{
			Comp_.flyingSpeed  = Origin_speed;
		}
	}

	/**
	  @fn OnHalfFast();
	  @brief 발사체에 설정된 기본 이동속도 값 half 효과.
	  @param None
	  @return None
	*/
	public void OnHalfFast()
	{
		if(Origin_movespeed == 0f)
		{
			OnSetOrigin();
		}

		// 이동속도.
		ProjectileMovementBase Comp;
		Comp     = gameObject.GetComponent<ProjectileMovementBase>();
		if(Comp != null)
		{
			// Scaling always starts from the origin speed rather than the current one, so repeated
			// calls do not compound. Example: an origin of 12 gives 6 at half speed, 3 at quarter
			// speed and 24 at double speed.
			Comp.flyingSpeed  = (Origin_movespeed * 0.5f);
		}

		// 스킬 발사체 속도.
		ProjectileBase Comp_;
		Comp_ = gameObject.GetComponent<ProjectileBase>();
		if(Comp_ != null)
		{
			Comp_.flyingSpeed = (Origin_speed * 0.5f);
		}
	}

	/**
	  @fn OnQuarterFast();
	  @brief 발사체에 설정된 기본 이동속도 값 quarter 효과.
	  @param None
	  @return None
	*/
	public void OnQuarterFast()
	{
		if(Origin_movespeed == 0f)
		{
			OnSetOrigin();
		}

		// 이동속도.
		ProjectileMovementBase Comp;
		Comp     = gameObject.GetComponent<ProjectileMovementBase>();
		if(Comp != null)
		{
			Comp.flyingSpeed  = (Origin_movespeed * 0.25f);
		}

		// 스킬 발사체 속도.
		ProjectileBase Comp_;
		Comp_ = gameObject.GetComponent<ProjectileBase>();
		if(Comp_ != null)
		{
			Comp_.flyingSpeed = (Origin_speed * 0.25f);
		}
	}

	/**
	  @fn OnDoubleFast();
	  @brief 발사체에 설정된 기본 이동속도 값 double 효과.
	  @param None
	  @return None
	*/
	public void OnDoubleFast()
	{
		if(Origin_movespeed == 0f)
		{
			OnSetOrigin();
		}

		// 이동속도.
		ProjectileMovementBase Comp;
		Comp       = gameObject.GetComponent<ProjectileMovementBase>();
		if(Comp != null)
		{
			Comp.btwiceSpeed   = true;
			Comp.flyingSpeed   = (Origin_movespeed * 2.0f);
		}

		//스킬 발사체 속도.
		ProjectileBase Comp_;
		Comp_ = gameObject.GetComponent<ProjectileBase>();
		if(Comp_ != null)
		{
			Comp_.flyingSpeed  = (Origin_speed * 2.0f);
		}
	}
}
