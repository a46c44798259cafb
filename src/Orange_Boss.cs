/*
 * Mage boss that sets boss IDs and tags and makes the "thunder" clip play once after the base
 * Awake.
 */
using UnityEngine;

public class Orange_Boss : Mage
{

	public Orange_Boss()
	{
		unitID 				= EUnitID.C_Act_Boss_2;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Awake()
	{
		base.Awake ();
		// WrapMode.Once stops the legacy "thunder" clip after a single play.
		animation["thunder"].wrapMode = WrapMode.Once;
	}
}
