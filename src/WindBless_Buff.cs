/*
 * Raises the owner's attack speed by a level-scaled share of its current value while active,
 * except for mage and elementalist units. It also shows an effect at one and a half times the
 * owner's height. Set_Level applies the bonus, and UnAssignEvents removes it under the same class
 * check.
 */
using UnityEngine;

public class WindBless_Buff : BuffBase
{
	private GameObject effect;
	public GameObject Effect_Obj;
	
	private float ATKSpeedAdded = 0f;
	
	private Vector3 effectPos = Vector3.zero;
	
	public WindBless_Buff() : base()
	{
		buffID = EBuffID.BI_WINDBLESS;
	}
	
	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);
	}
	
	public void Set_Level(int lev)
	{
		// Level 2 gives 10%: attackSpeed 1.5 gains 0.15. The amount is computed and logged even
		// for excluded classes.
		ATKSpeedAdded = buffOwner.attackSpeed * (0.05f*lev);
		Debug.Log("WindBless_Buff(" + lev + " - ATKSpeed : before(" + buffOwner.attackSpeed + ") after(" + (buffOwner.attackSpeed+ATKSpeedAdded) + ")");

		if(buffOwner.unitClass != EUnitClass.UC_MAGE && buffOwner.unitClass != EUnitClass.UC_ELEMENTALIST)
		{
			buffOwner.attackSpeed += ATKSpeedAdded;
		}
	}
	
	public override void UnAssignEvents ()
	{
		// This repeats the class test in Set_Level, so nothing is subtracted for mages and
		// elementalists, who never received the bonus.
		if(buffOwner.unitClass != EUnitClass.UC_MAGE && buffOwner.unitClass != EUnitClass.UC_ELEMENTALIST)
		{
			buffOwner.attackSpeed -= ATKSpeedAdded;
		}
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
			effectPos.y = buffOwner.unitHeight * 1.5f;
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
