/// <summary>
/// GreaterHealer subtype that only changes unitID to C_Rebel_COMBATELEMENTALIST.
/// </summary>
public class GreaterHealer_Reb : GreaterHealer
{
	public GreaterHealer_Reb()
	{
		unitID = EUnitID.C_Rebel_COMBATELEMENTALIST;
	}
}
