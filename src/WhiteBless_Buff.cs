/*
 * Adds 2% of the owner's base attack damage and of its armor while active, and shows an effect at
 * the owner's feet. Both amounts are computed in AssignEvents and stored, so UnAssignEvents
 * removes exactly what was added.
 */
using UnityEngine;

public class WhiteBless_Buff : BuffBase
{
	private GameObject effect;
	public GameObject Effect_Obj;
	
	private float ATKAdded = 0f;
	private float DEFAdded = 0f;
	
	private Vector3 effectPos = Vector3.zero;
	
	public WhiteBless_Buff() : base()
	{
		buffID = EBuffID.BI_WHITEBLESS;
	}
	
	public override void AssignEvents ()
	{
        buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);
		
        // With baseAttackDamage 50 and armor 10, 1 and 0.2 are added.
        ATKAdded = buffOwner.baseAttackDamage * 0.02f;
		DEFAdded = buffOwner.armor * 0.02f;
		
		buffOwner.baseAttackDamage += ATKAdded;
		buffOwner.armor += DEFAdded;
	}
	
	public override void UnAssignEvents ()
	{
        buffOwner.baseAttackDamage -= ATKAdded;
		buffOwner.armor -= DEFAdded;
		
		buffOwner.BuffUpdate_Delegate -= BuffUpdate;
		buffOwner.buffsApplied.Remove (this);
	}
	
	public override void Activate ()
	{
		AssignEvents ();
		
		if (Effect_Obj != null)
		{
			effect = Instantiate(Effect_Obj) as GameObject;
			effectPos = buffOwner.transform.localPosition;
			// Multiplying by 0 puts the effect at height 0.
			effectPos.y = buffOwner.unitHeight * 0f;
			effect.transform.localPosition = effectPos;
			effect.transform.parent = buffOwner.transform;
		}
		bActive = true;
		Add_BuffIcon();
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
