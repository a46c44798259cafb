using UnityEngine;

/* 
 * Debuff for blizzard skill
 * Applies damage and slow
 * Blizzard skill instantiates this.
 */

public class Blizzard_Debuff : DebuffBase
{
	// this is the total damage
	[System.NonSerialized]
	public float damageAmmount = 0;
	private GameObject effect;
	private bool bActive = false;
	private float elapsedTime = 0;
	private int numTicks = 0;
	
	[System.NonSerialized]
	public float movementSpeedPer; // between 0-1. 0.5f = 50% decrease in movement speed
	private float movementDeduction = 0; // portion of target's move speed taken away
	
	[System.NonSerialized]
	public GameObject slowEffect;
	public GameObject slowEffect_Obj;
	protected GameObject blizzardEffect_Obj;

	// flag for deciding whether to deduct damage by armor or not
	public EDamageType damageType = EDamageType.DT_PURE; // PURE or Normal;
	public int dotTicks = 2;
	
	private Vector3 effectPos = Vector3.zero;
	private Vector3 slowEffectPos = Vector3.zero;

	public Blizzard_Debuff() : base()
	{
		debuffID = EDebuffID.DI_BLIZZARD;
	}

	public void SetBlizzardEffect(GameObject effectObj)
	{
		blizzardEffect_Obj = effectObj;
	}

	public override void AssignEvents ()
	{
		debuffOwner.DebuffUpdate_Delegate += DebuffUpdate;
		debuffOwner.debuffsApplied.Add (this);
	}
	
	public override void UnAssignEvents ()
	{
		debuffOwner.DebuffUpdate_Delegate -= DebuffUpdate;
		debuffOwner.debuffsApplied.Remove (this);
	}
	public override void Activate ()
	{
		// Events are hooked before the death check, so Destroy can unhook them safely.
		AssignEvents ();

		//this should ideally not even pop up, since OnDestroy() and Destroy() functions clean up prifab from the memeory
		if(debuffOwner.unitState == EUnitState.US_DEAD)
		{
			// Destroy runs DeActivate, which adds movementDeduction back; it is still 0 at this
			// point.
			Destroy();
			return;
		}

		if (blizzardEffect_Obj != null)
		{
			effect = Instantiate(blizzardEffect_Obj) as GameObject;
			effectPos = debuffOwner.transform.localPosition;
			effectPos.y = debuffOwner.unitHeight;
			effect.transform.localPosition = effectPos;
			effect.transform.parent = debuffOwner.transform;
		}
		if(slowEffect_Obj != null)
		{
			slowEffect = Instantiate(slowEffect_Obj) as GameObject;
			slowEffectPos = debuffOwner.transform.localPosition;
			slowEffectPos.y = debuffOwner.unitHeight * 0.5f;
			slowEffect.transform.localPosition = slowEffectPos;
			slowEffect.transform.parent = debuffOwner.transform;
		}
		bActive = true;

		// All of the damage is dealt once, on activation; the ticks that follow only time the
		// slow.
		debuffOwner.TakeDamage(damageAmmount, debuffCaster, damageType);

		// The slow is a fraction of the current scaled speed, so 0.5 on a speed of 6 removes 3,
		// and DeActivate restores that same 3.
		movementDeduction = movementSpeedPer * debuffOwner.moveSpeed_SCALED;
		debuffOwner.moveSpeed_SCALED -= movementDeduction;
		Add_DeBuffIcon();
	}

	public override void DeActivate ()
	{
		UnAssignEvents ();

		debuffOwner.moveSpeed_SCALED += movementDeduction;

		bActive = false;
		
		Remove_DeBuffIcon ();

		// DeActivate destroys this object too, so Destroy does not destroy it again.
		Destroy(effect);
		Destroy(slowEffect);
		Destroy(gameObject);
	}
	
	public override void Destroy ()
	{
		DeActivate ();
	}

	// elapsed time is 0 when blizzard is first called!
	public override void DebuffUpdate (float dTime)
	{
		// in case, the owner of this debuff becomes deactivated, also destroy this
		if (bDestroy)
		{
			// Flagged in one update and destroyed on the next, so the debuff stops one frame after
			// its last tick.
			Destroy ();
		}
		
		if (bActive)
		{
			elapsedTime += dTime;

			if (elapsedTime >= 1)
			{
				numTicks++;
				// Subtracting 1 instead of resetting to 0 keeps the overflow, so the ticks stay
				// one second apart.
				elapsedTime -= 1;
				


				// With dotTicks 2, the slow lasts about two seconds.
				if (numTicks >= dotTicks)
				{
					bActive = false;
					bDestroy = true;
				}
			}
		}
	}
}
