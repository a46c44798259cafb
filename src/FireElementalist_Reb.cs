/// <summary>
/// FireElementalist subtype that only changes unitID to C_Rebel_FIREELEMENTALIST.
/// </summary>
public class FireElementalist_Reb : FireElementalist
{
	public FireElementalist_Reb()
	{
		unitID = EUnitID.C_Rebel_FIREELEMENTALIST;
	}
}
