/*
 * Adds armor scaled by a level while active and shows an effect at half unit height. Set_Level
 * applies the bonus separately from AssignEvents, and UnAssignEvents subtracts the stored amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragonsProtection_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float DEFAdded;
  Vector3 effectPos = Vector3.zero;

  // Use this for initialization
  public DragonsProtection_Buff()
  {
    buffID = EBuffID.BI_DRAGONSPROTECTION;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);
  }

  public void Set_Level(int lev)
  {
    // Five percent per level of the current armor: armor 100 at level 3 adds 15. If Set_Level is
    // never called the stored amount stays 0 and removal changes nothing.
    DEFAdded = buffOwner.armor * (0.05f * lev);

    Debug.Log("DragonsProtection_Buff(" + lev + " - DEF : before(" + buffOwner.armor + ") after(" + (buffOwner.armor + DEFAdded)+")");

    buffOwner.armor += DEFAdded;
  }

  public override void UnAssignEvents()
  {
    buffOwner.armor -= DEFAdded;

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
      // Lifts the effect to the middle of the unit.
      effectPos.y = buffOwner.unitHeight * 0.5f;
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

}
