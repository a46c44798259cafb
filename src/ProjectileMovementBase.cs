/*
 * Base for projectile movement behaviours. Init stores the shot type, the owner, the target and
 * the flying speed. MoveProjectile is empty here, and each subclass overrides it to advance the
 * projectile one step per call. btwiceSpeed is read by the arc-to-target movement.
 */
using UnityEngine;

public class ProjectileMovementBase : MonoBehaviour
{
	public EShotType		shotType;
	public BaseUnit 		ownerUnit;
	public BaseUnit 		targetUnit;
	public float			flyingSpeed;
	public ProjectileBase	projectileBase;
    public bool btwiceSpeed = false;
	
	public virtual void Init(EShotType _shotType, BaseUnit _owner, BaseUnit _target, float _flySeed)
	{
		shotType		= _shotType;
		ownerUnit		= _owner;
		targetUnit		= _target;
		flyingSpeed 	= _flySeed;
	}
	
	public virtual void MoveProjectile()
	{
	}
}
