/*
 * Starts one skill use. Each constructor picks a skill kind: self buff, unit target, ground point
 * or direction. OnBeginBehavior then either starts a ClAIStateSkill at once or first moves the
 * owner into range. Unit-targeted skills approach through AIBehaviorApproachTarget, and ground
 * skills through AIBehaviorMove to the point. Direction and self skills never move. The chosen
 * target, point or direction is written onto the owner before the skill state starts.
 */
using UnityEngine;

public class AIBehaviorSkillTarget : AIBehavior
{
	SkillType skillType;
	BaseUnit target;
	Vector3 position;
	Vector3 direction;
	/// <summary>
	/// For a unit target this includes both radii. For a ground point it is the raw cast range. It
	/// stays 0 for self and direction skills.
	/// </summary>
	float range;
	#region constructors/distructor
	
	//이 대상에게 사용하는 단일타겟 스킬.
	public AIBehaviorSkillTarget( BaseUnit owner )
		:base( owner )
	{
		this.type = EBehaviorType.BT_SKILLTARGET;
		skillType = SkillType.ST_SELF_BUFF;
		target = null;
		range = 0;
	}
	
	//이 대상에게 사용하는 단일타겟 스킬.
	public AIBehaviorSkillTarget( BaseUnit owner, BaseUnit target, float range )
		: base( owner )
	{
		this.type = EBehaviorType.BT_SKILLTARGET;
		skillType = SkillType.ST_TARGET;
		this.target = target;
		// With a null target only the given range is kept. Otherwise both radii are added; for
		// example, range 3 with radii 0.5 and 0.5 gives 4.
		if( target == null )
		{
			this.range = range;
		}
		else
		{
			this.range = range + owner.unitRadius + target.unitRadius;
		}
	}
	
	//벡터 잡고 쏘는 스킬..
	public AIBehaviorSkillTarget( BaseUnit owner, Vector3 position, float range )
		: base( owner )
	{
		this.type = EBehaviorType.BT_SKILLTARGET;
		skillType = SkillType.ST_GROUND;
		target = null;
		this.range = range;
		this.position = position;
	}
	
	//방향지정 스킬
	public AIBehaviorSkillTarget( BaseUnit owner, Vector3 direction )
		:base( owner )
	{
		this.type = EBehaviorType.BT_SKILLTARGET;
		skillType = SkillType.ST_DIRECTION;
		target = null;
		range = 0;
		this.direction = direction;
	}
	
	#endregion

	#region state transition
	static System.Action<AIBehavior, EventArgs>[,] transitions = new System.Action<AIBehavior, EventArgs>[78, 14];
	#endregion
	
	#region accessors
	protected override System.Action<AIBehavior, EventArgs>[,] Transitions
	{
		get
		{
			return transitions;
		}
	}
	#endregion
	
	public override string GetDescription()
	{
		return "SkillTarget";
	}
	#region transition methods
	static void TApproach( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorSkillTarget).Approach( args );
	}
		
	static void TDoSkill( AIBehavior b, EventArgs args )
	{
		(b as AIBehaviorSkillTarget).DoSkill( args );
	}
	#endregion
	
	#region utilities
	protected override void RegisterEventListeners() { owner.checkTargetRange = true; }
	protected override void DeregisterEventListeners() { owner.checkTargetRange = false; }
	
	protected override void OnBeginBehavior()
	{
		switch( skillType )
		{
		case SkillType.ST_TARGET:
			owner.targetUnit = target;
			owner.unitCommandState = EUnitCommandState.UCS_SKILL_TARGET;
			// if target is within range, attack immediately
			// otherwise, approach
			Vector3 diff = owner.transform.position - target.transform.position;
			// This compares the plain length, not the squared one. With range 4, a 5-unit gap
			// approaches and a 3.5-unit gap casts at once.
			if( diff.magnitude > range )
			{
				Approach( EventArgs.none );
			}
			else
			{
				DoSkill( EventArgs.none );
			}
			break;
		case SkillType.ST_SELF_OFFENSIVE:
		case SkillType.ST_SELF_BUFF:
			owner.unitCommandState = EUnitCommandState.UCS_SKILL_NONTARGET;
			DoSkill( EventArgs.none );
			break;
		case SkillType.ST_DIRECTION:
		case SkillType.ST_DIRECTION_SECTOR:
			owner.targetUnit = target;	// 방향이라도 대상위치에 쓰고 싶을 수 있으니 정보는 남겨둠
			owner.unitCommandState = EUnitCommandState.UCS_SKILL_DIR;
			owner.skillDirection = direction;
			DoSkill( EventArgs.none );
			break;
		case SkillType.ST_GROUND:	//vector - flow through
		case SkillType.ST_GROUND_BOX:
		case SkillType.ST_GROUND_SECTOR:
			owner.targetUnit = target;	// 땅을 찍어도 대상위치에 쓰고 싶을 수 있으니 정보는 남겨둠
			owner.unitCommandState = EUnitCommandState.UCS_SKILL_GROUND;
			owner.skillGroundPos = position;
			// if target is within range, attack immediately
			// otherwise, approach
			diff = owner.transform.position - position;
			// Example: with the ground point 10 away and range 6, the owner moves until it is
			// within 6 of the point. At 5 away it casts now.
			if( diff.magnitude > range )
			{
				DoTransition( new AIBehaviorMove( owner, position, range ) );
			}
			else
			{
				DoSkill( EventArgs.none );
			}
			break;
		}
			
	}
	
	void Approach( EventArgs args )
	{
		// With no target, this does nothing and no transition happens.
		if( target != null )
		{
			DoTransition( new AIBehaviorApproachTarget( owner, target, range ) );
		}
	}
	
	void DoSkill( EventArgs args )
	{
		// Ground, direction and self-buff constructors store a null target, so those skills start
		// with a null target.
		DoTransition( new ClAIStateSkill( owner, target ) );
	}
	#endregion
}
