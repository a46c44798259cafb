/*
 * Passive rage that SkillUpdate checks every update. When the owner's health ratio drops to
 * activeThreshold or below, it adds damage and armor multipliers, HP regen based on max hit
 * points, an optional effect, a 1.3x scale and the team banner, once. When health climbs back
 * above the threshold, the same bonuses are removed and scale returns to 1. bActive keeps the
 * bonuses from being added or removed more than once per crossing.
 */
using UnityEngine;

public class Rage_Skill : PassiveSkillBase
{
    /// <summary>
    /// Tracks whether the bonuses are currently applied; each change to the owner's stats depends
    /// on it.
    /// </summary>
    bool bActive;
    public GameObject rageEffect;
    /// <summary>
    /// Health fraction at or below which rage turns on; 0.4 with 35 of 100 hit points gives 0.35
    /// and activates.
    /// </summary>
    public float activeThreshold = 0.4f;
    /// <summary>
    /// Fraction of max hit points added to regen: 0.02 on 1000 max adds 20.
    /// </summary>
    public float hpregenRatio;

    public Rage_Skill() : base()
    {
        skillID = ESkillID.SI_RAGE;
        skillType = ESkillType.ST_PASSIVE;
        statEffected = EUnitStatistic.USTAT_DAMAGE;
        addStatAmount = 1.0f;
    }

    /// <summary>
    /// Left empty so the base stat mapping does not apply; rage's bonuses come only from
    /// SkillUpdate.
    /// </summary>
    public override void AddStatAmount(BaseUnit owner)
    {
    }

    public override void AssignEvents()
    {

    }

    public override void SkillUpdate(float dTime)
    {
        // Float division, so the ratio is a fraction of max hit points.
        if (skillOwner.hitPoints / skillOwner.maxHitPoints <= activeThreshold)
        {
            if (!bActive)
            {
                bActive = true;

                skillOwner.damagerMultiplier += addStatAmount;
                skillOwner.armorMultiplier += addStatAmount * 1.0f;
                skillOwner.hpRegenAmount += hpregenRatio * skillOwner.maxHitPoints;

                if (rageEffect != null)
                {
                    ParticleHelper.StartParticleEffect(skillOwner.transform, rageEffect, Vector3.zero);
                }

                // Scale is set to a fixed 1.3 and later back to a fixed 1.0, not relative to the
                // unit's earlier scale.
                skillOwner.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                if (skillOwner.teamType == ETeamType.TT_TEAM1)
                {
                    skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Rage, SkillTag.buff);
                    skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                }
                else if (skillOwner.teamType == ETeamType.TT_TEAM2)
                {
                    skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Rage, SkillTag.buff);
                    skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                }
                
            }
        }
        else
        {
            if (bActive)
            {
                bActive = false;
                skillOwner.damagerMultiplier -= addStatAmount;
                skillOwner.armorMultiplier -= addStatAmount;
                // Regen is removed using maxHitPoints at this moment, so it matches the added
                // amount only if max hit points have not changed in between.
                skillOwner.hpRegenAmount -= hpregenRatio * skillOwner.maxHitPoints;
                skillOwner.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
        }
    }
}
