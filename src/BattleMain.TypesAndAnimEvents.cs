/*
 * Declares battle tile helper types and editor enums, and copies each unit type's configured
 * animation events onto its legacy Animation clips. InitUnitAnimEvent scans six event lists in the
 * unit's UnitInfo, matches each entry to clips by name, and builds the AnimationEvent with
 * AddAnimationEvt or AddAnimationMethodEvt, which shift the firing time earlier by animBlendTime.
 */
using UnityEngine;

public partial class BattleMain : MonoBehaviour
{
	public class SmallTileInfo
	{
		public BaseUnit standingUnit;
		public EPathType pathType = EPathType.PT_DIRT;
		/// <summary>
		/// Four distances, each starting at 1e30 so that any computed distance compares smaller.
		/// </summary>
		public float[] distanceToNexus = new float[] {1e+30f, 1e+30f, 1e+30f, 1e+30f};
	}
	
	public class TileDistanceInfo
	{
		public float 		center_dist;
		public float[]		corner_dist = new float[4];
	}
	
	public enum EDITOR_MODE { NONE = -1, ANIM, SKILL, ETC }
	enum ANIMPLAY_MODE { STOP, PLAY }
	
	/// <summary>
	/// Listed from fastest to slowest; the underlying values run 0 to 8, so ANIMSPEED_100 is 4.
	/// </summary>
	enum ANIMATION_SPEED
	{
		ANIMSPEED_200,
		ANIMSPEED_175, 
		ANIMSPEED_150, 
		ANIMSPEED_125,
		ANIMSPEED_100,
		ANIMSPEED_50, 
		ANIMSPEED_25,
		ANIMSPEED_10, 
		ANIMSPEED_5
	};
	
	// 유닛에 애니메이션 이벤트를 넣어둔다.
	public void InitUnitAnimEvent( BaseUnit unit )
	{
		UnitInfo ui = ClGlobal.GetUnitInfo( unit.unitID );
		GameObject go = unit.gameObject;
		
		// The flag is kept on the per-type UnitInfo, so events are inserted once per unit type;
		// repeating the insertion would add duplicate events to the same clips.
		if( ui.animEventInserted == false )
		{				
			// 1. 사운드 이벤트
			for( int i=0 ; i<ui.animEventSounds.Count ; ++i )
			{
				SoundEventInfo sei = ui.animEventSounds[i];
				
				// animation
				foreach( AnimationState ani in go.animation )
				{
					if( ani.clip.name == sei.ani )
					{
						// Sound and particle events pass the list index so the handler can look
						// the entry up again; the other kinds pass the entry's param.
						AnimationEvent ae = AddAnimationEvt( sei, "AnimEventSound", i );
						ani.clip.AddEvent( ae );
					}
				}
			}
		
			// 2. 기본공격 이벤트
			for( int i=0 ; i<ui.animEventBaseAttacks.Count ; ++i )
			{
				BaseAttackEventInfo bei = ui.animEventBaseAttacks[i];
				
				// animation
				foreach( AnimationState ani in go.animation )
				{
					if( ani.clip.name == bei.ani )
					{
						AnimationEvent ae = AddAnimationEvt( bei, "AnimEventBaseAttack", bei.param );		// bei.param = 발화타이밍
						ani.clip.AddEvent( ae );
					}
				}
			}
			
			
			// 3. 스킬 이벤트
			for( int i=0 ; i<ui.animEventSkills.Count ; ++i )
			{
				SkillEventInfo sei = ui.animEventSkills[i];
				
				// animation
				foreach( AnimationState ani in go.animation )
				{
					if( ani.clip.name == sei.ani )
					{
						AnimationEvent ae = AddAnimationEvt( sei, "AnimEventSkill", sei.param );
						ani.clip.AddEvent( ae );
					}
				}
			}
			
			
			// 4. 애니끝 이벤트
			for( int i=0 ; i<ui.animEventAnimEnds.Count ; ++i )
			{
				AnimEndEventInfo seei = ui.animEventAnimEnds[i];
				
				// animation
				foreach( AnimationState ani in go.animation )
				{
					if( ani.clip.name == seei.ani )
					{
						AnimationEvent ae = AddAnimationEvt( seei, "AnimEventAnimEnd", seei.param );
						ani.clip.AddEvent( ae );
					}
				}
			}
			
			
			// 5. 파티클이벤트
			for( int i=0 ; i<ui.animEventParticles.Count ; ++i )
			{
				ParticleEventInfo pei = ui.animEventParticles[i];
				
				// animation
				foreach( AnimationState ani in go.animation )
				{
					if( ani.clip.name == pei.ani )
					{
						AnimationEvent ae = AddAnimationEvt( pei, "AnimEventParticle", i );
						ani.clip.AddEvent( ae );
					}
				}
			}
			
			// 6. 메소드 처리
			for( int i=0 ; i<ui.animEventCallMethods.Count ; ++i )
			{
				animEventCallMethod cmthd = ui.animEventCallMethods[i];
				
				// animation
				foreach( AnimationState ani in go.animation )
				{
					if( ani.clip.name == cmthd.ani )
					{
						AnimationEvent ae = AddAnimationMethodEvt( cmthd, cmthd.method );
						ani.clip.AddEvent( ae );
					}
				}
			}
			
			// 처리완료 - 한번만 등록 이벤트를 넣기위해
			ui.animEventInserted = true;
		}
	}

	
	// 애니메이션 이벤트 추가.
	AnimationEvent AddAnimationEvt( AnimEventInfo e, string functionName, int intParameter )
	{
		AnimationEvent ae = new AnimationEvent();
		// Fires earlier by the blend time: an event at 0.3 with animBlendTime 0.1 lands at 0.2,
		// and any time shorter than the blend time clamps to 0.
		ae.time = e.time - animBlendTime;
		if( ae.time < 0f )
			ae.time = 0f;
		ae.functionName = functionName;
		ae.intParameter = intParameter;
		
		return ae;
	}
	
	// 애니메이션 이벤트 추가 - 메소드
	AnimationEvent AddAnimationMethodEvt( AnimEventInfo e, AnimEventCallMethodType method )
	{
		AnimationEvent ae = new AnimationEvent();
		ae.time = e.time - animBlendTime;
		if( ae.time < 0f )
			ae.time = 0f;
		
		// functionName is the method Unity invokes on the object's scripts; a method value not
		// listed here leaves it unassigned, and no intParameter is given.
		switch( method )
		{
		case AnimEventCallMethodType.CameraBigShakeOn:
			ae.functionName = "CameraBigShakeOn";			break;
		case AnimEventCallMethodType.CameraBigShakeOff:
			ae.functionName = "CameraBigShakeOff";			break;
		case AnimEventCallMethodType.CameraSmallShakeOn:
			ae.functionName = "CameraSmallShakeOn";			break;
		case AnimEventCallMethodType.CameraSmallShakeOff:
			ae.functionName = "CameraSmallShakeOff";		break;
		}
		
		return ae;
	}

}
