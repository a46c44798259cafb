/// <summary>
/// EarthElementalist subtype that only sets unitID to P_EARTHELEMENTALIST.
/// </summary>
public class ParagonEarthElementalist : EarthElementalist
{
	public ParagonEarthElementalist()
	{
		unitID = EUnitID.P_EARTHELEMENTALIST;
	}
}
