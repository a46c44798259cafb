/// <summary>
/// Guardian subtype that only changes unitID to C_Rebel_GUARDIAN; its behaviour is inherited.
/// </summary>
public class Guardian_Reb : Guardian
{
	public Guardian_Reb()
	{
		unitID = EUnitID.C_Rebel_GUARDIAN;
	}
}
