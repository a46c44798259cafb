using UnityEngine;

public class Encouragement_Skill : AuraBase {

    public float attackSpeedPer;
    public GameObject Effect_Obj;

    public Encouragement_Skill() {
        skillID = ESkillID.SI_ENCOURAGEMENT;
    }

    /// <summary>
    /// The trigger radius is set from auraRadius once, in Awake.
    /// </summary>
    public override void Awake() {
        base.Awake();
        sphereCollider.radius = auraRadius;
        sphereCollider.isTrigger = true;
    }

    public override void AssignEvents() {
        // I have wanted to assign a reocurring event to the skill owner itself to continuosly put this buff on and off
        // but I don't want to use an update at the moment so I will just cast it once
        Encouragement_Buff encourageBuff = ((GameObject)(Instantiate(Resources.Load("Prefabs/Buffs/Encouragement_Buff")))).GetComponent<Encouragement_Buff>();
        if(Effect_Obj != null) {
            encourageBuff.Effect_Obj = Effect_Obj;
        }
        encourageBuff.skillOwner = skillOwner;
        // The value is added to whatever the prefab already has, scaled by the owner's damage over
        // 100. For example, 10 with a damage of 50 adds 5.
        encourageBuff.attackSpeedPer += attackSpeedPer * skillOwner.GetDamage() * 0.01f;
        encourageBuff.SetBuffOwner(skillOwner);
        encourageBuff.Activate();

        // CREATE UI EFFECT
        if(skillOwner.teamType == ETeamType.TT_TEAM1) {
            skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Encouragement, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
        }
        else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
            skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Encouragement, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
        }
    }

    void OnTriggerEnter(Collider other) {
        // check if unit has the unit script
        BaseUnit unit = other.GetComponent<BaseUnit>();
        if(unit == null || skillOwner == null)
            return;
        // check if unit is on the same team as aura owner
        if(unit.teamType == skillOwner.teamType) {
            // Every entry creates a new buff, so repeated entries stack instances. Exit removes
            // only the first one this aura's owner gave.
            Encouragement_Buff attackSpeedBuff = ((GameObject)(Instantiate(Resources.Load("Prefabs/Buffs/Encouragement_Buff")))).GetComponent<Encouragement_Buff>();
            if(Effect_Obj != null) {
                attackSpeedBuff.Effect_Obj = Effect_Obj;
            }
            attackSpeedBuff.skillOwner = skillOwner;
            attackSpeedBuff.attackSpeedPer += attackSpeedPer * skillOwner.GetDamage() * 0.01f;
            attackSpeedBuff.SetBuffOwner(unit);
            attackSpeedBuff.Activate();
        }
        
    }

    void OnTriggerExit(Collider other) {
        if(other == null)
            return;
        // check if unit has the unit script
        BaseUnit unit = other.GetComponent<BaseUnit>();
        if(unit == null)
            return;
        // check if unit is on the same team as aura owner
        if(unit.teamType == skillOwner.teamType) {
            // Only a buff given by this aura's owner is removed.
            Encouragement_Buff attackSpeedBuff = FindOwnersBuff<Encouragement_Buff>(unit);
            if(attackSpeedBuff == null)
                return;
            attackSpeedBuff.Destroy();
        }
    }
}
