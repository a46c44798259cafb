/// <summary>
/// MiracleHealer subtype that only changes unitID to C_Rebel_FIREELEMENTALIST.
/// </summary>
public class MiracleHealer_Reb : MiracleHealer
{
	public MiracleHealer_Reb()
	{
		unitID = EUnitID.C_Rebel_FIREELEMENTALIST;
	}
}
