/*
 * Move destinations for ClAIStateMoveTo: a fixed point, a followed unit or a waypoint path.
 * GetPosition gives the current waypoint, GetFinalPosition the end goal, and GetNextPosition moves
 * to the next waypoint, returning false when none remains. Only the path variant ever advances.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ClMoveTarget
{
	protected ClMoveTarget()
	{
	}
	
	public abstract Vector3 GetPosition();
	public abstract Vector3 GetFinalPosition();
	public abstract bool GetNextPosition(ref Vector3 nextPosition);
	public abstract string GetDescription();
}
public class ClMoveTargetPosition: ClMoveTarget
{
	public ClMoveTargetPosition(Vector3 position)
	{
		this.position = position;
	}

	/// <summary>
	/// Fixes a point the given distance ahead along the owner's facing at construction time, not
	/// updated later.
	/// </summary>
	public ClMoveTargetPosition(BaseUnit owner, float distance)
	{
		position = owner.transform.position + owner.transform.forward.normalized * distance;
	}
	private Vector3 position;
	
	public override Vector3 GetPosition()
	{
		return this.position;
	}
	
	public override Vector3 GetFinalPosition()
	{
		return this.position;
	}
	
	public override bool GetNextPosition(ref Vector3 nextPosition)
	{
		return false;
	}
	
	public override string GetDescription()
	{
		return "position";
	}
}
public class ClMoveTargetUnit: ClMoveTarget
{
	public ClMoveTargetUnit(BaseUnit target)
	{
		this.target = target;
		this.targetLastPosition = target.transform.position;
	}

	private BaseUnit target;
	private Vector3 targetLastPosition;
	
	/// <summary>
	/// Tracks the target live, falling back to where it stood at construction once the reference is
	/// null.
	/// </summary>
	public override Vector3 GetPosition()
	{
		return this.target != null ? this.target.transform.position : this.targetLastPosition;
	}
	
	/// <summary>
	/// The final goal is the target's own move target, so a moving unit is chased to where it is
	/// heading.
	/// </summary>
	public override Vector3 GetFinalPosition()
	{
		return this.target != null ? this.target.moveTarget : this.targetLastPosition;
	}
	
	public override bool GetNextPosition(ref Vector3 nextPosition)
	{
		return false;
	}
	
	public override string GetDescription()
	{
		return "unit";
	}
}
public class ClMoveTargetPath: ClMoveTarget
{
	public ClMoveTargetPath(List<ClPathNode> path, Vector3 finalPosition)
	{
		this.path = path;
		this.finalPosition = finalPosition;
		this.targetTransform = null;
	}
	
	/// <summary>
	/// Following a transform makes the final position track it, while the stored copy serves only
	/// once the transform is null.
	/// </summary>
	public ClMoveTargetPath(List<ClPathNode> path, Transform targetTransform)
	{
		this.path = path;
		this.targetTransform = targetTransform;
		this.finalPosition = targetTransform.position;
	}

	private List<ClPathNode> path;
	private Vector3 finalPosition;
	private Transform targetTransform;
	
	/// <summary>
	/// An empty path sends the mover straight to the final position.
	/// </summary>
	public override Vector3 GetPosition()
	{
		if (this.path.Count > 0)
		{
			return this.path[0].moveTarget;
		}
		return this.GetFinalPosition();
	}
	
	public override Vector3 GetFinalPosition()
	{
		return this.targetTransform != null ? this.targetTransform.position : this.finalPosition;
	}
	
	/// <summary>
	/// Consumes the caller's list in place: with three nodes, calls return node 2, node 3, then the
	/// final position, then false.
	/// </summary>
	public override bool GetNextPosition(ref Vector3 nextPosition)
	{
		if (this.path.Count > 1)
		{
			this.path.RemoveAt(0);
			nextPosition = this.path[0].moveTarget;
			return true;
		}
		if (this.path.Count == 1)
		{
			this.path.Clear();
			nextPosition = this.GetFinalPosition();
			return true;
		}
		return false;
	}
	
	public override string GetDescription()
	{
		return "path";
	}
}
