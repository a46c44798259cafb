/*
 * Raises the owner's block chance by 30% of its current value while active. The added amount is
 * stored so that UnAssignEvents subtracts the same value.
 */
using UnityEngine;

public class Testudo_Buff : BuffBase
{
	private GameObject effect;
	public GameObject Effect_Obj;

	private float BlockRatioAdded;

	public Testudo_Buff() : base()
	{
		buffID = EBuffID.BI_TESTUDO;
	}

	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);
		
		// With blockChance 0.2, 0.06 is added, giving 0.26; the result is not capped here.
		BlockRatioAdded = buffOwner.blockChance * 0.3f;
		buffOwner.blockChance += BlockRatioAdded;

	}

	public override void UnAssignEvents ()
	{
		buffOwner.blockChance -= BlockRatioAdded;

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
