/// <summary>
/// WhiteWizard subtype whose constructor only sets unitID to C_WATERELEMENTALIST.
/// </summary>
public class HolyWizard : WhiteWizard
{
	public HolyWizard()
	{
		unitID = EUnitID.C_WATERELEMENTALIST;
	}
}
