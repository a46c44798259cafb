/*
 * Secondary heal skill hooked to the owner's heal delegate. Each cast restarts the cooldown, plays
 * a hit effect at the target's mid height, removes the target's debuffs, applies the buff prefab
 * when one is set, and heals.
 */
using UnityEngine;

public class Cure_Skill : SkillBase {

    public float minorHealAmount = 50f;
    
    public GameObject minorHealHitEffect;

    public GameObject buffObject;
    private BuffBase buffApplied;

    public Cure_Skill() {
        skillID = ESkillID.SI_CURE;
        skillType = ESkillType.ST_SECONDARY;
    }

    public override void AssignEvents() {
        skillOwner.BaseHeal_Delegate += Cure;
    }

    public override void UnAssignEvents() {
        skillOwner.BaseHeal_Delegate -= Cure;
    }

    /// <summary>
    /// Returns whatever Heal reports for minorHealAmount. The cooldown is set first, before any
    /// effect or heal step.
    /// </summary>
    public float Cure(BaseUnit targetUnit) {
        bSkillReady = false;
        timer = cooldown;

        if(minorHealHitEffect != null) {
            ParticleHelper.StartParticleEffect(targetUnit.transform,
                                               minorHealHitEffect, new Vector3(0, targetUnit.unitHeight * 0.5f, 0));
        }

        // REMOVE DEBUFFS
        targetUnit.RemoveDebuffs();

        // cast a buff on the target
        if(buffObject != null) {
            // Each cast instantiates a fresh copy, and buffApplied keeps only the latest cast's
            // buff.
            buffApplied = ((GameObject)(Instantiate(buffObject))).GetComponent<BuffBase>();
            buffApplied.SetBuffOwner(targetUnit);
            // activate/verify that the buff was defined correctly
            buffApplied.Activate();
        }

        // do the heal and return it
        return targetUnit.Heal(minorHealAmount);
    }
}
