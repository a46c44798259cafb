/// <summary>
/// GuardianWizard subtype that only changes unitID to C_Rebel_EARTHELEMENTALIST.
/// </summary>
public class GuardianWizard_Reb : GuardianWizard
{
	public GuardianWizard_Reb()
	{
		unitID = EUnitID.C_Rebel_EARTHELEMENTALIST;
	}
}
