/// <summary>
/// Dreadnought subtype that only changes unitID to C_Rebel_DREADNOUGHT.
/// </summary>
public class Dreadnought_Reb : Dreadnought
{
	public Dreadnought_Reb()
	{
		unitID = EUnitID.C_Rebel_DREADNOUGHT;
	}
}
