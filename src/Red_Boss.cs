/*
 * FireMage subtype that only sets its boss ID, class, spawn class and tag.
 */
using UnityEngine;

public class Red_Boss : FireMage
{

	public Red_Boss()
	{
		unitID 				= EUnitID.C_Act_Boss_1;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}
}
