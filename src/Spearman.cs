/*
 * Mobile unit with the spearman ID, spearman unit and spawn class, and an attack clip that plays
 * once.
 */
using UnityEngine;

public class Spearman : MobileUnit
{
	public Spearman() : base()
	{
		unitID = EUnitID.C_SPEARMAN;
		unitClass = EUnitClass.UC_SPEARMAN;
		spawnClass = unitClass;
	}
	
	public override void Awake()
	{
		 base.Awake();	
		animation["attack"].wrapMode = WrapMode.Once;
	}
}
