/*
 * Secondary skill that, when the owner's base attack fires, gives every living ally a water-shield
 * buff worth baseAttackDamage and then starts its cooldown. An ally that already has the buff has
 * its shieldHP reset rather than receiving a second buff, and the cast is shown in the owning
 * team's UI.
 */
using UnityEngine;

public class WaterShield_Skill : RangedAttackSkillBase {

	public WaterShield_Skill()
	{
		skillID 		= ESkillID.SI_WATERSHIELD;
		skillType 		= ESkillType.ST_SECONDARY;
		// Copies whatever value cooldown holds at construction time into timer.
		timer 			= cooldown;
	}
	
	public override void AssignEvents()
	{
		Debug.Log ("[WaterShield_Skill] - AssignEvents");
		skillOwner.BaseAttack_Delegate += WaterShield;
	}
	
	public override void UnAssignEvents()
	{
		Debug.Log ("[WaterShield_Skill] - UnAssignEvents");
		skillOwner.BaseAttack_Delegate -= WaterShield;
	}
	
	public float WaterShield(BaseUnit targetUnit)
	{
		// Dead allies are skipped; a living ally ends up with exactly one shield buff.
		foreach(BaseUnit a in skillOwner.allies){
			if(a.unitState == EUnitState.US_DEAD) {
				continue;
			}

			bool bDuplicate = false;
			WaterShield_Buff waterShieldBuff = null;
			// Stops at the first BI_WATERSHIELD buff found on the ally.
			foreach(BuffBase buff in a.buffsApplied) {
				if(buff.BUFFID == EBuffID.BI_WATERSHIELD) {
					bDuplicate = true;
					waterShieldBuff = buff as WaterShield_Buff;
					break;
				}
			}
			// An existing shield is overwritten, not added to: with baseAttackDamage 120, a shield
			// at 30 becomes 120.
			if(bDuplicate) {
				waterShieldBuff.shieldHP = skillOwner.baseAttackDamage;
			}
			else {
				// Loads and instantiates the buff prefab from Resources, then sets its owner and
				// shieldHP before calling Activate.
				waterShieldBuff = (Object.Instantiate(Resources.Load("Prefabs/Buffs/WaterShield_Buff")) as GameObject).GetComponent<WaterShield_Buff>();
				waterShieldBuff.SetBuffOwner(a);
				waterShieldBuff.shieldHP = skillOwner.baseAttackDamage;
				waterShieldBuff.Activate();
			}

		}
		// TEAM1 shows on the left and TEAM2 on the right; other team types get no UI notice.
		if(skillOwner.teamType == ETeamType.TT_TEAM1) {
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID,  SkillID.WaterShield, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if(skillOwner.teamType == ETeamType.TT_TEAM2) {
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.WaterShield, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
		// The cooldown starts after the buffs are applied, even when every ally is dead.
		bSkillReady = false;
		timer = cooldown;

		return 0f;
	}
}
