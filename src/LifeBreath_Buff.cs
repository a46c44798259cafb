/*
 * Raises the owner's hit-point regeneration by a level-scaled share of maximum hit points while
 * active and shows a ground-level effect. Set_Level applies the bonus and UnAssignEvents removes
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LifeBreath_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float HPRegenAdded;
  Vector3 effectPos = Vector3.zero;

  // Use this for initialization
  public LifeBreath_Buff()
  {
    buffID = EBuffID.BI_LIFEBREATH;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);
  }

  public void Set_Level(int lev)
  {
    // Three percent of maximum hit points per level: max 1000 at level 2 adds 60 regeneration.
    HPRegenAdded = buffOwner.maxHitPoints*(0.03f*lev);

    Debug.Log("LifeBreath_Buff(" + lev + " - HP REGEN : before(" + buffOwner.hpRegenAmount + ") after(" + (buffOwner.hpRegenAmount + HPRegenAdded) + ")");

    buffOwner.hpRegenAmount += HPRegenAdded;
  }

  public override void UnAssignEvents()
  {
    // Uses the stored amount, so later changes to maximum hit points do not change what is
    // removed.
    buffOwner.hpRegenAmount -= HPRegenAdded;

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
      effectPos.y = 0f;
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
