/*
 * ArcShooter subtype that sets its boss ID and tag and changes its class to UC_MAGE.
 */
using UnityEngine;

public class Robin_Boss : ArcShooter
{

	public Robin_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_1;
		unitClass			= EUnitClass.UC_MAGE;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}
}
