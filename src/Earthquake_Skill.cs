/*
 * Secondary skill on the owner's base attack delegate. It spawns an earthquake effect at the
 * owner's position and wires its Earthquake_Logic with this skill, the owner, the per-tick damage
 * and the tick count. The cooldown starts on every call, but the effect and skill icon appear only
 * when there is a target and an effect prefab.
 */
using UnityEngine;

public class Earthquake_Skill : RangedAttackSkillBase {

    public float damageAmount;
    public int numTicks;

    public GameObject earthquakeEffect;

    public Earthquake_Skill() {
        skillID = ESkillID.SI_EARTHQUAKE;
        skillType = ESkillType.ST_SECONDARY;
    }

    public override void AssignEvents() {
        skillOwner.BaseAttack_Delegate += Earthquake;
    }

    public override void UnAssignEvents() {
        skillOwner.BaseAttack_Delegate -= Earthquake;
    }

    /// <summary>
    /// Returns 0, since the damage comes later from the spawned logic's ticks.
    /// </summary>
    public float Earthquake(BaseUnit targetUnit) {
        bSkillReady = false;
        timer = cooldown;

        if(targetUnit != null && earthquakeEffect != null) {
            // Owner is assigned only after the effect exists, so Awake is invoked again by hand to
            // hook the owner's skill updates.
            GameObject effect = ParticleHelper.StartParticleEffect(null, earthquakeEffect,
                                                                   skillOwner.transform.localPosition);
            (effect.GetComponent("Earthquake_Logic") as Earthquake_Logic).skillParent = this;
            (effect.GetComponent("Earthquake_Logic") as Earthquake_Logic).owner = GetSkillOwner();

            (effect.GetComponent("Earthquake_Logic") as Earthquake_Logic).Awake();

            // SET THE DAMAGE PER TICK
            (effect.GetComponent("Earthquake_Logic") as Earthquake_Logic).damagePerTick = damageAmount;
            // SET THE NUMBER OF PROCS
            (effect.GetComponent("Earthquake_Logic") as Earthquake_Logic).procTicks = numTicks;
            
            // The lifetime is one second per tick plus one, so 3 ticks give 4 seconds and leave
            // room for the last tick.
            effect.GetComponent<DestroyThisTimed>().destroyTime = numTicks * 1f + 1f;

            if(skillOwner.teamType == ETeamType.TT_TEAM1) {
                skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Earthquake, SkillTag.offensive);
                skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
            }
            else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
                skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Earthquake, SkillTag.offensive);
                skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
            }
        }
        return 0;
    }
}
