/*
 * Makes the owner invulnerable while active and swaps its material texture for the skill's
 * texture, then restores both on DeActivate.
 */
using UnityEngine;
using System.Collections.Generic;

public class Impregnable_Buff : BuffBase
{
  GameObject effect;
  protected GameObject Effect_Obj;

  Renderer rend;
  Texture texture;
  Texture prevTexture;

  // Use this for initialization
  public Impregnable_Buff()
  {
    buffID = EBuffID.BI_IMPREGNABLE;
  }

  public override void AssignEvents()
  {
    Debug.Log("[Impregnable_Buff] - AssignEvents");
    buffOwner.BuffUpdate_Delegate += BuffUpdate;
    buffOwner.buffsApplied.Add(this);

    // Renderer and texture come from the Impregnable_Skill component in the owner's children;
    // Activate uses rend, so AssignEvents must run first.
    rend = buffOwner.GetComponentInChildren<Impregnable_Skill>().myRendForSkill;
    texture = buffOwner.GetComponentInChildren<Impregnable_Skill>().myTextureForSkill;
    // The previous texture is kept here so DeActivate can put it back.
    prevTexture = rend.material.mainTexture;
    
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
    buffOwner.bInvulnerable = true;
    rend.material.mainTexture = texture;

    Add_BuffIcon();
  }

  public override void DeActivate()
  {
    UnAssignEvents();
    buffOwner.bInvulnerable = false;
    bActive = false;
    rend.material.mainTexture = prevTexture;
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
