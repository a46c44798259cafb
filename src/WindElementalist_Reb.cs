/// <summary>
/// WindElementalist subtype that only changes unitID to C_Rebel_WINDELEMENTALIST.
/// </summary>
public class WindElementalist_Reb : WindElementalist
{
	public WindElementalist_Reb()
	{
		unitID = EUnitID.C_Rebel_WINDELEMENTALIST;
	}
}
