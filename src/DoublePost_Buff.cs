/*
 * Raises the owner's current and maximum hit points by a fifth of the maximum while active, and
 * subtracts the same amount from both on removal.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoublePost_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float HPAdded;

  // Use this for initialization
  public DoublePost_Buff()
  {
    buffID = EBuffID.BI_DOUBLEPOST;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
  buffOwner.buffsApplied.Add(this);


    // Example: max 500 adds 100, so 300 of 500 becomes 400 of 600; removal takes 100 from each,
    // whatever damage came in between.
    HPAdded = buffOwner.maxHitPoints*0.2f;
    buffOwner.hitPoints += HPAdded;
    buffOwner.maxHitPoints += HPAdded;
  }

  public override void UnAssignEvents()
  {
    buffOwner.hitPoints -= HPAdded;
    buffOwner.maxHitPoints -= HPAdded;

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
    DeActivate();
    GameObject.Destroy(gameObject);
  }

}
