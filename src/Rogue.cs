/*
 * Mobile unit of class UC_ROGUE, with a matching spawn class and an attack clip that plays once.
 */
using UnityEngine;

public class Rogue : MobileUnit
{
	public Rogue() : base()
	{
		unitID = EUnitID.C_ROGUE;
		unitClass = EUnitClass.UC_ROGUE;
		spawnClass = unitClass;
	}
	
	public override void Awake()
	{
		 base.Awake();	
		animation["attack"].wrapMode = WrapMode.Once;
	}
}
