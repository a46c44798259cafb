/*
 * Homing movement: each call moves flyingSpeed times deltaTime toward the target's current
 * position at half its height, and turns to face that direction. It stops moving when the target
 * is null, and it has no arrival check of its own.
 */
using UnityEngine;

public class Projectile_StraightAtTarget : ProjectileMovementBase
{
	public override void MoveProjectile()
	{
		Vector3 targetDest = Vector3.zero;
		Vector3 moveVec = Vector3.zero;
		
		if(targetUnit == null)
			return;
		
		targetDest = targetUnit.transform.position;
		targetDest.y += targetUnit.unitHeight*0.5f;
		moveVec = targetDest - transform.position;
		transform.position += moveVec.normalized * flyingSpeed * Time.deltaTime;
		transform.rotation = Quaternion.LookRotation(moveVec);
	}
}
