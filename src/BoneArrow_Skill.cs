/*
 * Straight-shot ranged base attack that slows each target it hits before dealing normal damage.
 */
using UnityEngine;

public class BoneArrow_Skill : RangedAttackSkillBase {

    public float slowDebuffPer;
        
    public BoneArrow_Skill() {
        skillID = ESkillID.SI_BONEARROW;
        skillType = ESkillType.ST_BASEATTACK;
        damageType = EDamageType.DT_RANGE;
        shotType = EShotType.ST_STRAIGHT;
    }


    /// <summary>
    /// Each hit spawns a fresh Blizzard_Debuff with only the slow set, assigns its events and
    /// activates it, then returns the base damage result.
    /// </summary>
    public override float GiveDamage (BaseUnit targetUnit)
    {
        Blizzard_Debuff blizzardDebuff = ((GameObject)(Instantiate(Resources.Load("Prefabs/Debuffs/Blizzard_Debuff")))).GetComponent<Blizzard_Debuff>();
        blizzardDebuff.SetDebuffOwner(targetUnit);
        blizzardDebuff.SetDebuffCaster(skillOwner); // skill owner should always be the caster
        blizzardDebuff.movementSpeedPer = slowDebuffPer;
        blizzardDebuff.AssignEvents();
        blizzardDebuff.Activate();
        return base.GiveDamage(targetUnit);
    }
}
