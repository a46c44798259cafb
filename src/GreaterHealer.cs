/// <summary>
/// Healer subtype whose constructor only sets unitID to C_COMBATELEMENTALIST.
/// </summary>
public class GreaterHealer : Healer
{
	public GreaterHealer()
	{
		unitID = EUnitID.C_COMBATELEMENTALIST;
	}
}
