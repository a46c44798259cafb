/*
 * Secondary melee skill whose activation happens in AssignEvents. It starts the cooldown, puffs
 * smoke at the owner's position, teleports the owner to its teleportTarget, hooks its own
 * GiveDamage into the base attack and widens attack range. Its damage ignores the owner's damage
 * stat: each hit deals half the target's maximum hit points, times 1.5 on a crit. UnAssignEvents
 * removes the hook and the range bonus.
 */
using UnityEngine;

public class MageKiller_Skill : MeleeAttackSkillBase
{
    /// <summary>
    /// Added to the owner's attackRange_SCALED on assign and taken off again on unassign.
    /// </summary>
    public float attackRangeAdd;
    public GameObject smokeEffect;

    public MageKiller_Skill() : base()
    {
        skillID = ESkillID.SI_MAGEKILLER;
        skillType = ESkillType.ST_SECONDARY;
    }

    public override void AssignEvents()
    {
        GameObject go = null;
        // Starts the cooldown at the moment of assignment; bSkillReady stays false until the timer
        // runs out.
        bSkillReady = false;
        timer = cooldown;

        // The smoke spawns at the position before the teleport, marking where the owner left.
        go = ParticleHelper.StartParticleEffect(null, smokeEffect, skillOwner.transform.position);

        if (go.audio != null)
        {
            go.audio.Play();
        }

        // Teleports to the owner's teleportTarget, which must already be set by the time events
        // are assigned.
        skillOwner.Teleport(skillOwner.teleportTarget);
        skillOwner.BaseAttack_Delegate += new SkillDelegates.SingleTarget_Delegate(this.GiveDamage);
        // The range bonus applies only while the hook is in place; both are reversed together in
        // UnAssignEvents.
        skillOwner.attackRange_SCALED += attackRangeAdd;
    }

    public override void UnAssignEvents()
    {
        skillOwner.BaseAttack_Delegate -= new SkillDelegates.SingleTarget_Delegate(this.GiveDamage);
        skillOwner.attackRange_SCALED -= attackRangeAdd;
    }

    /// <summary>
    /// Replaces the base damage formula; the silence check and the null-safe effect lookups of the
    /// base version are not used here.
    /// </summary>
    public override float GiveDamage(BaseUnit targetUnit)
    {
        damageDealt = 0.0f;
        // Damage scales with the target: a target with 200 max hit points takes 100, or 150 on a
        // crit.
        nonCritDamage = targetUnit != null ? targetUnit.maxHitPoints * 0.5f : 0.0f;
        yOffset = 0.0f;

        if (targetUnit != null)
        {
            // Sends the attacked-target event before damage is applied, so listeners see the
            // attack even if it is blocked or dodged.
            skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));

            if (skillOwner.isNextAttackCrit)
            {
                damageDealt = targetUnit.TakeDamage(nonCritDamage + (nonCritDamage * 0.5f), skillOwner, damageType);

                // Crit text and banner appear only when damage actually landed, so a crit that is
                // fully blocked shows nothing.
                if (damageDealt > 0)
                {
                    skillOwner.battleMain.CreateInGameText(targetUnit.gameObject, UITEXTTYPE.CRITICAL);
                    if (skillOwner.teamType == ETeamType.TT_TEAM1)
                    {
                        skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
                        skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                    }
                    else if (skillOwner.teamType == ETeamType.TT_TEAM2)
                    {
                        skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
                        skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                    }
                }
            }
            else
            {
                damageDealt = targetUnit.TakeDamage(nonCritDamage, skillOwner, damageType);
            }

            GameObject go = null;

            // HE_FEET and HE_NOTSET spawn the hit effect unparented at the target's position;
            // HE_BODY parents it to the target at half its height.
            if (hitLoc == HITEFFECTLOC.HE_FEET || hitLoc == HITEFFECTLOC.HE_NOTSET)
            {
                yOffset = 0.0f;
                if (hitEffectID == EEffectID.EID_NOTESET)
                {
                    go = ParticleHelper.StartParticleEffect(null, hitEffect, targetUnit.transform.position);
                }
                else
                {
                    go = ParticleHelper.StartParticleEffect(null, hitEffectID, targetUnit.transform.position);
                }
            }
            else if (hitLoc == HITEFFECTLOC.HE_BODY)
            {
                yOffset = targetUnit.unitHeight * 0.5f;
                if (hitEffectID == EEffectID.EID_NOTESET)
                {
                    go = ParticleHelper.StartParticleEffect(targetUnit.transform, hitEffect, new Vector3(0, yOffset, 0));
                }
                else
                {
                    go = ParticleHelper.StartParticleEffect(targetUnit.transform, hitEffectID, new Vector3(0, yOffset, 0));
                }
            }

            if (go.audio != null)
            {
                go.audio.Play();
            }
        }

        return damageDealt;
    }

    /// <summary>
    /// Only clears the animation flag and does not call the base version.
    /// </summary>
    public override void SkillAnimEnded()
    {
        bPlayingAnimation = false;
    }
}
