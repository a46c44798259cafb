using UnityEngine;

/// <summary>
/// Aura that gives each friendly unit in range, and the owner itself, a ForestProtection_Buff whose
/// mitigation scales with the owner's damage.
/// </summary>
public class ForestProtection_Skill : AuraBase
{
	public float damageMitigationPer;
	public GameObject Effect_Obj;

	public ForestProtection_Skill()
	{
		skillID = ESkillID.SI_FORESTPROTECTION;
	}

	/// <summary>
	/// Sets up attack range collider
	/// </summary>
	public override void Awake()
	{
		base.Awake();

		// The trigger sphere is the aura area, so its radius must match auraRadius before any
		// enter or exit event fires.
		sphereCollider.radius = auraRadius;
		sphereCollider.isTrigger = true;
	}

	/// <summary>
	/// apply buff on itself
	/// </summary>
	public override void AssignEvents()
	{
		ForestProtection_Buff newBuff = (Instantiate(Resources.Load("Prefabs/Buffs/ForestProtection_Buff")) as GameObject).GetComponent<ForestProtection_Buff>();
		//for multiplayer so that each player can see the anim
		if(Effect_Obj != null)
		{
			newBuff.Effect_Obj = Effect_Obj;
		}
		newBuff.skillOwner = skillOwner;
		// Mitigation is taken from the owner's damage at cast time, e.g. 0.2 per and 50 damage
		// gives 10; later damage changes do not update it.
		newBuff.damageMitigation = damageMitigationPer * skillOwner.GetDamage();
		newBuff.SetBuffOwner(skillOwner);
		newBuff.Activate();

		//Show skill portrait on HUD
		if(skillOwner.teamType == ETeamType.TT_TEAM1)
		{
			skillOwner.battleMain.CreateInGameSkill_Left(skillOwner.unitID, SkillID.ForestProtection, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team1PortraitHPMan.ShowEffect(skillOwner);
		}
		else if(skillOwner.teamType == ETeamType.TT_TEAM2)
		{
			skillOwner.battleMain.CreateInGameSkill_Right(skillOwner.unitID, SkillID.ForestProtection, SkillTag.offensive);
			skillOwner.battleMain.battleUI.team2PortraitHPMan.ShowEffect(skillOwner);
		}
	}

	/// <summary>
	/// apply buffs on other friendly units
	/// </summary>
	/// <param name="other"></param>
	private void OnTriggerEnter(Collider other)
	{
		BaseUnit GO = other.GetComponent<BaseUnit>();

		if(GO == null ||skillOwner == null)
		{
			return;
		}

		if(GO.teamType == skillOwner.teamType)
		{
			// A new buff is made on every enter, so a unit that leaves and comes back gets a fresh
			// one.
			ForestProtection_Buff newBuff = (Instantiate(Resources.Load("Prefabs/Buffs/ForestProtection_Buff")) as GameObject).GetComponent<ForestProtection_Buff>();
			//for multiplayer so that each player can see the anim
			if(Effect_Obj != null)
			{
				newBuff.Effect_Obj = Effect_Obj;
			}
			newBuff.skillOwner = skillOwner;
			newBuff.damageMitigation = damageMitigationPer * skillOwner.GetDamage();
			newBuff.SetBuffOwner(GO);
			newBuff.Activate();
		}
	}

	/// <summary>
	/// remove buffs on other units
	/// </summary>
	/// <param name="other"></param>
	void OnTriggerExit(Collider other)
	{
		if(other == null)
		{
			return;
		}

		BaseUnit GO = other.GetComponent<BaseUnit>();

		if(GO == null)
		{
			return;
		}

		if(GO.teamType == skillOwner.teamType)
		{
			// Only the first ForestProtection_Buff under the unit given by this aura's owner is removed on exit.
			ForestProtection_Buff Buff = FindOwnersBuff<ForestProtection_Buff>(GO);

			if(Buff == null)
			{
				return;
			}

			Buff.Destroy();
		}
	}
}
