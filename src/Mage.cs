/*
 * Base ranged mage of class UC_MAGE. Silence sets bSilenced and drops the unit to AIBehaviorNone.
 * UnSilence clears the flag and resumes an attack-move toward finalDestLocation.
 */
using UnityEngine;

public class Mage : RangedBaseUnit
{
	
	public Mage()
	{
		unitID = EUnitID.C_MAGE;
		unitClass = EUnitClass.UC_MAGE;
		spawnClass = unitClass;
	}
	
	public override void Awake()
	{
		base.Awake();
		
		// setup skill animations
	    animation["attack"].wrapMode = WrapMode.Once;
	}
	
	public override void Silence()
	{
		bSilenced = true;
		controller.currentBehavior.DoTransition(new AIBehaviorNone(this, true));
	}
	
	public override void UnSilence()
	{
		bSilenced = false;
		controller.currentBehavior.DoTransition(new AIBehaviorAttackMove(this, finalDestLocation));
	}
	
	
}
