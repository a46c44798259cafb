/// <summary>
/// Mage-class ranged unit that heals allies instead of attacking them. OnUpdate turns checkSight on
/// before the base update in every frame and turns it off afterwards once the unit is in victory.
/// CheckSight reports a healable ally through EVT_SEE_TARGET, but only while the primary skill is
/// ready. Entering US_SKILL restarts the heal clip from its start. When that clip ends, the unit
/// goes idle first, and the heal then lands through BaseHeal_Delegate, which does nothing if no
/// delegate is set.
/// </summary>
public class Healer : RangedBaseUnit
{
	public Healer()
	{
		unitID = EUnitID.C_NONE;
		unitClass = EUnitClass.UC_MAGE;
		spawnClass = unitClass;
	}

	public override void InitSkills()
	{
		base.InitSkills();
	}

	public override void OnUpdate(float deltaTime)
	{
		checkSight = true;
		base.OnUpdate(deltaTime);
		if (unitState == EUnitState.US_VICTORY)
		{
			checkSight = false;
		}
	}

	protected override void CheckSight()
	{
		BaseUnit baseUnit = FindHealableAlly();
		if ((bool)baseUnit && primarySkill.bSkillReady)
		{
			controller.SendEvent(EEventType.EVT_SEE_TARGET, new AttackEventArgs(baseUnit));
		}
	}

	public override void ChangeUnitState(EUnitState eState, bool force)
	{
		base.ChangeUnitState(eState, force);
		if (eState == EUnitState.US_SKILL)
		{
			base.animation.Rewind("heal");
			CrossFadeAnim("heal");
		}
	}

	public override void AnimEventAnimEnd(int param)
	{
		if (unitState == EUnitState.US_SKILL)
		{
			ChangeUnitState(EUnitState.US_IDLE, true);
			HealDamage(targetUnit);
		}
	}

	public void HealDamage(BaseUnit target)
	{
		if (BaseHeal_Delegate != null)
		{
			BaseHeal_Delegate(target);
		}
	}
}
