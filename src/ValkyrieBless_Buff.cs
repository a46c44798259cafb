/*
 * Raises the owner's crit chance by a level-scaled share of its current value and shows an effect
 * at half the owner's height. The bonus is applied only in Set_Level, which needs buffOwner set.
 * UnAssignEvents subtracts the stored bonus, which is 0 if Set_Level was never called.
 */
using UnityEngine;

public class ValkyrieBless_Buff : BuffBase
{
	private GameObject effect;
	public GameObject Effect_Obj;
	
	private float CriticalAdded = 0f;
	
	private Vector3 effectPos = Vector3.zero;
	
	public ValkyrieBless_Buff() : base()
	{
		buffID = EBuffID.BI_VALKYRIEBLESS;
	}
	
	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);
	}
	
	public void Set_Level(int lev)
	{
		// Level 3 adds 15% of the current crit chance: critChance 0.2 becomes 0.23.
		CriticalAdded = buffOwner.critChance * (0.05f*lev);
		Debug.Log("ValkyrieBless_Buff(" + lev + " - CriticalChance : before(" + buffOwner.critChance + ") after(" + (buffOwner.critChance+CriticalAdded) + ")");
		buffOwner.critChance += CriticalAdded;
	}
	
	public override void UnAssignEvents ()
	{
		buffOwner.critChance -= CriticalAdded;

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
			effectPos.y = buffOwner.unitHeight*0.5f;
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
