/*
 * Reflects part of each melee or ranged hit back onto the attacker as pure damage while the buff
 * is active. Activate hooks Attacked and BuffUpdate onto the owner's delegates and registers the
 * buff in buffsApplied. DeActivate undoes both and removes the hit effect, and Destroy also
 * removes the buff's own object. BuffUpdate cuts the buff's life short when the skill owner dies.
 */
using UnityEngine;

public class Reflection_Buff : BuffBase
{
	public GameObject Effect_Obj;

	private GameObject effect;
	private Vector3 effectPos = Vector3.zero;
	private float effectScale;

	public GameObject shieldHitEffect;
    [System.NonSerialized]
    public float damageReflectPer;

	public Reflection_Buff() : base()
	{
		buffID = EBuffID.BI_REFLECTION;
	}

	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
        buffOwner.Attacked_Delegate += Attacked;
		buffOwner.buffsApplied.Add (this);
		effectScale = buffOwner.unitHeight*0.6f;
	}

	public override void UnAssignEvents ()
	{
        buffOwner.Attacked_Delegate -= Attacked;
		buffOwner.BuffUpdate_Delegate -= BuffUpdate;
		buffOwner.buffsApplied.Remove (this);
	}

	public override void Activate ()
	{
		AssignEvents ();
		bActive = true;
		Add_BuffIcon();
	}

    public override void DeActivate ()
	{
		UnAssignEvents ();
		bActive = false;
        if (effect != null)
        {
            GameObject.Destroy(effect);
        }
		Remove_BuffIcon ();
	}
	
	public override void Destroy ()
	{
		DeActivate ();
		GameObject.Destroy (gameObject);
	}

    public float Attacked(BaseUnit attacker, float damage, EDamageType damageType)
    {
        if (damageType == EDamageType.DT_MELEE || damageType == EDamageType.DT_RANGE)
        {
			// With damageReflectPer 0.3 and a 100-damage hit, the attacker takes 30 as DT_PURE
			// damage rather than as the incoming type.
			attacker.TakeDamage(damage*damageReflectPer, buffOwner, EDamageType.DT_PURE);

            if (Effect_Obj != null)
            {
                // Each reflected hit spawns a new effect, and the field keeps only the latest
                // instance, which is the one DeActivate destroys.
                effect = Instantiate(Effect_Obj) as GameObject;
                effectPos = buffOwner.transform.localPosition;
                effectPos.y = buffOwner.unitHeight*0.5f;
                effect.transform.localPosition = effectPos;
                effect.transform.parent = buffOwner.transform;
                effect.transform.localRotation = Quaternion.identity;
				effect.transform.localScale = new Vector3(effectScale, effectScale, effectScale);
            }
        }
        // Returns 0 whatever the damage type.
        return 0.0f;
    }

    public override void BuffUpdate(float dTime)
    {
        // Setting lifeTime to 0 leaves expiry to base.BuffUpdate, called below.
        if (skillOwner.unitState == EUnitState.US_DEAD)
        {
            lifeTime = 0;
        }
        base.BuffUpdate(dTime);
    }
}
