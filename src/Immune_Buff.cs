/*
 * Marks the owner immune to debuffs between Activate and DeActivate and tracks the buff in the
 * owner's lists. It changes no stats.
 */
using UnityEngine;
using System.Collections.Generic;

public class Immune_Buff : BuffBase
{
  GameObject effect;
  protected GameObject Effect_Obj;

  // Use this for initialization
  public Immune_Buff()
  {
    buffID = EBuffID.BI_IMMUNE;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);
  }

  public override void UnAssignEvents()
  {
    buffOwner.BuffUpdate_Delegate -= BuffUpdate;
    buffOwner.buffsApplied.Remove(this);
  }

  public override void Activate()
  {
    AssignEvents(); 
    bActive = true;
    buffOwner.bDebuffImmune = true;

    Add_BuffIcon();
  }

  public override void DeActivate()
  {
    UnAssignEvents();
    // The flag is cleared outright, not restored to an earlier value, so it ends false even if set
    // elsewhere.
    buffOwner.bDebuffImmune = false;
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
