/*
 * Aura that gives Reflection_Buff to its owner when assigned and to each ally entering its trigger
 * sphere, and removes the buff from allies who leave. The reflect value is damageReflectPer
 * percent of the owner's current damage. For example, 20 with owner damage 50 gives each buff 10.
 */
using UnityEngine;

public class Reflection_Skill : AuraBase 
{
  public float damageReflectPer;
  public GameObject Effect_Obj;
  
  public Reflection_Skill()
  {
    skillID = ESkillID.SI_REFLECTION;
  }
  
  public override void Awake()
  {
    base.Awake();
    // base.Awake runs first and must supply sphereCollider before its radius and trigger flag are
    // set here.
    sphereCollider.radius = auraRadius;
    sphereCollider.isTrigger = true;
  }
  
  public override void AssignEvents()
  {
    // The owner gets its own buff here, apart from the trigger path, together with the skill
    // banner.
    GameObject buffGO = (GameObject)Instantiate(Resources.Load("Prefabs/Buffs/Reflection_Buff"));
    
    Reflection_Buff newBuff = (Reflection_Buff)buffGO.GetComponent<Reflection_Buff>();
    if(Effect_Obj!=null)
    	newBuff.Effect_Obj = Effect_Obj;
    newBuff.skillOwner = skillOwner;
    // The value is computed once when the buff is created, so buffs already handed out keep it
    // when the owner's damage changes.
    newBuff.damageReflectPer = damageReflectPer* skillOwner.GetDamage() *0.01f;
    newBuff.SetBuffOwner(skillOwner);
    newBuff.Activate();
    
    if (skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Reflection, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}

		else if (skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Reflection, SkillTag.offensive);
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
    
    // Every ally entry creates a fresh buff instance, with no check for one already present.
    if (colliderUnit.teamType == skillOwner.teamType)
    {
      GameObject buffGO = (GameObject)Instantiate(Resources.Load("Prefabs/Buffs/Reflection_Buff"));

      Reflection_Buff newBuff = (Reflection_Buff)buffGO.GetComponent<Reflection_Buff>();
      if(Effect_Obj!=null)
    	newBuff.Effect_Obj = Effect_Obj;
      newBuff.skillOwner = skillOwner;
      newBuff.damageReflectPer = damageReflectPer* skillOwner.GetDamage()*0.01f;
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
      // Removes only the first Reflection_Buff among the ally's children given by this aura's owner.
      Reflection_Buff buff = FindOwnersBuff<Reflection_Buff>(colliderUnit);
      // An ally with no matching buff from this owner is left alone.
      if (buff == null)
      {
        return;
      }
      buff.Destroy();
    }
  }
}
