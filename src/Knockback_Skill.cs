/*
 * Attack effect that pushes each target hit by the owner's base attack along the target's own
 * forward direction, by knockBackDis scaled by the global scale factor.
 */
using UnityEngine;

public class Knockback_Skill : SkillBase
{
    public float knockBackDis;

    public Knockback_Skill() : base()
    {
        skillID     = ESkillID.SI_KNOCKBACK;
        skillType   = ESkillType.ST_ATTACKEFFECT;
    }

    public override void AssignEvents()
    {
        skillOwner.BaseAttack_Delegate += new SkillDelegates.SingleTarget_Delegate(KnockBack);
    }

    /// <summary>
    /// Returns 0 so it adds no damage to the attack's delegate chain; the push direction depends on
    /// which way the target faces, not on where the attacker stands.
    /// </summary>
    public float KnockBack(BaseUnit targetUnit)
    {
        // Normalizing forward keeps the push length equal to knockBackDis times ScaleFactor
        // whatever the transform's scale.
        targetUnit.transform.position = targetUnit.transform.position + (targetUnit.transform.forward.normalized * (knockBackDis * ClGlobal.ScaleFactor));
        return 0.0f;
    }
}
