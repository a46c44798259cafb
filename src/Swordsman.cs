/*
 * Mobile unit with the swordsman ID, swordsman unit and spawn class, and an attack clip that plays
 * once.
 */
using UnityEngine;

public class Swordsman : MobileUnit
{
	public Swordsman() : base()
	{
		unitID = EUnitID.C_SWORDSMAN;
		unitClass = EUnitClass.UC_SWORDSMAN;
		spawnClass = unitClass;
	}
	
	public override void Awake()
	{
		 base.Awake();	
		animation["attack"].wrapMode = WrapMode.Once;
	}
}
