/// <summary>
/// GreaterHealer subtype whose constructor only sets unitID to C_WINDELEMENTALIST.
/// </summary>
public class DivineHealer : GreaterHealer
{
	public DivineHealer()
	{
		unitID = EUnitID.C_WINDELEMENTALIST;
	}
}
