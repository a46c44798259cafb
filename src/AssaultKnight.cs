/// <summary>
/// Knight subtype whose constructor only sets unitID to C_ASSAULTKNIGHT.
/// </summary>
public class AssaultKnight : Knight
{
	public AssaultKnight()
	{
		unitID = EUnitID.C_ASSAULTKNIGHT;
	}
}
