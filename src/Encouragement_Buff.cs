/*
 * Adds a flat attack-speed bonus to owners that are neither mages nor elementalists, shows a
 * ground-level effect, and ends early when the caster or the bearer dies. The class test is
 * repeated in UnAssignEvents, so removal subtracts only what was added.
 */
using UnityEngine;
using System.Collections.Generic;

public class Encouragement_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  [System.NonSerialized]
  public float attackSpeedPer = 0f;
  Vector3 effectPos = Vector3.zero;

  public Encouragement_Buff()
  {
    buffID = EBuffID.BI_ENCOURAGEMENT;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);

    // For those who are not Mage,	so	Mage	no	bonus.
    if (buffOwner.unitClass != EUnitClass.UC_MAGE && buffOwner.unitClass != EUnitClass.UC_ELEMENTALIST)
    {
      buffOwner.attackSpeed += attackSpeedPer;
    }
  }

  public override void UnAssignEvents()
  {
    if (buffOwner.unitClass != EUnitClass.UC_MAGE && buffOwner.unitClass != EUnitClass.UC_ELEMENTALIST)
    {
      buffOwner.attackSpeed -= attackSpeedPer;
    }
    buffOwner.BuffUpdate_Delegate -= BuffUpdate;
    buffOwner.buffsApplied.Remove(this);
  }

  public override void Activate()
  {

    AssignEvents();
    // Called after AssignEvents so the owner sees the raised attackSpeed.
    buffOwner.ApplyAttackSpeed();

    if (Effect_Obj != null)
    {
      effect = GameObject.Instantiate(Effect_Obj) as GameObject;

      effectPos = buffOwner.transform.localPosition;
      // Zero height keeps the effect at the unit's feet.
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

  public override void BuffUpdate(float dTime)
  {
    // Either death sets lifeTime to 0, which lets the base update expire the buff on this call.
    if (skillOwner.unitState == EUnitState.US_DEAD)
      lifeTime = 0f;
    if (buffOwner.unitState == EUnitState.US_DEAD)
      lifeTime = 0f;

    base.BuffUpdate(dTime);
  }
}
