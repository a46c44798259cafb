/*
 * Silence debuff with the DI_SILENCE id. It calls Silence on the owner and can attach an effect
 * prefab, set through SetSilenceEffect, at the owner's height. Time is counted in whole seconds.
 * UnSilence is called only when totTicks seconds have passed, not in DeActivate, and bDestroy then
 * lets the next update run Destroy.
 */
using UnityEngine;

public class Silence_Debuff : DebuffBase
{
    protected GameObject silenceEffect_Obj;
 
 	public int	totTicks = 2;
	
	private GameObject			effect;
	private bool				bActive = false;
	private float				elapsedTime = 0f;
	private int					numTicks	= 0;
	
	private Vector3				effectPos = Vector3.zero;
	
	public Silence_Debuff()
	{
		debuffID = EDebuffID.DI_SILENCE;
	}
	
	public void	SetSilenceEffect(GameObject effectObj)
	{
		silenceEffect_Obj = effectObj;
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
		
		if(silenceEffect_Obj != null)
		{
			effect = Instantiate(silenceEffect_Obj) as GameObject;
			// The parent is set before localPosition, so the position below is relative to the
			// owner.
			effect.transform.parent = debuffOwner.transform;
			
			effectPos = Vector3.zero;
			effectPos.y = debuffOwner.unitHeight*1.0f;
			effect.transform.localPosition = effectPos;
		}
		
		
		debuffOwner.Silence();
		
		bActive = true;

		Add_DeBuffIcon();
    }
	public override void DeActivate()
	{
		UnAssignEvents();
		bActive = false;

        Remove_DeBuffIcon();
		Destroy(effect);
	}
	public override void Destroy()
	{
		DeActivate();
		Destroy(this.gameObject);
	}
	public override void DebuffUpdate(float dTime)
	{
		
		
		
		if(bDestroy)
		{
			Destroy();
		}
		
		if(bActive)
		{
			elapsedTime+=dTime;
			
			if(elapsedTime >= 1.0f)
			{
				numTicks++;
				elapsedTime -= 1.0f;
				// With totTicks at 2, the owner is unsilenced at about 2 seconds and the debuff is
				// destroyed on the following update.
				if(numTicks >= totTicks)
				{
					bActive = false;
					bDestroy = true;
					debuffOwner.UnSilence();
				}
			}
		}
	}
}
