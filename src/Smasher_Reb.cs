/// <summary>
/// Smasher subtype that only changes unitID to C_Rebel_SMASHER; its behaviour is inherited.
/// </summary>
public class Smasher_Reb : Smasher
{
	public Smasher_Reb()
	{
		unitID = EUnitID.C_Rebel_SMASHER;
	}
}
