/*
 * Raises attack speed and lowers the cooldown modifier by thirty percent each while active, and
 * shows an effect at half unit height. Both amounts are stored at assignment so removal undoes
 * them exactly.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pentagram_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float atkspeedAdded;
  float cooldownAdded;
  Vector3 effectPos = Vector3.zero;

  // Use this for initialization
  public Pentagram_Buff()
  {
    buffID = EBuffID.BI_PENTAGRAM;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
  buffOwner.buffsApplied.Add(this);


    // Taken from the values at assignment: attack speed 1.0 becomes 1.3 and a cooldown modifier of
    // 1.0 becomes 0.7.
    atkspeedAdded = buffOwner.attackSpeed*0.3f;
    cooldownAdded = buffOwner.cooldownModifier * 0.3f;

    Debug.Log("Pentagram_Buff - AtkSpeed : before(" + buffOwner.attackSpeed + ") after(" + (buffOwner.attackSpeed + atkspeedAdded) + "), CoolDown : before(" + buffOwner.cooldownModifier + ") after(" + (buffOwner.cooldownModifier - cooldownAdded) + ")");

    buffOwner.attackSpeed += atkspeedAdded;
    // The cooldown amount is subtracted because a lower modifier is the bonus; UnAssignEvents adds
    // it back.
    buffOwner.cooldownModifier -= cooldownAdded;
  }

  public override void UnAssignEvents()
  {
    buffOwner.attackSpeed -= atkspeedAdded;
    buffOwner.cooldownModifier += cooldownAdded;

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
