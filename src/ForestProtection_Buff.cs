/*
 * Adds a flat damageMitigation value to the owner while active, shows an effect at half unit
 * height, and ends early when the caster or the bearer dies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForestProtection_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  [System.NonSerialized]
  public float damageMitigation = 0f;
  Vector3 effectPos = Vector3.zero;

  public ForestProtection_Buff()
  {
    buffID = EBuffID.BI_FORESTPROTECTION;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);
    buffOwner.damageMitigation += damageMitigation;
  }

  public override void UnAssignEvents()
  {
    buffOwner.damageMitigation -= damageMitigation;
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
      effectPos.y = buffOwner.unitHeight*0.5f;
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
    // Setting lifeTime to 0 also replaces a -1 lifetime, so the base update's timer applies and
    // ends the buff at once.
    if (skillOwner.unitState == EUnitState.US_DEAD)
      lifeTime = 0f;
    if (buffOwner.unitState == EUnitState.US_DEAD)
      lifeTime = 0f;

    base.BuffUpdate(dTime);
  }
}
