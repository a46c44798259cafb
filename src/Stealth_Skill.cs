/// <summary>
/// A secondary skill that, when the owner's secondary delegate fires, puts a Stealth_Buff from a
/// prefab on the owner and shows the skill banner. SkillUpdate runs the base cooldown countdown
/// only while the owner can be seen. The cooldown is therefore paused for as long as the owner
/// stays hidden.
/// </summary>
public class Stealth_Skill : SkillBase
{
	public Stealth_Skill() 
	{
	    skillID = ESkillID.SI_STEALTH;
	    skillType = ESkillType.ST_SECONDARY;
	}

	public override void AssignEvents() 
	{
		skillOwner.Secondary_Delegate += Stealth;
	}
	
	public override void UnAssignEvents()
	{
		skillOwner.Secondary_Delegate -= Stealth;
	}
	
	public override void SkillUpdate(float dTime)
	{
		if (skillOwner.bCanBeSeen) {
			if (skillOwner.unitID == ClGlobal.debugType) {
				UnityEngine.Debug.Log ("[Stealth_Skill] - SkillUpdate");
			}
			
			base.SkillUpdate(dTime);
		}
	}
	
	public override void DoSkill() 
	{
		skillOwner.CrossFadeAttackAnim(skillAnimString);
	}
	
	public void Stealth(float dTime)
	{
		// A silenced owner returns before the cooldown reset, so the skill stays ready.
		if (bCanBeSilence && skillOwner.bSilenced) {
			return;
		}

		bSkillReady = false;
		timer = cooldown;
		
		// The prefab at this Resources path must carry a Stealth_Buff component; the buff gets its
		// owner and is activated only after the banner is shown.
		Stealth_Buff newBuff = ( UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Buffs/Stealth_Buff")) as UnityEngine.GameObject).GetComponent<Stealth_Buff>();
		
		// In-game effect
		if (skillOwner.teamType == ETeamType.TT_TEAM1) 
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.stealth, SkillTag.defensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if (skillOwner.teamType == ETeamType.TT_TEAM2) 
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.stealth, SkillTag.defensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
		
		newBuff.SetBuffOwner( skillOwner );
		newBuff.Activate();
	}
	
	public override void SkillAnimEnded() 
	{
		bPlayingAnimation = false;
	}
}
