/*
 * Raises the owner's armor by thirty percent while active and subscribes Attacked to the owner's
 * attack delegate. Attacked returns half the incoming damage when the attacker has one of eleven
 * listed unit IDs. Both subscriptions and the armor change are undone together in UnAssignEvents.
 */
using UnityEngine;
using System.Collections.Generic;

public class Phalanx_Buff : BuffBase
{
  GameObject effect;
  public GameObject Effect_Obj;
  float armorAdded;

  // Use this for initialization
  public Phalanx_Buff()
  {
    buffID = EBuffID.BI_PHALANX;
  }

  public override void AssignEvents()
  {
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.Attacked_Delegate += Attacked;
    buffOwner.buffsApplied.Add(this);

    // Based on armor at assignment: 50 armor adds 15; the stored 15 is subtracted on removal.
    armorAdded = buffOwner.armor*0.3f;
    buffOwner.armor += armorAdded;
  }

  public override void UnAssignEvents()
  {
    buffOwner.armor -= armorAdded;
    buffOwner.BuffUpdate_Delegate -= BuffUpdate;
    buffOwner.Attacked_Delegate -= Attacked;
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

  /// <summary>
  /// Example: 120 damage from a listed attacker returns 60.
  /// </summary>
  public float Attacked(BaseUnit attacker, float damage, EDamageType damageType)
  {
    if (attacker != null)
    {
      if (attacker.unitID == EUnitID.C_KNIGHT
        || attacker.unitID == EUnitID.C_LANCER
        || attacker.unitID == EUnitID.C_STRIKER
        || attacker.unitID == EUnitID.C_STEELKNIGHT
        || attacker.unitID == EUnitID.C_ASSAULTKNIGHT
        || attacker.unitID == EUnitID.C_DRAGONKNIGHT
        || attacker.unitID == EUnitID.C_BASHER
        || attacker.unitID == EUnitID.C_Rebel_KNIGHT
        || attacker.unitID == EUnitID.C_Rebel_BASHER
        || attacker.unitID == EUnitID.C_Rebel_LANCEER
        || attacker.unitID == EUnitID.C_Rebel_ASSAULTKNIGHT
        )
        return damage * 0.5f; // 50 % DownGrade
    }

    // Reached for a null attacker or any unlisted ID.
    return 0f;
  }
}
