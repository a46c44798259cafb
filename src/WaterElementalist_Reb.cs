/// <summary>
/// WaterElementalist subtype that only changes unitID to C_Rebel_WATERELEMENTALIST.
/// </summary>
public class WaterElementalist_Reb : WaterElementalist
{
	public WaterElementalist_Reb()
	{
		unitID = EUnitID.C_Rebel_WATERELEMENTALIST;
	}
}
