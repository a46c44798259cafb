/// <summary>
/// Defender subtype that only changes unitID to C_Rebel_DEFENDER; its behaviour is inherited.
/// </summary>
public class Defender_Reb : Defender
{
	public Defender_Reb()
	{
		unitID = EUnitID.C_Rebel_DEFENDER;
	}
}
