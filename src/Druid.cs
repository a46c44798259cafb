/// <summary>
/// Mobile unit with unitID C_DRUID whose unit class is left as UC_NOTSET.
/// </summary>
public class Druid : MobileUnit
{
	public Druid()
	{
		unitID = EUnitID.C_DRUID;
		unitClass = EUnitClass.UC_NOTSET;
		spawnClass = unitClass;
	}
}
