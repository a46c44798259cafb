/*
 * Moves a projectile along a three-point arc from the owner's fire node to the target's
 * mid-height. The endpoint is fixed when Init runs, so later target movement is not followed. Each
 * MoveProjectile call advances the spline three steps, or ten when btwiceSpeed is set. There is no
 * arrival check here; the object is destroyed only if the target becomes null.
 */
using UnityEngine;

public class Projectile_ArcToTarget : ProjectileMovementBase
{
	private Spline movementSpline;
	private Vector3[] controlPoints = new Vector3[3];

	public override void Init (EShotType _shotType, BaseUnit _owner, BaseUnit _target, float _flySeed)
	{
		base.Init(_shotType, _owner, _target, _flySeed);	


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
		
		Vector3 startPos = fireTrans.position + (ownerUnit as RangedBaseUnit).firePos;
		Vector3 endPos = targetUnit.transform.localPosition;
		// Aims at half the target's unitHeight above its position.
		endPos.y += targetUnit.unitHeight*0.5f;
		
		float x=0;	float y=0;	float z = 0;
		float diffScale = 0;
		
		controlPoints[0] = startPos;
		controlPoints[2] = endPos;
		
		diffScale = controlPoints[2].x - controlPoints[0].x;
		x = controlPoints[0].x + diffScale*0.5f;
		
		diffScale = controlPoints[2].y - controlPoints[0].y;
		// The arc is raised by 30% of the start-to-end distance. For example, a distance of 10
		// lifts the midpoint 3 units above the straight-line midpoint.
		y = controlPoints[0].y + diffScale*0.5f + (endPos-startPos).magnitude*0.3f;
		
		diffScale = controlPoints[2].z - controlPoints[0].z;
		z = controlPoints[0].z + diffScale*0.5f;
		
		controlPoints[1] = new Vector3(x,y,z);

		movementSpline = gameObject.AddComponent("Spline") as Spline;
		// As with the area arc, the magnitude is truncated before being multiplied by 5, which
		// sets the second Init argument.
		movementSpline.Init(controlPoints, (int)(endPos-startPos).magnitude*5, 100000f,1.0f);
	}
	
	public override void MoveProjectile()
	{
		if(targetUnit == null)
		{
			Destroy(this.gameObject, 0.1f);
			return;
		}
		// Three spline steps per call set the base speed.
		movementSpline.Update();
		movementSpline.Update();
		movementSpline.Update();
        if (btwiceSpeed)
        {
            // Seven extra steps make ten per call in total when btwiceSpeed is set.
            movementSpline.Update();
            movementSpline.Update();
            movementSpline.Update();
            movementSpline.Update();
            movementSpline.Update();
            movementSpline.Update();
            movementSpline.Update();
        }
		transform.position = movementSpline.CURPOS;
		transform.rotation = movementSpline.CURROT;
	}
}
