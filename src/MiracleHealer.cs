/// <summary>
/// GreaterHealer subtype whose constructor only sets unitID to C_FIREELEMENTALIST.
/// </summary>
public class MiracleHealer : GreaterHealer
{
	public MiracleHealer()
	{
		unitID = EUnitID.C_FIREELEMENTALIST;
	}
}
