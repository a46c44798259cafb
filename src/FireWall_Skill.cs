/*
 * Base-attack skill that runs on each owner base attack with a target. It spawns a fire wall
 * effect at the target's position and wires its FireWall_Logic with this skill, the damage
 * modifier and the damage type. Deathbringer units and C_Act_Boss_4 show a poison field icon, and
 * all other units show a fire wall icon, on the owner's team side. Assigning events marks the
 * skill ready.
 */
using UnityEngine;

public class FireWall_Skill : SkillBase {

    public EEffectID fireWallEffectID;
    public EDamageType damageType;

    public float fireWallDmgModifier = 0.5f;

    public FireWall_Skill() {
        skillID = ESkillID.SI_FIREWALL;
        skillType = ESkillType.ST_BASEATTACK;
    }

    public override void AssignEvents() {
        bSkillReady = true;
        skillOwner.BaseAttack_Delegate += FireWall;
    }

    public override void UnAssignEvents() {
        bSkillReady = false;
        skillOwner.BaseAttack_Delegate -= FireWall;
    }
    
    /// <summary>
    /// Returns 0, since harm comes from the spawned logic. The cooldown starts only when the skill
    /// type is secondary, so as a base attack it sets no cooldown.
    /// </summary>
    public float FireWall(BaseUnit targetUnit) {
        if(SKILLTYPE == ESkillType.ST_SECONDARY) {
            bSkillReady = false;
            timer = cooldown;
        }

        // Nothing is spawned when no effect ID is set or there is no target.
        if(fireWallEffectID != EEffectID.EID_NOTESET && targetUnit != null) {
            GameObject effect = ParticleHelper.StartParticleEffect(null, fireWallEffectID,
                                                                   targetUnit.transform.localPosition);

            effect.GetComponent<FireWall_Logic>().skillParent = this;
            // Awake is called again after skillParent is set so the logic finds the owner and
            // hooks its updates. The modifier and type are read only when ticks occur, so they can
            // be set after this call.
            effect.GetComponent<FireWall_Logic>().Awake();
            effect.GetComponent<FireWall_Logic>().damageModifier = fireWallDmgModifier;
            effect.GetComponent<FireWall_Logic>().damageType = damageType;
            
            // IN SKILL BAR
            if(skillOwner.unitID == EUnitID.C_DEATHBRINGER || skillOwner.unitID == EUnitID.P_DEATHBRINGER) {
                if(skillOwner.teamType == ETeamType.TT_TEAM1) {
                    skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.PoisionField, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                }
                else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
                    skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.PoisionField, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                }
            }
            else if(skillOwner.unitID == EUnitID.C_Act_Boss_4) {
                if(skillOwner.teamType == ETeamType.TT_TEAM1) {
                    skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.PoisionField, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                }
                else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
                    skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.PoisionField, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                }
            }
            else {
                if(skillOwner.teamType == ETeamType.TT_TEAM1) {
                    skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.FireWall, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
                }
                else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
                    skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.FireWall, SkillTag.offensive);
                    skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
                }
            }
        }
        return 0;
    }

    public override void DoSkill() {
        bPlayingAnimation = true;
        skillOwner.CrossFadeAttackAnim(skillAnimString);
    }
}
