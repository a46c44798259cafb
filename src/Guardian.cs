/// <summary>
/// Protector subtype whose constructor only sets unitID to C_GUARDIAN.
/// </summary>
public class Guardian : Protector
{
	public Guardian()
	{
		unitID = EUnitID.C_GUARDIAN;
	}
}
