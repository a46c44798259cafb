/*
 * Doubles the owner's armor while active by adding an amount equal to its current armor.
 * UnAssignEvents removes that same stored amount. No effect is created here; DeActivate only
 * destroys one if it is set.
 */
using UnityEngine;

public class Swordformation_Buff : BuffBase
{
	private GameObject effect;
	public GameObject Effect_Obj;

	private float armorAdded = 0f;

	public Swordformation_Buff() : base()
	{
		buffID = EBuffID.BI_SWORDFORMATION;
	}

	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);

		// With armor 12, 12 is added now and the same 12 is removed later.
		armorAdded = buffOwner.armor * 1f;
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
