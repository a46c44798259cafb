using UnityEngine;

public class Projectile_ArcToArea : ProjectileMovementBase
{
	private Vector3	startPos		= Vector3.zero;
	private Vector3 endPos			= Vector3.zero;
	private Vector3[] controlPoints = new Vector3[3];
	private Spline movementSpline;
	
	public override void Init (EShotType _shotType, BaseUnit _owner, BaseUnit _target, float _flySeed)
	{
		base.Init(_shotType, _owner, _target, _flySeed);

      	startPos	= Vector3.zero;
		endPos		= Vector3.zero;
		
		// Searches the owner's child transforms for one named by fireNode, falling back to this
		// projectile's own transform. ownerUnit must be a RangedBaseUnit: otherwise the cast
		// yields null and reading fireNode throws.
		Transform[] childs = ownerUnit.GetComponentsInChildren<Transform>();
		Transform fireTrans = transform;
		for(int i=0; i < childs.Length; i++)
		{
			if(childs[i].name == (ownerUnit as RangedBaseUnit).fireNode)
			{
				fireTrans = childs[i];
				break;
			}
		}
		startPos	=  fireTrans.position+ (ownerUnit as RangedBaseUnit).firePos;
		endPos		= targetUnit.transform.localPosition;
		
		// The landing point is scattered up to one unit on x and z around the target, so the
		// projectile lands on an area rather than on the target.
		endPos.x += Random.Range(-1f, 1.0f);
		endPos.z += Random.Range(-1f, 1.0f);
		
		float x=0;	float y=0;	float z = 0;
		float diffScale = 0;
		
		controlPoints[0] = startPos;
		controlPoints[2] = endPos;
		
		diffScale = controlPoints[2].x - controlPoints[0].x;
		x = controlPoints[0].x + diffScale*0.5f;
		
		diffScale = controlPoints[2].y - controlPoints[0].y;
		// The middle control point sits halfway between start and end, raised by 40% of the
		// distance. For example, a start of (0,2,0) and an end of (10,0,0) are about 10.2 apart,
		// giving a control point of (5, about 5.08, 0).
		y = controlPoints[0].y + diffScale*0.5f + (endPos-startPos).magnitude*0.4f;
		
		diffScale = controlPoints[2].z - controlPoints[0].z;
		z = controlPoints[0].z + diffScale*0.5f;
		
		controlPoints[1] = new Vector3(x,y,z);

		movementSpline = gameObject.AddComponent("Spline") as Spline;
		// The cast applies to the magnitude before the multiplication, so a distance of 10.2 gives
		// 10 * 5 = 50.
		movementSpline.Init(controlPoints, (int)(endPos-startPos).magnitude*5, 100000f,0.1f);
	}
	
	public override void MoveProjectile()
	{
		if(targetUnit == null)
		{
			Destroy(this.gameObject, 0.1f);
			return;
		}
		movementSpline.Update();
		transform.position = movementSpline.CURPOS;
		transform.rotation = movementSpline.CURROT;
		
		// Arrival is tested against endPos, which was built from the target's localPosition, and
		// projectileBase is then destroyed after one second.
		if((transform.localPosition - endPos).magnitude < 0.1f)
		{
			Destroy(projectileBase.gameObject, 1.0f);	
		}
	}
}
