/// <summary>
/// Suppressor subtype that only changes unitID to C_Rebel_SUPPRESSOR; its behaviour is inherited.
/// </summary>
public class Suppressor_Reb : Suppressor
{
	public Suppressor_Reb()
	{
		unitID = EUnitID.C_Rebel_SUPPRESSOR;
	}
}
