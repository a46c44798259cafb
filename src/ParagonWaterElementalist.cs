/// <summary>
/// WaterElementalist subtype that only sets unitID to P_WATERELEMENTALIST.
/// </summary>
public class ParagonWaterElementalist : WaterElementalist
{
	public ParagonWaterElementalist()
	{
		unitID = EUnitID.P_WATERELEMENTALIST;
	}
}
