/// <summary>
/// Elementalist subtype whose constructor only sets unitID to C_GUARDIANELEMENTALIST.
/// </summary>
public class GuardianElementalist : Elementalist
{
	public GuardianElementalist()
	{
		unitID = EUnitID.C_GUARDIANELEMENTALIST;
	}
}
