/*
 * Raises the owner's armor by 30% of its current value while the buff lasts, and shows an effect
 * on the owner. AssignEvents stores the added amount so that UnAssignEvents subtracts exactly that
 * amount. BuffUpdate ends the buff when either the skill owner or the buff owner dies.
 */
using UnityEngine;

public class ShieldAura_Buff : BuffBase
{
	private GameObject effect;
	public GameObject Effect_Obj;

	private float armorAdded = 0f;
    
    private Vector3 effectPos = Vector3.zero;

	public ShieldAura_Buff() : base()
	{
		buffID = EBuffID.BI_SHIELDAURA;
	}

	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);

		// The amount is stored rather than recomputed: with armor 10, 3 is added and later 3 is
		// removed, even if armor changed in between.
		armorAdded = buffOwner.armor * 0.3f;
		buffOwner.armor += armorAdded;

	}

	public override void UnAssignEvents ()
	{
		buffOwner.armor -= armorAdded;

		buffOwner.BuffUpdate_Delegate -= BuffUpdate;
		buffOwner.buffsApplied.Remove (this);
	}
	
	public override void Activate ()
	{
		AssignEvents ();

        effect = Instantiate(Effect_Obj) as GameObject;
        effectPos = buffOwner.transform.localPosition;
        // The effect sits at half the owner's height and is parented to the owner so it follows
        // the unit.
        effectPos.y = buffOwner.unitHeight*0.5f;
        effect.transform.localPosition = effectPos;
        effect.transform.parent = buffOwner.transform;

		bActive = true;
		Add_BuffIcon();
	}

    public override void BuffUpdate(float dTime)
    {
        if (skillOwner.unitState == EUnitState.US_DEAD)
        {
            lifeTime = 0;
        }
		if (buffOwner.unitState == EUnitState.US_DEAD)
		{
			lifeTime = 0;
		}


        base.BuffUpdate(dTime);
    }

	public override void DeActivate ()
	{
		UnAssignEvents ();

		bActive = false;

        if (effect != null)
        {
            Destroy(effect);
        }

		Remove_BuffIcon ();
	}
	
	public override void Destroy ()
	{
		DeActivate ();
		Destroy (gameObject);
	}
}
