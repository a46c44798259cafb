/*
 * Poison damage over time with the DI_POISON id. Each whole second it deals a fixed 5 damage
 * through the owner's TakeDamage, for dotTicks ticks. Activate instantiates the effect prefab with
 * no null check, so SetPoisonEffect must be called first. After the final tick, bDestroy is set
 * and the next update destroys the debuff and its effect.
 */
using UnityEngine;

public class Poison_Debuff : DebuffBase
{
    protected GameObject poisonEffect_Obj;
 
	private EDamageType	damageType = EDamageType.DT_DOT;
	
	public int	dotTicks	= 2;
	
	private GameObject			effect;
	private bool				bActive = false;
	private float				elapsedTime = 0f;
	private int					numTicks	= 0;
	
	private Vector3				effectPos = Vector3.zero;
	
	public Poison_Debuff()
	{
		debuffID = EDebuffID.DI_POISON;
	}
	
	public void	SetPoisonEffect(GameObject effectObj)
	{
		poisonEffect_Obj = effectObj;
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
		
		effect = Instantiate(poisonEffect_Obj) as GameObject;
		
		// localPosition is set before the effect has a parent, so it acts as a world position.
		// Reparenting keeps that world position: the owner's local x and z, at unitHeight.
		effectPos = debuffOwner.transform.localPosition;
		effectPos.y = debuffOwner.unitHeight;
		effect.transform.localPosition = effectPos;
		
		effect.transform.parent = debuffOwner.transform;
		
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
				// The damage per tick is fixed at 5, whatever the debuff is configured with.
				debuffOwner.TakeDamage(5.0f, debuffCaster, damageType);
				if(numTicks >= dotTicks)
				{
					bActive = false;
					bDestroy = true;
				}
			}
		}
	}
}
