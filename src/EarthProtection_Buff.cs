/*
 * Adds a flat armorAmount to the owner while active, shows an effect at the owner's position, and
 * ends early when the caster or the bearer dies.
 */
using UnityEngine;
using System.Collections.Generic;

public class EarthProtection_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  [System.NonSerialized]
  public float armorAmount = 0f;
  Vector3 effectPos = Vector3.zero;

  public EarthProtection_Buff()
  {
    buffID = EBuffID.BI_EARTHPROTECTION;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);
    buffOwner.armor += armorAmount;
  }

  public override void UnAssignEvents()
  {
    buffOwner.armor -= armorAmount;
    buffOwner.BuffUpdate_Delegate -= BuffUpdate;
    buffOwner.buffsApplied.Remove(this);
  }

  public override void Activate()
  {

    AssignEvents();

    if (Effect_Obj != null)
    {
      effect = GameObject.Instantiate(Effect_Obj) as GameObject;

      effectPos = buffOwner.transform.localPosition;
      effect.transform.localPosition = effectPos;
      effect.transform.parent = buffOwner.transform;
    }
    bActive = true;

    Add_BuffIcon();
  }

  public override void DeActivate()
  {
    UnAssignEvents();
    bActive = false;
    if (effect != null)
      GameObject.Destroy(effect);

    Remove_BuffIcon();
  }

  public override void Destroy()
  {
    DeActivate();
    GameObject.Destroy(gameObject);
  }

  public override void BuffUpdate(float dTime)
  {
    // Setting lifeTime to 0 also clears a -1 lifeTime, so the base update expires the buff at
    // once: any elapsed time is at least 0.
    if (skillOwner.unitState == EUnitState.US_DEAD)
      lifeTime = 0f;
    if (buffOwner.unitState == EUnitState.US_DEAD)
      lifeTime = 0f;

    base.BuffUpdate(dTime);
  }
}
