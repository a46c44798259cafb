/*
 * Shared melee attack logic that derived skills inherit or override. AssignEvents marks the skill
 * ready and hooks GiveDamage into the owner's base attack; UnAssignEvents reverses both.
 * GiveDamage takes the owner's damage, returns early while silenced, sends the attacked-target
 * event, applies normal or 1.5x crit damage, and spawns a hit effect with optional audio. DoSkill
 * starts the attack animation, picking at random between two animation names when both are set.
 */
using UnityEngine;

public class MeleeAttackSkillBase : SkillBase
{
    /// <summary>
    /// Passed to TakeDamage so the target can match it against its block and dodge types.
    /// </summary>
    public EDamageType damageType;
    public GameObject hitEffect;
    /// <summary>
    /// When set to anything but EID_NOTESET it takes precedence over the hitEffect prefab.
    /// </summary>
    public EEffectID hitEffectID;
    public HITEFFECTLOC hitLoc;

    /// <summary>
    /// Fields rather than locals so overriding subclasses can reuse them; all three are reset at
    /// the start of each GiveDamage.
    /// </summary>
    protected float damageDealt;
    protected float nonCritDamage;
    protected float yOffset;

    public MeleeAttackSkillBase() : base()
    {
    }

    public override void AssignEvents()
    {
        bSkillReady = true;
        skillOwner.BaseAttack_Delegate += new SkillDelegates.SingleTarget_Delegate(GiveDamage);
    }

    public override void UnAssignEvents()
    {
        bSkillReady = false;
        skillOwner.BaseAttack_Delegate -= new SkillDelegates.SingleTarget_Delegate(GiveDamage);
    }

    /// <summary>
    /// Returns the damage the target reports taking, which is 0 when silenced, when there is no
    /// target, or when the target negates the hit.
    /// </summary>
    public virtual float GiveDamage(BaseUnit targetUnit)
    {
        damageDealt = 0.0f;
        // Base damage is read before the silence check, so nonCritDamage is updated even when the
        // call returns 0.
        nonCritDamage = skillOwner.GetDamage();
        yOffset = 0.0f;

        // Only skills flagged as silenceable stop while the owner is silenced, and only when the
        // current skill is not the owner's primary skill.
        if (bCanBeSilence && skillOwner.bSilenced && skillOwner.currentSkill.SKILLID != skillOwner.primarySkill.SKILLID)
        {
            return 0;
        }

        if (targetUnit != null)
        {
            skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));

            if (skillOwner.isNextAttackCrit)
            {
                // A crit multiplies by 1.5: 40 base damage becomes 60.
                damageDealt = targetUnit.TakeDamage(nonCritDamage + (nonCritDamage * 0.5f), skillOwner, damageType);

                // Crit feedback shows only when damage actually landed.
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

            if (hitLoc == HITEFFECTLOC.HE_FEET || hitLoc == HITEFFECTLOC.HE_NOTSET)
            {
                yOffset = 0.0f;
                // Each branch checks for a null prefab, so a skill with neither an effect ID nor a
                // prefab leaves go null and skips audio.
                if (hitEffectID == EEffectID.EID_NOTESET && hitEffect != null)
                {
                    go = ParticleHelper.StartParticleEffect(null, hitEffect, targetUnit.transform.position);
                }
                else if (hitEffectID != EEffectID.EID_NOTESET)
                {
                    go = ParticleHelper.StartParticleEffect(null, hitEffectID, targetUnit.transform.position);
                }
            }
            else if (hitLoc == HITEFFECTLOC.HE_BODY)
            {
                // Half the target's height places the effect at the middle of the body, in the
                // target's local space.
                yOffset = targetUnit.unitHeight * 0.5f;
                if (hitEffectID == EEffectID.EID_NOTESET && hitEffect != null)
                {
                    go = ParticleHelper.StartParticleEffect(targetUnit.transform, hitEffect, new Vector3(0, yOffset, 0));
                }
                else if (hitEffectID != EEffectID.EID_NOTESET)
                {
                    go = ParticleHelper.StartParticleEffect(targetUnit.transform, hitEffectID, new Vector3(0, yOffset, 0));
                }
            }

            if (go != null && go.audio != null)
            {
                go.audio.Play();
            }
        }

        return damageDealt;
    }

    /// <summary>
    /// Plays whichever animation name is set; when both are set, each is chosen with equal odds.
    /// </summary>
    public override void DoSkill()
    {
        bPlayingAnimation = true;
        

        if (!string.IsNullOrEmpty(skillAnimString) && !string.IsNullOrEmpty(skillAnimString2))
        {
            // The float range here includes both ends, and the two compares cover every value, so
            // exactly one branch runs.
            float rand = Random.Range(0.0f, 1.0f);
            if (rand < 0.5f)
            {
                skillOwner.CrossFadeAttackAnim(skillAnimString);
            }
            else if (rand >= 0.5f)
            {
                skillOwner.CrossFadeAttackAnim(skillAnimString2);
            }
        }
        else if (string.IsNullOrEmpty(skillAnimString2))
        {
            skillOwner.CrossFadeAttackAnim(skillAnimString);
        }
        else if (string.IsNullOrEmpty(skillAnimString))
        {
            skillOwner.CrossFadeAttackAnim(skillAnimString2);
        }
    }
}
