/// <summary>
/// GuardianElementalist subtype whose constructor only sets unitID to C_EARTHELEMENTALIST.
/// </summary>
public class EarthElementalist : GuardianElementalist
{
	public EarthElementalist()
	{
		unitID = EUnitID.C_EARTHELEMENTALIST;
	}
}
