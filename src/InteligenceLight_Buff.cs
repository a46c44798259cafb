/*
 * Lowers the owner's cooldown modifier by a level-scaled share while active and shows a
 * ground-level effect. Set_Level applies the change separately, and UnAssignEvents adds the stored
 * amount back.
 */
using UnityEngine;
using System.Collections.Generic;

public class InteligenceLight_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float CastingSpeedAdded;
  Vector3 effectPos = Vector3.zero;

  // Use this for initialization
  public InteligenceLight_Buff()
  {
    buffID = EBuffID.BI_INTELIGENCELIGHT;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);
  }

  public void Set_Level(int lev)
  {
    // Five percent per level of the current modifier: 1.0 at level 2 stores 0.1, so the modifier
    // becomes 0.9 and returns to 1.0 on removal.
    CastingSpeedAdded = buffOwner.cooldownModifier*(0.05f*lev);

    Debug.Log("InteligenceLight_Buff(" + lev + " - CastingSpeed : before(" + buffOwner.attackSpeed + ") after(" + (buffOwner.attackSpeed + CastingSpeedAdded) + ")");

    // A lower modifier is the bonus here, so the amount is subtracted and later added back.
    buffOwner.cooldownModifier -= CastingSpeedAdded;
  }

  public override void UnAssignEvents()
  {
    buffOwner.cooldownModifier += CastingSpeedAdded;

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
