/*
 * Passive dodge: for listed damage types it rolls against its own dodgeThreshold rather than an
 * owner stat. On success it shows "dodge" text and the team's skill banner, and returns true.
 * AssignEvents hooks Dodges into the owner's Dodge_Delegate, which the owner calls with the
 * incoming damage type.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Dodge_Skill : PassiveSkillBase
{
    [SerializeField]
    public List<EDamageType> dodgeTypes = new List<EDamageType>();
    /// <summary>
    /// Dodge probability in 0..1; turned into a whole percentage for each roll.
    /// </summary>
    public float dodgeThreshold;
    
    public Dodge_Skill() : base()
    {
        skillID     = ESkillID.SI_DODGE;
        skillType   = ESkillType.ST_EVASION;
    }

    public override void AssignEvents()
    {
        skillOwner.Dodge_Delegate += new SkillDelegates.Dodge_Delegate(Dodges);
    }

    /// <summary>
    /// Returns true when the attack is dodged; unlike the block skill, no particle effect is
    /// spawned.
    /// </summary>
    public virtual bool Dodges(EDamageType damageType)
    {
        if (!dodgeTypes.Contains(damageType))
            return false;

        int chance = (int)(100f * dodgeThreshold);
        int rand = Random.Range(0, 100);

        // rand is 0..99 and the compare is inclusive, so a threshold of 0.3 gives chance 30 and
        // lets 31 of 100 rolls through.
        if (rand <= chance)
        {
            skillOwner.battleMain.CreateInGameText(skillOwner.gameObject, UITEXTTYPE.DODGE);

            if (skillOwner.teamType == ETeamType.TT_TEAM1)
            {
                skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.dodge, SkillTag.defensive);
                skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
            }
            else if (skillOwner.teamType == ETeamType.TT_TEAM2)
            {
                skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.dodge, SkillTag.defensive);
                skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
            }

            return true;
        }

        return false;
    }
}
