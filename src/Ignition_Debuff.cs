/*
 * Damage-over-time debuff with the DI_IGNITION id. It calls the owner's TakeDamage with
 * DAMAGEAMOUNT, credited to the caster, once per second for dotTicks ticks. After the last tick it
 * sets bDestroy, and the actual Destroy happens on the next update call.
 */
using UnityEngine;

public class Ignition_Debuff : DebuffBase
{
    private bool bActive = false;
    private float elapsedTime = 0f;
    private int numTicks = 0;
  	private float	 damageAmount;
	public float DAMAGEAMOUNT
    { get { return damageAmount; } set { damageAmount = value; } }
	public int dotTicks = 2;

	private EDamageType damageType = EDamageType.DT_DOT;
	
	public Ignition_Debuff()
	{
		debuffID = EDebuffID.DI_IGNITION;
	}
	
	public override void AssignEvents()
	{
		debuffOwner.DebuffUpdate_Delegate += DebuffUpdate;
		debuffOwner.debuffsApplied.Add(this);
	}
	public override void UnAssignEvents()
	{
		debuffOwner.DebuffUpdate_Delegate -= DebuffUpdate;
		debuffOwner.debuffsApplied.Remove(this);
	}
	public override void Activate()
	{
		AssignEvents();
		bActive = true;

		Add_DeBuffIcon();
	}
	public override void DeActivate()
	{
		UnAssignEvents();
		bActive = false;

        Remove_DeBuffIcon();
	}
	public override void Destroy()
	{
		DeActivate();
		Destroy(this.gameObject);
	}
	public override void DebuffUpdate(float dTime)
	{
		// Once Destroy runs, DeActivate has already cleared bActive, so the block below does
		// nothing for the rest of this call.
		if(bDestroy)
		{
			Destroy();
		}
		
		if(bActive)
		{
			elapsedTime+=dTime;
			
			// Subtracting one second keeps the remainder, so ticks do not drift. For example, two
			// 0.7-second frames give 1.4, which triggers a tick and leaves 0.4.
			if(elapsedTime >= 1.0f)
			{
				numTicks++;
				elapsedTime -= 1.0f;
				debuffOwner.TakeDamage(damageAmount, debuffCaster, damageType);
				Debug.Log("IGNITON DEBUFF CAUSING DAMAGE");
				// With dotTicks at 2, damage lands at about 1 second and 2 seconds, and the object
				// is destroyed on the following update.
				if(numTicks >= dotTicks)
				{
					bActive = false;
					bDestroy = true;
				}
			}
		}
	}
}
