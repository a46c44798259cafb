/// <summary>
/// Colossus subtype that only changes unitID to C_Rebel_COLOSSUS; its behaviour is inherited.
/// </summary>
public class Colossus_Reb : Colossus
{
	public Colossus_Reb()
	{
		unitID = EUnitID.C_Rebel_COLOSSUS;
	}
}
