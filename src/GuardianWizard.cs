/// <summary>
/// WhiteWizard subtype whose constructor only sets unitID to C_EARTHELEMENTALIST.
/// </summary>
public class GuardianWizard : WhiteWizard
{
	public GuardianWizard()
	{
		unitID = EUnitID.C_EARTHELEMENTALIST;
	}
}
