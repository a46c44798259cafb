/// <summary>
/// GuardianElementalist subtype that only changes unitID to C_Rebel_GUARDIANELEMENTALIST.
/// </summary>
public class GuardianElementalist_Reb : GuardianElementalist
{
	public GuardianElementalist_Reb()
	{
		unitID = EUnitID.C_Rebel_GUARDIANELEMENTALIST;
	}
}
