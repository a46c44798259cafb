/*
 * Secondary melee skill that raises the owner's crit chance once when it is given an owner, and
 * hooks the inherited GiveDamage into the owner's base attack. While its animation plays, the
 * owner is invulnerable and the skill banner is shown for its team. When the animation ends,
 * invulnerability and the owner's pending crit flag are both cleared.
 */
using UnityEngine;

public class DeadlySwing_Skill : MeleeAttackSkillBase
{
    /// <summary>
    /// Flat amount added to the owner's critChance; it is never subtracted here.
    /// </summary>
    public float critChanceAdd;
    
    public DeadlySwing_Skill() : base()
    {
        skillID     = ESkillID.SI_DEADLYSWING;
        skillType   = ESkillType.ST_SECONDARY;
        // Starts ready to use, unlike skills that wait on a cooldown first.
        bSkillReady = true;
    }

    public override void SetSkillOwner(BaseUnit unit)
    {
        base.SetSkillOwner(unit);
        // Runs after base.SetSkillOwner so that skillOwner is set; calling this more than once
        // adds the bonus again each time.
        skillOwner.critChance += critChanceAdd;
    }

    public override void AssignEvents()
    {
        skillOwner.BaseAttack_Delegate += new SkillDelegates.SingleTarget_Delegate(GiveDamage);
    }

    public override void UnAssignEvents()
    {
        skillOwner.BaseAttack_Delegate -= new SkillDelegates.SingleTarget_Delegate(GiveDamage);
    }

    public override void DoSkill()
    {
        bPlayingAnimation = true;
        // The owner cannot be damaged for the whole skill animation; SkillAnimEnded is what lifts
        // this.
        skillOwner.bInvulnerable = true;
        if (skillOwner.teamType == ETeamType.TT_TEAM1)
        {
            skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.DeadlySwing, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
        }
        else if (skillOwner.teamType == ETeamType.TT_TEAM2)
        {
            skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.DeadlySwing, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
        }
        skillOwner.CrossFadeAttackAnim(skillAnimString);
    }

    public override void SkillAnimEnded()
    {
        base.SkillAnimEnded();
        skillOwner.bInvulnerable = false;
        // Clears a crit rolled for this swing so it does not carry over to the owner's next
        // attack.
        skillOwner.isNextAttackCrit = false;
    }
}
