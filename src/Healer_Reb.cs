/// <summary>
/// Healer subtype that only changes unitID to C_Rebel_HEALER; its behaviour is inherited.
/// </summary>
public class Healer_Reb : Healer
{
	public Healer_Reb()
	{
		unitID = EUnitID.C_Rebel_HEALER;
	}
}
