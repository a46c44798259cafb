/// <summary>
/// DivineHealer subtype that only changes unitID to C_Rebel_WINDELEMENTALIST.
/// </summary>
public class DivineHealer_Reb : DivineHealer
{
	public DivineHealer_Reb()
	{
		unitID = EUnitID.C_Rebel_WINDELEMENTALIST;
	}
}
