/*
 * Ranged boss that alternates its primary attack with a blizzard skill and ignores knockback.
 * InitSkills caches SI_BLIZZARD, and OnUpdate switches to it from primary when it is ready and
 * back when it is not.
 */
using UnityEngine;

public class SnowQueen_Boss : RangedBaseUnit
{

	public SnowQueen_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_6;
		unitClass			= EUnitClass.UC_MAGE;
		// Unlike the other bosses, spawnClass differs from unitClass here: UC_GOLIATH versus
		// UC_MAGE.
		spawnClass			= EUnitClass.UC_GOLIATH;
		unitTag 			= UnitTag.Boss;
	}	

	public override void Awake()
	{
		base.Awake ();
		animation["attack"].wrapMode = WrapMode.Once;

	}
	
	private SkillBase blizzard_Skill;
	
	public override void InitSkills()
	{
		base.InitSkills();
		foreach(SkillBase skill in Skills) {
			// The last match wins; if there is no match the field stays null and OnUpdate throws.
			if(skill.SKILLID == ESkillID.SI_BLIZZARD) {
				blizzard_Skill = skill;
			}
		}
	}
	
	public override void OnUpdate (float deltaTime)
	{
		// Blizzard replaces only the primary skill, and only when no animation is playing.
		if(blizzard_Skill.bSkillReady && !currentSkill.bPlayingAnimation) {
			if(currentSkill.SKILLID == primarySkill.SKILLID) {
				SwitchCurrentSkill(blizzard_Skill);
			}
		}
		else if(!blizzard_Skill.bSkillReady && currentSkill.SKILLID != primarySkill.SKILLID && !currentSkill.bPlayingAnimation) {
			SwitchCurrentSkill(primarySkill);
		}
		base.OnUpdate (deltaTime);
	}

	/// <summary>
	/// Does not call the base Knockback; distance is ignored and only IMMUNE text appears.
	/// </summary>
	public override void Knockback(float distance)
	{
		battleMain.CreateInGameText(gameObject, UITEXTTYPE.IMMUNE);
	}

}
