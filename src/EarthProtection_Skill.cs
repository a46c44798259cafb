using UnityEngine;

public class EarthProtection_Skill : AuraBase {

    /// <summary>
    /// The armour value given to each buff is armorDamagePer times the owner's current damage, so
    /// 0.2 with a damage of 50 gives 10.
    /// </summary>
    public float armorDamagePer; //this should not have a max base percent damage
    public GameObject Effect_Obj;

    public EarthProtection_Skill() {
        skillID = ESkillID.SI_EARTHPROTECTION;
    }

    /// <summary>
    /// The trigger radius is set from auraRadius once, in Awake. Changing auraRadius later does not
    /// resize it.
    /// </summary>
    public override void Awake() {
        base.Awake();
        sphereCollider.radius = auraRadius;
        sphereCollider.isTrigger = true;
    }

    /// <summary>
    /// The owner gets one buff when events are assigned. Allies only get one when they enter the
    /// trigger.
    /// </summary>
    public override void AssignEvents() {
        // I have wanted to assign a reocurring event to the skill owner itself to continuosly put this buff on and off
        // but I don't want to use an update at the moment so I will just cast it once
        EarthProtection_Buff earthBuff = ((GameObject)(Instantiate(Resources.Load("Prefabs/Buffs/EarthProtection_Buff")))).GetComponent<EarthProtection_Buff>();
        if(Effect_Obj != null) {
            earthBuff.Effect_Obj = Effect_Obj;
        }
        earthBuff.skillOwner = skillOwner;
        earthBuff.armorAmount = armorDamagePer * skillOwner.GetDamage();
        earthBuff.SetBuffOwner(skillOwner);
        earthBuff.Activate();

        // CREATE UI EFFECT
        if(skillOwner.teamType == ETeamType.TT_TEAM1) {
            skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.EarthProtection, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
        }
        else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
            skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.EarthProtection, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
        }
    }

    void OnTriggerEnter(Collider other) {
        // check if unit has the unit script
        BaseUnit unit = other.GetComponent<BaseUnit>();
        // Entries from non-units, or before an owner is set, are ignored.
        if(unit == null || skillOwner == null)
            return;
        // check if unit is on the same team as aura owner
        if(unit.teamType == skillOwner.teamType) {
            // Every entry creates a new buff, so an ally who re-enters gets another instance.
            EarthProtection_Buff earthBuff = ((GameObject)(Instantiate(Resources.Load("Prefabs/Buffs/EarthProtection_Buff")))).GetComponent<EarthProtection_Buff>();
            if(Effect_Obj != null) {
                earthBuff.Effect_Obj = Effect_Obj;
            }
            earthBuff.skillOwner = skillOwner;
            earthBuff.armorAmount = armorDamagePer*skillOwner.GetDamage();
            earthBuff.SetBuffOwner(unit);
            earthBuff.Activate();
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
            // On exit this looks up the EarthProtection_Buff this aura's owner added on entry, and
            // does nothing if none is found.
            EarthProtection_Buff damageBuff = FindOwnersBuff<EarthProtection_Buff>(unit);
            if(damageBuff == null)
                return;
            damageBuff.Destroy();
        }
    }
}
