/// <summary>
/// Defender-class boss that ignores knockback and shows IMMUNE as in-game text instead of moving.
/// </summary>
public class Vulcan_Boss : MobileUnit
{
	public Vulcan_Boss()
	{
		unitID = EUnitID.C_Dungeon_Boss_5;
		unitClass = EUnitClass.UC_DEFENDER;
		spawnClass = unitClass;
		unitTag = UnitTag.Boss;
	}

	public override void Knockback(float distance)
	{
		battleMain.CreateInGameText(base.gameObject, UITEXTTYPE.IMMUNE);
	}
}
