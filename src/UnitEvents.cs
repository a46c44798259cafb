using UnityEngine;
using System.Collections.Generic;

// 자손들이 상속하여 State Pattern의 Event를 구성하는데 사용한다.
public class EventArgs
{
	/// <summary>
	/// Never assigned here, so it stays null; handlers that receive EventArgs.none get null.
	/// </summary>
	public static EventArgs none;
}

// 어떤 캐릭터의 공격 이벤트인가 ?
public class AttackEventArgs : EventArgs
{
	public BaseUnit		attacker;
	
	public AttackEventArgs( BaseUnit attacker){
		this.attacker= attacker;
	}
}

public class DeathEventArgs : EventArgs
{
	public BaseUnit				deadUnit;
	public BaseUnit				attacker;
	
	public DeathEventArgs( BaseUnit deadUnit, BaseUnit attacker)
	{
		this.deadUnit = deadUnit;
		this.attacker = attacker;
	}
}

/////////////////////

// Path is tail first
public class PathEventArgs : EventArgs
{
	/// <summary>
	/// Ordered from the tail, per the comment on this class.
	/// </summary>
	public List<ClPathNode> path;
	public Vector3 finalPosition;
	
	public PathEventArgs(List<ClPathNode> path, Vector3 finalPosition)
	{
		
		this.path = path;
		this.finalPosition = finalPosition;
	}
}

/////////////////////

// This class is used when the behavior is entered and we only have a position
// to use for initialization.
public class PositionEventArgs: EventArgs
{
	public Vector3 position;
	
	public PositionEventArgs(Vector3 position)
	{
		this.position = position;
	}
}

/////////////////////
public class SkillEventArgs : EventArgs
{
	public int          skillIndex;
	public SkillType    skillType;

	public SkillEventArgs(int skillIndex, SkillType skillType)
	{
		this.skillIndex = skillIndex;
		this.skillType  = skillType;
	}
}

/////////////////////
public class BlockEventArgs : EventArgs
{
	public BaseUnit			blockUnit;
	
	public BlockEventArgs(BaseUnit _blockUnit){
		blockUnit = _blockUnit;
	}
}
