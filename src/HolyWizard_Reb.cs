/// <summary>
/// HolyWizard subtype that only changes unitID to C_Rebel_WATERELEMENTALIST.
/// </summary>
public class HolyWizard_Reb : HolyWizard
{
	public HolyWizard_Reb()
	{
		unitID = EUnitID.C_Rebel_WATERELEMENTALIST;
	}
}
