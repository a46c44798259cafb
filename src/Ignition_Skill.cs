/*
 * Sets every living enemy of the owner on fire when the owner's base attack fires, placing an
 * effect and an Ignition_Debuff on each. SetSkillOwner must come first: it scales the cooldown,
 * sets the timer and subscribes SkillUpdate.
 */
using UnityEngine;

public class Ignition_Skill : SkillBase
{
	[System.NonSerialized]
	public EDamageType damageType = EDamageType.DT_MAGIC;
	public EEffectID ignitionHitEffectID;
	public float ignitionDmgModifier = 0.1f;
	
	public Ignition_Skill()
	{
		skillID = ESkillID.SI_IGNITION;
		skillType = ESkillType.ST_SECONDARY;
	}

	public override void AssignEvents()
	{
		// Assigning makes the skill usable at once, regardless of the timer set in SetSkillOwner.
		bSkillReady = true;
		skillOwner.BaseAttack_Delegate += Ignition;
	}

	/// <summary>
	/// Remove ourselves from the attack event
	/// </summary>
	public override void UnAssignEvents()
	{
		bSkillReady = false;
		skillOwner.BaseAttack_Delegate -= Ignition;
	}

	/// <summary>
	/// First AssignEvents is called before timers, adding the time after they are assigned
	/// </summary>
	/// <param name="unit"></param>
	public override void SetSkillOwner(BaseUnit unit)
	{
		skillOwner = unit;
		// The modifier is applied on each call, so a cooldown of 10 with modifier 0.8 becomes 8; a
		// second call would give 6.4 and add a second subscription.
		cooldown *= skillOwner.cooldownModifier;
		timer = cooldown;
		skillOwner.SkillUpdate_Delegate += SkillUpdate;
	}
	
	public float Ignition(BaseUnit targetUnit)
	{
		bSkillReady = false;
		timer = cooldown;
		
		// Without an effect ID nothing is ignited; the call only restarts the cooldown.
		if(ignitionHitEffectID != EEffectID.EID_NOTESET)
		{
			foreach(BaseUnit units in skillOwner.enemies)
			{
				if(units.unitState == EUnitState.US_DEAD)
				{
					continue;
				}
				else
				{
					ParticleHelper.StartParticleEffect(units.transform,ignitionHitEffectID,new Vector3(0,0,0));
					
					Ignition_Debuff newDebuff = (Instantiate(Resources.Load("Prefabs/Debuffs/Ignition_Debuff")) as GameObject).GetComponent<Ignition_Debuff>();
					newDebuff.SetDebuffOwner(units);
					newDebuff.SetDebuffCaster(skillOwner);
					// Tick damage uses the unmodified baseAttackDamage, e.g. 60 * 0.1 = 6.
					newDebuff.DAMAGEAMOUNT = skillOwner.baseAttackDamage * ignitionDmgModifier;
					newDebuff.Activate();
				}
			}
			
			//Show skill portrait on HUD
			if(skillOwner.teamType == ETeamType.TT_TEAM1)
			{
				skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.Ignition, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
			}
			else if(skillOwner.teamType == ETeamType.TT_TEAM2)
			{
				skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.Ignition, SkillTag.offensive);
				skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
			}
		}
		return 0;
	}

	public override void DoSkill()
	{
		bPlayingAnimation = true;
		skillOwner.CrossFadeAttackAnim(skillAnimString);
	}
}
