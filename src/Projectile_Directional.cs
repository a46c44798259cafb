using UnityEngine;

public class Projectile_Directional : ProjectileMovementBase
{
	public override void MoveProjectile()
	{
		Vector3 targetDest = Vector3.zero;
		Vector3 moveVec = Vector3.zero;
		
		// The destination is recalculated each frame from the owner, so turning the owner bends
		// the shot.
		targetDest = ownerUnit.transform.localPosition + ownerUnit.transform.forward*20.0f;
		moveVec = targetDest - transform.position;
		transform.position += moveVec.normalized * flyingSpeed * Time.deltaTime;
		transform.rotation = Quaternion.LookRotation(moveVec);
		
		// Destroyed within 0.5 units of a point 20 units ahead of the owner, or once the next step would reach it.
		if((transform.localPosition - targetDest).magnitude < 0.5f || (transform.localPosition - targetDest).magnitude <= flyingSpeed * Time.deltaTime)
		{
			Destroy(projectileBase.gameObject);	
		}
	}
}
