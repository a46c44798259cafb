/*
 * Ranged boss that alternates its primary attack with a water-pillar skill and ignores knockback.
 * InitSkills caches the SI_WATERPILLAR entry from Skills, and each OnUpdate picks the current
 * skill from it before the base update runs.
 */
using UnityEngine;

public class Baldeon_Boss : RangedBaseUnit
{

	public Baldeon_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_2;
		unitClass			= EUnitClass.UC_GOLIATH;
		spawnClass			= unitClass;	
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;

	}

	/// <summary>
	/// Must be set by InitSkills before the first OnUpdate; if Skills has no SI_WATERPILLAR entry
	/// it stays null and OnUpdate throws.
	/// </summary>
	private SkillBase waterPillar_Skill;

	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			// There is no break, so when several entries match, the last one is kept.
			if(skill.SKILLID == ESkillID.SI_WATERPILLAR) {
				waterPillar_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// Switching happens only when no animation is playing, so an attack already in progress is
		// never cut off, and only from the primary skill.
		if(waterPillar_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			if(currentSkill.SKILLID == primarySkill.SKILLID) {
				SwitchCurrentSkill(waterPillar_Skill);
			}
		}
		else if(!waterPillar_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			// Reverts once the pillar is on cooldown, e.g. right after it fires, so the boss goes
			// back to its primary attack.
			SwitchCurrentSkill(primarySkill);
		}
		// Runs after the skill choice so that this frame already uses the selected skill.
		base.OnUpdate (deltaTime);
	}

	public override void Knockback(float distance)
	{
		battleMain.CreateInGameText(gameObject, UITEXTTYPE.IMMUNE);
	}
}
