/*
 * Defines a straight-shot ranged base attack whose Fire resets the cooldown timer, marks the skill
 * not ready, and shows a Penetration buff banner and portrait effect on the firing unit's side
 * before the ranged base class fires.
 */
using UnityEngine;

public class PenetrationArrow_Skill : RangedAttackSkillBase
{
	public PenetrationArrow_Skill()
	{
		//instance data
		skillID = ESkillID.SI_PENETRATIONARROW;
		skillType = ESkillType.ST_BASEATTACK;
		damageType = EDamageType.DT_RANGE;
		shotType = EShotType.ST_STRAIGHT;
	}
	
	//non-instance data
	public override void AssignEvents()
	{
		 // Fire then runs on each base attack of the owner; UnAssignEvents removes the same
		 // handler.
		 skillOwner.BaseAttack_Delegate += Fire;
	}
	
	public override void UnAssignEvents()
	{
		skillOwner.BaseAttack_Delegate -= Fire;
	}
	
	public override float Fire(BaseUnit targetUnit)
	{
		timer = cooldown;
		bSkillReady = false;

        if (skillOwner.teamType == ETeamType.TT_TEAM1)
        {
            skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Penetration, SkillTag.buff);
            skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
        }
        else if (skillOwner.teamType == ETeamType.TT_TEAM2)
        {
            skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Penetration, SkillTag.buff);
            skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
        }
		// Team types other than TT_TEAM1 and TT_TEAM2 skip the banner but still fire.
		return base.Fire(targetUnit);
	}
	
	
	public override float GiveDamage(BaseUnit targetUnit)
    {
		return base.GiveDamage(targetUnit);
	}
}
