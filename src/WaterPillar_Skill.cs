/*
 * Secondary skill that hooks the owner's base-attack delegate and extends its range while
 * assigned. Each triggered attack starts the cooldown, spawns a pillar effect at the target and
 * hands it this skill and its owner, and shows the skill in the owning team's UI. AssignEvents and
 * UnAssignEvents must alternate, because each one shifts attackRange by 50.
 */
using UnityEngine;

public class WaterPillar_Skill : RangedAttackSkillBase {

	/// <summary>
	/// Set from the owner's baseAttackDamage in AssignEvents, so it is not serialized.
	/// </summary>
	[System.NonSerialized]
	public float damageAmount;
	/// <summary>
	/// Prefab to spawn; when it is null, a triggered attack only resets the cooldown.
	/// </summary>
	public GameObject waterPillaerEffect;

	public WaterPillar_Skill()
	{
		skillID 		= ESkillID.SI_WATERPILLAR;
		skillType 		= ESkillType.ST_SECONDARY;
	}

	public override void AssignEvents()
	{
		// A multicast handler; the owner's AnimEventBaseAttack invokes it with the current target.
		skillOwner.BaseAttack_Delegate += WaterPillar;
		// Example: baseAttackDamage 80 gives a damageAmount of 40.
		damageAmount = skillOwner.baseAttackDamage * 0.5f;
		// Example: range 300 becomes 350, and the scaled copy is recomputed from that. Calling
		// AssignEvents twice without UnAssignEvents would add 100.
		skillOwner.attackRange += 50.0f;
		skillOwner.attackRange_SCALED = skillOwner.attackRange * ClGlobal.ScaleFactor;

	}
	
	public override void UnAssignEvents()
	{
		skillOwner.BaseAttack_Delegate -= WaterPillar;
		// Undoes the +50 from AssignEvents and rescales, so after paired calls the range is back
		// to its starting value.
		skillOwner.attackRange -= 50.0f;
		skillOwner.attackRange_SCALED = skillOwner.attackRange * ClGlobal.ScaleFactor;
	}
	
	public float WaterPillar(BaseUnit targetUnit)
	{
		// The cooldown starts before the effect check, so it runs even when no prefab is set.
		bSkillReady = false;
		timer = cooldown;
		
		if(waterPillaerEffect != null) {
			// The effect is placed at the target's localPosition with a null parent. Its logic
			// gets skillParent and owner first and Awake is called again afterwards, so the logic
			// sees both values.
			GameObject effect = ParticleHelper.StartParticleEffect(null, waterPillaerEffect, targetUnit.transform.localPosition);
			(effect.GetComponent("WaterPillar_Logic") as WaterPillar_Logic).skillParent = this;
			(effect.GetComponent("WaterPillar_Logic") as WaterPillar_Logic).owner = GetSkillOwner();
			(effect.GetComponent("WaterPillar_Logic") as WaterPillar_Logic).Awake();
			// TEAM1 shows on the left and TEAM2 on the right; any other team type gets no UI
			// notice.
			if(skillOwner.teamType == ETeamType.TT_TEAM1) {
				skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID,  SkillID.WaterPilar, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
			}
			else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
				skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.WaterPilar, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
			}
		}
		// Returns 0 so that, when this is the last handler, the caller's damageDealt is 0.
		return 0f;
	}
}
