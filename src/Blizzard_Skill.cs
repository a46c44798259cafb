/*
 * Secondary skill that runs whenever the owner's base attack fires. It plays a screen effect in
 * front of the battle camera, puts a new slow-and-damage debuff on every enemy not already dead,
 * shows the skill icon on the owner's side and restarts the cooldown. While assigned, it also
 * widens the owner's scaled attack range.
 */
using UnityEngine;

public class Blizzard_Skill : RangedAttackSkillBase {

    public GameObject blizzardUIEffect;
    public GameObject blizzardUnitEffect;

    public float attackRangeAdd;
    public float slowDebuffPer;
    public float attackDamageOnHit;

    public Blizzard_Skill() {
        skillID     = ESkillID.SI_BLIZZARD;
        skillType   = ESkillType.ST_SECONDARY;
        timer       = cooldown;
    }

    /// <summary>
    /// Adds a fixed 50 plus attackRangeAdd to the range, and UnAssignEvents subtracts the same two
    /// amounts; both sides must stay matched or the range drifts with each assign.
    /// </summary>
    public override void AssignEvents() {
        skillOwner.attackRange_SCALED += 50;
        skillOwner.BaseAttack_Delegate += Blizzard;
        skillOwner.attackRange_SCALED += attackRangeAdd;
    }

    public override void UnAssignEvents() {
        skillOwner.attackRange_SCALED -= 50;
        skillOwner.BaseAttack_Delegate -= Blizzard;
        skillOwner.attackRange_SCALED -= attackRangeAdd;
    }

    /// <summary>
    /// Returns 0 as its damage result, since all harm comes from the debuffs it spawns.
    /// </summary>
    public float Blizzard(BaseUnit targetUnit) {
        Transform particleParent = skillOwner.battleMain.battleUI.GetComponentInChildren<Camera>().transform;
        // The effect position is two units along the camera's forward direction.
        Vector3 pos = particleParent.forward.normalized * 2;
        ParticleHelper.StartParticleEffect(particleParent, blizzardUIEffect, pos);

        // slow down the enemy units who are on the field
        foreach(BaseUnit unit in skillOwner.enemies) {
            // do not slow down the units that are already marked for death
            if(unit.unitState == EUnitState.US_DEAD)
                continue;

            // fire off a slow unit debuff to the unit repeatedly
            Blizzard_Debuff blizzardDebuff = ((GameObject)(Instantiate(Resources.Load("Prefabs/Debuffs/Blizzard_Debuff")))).GetComponent<Blizzard_Debuff>();
            // Each living enemy gets its own debuff instance, owned by that enemy and cast by this
            // skill's owner, carrying both the slow and the per-hit damage.
            blizzardDebuff.SetDebuffOwner(unit);
            blizzardDebuff.SetDebuffCaster(skillOwner); // skill owner should always be the caster
            blizzardDebuff.SetBlizzardEffect(blizzardUnitEffect);
            blizzardDebuff.movementSpeedPer = slowDebuffPer;
            blizzardDebuff.damageAmmount = attackDamageOnHit;
            blizzardDebuff.Activate();
        }

        if(skillOwner.teamType == ETeamType.TT_TEAM1) {
            skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Blizzard, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
        }
        else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
            skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Blizzard, SkillTag.offensive);
            skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
        }

        // The cooldown restarts only after every enemy has been given its debuff and the icon is
        // shown.
        bSkillReady = false;
        timer = cooldown;

        return 0;
    }
}
