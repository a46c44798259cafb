/// <summary>
/// Gigantes subtype that only changes unitID to C_Rebel_GIGANTES; its behaviour is inherited.
/// </summary>
public class Gigantes_Reb : Gigantes
{
	public Gigantes_Reb()
	{
		unitID = EUnitID.C_Rebel_GIGANTES;
	}
}
