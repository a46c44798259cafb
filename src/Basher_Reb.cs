/// <summary>
/// Basher subtype that only changes unitID to C_Rebel_BASHER; its behaviour is inherited.
/// </summary>
public class Basher_Reb : Basher
{
	public Basher_Reb()
	{
		unitID = EUnitID.C_Rebel_BASHER;
	}
}
