/*
 * Raises the owner's base attack damage by a level-scaled share while active and shows a
 * ground-level effect. Set_Level applies the bonus, and UnAssignEvents subtracts the stored
 * amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class OdinsEncouragement_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float ATKAdded;
  Vector3 effectPos = Vector3.zero;

  // Use this for initialization
  public OdinsEncouragement_Buff()
  {
    buffID = EBuffID.BI_ODINSENCOURAGE;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
  buffOwner.buffsApplied.Add(this);
  }

  public void Set_Level(int lev)
  {
    // Five percent per level of the current attack: 80 at level 4 adds 16, giving 96 until
    // removal.
    ATKAdded = buffOwner.baseAttackDamage*(0.05f*lev);

    Debug.Log("OdinsEncouragement_Buff(" + lev + " - ATK : before(" + buffOwner.baseAttackDamage + ") after(" + (buffOwner.baseAttackDamage + ATKAdded) + ")");

    buffOwner.baseAttackDamage += ATKAdded;
  }

  public override void UnAssignEvents()
  {
    // Uses the stored amount so removal matches what Set_Level added; if Set_Level never ran, this
    // subtracts 0.
    buffOwner.baseAttackDamage -= ATKAdded;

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
