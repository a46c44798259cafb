/*
 * Secondary skill that, when the owner's base attack fires, strikes one unit. If the owner's
 * FindTargetUnderPercentageHealth(0.3f) returns a unit, that unit takes damage equal to its
 * maxHitPoints; otherwise the attacked target takes damageDone. The effect, the damage and the UI
 * notice happen only when zeroHourEffect is set, while the cooldown always starts.
 */
using UnityEngine;

public class ZeroHour_Skill : RangedAttackSkillBase {

	/// <summary>
	/// Flat damage used only when no focus target is found.
	/// </summary>
	public float damageDone;
	public GameObject zeroHourEffect;
	
	public ZeroHour_Skill()
	{
		skillID 		= ESkillID.SI_ZEROHOUR;
		skillType 		= ESkillType.ST_SECONDARY;
	}
	
	public override void AssignEvents()
	{
		skillOwner.BaseAttack_Delegate += ZeroHour;
	}
	
	public override void UnAssignEvents()
	{
		skillOwner.BaseAttack_Delegate -= ZeroHour;
	}
	
	public float ZeroHour(BaseUnit targetUnit)
	{
		bSkillReady = false;
		timer = cooldown;
		
		if(zeroHourEffect != null) {
			// A non-null result replaces the delegate's target for the effect and for the damage.
			BaseUnit focusTarget = skillOwner.FindTargetUnderPercentageHealth(0.3f);
			if(focusTarget != null) {
				targetUnit = focusTarget;
			}
			
			// The effect is parented to the chosen target's transform with zero offset, so it
			// follows that unit.
			ParticleHelper.StartParticleEffect(targetUnit.transform, zeroHourEffect, Vector3.zero);
			if(focusTarget != null) {
				// Example: a focus target with maxHitPoints 1000 receives TakeDamage(1000), damage
				// equal to its full maximum health.
				targetUnit.TakeDamage(targetUnit.maxHitPoints, skillOwner, damageType);
			}
			else {
				// Example: with damageDone 150, the original target receives TakeDamage(150).
				targetUnit.TakeDamage(damageDone, skillOwner, damageType);
			}
			if(skillOwner.teamType == ETeamType.TT_TEAM1) {
				skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID,  SkillID.ZeroHour, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
			}
			else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
				skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.ZeroHour, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
			}
		}
		return 0f;
	}
}
