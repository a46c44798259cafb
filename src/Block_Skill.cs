/*
 * Passive block: when the owner is hit by a listed damage type, it rolls against the owner's
 * blockChance. On success it shows "blocked" text, spawns a particle effect at the owner's feet or
 * body, reports the block in the team's UI, plays the effect's audio and bursts its particle
 * systems. AssignEvents must run after the owner is set, because it hooks Blocks into the owner's
 * Block_Delegate, and the owner calls it with the incoming damage type.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Block_Skill : PassiveSkillBase
{
    [SerializeField]
    public List<EDamageType> blockTypes = new List<EDamageType>();
    /// <summary>
    /// Chooses the effect: when left as EID_NOTESET, the prefab in blockEffect is spawned instead
    /// of a registered effect ID.
    /// </summary>
    public EEffectID blockEffectID;
    public GameObject blockEffect;

    /// <summary>
    /// Where the effect appears: HE_FEET and HE_NOTSET spawn it unparented at the owner's position;
    /// HE_BODY parents it to the owner at half the unit's height.
    /// </summary>
    public HITEFFECTLOC blockLoc;

    /// <summary>
    /// Vertical offset for the current block effect, recomputed on each successful block.
    /// </summary>
    private float yOffset;

    public Block_Skill() : base()
    {
        skillID     = ESkillID.SI_BLOCK;
        skillType   = ESkillType.ST_EVASION;
    }

    public override void AssignEvents()
    {
        skillOwner.Block_Delegate += new SkillDelegates.Block_Delegate(Blocks);
    }

    /// <summary>
    /// Returns true when the hit is blocked, so the caller can cancel the damage; all visual and UI
    /// feedback happens here, before returning.
    /// </summary>
    public virtual bool Blocks(EDamageType damageType)
    {
        GameObject go = null;

        if (!blockTypes.Contains(damageType))
            return false;

        
        // Converts the 0..1 blockChance to a whole percentage; the int cast drops any fraction, so
        // 0.257 becomes 25.
        int chance = (int)(100 * skillOwner.blockChance);

        // Random.Range with ints excludes the upper bound, so rand is 0..99.
        int rand = Random.Range(0, 100);

        // Inclusive compare: with chance 25, the 26 values 0..25 pass, and with chance 0, only a
        // roll of 0 passes.
        if (rand <= chance)
        {
            skillOwner.battleMain.CreateInGameText(skillOwner.gameObject, UITEXTTYPE.BLOCKED);

            if (blockLoc == HITEFFECTLOC.HE_FEET || blockLoc == HITEFFECTLOC.HE_NOTSET)
            {
                yOffset = 0.0f;
                if (blockEffectID == EEffectID.EID_NOTESET)
                {
                    go = ParticleHelper.StartParticleEffect(null, blockEffect, skillOwner.transform.position);
                }
                else
                {
                    go = ParticleHelper.StartParticleEffect(null, blockEffectID, skillOwner.transform.position);
                }
            }
            else if (blockLoc == HITEFFECTLOC.HE_BODY)
            {
                // The body location puts the effect at the vertical middle of the unit, in the
                // owner's local space, since the effect is parented to the owner's transform.
                yOffset = skillOwner.unitHeight * 0.5f;
                if (blockEffectID == EEffectID.EID_NOTESET)
                {
                    go = ParticleHelper.StartParticleEffect(skillOwner.transform, blockEffect, new Vector3(0, yOffset, 0));
                }
                else
                {
                    go = ParticleHelper.StartParticleEffect(skillOwner.transform, blockEffectID, new Vector3(0, yOffset, 0));
                }
            }

            // Team 1 reports on the left side of the battle UI and team 2 on the right; any other
            // team type gets no skill banner.
            if (skillOwner.teamType == ETeamType.TT_TEAM1)
            {
                skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.block, SkillTag.defensive);
                skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
            }
            else if (skillOwner.teamType == ETeamType.TT_TEAM2)
            {
                skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.block, SkillTag.defensive);
                skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
            }

            if (go.audio != null)
            {
                go.audio.Play();
            }

            // Emit(1) pushes one particle from each child system right away, so the effect shows
            // at once on the block.
            ParticleSystem[] ps = go.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < ps.Length; ++i)
            {
                ps[i].Emit(1);
            }

            return true;
        }

        return false;
    }
}
