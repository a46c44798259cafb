/// <summary>
/// Titan subtype that only changes unitID to C_Rebel_TITIAN; its behaviour is inherited.
/// </summary>
public class Titan_Reb : Titan
{
	public Titan_Reb()
	{
		unitID = EUnitID.C_Rebel_TITIAN;
	}
}
