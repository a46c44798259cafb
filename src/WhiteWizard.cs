/*
 * Healer that alternates between greater heal and a secondary cure skill, and gives each skill its
 * own choice of target. OnUpdate runs the base update first. Then, once the current skill is no
 * longer ready, it swaps to the other skill if that one is ready. CheckSight looks for a healable
 * ally under greater heal and for a debuffed ally under cure, and it sends nothing while any other
 * skill is current.
 */
using UnityEngine;

public class WhiteWizard : Healer
{
	private SkillBase cureSkill;

	public WhiteWizard()
	{
		unitID = EUnitID.C_GUARDIANELEMENTALIST;
	}

	public override void InitSkills()
	{
		base.InitSkills();
		// The heal clip is set to play once, so each cast runs it a single time.
		base.animation["heal"].wrapMode = WrapMode.Once;
		foreach (SkillBase skill in Skills)
		{
			// If several secondary skills exist, the last one in Skills is the one kept.
			if (skill.SKILLTYPE == ESkillType.ST_SECONDARY)
			{
				cureSkill = skill;
			}
		}
	}

	public override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		if (!currentSkill.bSkillReady)
		{
			if (currentSkill.SKILLID == ESkillID.SI_GREATERHEAL)
			{
				if (cureSkill.bSkillReady)
				{
					SwitchCurrentSkill(cureSkill);
				}
			}
			else if (currentSkill.SKILLID == ESkillID.SI_CURE && primarySkill.bSkillReady)
			{
				SwitchCurrentSkill(primarySkill);
			}
		}
	}

	protected override void CheckSight()
	{
		BaseUnit baseUnit = null;
		if (currentSkill.SKILLID == ESkillID.SI_GREATERHEAL)
		{
			baseUnit = FindHealableAlly();
		}
		else if (currentSkill.SKILLID == ESkillID.SI_CURE)
		{
			baseUnit = FindDebuffedAlly();
		}
		// Readiness is checked on the current skill for both heal and cure targets.
		if ((bool)baseUnit && currentSkill.bSkillReady)
		{
			controller.SendEvent(EEventType.EVT_SEE_TARGET, new AttackEventArgs(baseUnit));
		}
	}
}
