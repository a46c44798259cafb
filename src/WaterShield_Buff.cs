/*
 * Absorbs incoming damage into a shield pool until the pool runs out or the owner dies. Activate
 * hooks Attacked onto the owner's Attacked delegate and spawns an effect at unit scale. Each hit
 * plays a block particle and drains shieldHP. When the pool reaches zero, the buff deactivates and
 * destroys its own object. BuffUpdate zeroes lifeTime once the owner dies.
 */
using UnityEngine;

public class WaterShield_Buff : BuffBase
{
	public GameObject Effect_Obj;

	private GameObject effect;
	private Vector3 effectPos = Vector3.zero;

	/// <summary>
	/// Must be set before hits arrive; each hit subtracts the full damage from it.
	/// </summary>
	public float shieldHP;

	private float effectScale;
	
	public WaterShield_Buff() : base()
	{
		buffID = EBuffID.BI_WATERSHIELD;
	}
	
	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.Attacked_Delegate += Attacked;
		buffOwner.buffsApplied.Add (this);
		effectScale = 1f;
	}
	
	public override void UnAssignEvents ()
	{
		buffOwner.Attacked_Delegate -= Attacked;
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
			effectPos.y = buffOwner.unitHeight * 0.5f;
			effect.transform.localPosition = effectPos;
			effect.transform.parent = buffOwner.transform;
			effect.transform.localRotation = Quaternion.identity;
			effect.transform.localScale = new Vector3(effectScale, effectScale, effectScale);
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
	/// <summary>
	/// The return value is the damage the shield absorbs; TakeDamage subtracts it from the hit.
	/// </summary>
	public float Attacked(BaseUnit attacker, float damage, EDamageType damageType)
	{
		if(attacker != null)
			Debug.Log(buffOwner + " - attacked by " + attacker.name + " | Damage: "+damage);
		else
			Debug.Log(buffOwner + " | Damage: "+damage);
		
		float effectPos = buffOwner.unitHeight *0.5f;
		
		// The particle plays on every hit, including the one that breaks the shield.
		ParticleHelper.StartParticleEffect(buffOwner.transform, "Prefabs/Effects/bosses/miss blue/water shield block", new Vector3(0, effectPos, 0));
		
		// While the shield holds, the full damage is returned.
		float _remainDamage = damage;
		
		// With shieldHP 30 and damage 50, the shield ends at -20, and the 30 it held is what gets
		// returned, so only the overflow of 20 is taken.
		shieldHP -= damage;

		// A pool of exactly 0 also breaks the shield: with 30 HP and a 30-damage hit, 30 + 0 = 30
		// is returned.
		if(shieldHP <= 0)
		{
            // DeActivate unhooks Attacked before the object is destroyed, so later hits no longer
            // reach this handler.
            DeActivate();
            Destroy(gameObject);
			_remainDamage = damage + shieldHP;
		}
		return _remainDamage;
	}
	
    public override void BuffUpdate(float dTime)
    {
        // Only the buff owner's death is checked here, not the skill owner's.
        if (buffOwner.unitState == EUnitState.US_DEAD)
        {
            lifeTime = 0;
        }
        base.BuffUpdate(dTime);
    }
}
