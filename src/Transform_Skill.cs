/*
 * Replaces the owner, on its base attack, with a unit of TransformTargetID taken from the battle's
 * object factory. The owner is removed from its team's unit list, ID list and the other units'
 * ally or enemy lists; the slot index found in the ID list then chooses which setup stats and
 * equipment rows the new unit gets. The new unit is added back to those lists, initialized, given
 * animation events, AI and an HP display, and counted into team health in the owner's place before
 * the owner is returned to the factory. A particle effect and skill banner follow at the owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class Transform_Skill : PassiveSkillBase
{
    /// <summary>
    /// Unit ID requested from the object factory for the replacement.
    /// </summary>
    public EUnitID	TransformTargetID;

    /// <summary>
    /// Spawned by ID unless it is EID_NOTESET, in which case the EffectObj prefab is used instead.
    /// </summary>
    public EEffectID EffectID;
    public GameObject EffectObj;
    /// <summary>
    /// HE_FEET or the enum's default spawns the effect at the owner's world position, HE_BODY
    /// passes the owner's transform with an offset of half its height, and any other value spawns
    /// nothing.
    /// </summary>
    public HITEFFECTLOC effectLoc;
    /// <summary>
    /// Recomputed on every switch: 0 at the feet, half of unitHeight on the body.
    /// </summary>
    float yOffset;

	/// <summary>
	/// Sets only the skill ID and secondary type; no damage or shot type is set.
	/// </summary>
	public Transform_Skill()
	{
		//instance data
		skillID = ESkillID.SI_TRANSFORM;
		skillType = ESkillType.ST_SECONDARY;
	}
	
	//non-instance data
	public override void AssignEvents()
	{
		 // Switch_TransForm then runs on each base attack of the owner.
		 skillOwner.BaseAttack_Delegate += Switch_TransForm;
	}

	/// <summary>
	/// Always returns 0; when the factory leaves the unit null, the swap is skipped and only the
	/// effect and banner run.
	/// </summary>
	public float Switch_TransForm(BaseUnit _targetUnit)
	{
        int unitIndex = 0;
        // Setup vitality times hpBonus is added to the factory unit's own hit points, while
        // defense times defBonus and attack times atkBonus replace armor and base attack outright;
        // e.g. vitality 50 on a 200-hit-point unit gives 400, and defense 10 gives armor 13.
        float hpBonus = 4.0f;
        float atkBonus = 1f;
        float defBonus = 1.3f;

        BaseUnit TransFormUnit = null;
        // TransFormUnit is filled by reference; if it stays null the whole swap is skipped.
        skillOwner.battleMain.OBJFACTORY.GetUnit(TransformTargetID, ref TransFormUnit);

        if (TransFormUnit != null)
        {
            // The replacement takes the owner's current world position.
            TransFormUnit.gameObject.transform.position = skillOwner.gameObject.transform.position;
            if (skillOwner.teamType == ETeamType.TT_TEAM1)
            {
                // Team 1 units turn -90 degrees about the up axis, team 2 units +90.
                TransFormUnit.gameObject.transform.Rotate(Vector3.up, -90.0f);

                // The owner is removed from the unit and target lists, so it must not remain as an
                // ally or enemy target of the other units.
                skillOwner.battleMain.team1Units.Remove(skillOwner);

                foreach (BaseUnit curUnit in skillOwner.battleMain.team1Units)
                {
                    curUnit.allies.Remove(skillOwner);
                }

                foreach (BaseUnit curUnit in skillOwner.battleMain.team2Units)
                {
                    curUnit.enemies.Remove(skillOwner);
                }

                // The owner's slot is found by its ID, which is removed only after the search.
                for (unitIndex = 0; unitIndex < skillOwner.battleMain.team1UnitIDs.Count; unitIndex++)
                {
                    if (skillOwner.battleMain.team1UnitIDs[unitIndex] == skillOwner.unitID)
                        break;
                }
                // Remove drops the first matching ID and shifts later IDs down; the replacement's
                // ID is appended at the end of the list further on, not put back at unitIndex.
                skillOwner.battleMain.team1UnitIDs.Remove(skillOwner.unitID);

                // Slot index k picks setup fields ending in S(k+1) and entry k of each item list;
                // e.g. the third ID gives index 2, the name "Unit 1_3 " plus the target ID, and
                // vitality_T1S3.
                TransFormUnit.name = "Unit 1_" + (unitIndex+1) + " " + TransformTargetID.ToString();

                // An index above 5 matches no branch and keeps the factory unit's own stats.
                if (unitIndex == 0)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T1S1*hpBonus;
                    // Max hit points take the boosted value, so the unit starts at full health.
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T1S1 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T1S1 * atkBonus;
                }
                else if (unitIndex == 1)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T1S2*hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T1S2 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T1S2 * atkBonus;
                }
                else if (unitIndex == 2)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T1S3*hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T1S3 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T1S3 * atkBonus;
                }
                else if (unitIndex == 3)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T1S4*hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T1S4 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T1S4 * atkBonus;
                }
                else if (unitIndex == 4)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T1S5*hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T1S5 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T1S5 * atkBonus;
                }
                else if (unitIndex == 5)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T1S6*hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T1S6 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T1S6 * atkBonus;
                }

				// Five items are equipped from the Weap, Shield, Armor, Move and Access lists,
				// each pairing the slot's ID with its rank at unitIndex.
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team1WeapIDs[unitIndex],skillOwner.battleMain.team1WeapRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team1ShieldIDs[unitIndex],skillOwner.battleMain.team1ShieldRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team1ArmorIDs[unitIndex],skillOwner.battleMain.team1ArmorRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team1MoveIDs[unitIndex],skillOwner.battleMain.team1MoveRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team1AccessIDs[unitIndex],skillOwner.battleMain.team1AccessRankIDs[unitIndex]));

                foreach (BaseUnit curUnit in skillOwner.battleMain.team1Units)
                {
                    // The try sits inside the loop, so an exception from one unit's ally list
                    // neither stops the loop nor aborts the swap.
                    try{ curUnit.allies.Add(TransFormUnit);}
                    catch(System.Exception){}
                }

                foreach (BaseUnit curUnit in skillOwner.battleMain.team2Units)
                {
                    curUnit.enemies.Add(TransFormUnit);
                }

                // The new unit joins team1Units only after the ally loop, so it is not added to
                // its own allies list.
                skillOwner.battleMain.team1Units.Add(TransFormUnit);
                skillOwner.battleMain.team1UnitIDs.Add(TransFormUnit.unitID);

                // Team type is assigned before InitUnit, InitData and InitSkills, which run in
                // that order ahead of animation-event and AI setup.
                TransFormUnit.teamType = ETeamType.TT_TEAM1;
                TransFormUnit.InitUnit();
                TransFormUnit.InitData();
                TransFormUnit.InitSkills();
                skillOwner.battleMain.InitUnitAnimEvent(TransFormUnit);

                // Team health trades the owner's current hit points for the replacement's: 1000
                // with the owner at 150 and the new unit at 400 becomes 1250.
                skillOwner.battleMain.team1Health -= skillOwner.hitPoints;
                skillOwner.battleMain.team1Health += TransFormUnit.hitPoints;

                // The UI max health gets the same trade only when battleUIInfo exists.
                if (skillOwner.battleMain.battleUIInfo != null)
                {
                    skillOwner.battleMain.battleUIInfo.Team1MaxHealth -= skillOwner.hitPoints;
                    skillOwner.battleMain.battleUIInfo.Team1MaxHealth += TransFormUnit.hitPoints;
                }
                skillOwner.battleMain.CreateInGameHP_Team1(TransFormUnit.gameObject);

                skillOwner.battleMain.SetUnitAI(TransFormUnit);

                BaseUnit returnedUnit = skillOwner;
                // ReturnUnit takes a reference, so a local copy is passed and skillOwner itself
                // still points at the owner for the effect and banner below.
                skillOwner.battleMain.OBJFACTORY.ReturnUnit(skillOwner.unitID, ref returnedUnit);
            }
            else if (skillOwner.teamType == ETeamType.TT_TEAM2)
            {
                // Team 2 mirrors the team 1 branch: enemy and ally roles are swapped, and the T2
                // setup fields and team 2 ID and item lists are used.
                TransFormUnit.gameObject.transform.Rotate(Vector3.up, 90.0f);

                // Removing the owner from team2Units first keeps the ally loop below from visiting
                // the owner.
                skillOwner.battleMain.team2Units.Remove(skillOwner);

                foreach (BaseUnit curUnit in skillOwner.battleMain.team1Units)
                {
                    curUnit.enemies.Remove(skillOwner);
                }

                foreach (BaseUnit curUnit in skillOwner.battleMain.team2Units)
                {
                    curUnit.allies.Remove(skillOwner);
                }

                for (unitIndex = 0; unitIndex < skillOwner.battleMain.team2UnitIDs.Count; unitIndex++)
                {
                    if (skillOwner.battleMain.team2UnitIDs[unitIndex] == skillOwner.unitID)
                        break;
                }
                // As for team 1, the ID is removed only after its slot index has been found.
                skillOwner.battleMain.team2UnitIDs.Remove(skillOwner.unitID);

                // Slot 0 of team 2 gives the name "Unit 2_1 " followed by the target ID.
                TransFormUnit.name = "Unit 2_" + (unitIndex + 1) + " " + TransformTargetID.ToString();

                if (unitIndex == 0)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T2S1 * hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T2S1 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T2S1 * atkBonus;
                }
                else if (unitIndex == 1)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T2S2 * hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T2S2 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T2S2 * atkBonus;
                }
                else if (unitIndex == 2)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T2S3 * hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T2S3 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T2S3 * atkBonus;
                }
                else if (unitIndex == 3)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T2S4 * hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T2S4 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T2S4 * atkBonus;
                }
                else if (unitIndex == 4)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T2S5 * hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T2S5 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T2S5 * atkBonus;
                }
                else if (unitIndex == 5)
                {
                    TransFormUnit.hitPoints += skillOwner.battleMain.battleSetup.vitality_T2S6 * hpBonus;
                    TransFormUnit.maxHitPoints = TransFormUnit.hitPoints;

                    TransFormUnit.armor = skillOwner.battleMain.battleSetup.defense_T2S6 * defBonus;
                    TransFormUnit.baseAttackDamage = skillOwner.battleMain.battleSetup.attack_T2S6 * atkBonus;
                }


                TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team2WeapIDs[unitIndex],skillOwner.battleMain.team2WeapRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team2ShieldIDs[unitIndex],skillOwner.battleMain.team2ShieldRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team2ArmorIDs[unitIndex],skillOwner.battleMain.team2ArmorRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team2MoveIDs[unitIndex],skillOwner.battleMain.team2MoveRankIDs[unitIndex]));
				TransFormUnit.itemsEquiped.Add(new BaseItem(skillOwner.battleMain.team2AccessIDs[unitIndex],skillOwner.battleMain.team2AccessRankIDs[unitIndex]));

                foreach (BaseUnit curUnit in skillOwner.battleMain.team1Units)
                {
                    curUnit.enemies.Add(TransFormUnit);
                }

                foreach (BaseUnit curUnit in skillOwner.battleMain.team2Units)
                {
                    // Same guarded add as for team 1.
                    try { curUnit.allies.Add(TransFormUnit); }
                    catch (System.Exception) { }
                }

                // Added after the ally loop, as for team 1.
                skillOwner.battleMain.team2Units.Add(TransFormUnit);
                skillOwner.battleMain.team2UnitIDs.Add(TransFormUnit.unitID);

                TransFormUnit.teamType = ETeamType.TT_TEAM2;
                TransFormUnit.InitUnit();
                TransFormUnit.InitData();
                TransFormUnit.InitSkills();
                skillOwner.battleMain.InitUnitAnimEvent(TransFormUnit);

                // Team 2 health gets the same hit-point trade as team 1.
                skillOwner.battleMain.team2Health -= skillOwner.hitPoints;
                skillOwner.battleMain.team2Health += TransFormUnit.hitPoints;

                if (skillOwner.battleMain.battleUIInfo != null)
                {
                    skillOwner.battleMain.battleUIInfo.Team2MaxHealth -= skillOwner.hitPoints;
                    skillOwner.battleMain.battleUIInfo.Team2MaxHealth += TransFormUnit.hitPoints;
                }
                skillOwner.battleMain.CreateInGameHP_Team2(TransFormUnit.gameObject);

                skillOwner.battleMain.SetUnitAI(TransFormUnit);

                BaseUnit returnedUnit = skillOwner;
                skillOwner.battleMain.OBJFACTORY.ReturnUnit(skillOwner.unitID, ref returnedUnit);
            }
        }

        // newGO stays null when effectLoc matches none of the checked values.
        GameObject newGO = null;
        if (effectLoc == HITEFFECTLOC.HE_FEET || effectLoc == default(HITEFFECTLOC))
        {
            yOffset = 0.0f;

            // EID_NOTESET selects the EffectObj overload; any other ID selects the ID overload.
            if (EffectID == EEffectID.EID_NOTESET)
            {
                newGO = ParticleHelper.StartParticleEffect(null,EffectObj, skillOwner.transform.position);
            }
            else
            {
                newGO = ParticleHelper.StartParticleEffect(null,EffectID, skillOwner.transform.position);
            }
        }
        else if (effectLoc == HITEFFECTLOC.HE_BODY)
        {
            // For example, a unitHeight of 2 gives an offset of 1 above the owner's origin.
            yOffset = skillOwner.unitHeight * 0.5f;

            if (EffectID == EEffectID.EID_NOTESET)
            {
                // Passes the owner's transform and an offset vector (0, yOffset, 0) instead of a
                // world position.
                newGO = ParticleHelper.StartParticleEffect(skillOwner.transform,EffectObj, new Vector3(0, yOffset, 0));
            }
            else
            {
                newGO = ParticleHelper.StartParticleEffect(skillOwner.transform,EffectID, new Vector3(0, yOffset, 0));
            }
        }

        // The banner uses the owner's unit ID and team: left side for team 1, right for team 2.
        if (skillOwner.teamType == ETeamType.TT_TEAM1)
        {
            skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.TransformMode, SkillTag.buff);
            skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
        }
        else if (skillOwner.teamType == ETeamType.TT_TEAM2)
        {
            skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.TransformMode, SkillTag.buff);
            skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
        }

        // Sound plays only when an effect object was created and has an audio component.
        if (newGO != null && newGO.audio != null) { newGO.audio.Play();} 

        
        return 0;
	}
}
