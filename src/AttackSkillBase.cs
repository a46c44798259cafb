/*
 * Applies the basic hit of an attack skill. It takes the owner's damage, tells the owner's
 * controller which unit is being attacked, and then has the target take either normal or critical
 * damage. A critical hit also shows crit text, plus a crit icon and portrait effect on the owner's
 * team side. Subclasses override GiveDamage to change how damage is dealt.
 */
using UnityEngine;

// THIS CLASS EXISTS BECAUSE THERE ARE SKILLS THAT NEED TO CHANGE HOW DAMAGE IS DEALT
public class AttackSkillBase : SkillBase {

    public EDamageType damageType;

    // DAMAGE VARIABLES
    float        damageDealt;
    float        nonCritDamage;

    /// <summary>
    /// Returns the damage the target reports as taken, or 0 when the target is null.
    /// </summary>
    public virtual float GiveDamage(BaseUnit targetUnit) {
        damageDealt = 0;
        nonCritDamage = 0;

        nonCritDamage = skillOwner.GetDamage();

        if(targetUnit != null) {
            // tell controller we are attacking a target
            skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET,
                                            new AttackEventArgs(targetUnit));
            // check if next shot is a crit
            if(skillOwner.isNextAttackCrit) {
                // A crit adds half again, so 40 owner damage becomes 40 + 20 = 60.
                damageDealt = targetUnit.TakeDamage(nonCritDamage + (nonCritDamage/2), skillOwner, damageType);

                // Crit feedback appears only when TakeDamage reports more than zero.
                if(damageDealt > 0) {
                    skillOwner.battleMain.CreateInGameText(targetUnit.gameObject, UITEXTTYPE.CRITICAL);
                    if(skillOwner.teamType == ETeamType.TT_TEAM1) {
                        skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
                        skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                    }
                    else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
                        skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
                        skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                    }
                }
            }
            else {
                damageDealt = targetUnit.TakeDamage(nonCritDamage, skillOwner, damageType);
            }
        }

        return damageDealt;
    }
}
