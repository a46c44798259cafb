/// <summary>
/// WhiteWizard subtype that only changes unitID to C_Rebel_GUARDIANELEMENTALIST.
/// </summary>
public class WhiteWizard_Reb : WhiteWizard
{
	public WhiteWizard_Reb()
	{
		unitID = EUnitID.C_Rebel_GUARDIANELEMENTALIST;
	}
}
