/// <summary>
/// Stomper subtype that only changes unitID to C_Rebel_STOMPER; its behaviour is inherited.
/// </summary>
public class Stomper_Reb : Stomper
{
	public Stomper_Reb()
	{
		unitID = EUnitID.C_Rebel_STOMPER;
	}
}
