using UnityEngine;

public class Projectile_FromAbove : ProjectileMovementBase
{
    public Vector3 target_pos = Vector3.zero;
	private Vector3 dir = Vector3.zero;
	
    public override void MoveProjectile()
    {
        float dis = 0f;
        // Without a target the shot stays still, even though it flies to target_pos.
        if (targetUnit == null)
            return;
		
        dir = target_pos - transform.position;
        dis = Mathf.Sqrt(dir.x * dir.x + dir.y * dir.y + dir.z * dir.z);
        // Impact fires within 0.1 units or when this frame's step reaches the destination, but movement continues the same frame; nothing here stops
        // repeated calls.
        if (dis <= 0.1f || dis <= flyingSpeed * Time.deltaTime)
        {
            projectileBase.ManualCollisionEnter();
        }
        transform.position += dir.normalized * flyingSpeed * Time.deltaTime;
        transform.rotation = Quaternion.LookRotation(dir);
    }
}
