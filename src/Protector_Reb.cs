/// <summary>
/// Protector subtype that only changes unitID to C_Rebel_PROTECTOR; its behaviour is inherited.
/// </summary>
public class Protector_Reb : Protector
{
	public Protector_Reb()
	{
		unitID = EUnitID.C_Rebel_PROTECTOR;
	}
}
