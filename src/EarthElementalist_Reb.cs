/// <summary>
/// EarthElementalist subtype that only changes unitID to C_Rebel_EARTHELEMENTALIST.
/// </summary>
public class EarthElementalist_Reb : EarthElementalist
{
	public EarthElementalist_Reb()
	{
		unitID = EUnitID.C_Rebel_EARTHELEMENTALIST;
	}
}
