/*
 * Stomper boss that is immune to knockback: its Knockback override ignores distance, does not call
 * the base version, and only shows IMMUNE text on the unit.
 */
using UnityEngine;

public class Athos_Boss : Stomper
{
	public Athos_Boss()
	{
		unitID 				= EUnitID.C_Dungeon_Boss_3;
		unitClass			= EUnitClass.UC_GOLIATH;
		spawnClass			= unitClass;
		unitTag 			= UnitTag.Boss;
	}

	public override void Knockback(float distance)
	{
		battleMain.CreateInGameText(gameObject, UITEXTTYPE.IMMUNE);
	}
}
