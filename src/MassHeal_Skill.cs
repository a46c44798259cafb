/*
 * Heal skill run through the owner's BaseHeal_Delegate. Each call starts the cooldown, then heals
 * every unit in the target's allies list by a fixed amount, putting a hit effect at half of each
 * unit's height. It returns the summed healing.
 */
using UnityEngine;

public class MassHeal_Skill : SkillBase
{
    /// <summary>
    /// Flat amount passed to Heal for each ally; the returned total may be less if Heal returns
    /// what was actually restored.
    /// </summary>
    public float massHealAmount = 50.0f;
    public GameObject massHealHitEffect;

    /// <summary>
    /// Running sum for one call; reset at the start of each MassHeal.
    /// </summary>
    float totalHeal;

    public MassHeal_Skill() : base()
    {
        skillID     = ESkillID.SI_MASSHEAL;
        skillType   = ESkillType.ST_BASEHEAL;
    }

    public override void AssignEvents()
    {

        skillOwner.BaseHeal_Delegate += new SkillDelegates.SingleTarget_Delegate(MassHeal);
    }

    public override void UnAssignEvents()
    {
        skillOwner.BaseHeal_Delegate -= new SkillDelegates.SingleTarget_Delegate(MassHeal);
    }

    /// <summary>
    /// The argument is used only for its allies list, so the heal reaches the target's allies
    /// rather than the target alone.
    /// </summary>
    public float MassHeal(BaseUnit targetUnits)
    {
        totalHeal = 0.0f;

        bSkillReady = false;
        // Starts the cooldown before healing, so it runs even when no effect is set and nobody is
        // healed.
        timer = cooldown;

        // Healing is nested inside this check, so with no hit effect assigned the skill heals no
        // one and returns 0.
        if (massHealHitEffect != null)
        {
            foreach (BaseUnit bUnit in targetUnits.allies)
            {
                ParticleHelper.StartParticleEffect(bUnit.transform, massHealHitEffect, new Vector3(0, bUnit.unitHeight * 0.5f, 0));
                // With three allies, each restoring the full 50, the total is 150.
                totalHeal += bUnit.Heal(massHealAmount);
            }
        }

        return totalHeal;
    }
}
