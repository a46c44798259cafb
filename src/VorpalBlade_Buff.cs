using UnityEngine;

/// <summary>
/// Heals the owner for a tenth of the damage it deals to the unit it just attacked. Each base
/// attack records the target and hooks StealLift onto that target's Attacked delegate. The hook
/// heals the owner when the owner is the attacker, then unhooks itself.
/// </summary>
public class VorpalBlade_Buff : BuffBase
{
	public GameObject Effect_Obj;
	
	private GameObject effect;

	public BaseUnit targetUnit;

	public VorpalBlade_Buff() : base()
	{
		buffID = EBuffID.BI_VORPALBLADE;
	}

	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.BaseAttack_Delegate += Hit;
		buffOwner.buffsApplied.Add (this);
	}

	public override void UnAssignEvents ()
	{
		buffOwner.BaseAttack_Delegate -= Hit;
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

	public float Hit(BaseUnit _targetUnit)
	{
		// Only the latest target is kept, and a hit leaves at most one subscription on its target.
		targetUnit = _targetUnit;
		if(targetUnit != null)
		{
			targetUnit.Attacked_Delegate -= StealLift;
			targetUnit.Attacked_Delegate += StealLift;
		}
		return 0.0f;
	}

	public float StealLift(BaseUnit attackingUnit, float damageAmmount, EDamageType damageType)
	{
		// An attack from a dead or zero-HP unit heals nothing and leaves the hook in place.
		if(attackingUnit.unitState == EUnitState.US_DEAD || attackingUnit.hitPoints <= 0)
		{
			return 0.0f;
		}
		if(attackingUnit == buffOwner)
		{
			// A 50-damage hit heals the owner for 5.
			float healAmountVal = damageAmmount * 0.1f;

			buffOwner.Heal(healAmountVal);

			Debug.Log(buffOwner.gameObject.name + "(" + buffOwner.unitID + ") StealLift : " + healAmountVal);

			// Unhooking after the heal means each recorded hit pays out at most once.
			if(targetUnit != null)
			{
				targetUnit.Attacked_Delegate -= StealLift;
			}
		}
		return 0.0f;
	}
}
