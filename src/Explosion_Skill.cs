/*
 * Straight-shot magic base attack that hits its target and then splashes the target's side with
 * the same full damage as the main hit. A crit multiplies the owner's damage by 1.5. The explosion
 * icon and portrait effect show on every non-crit hit, but on a crit they show only when damage
 * landed, together with a crit icon.
 */
using UnityEngine;

public class Explosion_Skill : RangedAttackSkillBase {

    public float explosionDamageRadius;

    public Explosion_Skill() {
        skillID = ESkillID.SI_EXPLOSION;
        skillType = ESkillType.ST_BASEATTACK;
        damageType = EDamageType.DT_MAGIC;
        shotType = EShotType.ST_STRAIGHT;
    }

    /// <summary>
    /// Returns only the main target's damage, and splash damage is not added to it.
    /// </summary>
    public override float GiveDamage(BaseUnit targetUnit) {
        damageDealt = 0;
        critDamage = 0;
        nonCritDamage = skillOwner.GetDamage();

        if(targetUnit != null) {
            // tell controller we are attacking a target
            skillOwner.controller.SendEvent(EEventType.EVT_ATTACKED_TARGET,
                                            new AttackEventArgs(targetUnit));
            // check if next shot is a crit
            if(skillOwner.isNextAttackCrit) {
                // For example, 100 owner damage gives 100 + 50 = 150.
                critDamage = nonCritDamage + (nonCritDamage/2);
                damageDealt = targetUnit.TakeDamage(critDamage, skillOwner, damageType);

                if(damageDealt > 0) {
                     skillOwner.battleMain.CreateInGameText(targetUnit.gameObject, UITEXTTYPE.CRITICAL);
                    if(skillOwner.teamType == ETeamType.TT_TEAM1) {
                        skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Explosion, SkillTag.offensive);
                        skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
                        skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                    }
                    else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
                        skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Explosion, SkillTag.offensive);
                        skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.critical, SkillTag.offensive);
                        skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                    }
                }

                // The splash runs whether or not the main hit dealt damage.
                AreaDamage(targetUnit, critDamage);
            }
            else {
                damageDealt = targetUnit.TakeDamage(nonCritDamage, skillOwner, damageType);
                if(skillOwner.teamType == ETeamType.TT_TEAM1) {
                    skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Explosion, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                }
                else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
                    skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Explosion, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                }
                AreaDamage(targetUnit, nonCritDamage);
            }
        }

        return damageDealt;
    }

    /// <summary>
    /// Deals half of fullDamage to every BaseUnit on the target's team inside the sphere, so a 150
    /// crit splashes 75. The target itself is not excluded, so if its collider is in range it takes
    /// the half as well.
    /// </summary>
    private void AreaDamage(BaseUnit targetUnit, float fullDamage) {
        Collider[] hits = Physics.OverlapSphere(targetUnit.transform.localPosition, explosionDamageRadius * ClGlobal.ScaleFactor);
        BaseUnit unit = null;

        foreach(Collider hit in hits) {
            unit = hit.gameObject.GetComponent<BaseUnit>();
            if(unit != null) {
                if(unit.teamType == targetUnit.teamType) {
                    unit.TakeDamage(fullDamage*0.5f, skillOwner, damageType);
                }
            }
        }
    }
}
