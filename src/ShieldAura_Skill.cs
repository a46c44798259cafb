/*
 * Aura that gives ShieldAura_Buff to its owner when assigned and to each same-team unit entering
 * its trigger sphere. On exit it destroys the buff that this owner gave. Awake sets the sphere to
 * a trigger of size auraRadius.
 */
using UnityEngine;

public class ShieldAura_Skill : AuraBase 
{
  public ShieldAura_Skill()
  {
    skillID = ESkillID.SI_SHIELDAURA;
  }
  
  public override void Awake()
  {
    base.Awake();
    // Relies on base.Awake having supplied sphereCollider.
    sphereCollider.radius = auraRadius;
    sphereCollider.isTrigger = true;
  }
  
  public override void AssignEvents()
  {
  		// The base assignment runs before the owner's own buff is created.
  		base.AssignEvents();
      GameObject buffGO = (GameObject)Instantiate(Resources.Load("Prefabs/Buffs/ShieldAura_Buff"));

      ShieldAura_Buff newBuff = (ShieldAura_Buff)buffGO.GetComponent<ShieldAura_Buff>();
      newBuff.skillOwner = skillOwner;
      // The owner buffs itself; allies are handled by the trigger callbacks.
      newBuff.SetBuffOwner(skillOwner);
      newBuff.Activate();
    if (skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.ShieldAura, SkillTag.buff);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}

		else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.ShieldAura, SkillTag.buff);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
  }
  
  private void OnTriggerEnter(Collider other)
  {
    BaseUnit colliderUnit = other.GetComponent<BaseUnit>();
    if (colliderUnit == null || skillOwner == null)
    {
      return;
    }
    
    // Each time an ally enters, a new buff instance is created, with no check for an existing one.
    if (colliderUnit.teamType == skillOwner.teamType)
    {
      GameObject buffGO = (GameObject)Instantiate(Resources.Load("Prefabs/Buffs/ShieldAura_Buff"));

      ShieldAura_Buff newBuff = (ShieldAura_Buff)buffGO.GetComponent<ShieldAura_Buff>();
      newBuff.skillOwner = skillOwner;
      newBuff.SetBuffOwner(colliderUnit);
      newBuff.Activate();
    }
  }
  
  private void OnTriggerExit(Collider other)
  {
    if (other == null)
    {
      return;
    }
    
    BaseUnit colliderUnit = other.GetComponent<BaseUnit>();
    if (colliderUnit == null)
    {
      return;
    }
    
    if (colliderUnit.teamType == skillOwner.teamType)
    {
      // Only the first ShieldAura_Buff in the ally's children given by this aura's owner is destroyed on exit.
      ShieldAura_Buff buff = FindOwnersBuff<ShieldAura_Buff>(colliderUnit);
      if (buff == null)
      {
        // Nothing happens if this owner left no matching buff on the unit.
        return;
      }
      buff.Destroy();
    }
  }
}
