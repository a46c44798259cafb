/*
 * Ranged magic skill that chains meteor strikes and leaves a fire wall at each impact.
 * AssignEvents hooks Fire into the base attack and adds attack range. Fire restarts the cooldown
 * and shows the skill banner only on the first strike of a chain, then defers to the ranged base.
 * GiveDamage applies normal or 1.5x crit damage, spawns a fire wall and uses strikeCounter to
 * decide whether to fire again. It retargets to the previous target when the current one is gone
 * or dead.
 */
using UnityEngine;

public class MeteorStrike_Skill : RangedAttackSkillBase
{
    /// <summary>
    /// Progress through the current chain: 0 means a new cast, and the value gates the banner in
    /// Fire and the re-fire in GiveDamage.
    /// </summary>
    int         strikeCounter;
    public EEffectID        fireWallEffectID;
    /// <summary>
    /// Handed to each spawned fire wall as its damage modifier.
    /// </summary>
    public float fireWallDmgModifier = 0.5f;
    public float attackRangeAdd;
    /// <summary>
    /// Remembers the last target struck in the chain so follow-up strikes can go back to it when
    /// the current target is missing or dead.
    /// </summary>
    public BaseUnit prevTargetUnit;

    public MeteorStrike_Skill() : base()
    {
        skillID     = ESkillID.SI_METEORSTRIKE;
        damageType  = EDamageType.DT_MAGIC;
        shotType    = EShotType.ST_ABOVETARGET;
    }

    public override void AssignEvents()
    {
        bSkillReady = true;
        skillOwner.BaseAttack_Delegate += new SkillDelegates.SingleTarget_Delegate(this.Fire);
        skillOwner.attackRange_SCALED += attackRangeAdd;
    }

    public override void UnAssignEvents()
    {
        bSkillReady = false;
        skillOwner.BaseAttack_Delegate -= new SkillDelegates.SingleTarget_Delegate(this.Fire);
        skillOwner.attackRange_SCALED -= attackRangeAdd;
    }

    /// <summary>
    /// Counter trace per call: a chain starts at 0; the first hit raises it to 1, fires again and
    /// raises it to 2; the next hit makes 3, fires and makes 4; the hit after that makes 5, which
    /// is above 3, so the counter resets to 0 and no further strike is fired.
    /// </summary>
    public override float GiveDamage(BaseUnit targetUnit)
    {
        damageDealt = 0.0f;
        critDamage = 0.0f;
        nonCritDamage = skillOwner.GetDamage();

        if (targetUnit != null)
        {
            skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET, new AttackEventArgs(targetUnit));

            if (skillOwner.isNextAttackCrit)
            {
                // Crit damage is 1.5x: 80 base becomes 120.
                critDamage = nonCritDamage + (nonCritDamage * 0.5f);
                damageDealt = targetUnit.TakeDamage(critDamage, skillOwner, damageType);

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
        }
        strikeCounter++;

        // The fire wall spawns on every strike, crit or not, but only when a target exists.
        FireWall(targetUnit);

        if (strikeCounter <= 3)
        {
            // Retargets only if the current target is null or dead and the remembered one is still
            // alive; otherwise the current target, even if dead, becomes the remembered one.
            if ((targetUnit == null || targetUnit.unitState == EUnitState.US_DEAD)
                && prevTargetUnit != null && prevTargetUnit.unitState != EUnitState.US_DEAD)
            {
                Fire(prevTargetUnit);
            }
            else
            {
                prevTargetUnit = targetUnit;
                // Fire is called before the second increment, so it sees 1 or 3 and skips the
                // banner, which only shows at 0.
                Fire(targetUnit);
            }

            strikeCounter++;
        }
        else
        {
            strikeCounter = 0;
        }

        return damageDealt;
    }

    public override float Fire(BaseUnit targetUnit)
    {

        // Every strike in the chain restarts the cooldown when one is set, so it counts from the
        // last strike.
        if (cooldown > 0.0f)
        {
            bSkillReady = false;
            timer = cooldown;
        }

        if (strikeCounter == 0)
        {
            if (skillOwner.teamType == ETeamType.TT_TEAM1)
            {
                skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.MeteoStrike, SkillTag.offensive);
                skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
            }
            else if (skillOwner.teamType == ETeamType.TT_TEAM2)
            {
                skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.MeteoStrike, SkillTag.offensive);
                skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
            }
        }

        return base.Fire(targetUnit);
    }

    public float FireWall(BaseUnit targetUnit)
    {
        if (fireWallEffectID != EEffectID.EID_NOTESET && targetUnit != null)
        {
            // The fire wall is placed at the target's local position, which matches the world
            // position only when the target has no parent.
            GameObject go = ParticleHelper.StartParticleEffect(null, fireWallEffectID, targetUnit.transform.localPosition);
            go.GetComponent<FireWall_Logic>().skillParent = this;
            // Awake is called by hand after skillParent is set and before the other fields are
            // filled in.
            go.GetComponent<FireWall_Logic>().Awake();
            go.GetComponent<FireWall_Logic>().damageModifier = this.fireWallDmgModifier;
            // The wall always deals DOT damage, whatever this skill's own damage type is.
            go.GetComponent<FireWall_Logic>().damageType = EDamageType.DT_DOT;
            FireWall_Logic fw = go.GetComponent<FireWall_Logic>();
            fw.owner = skillOwner;
            fw.procTicks = 1;
        }

        

        return 0;
    }
}
