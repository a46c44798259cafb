/*
 * Raises the owner's attack by half and doubles move speed while active, storing each added amount
 * so removal subtracts exactly what was added.
 */
using UnityEngine;
using System.Collections.Generic;

public class CavalryCharge_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float atkAdded;
  float moveAdded;

  // Use this for initialization
  public CavalryCharge_Buff()
  {
    buffID = EBuffID.BI_CAVALRYCHARGE;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
  buffOwner.buffsApplied.Add(this);


    // Both amounts come from the stats at assignment time: attack 40 adds 20, so 60 drops back to
    // 40 on removal.
    atkAdded = buffOwner.baseAttackDamage*0.5f;
    moveAdded = buffOwner.moveSpeed_SCALED*1f;
    buffOwner.baseAttackDamage += atkAdded;
    buffOwner.moveSpeed_SCALED += moveAdded;
  }

  public override void UnAssignEvents()
  {
    buffOwner.baseAttackDamage -= atkAdded;
    buffOwner.moveSpeed_SCALED -= moveAdded;

    buffOwner.BuffUpdate_Delegate -= BuffUpdate;
    buffOwner.buffsApplied.Remove(this);
  }

  public override void Activate()
  {

    AssignEvents();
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
    // DeActivate runs first so stats, subscriptions and the icon are undone before the object
    // goes.
    DeActivate();
    GameObject.Destroy(gameObject);
  }
}
