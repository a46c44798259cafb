/// <summary>
/// Paladin subtype that only changes unitID to C_Rebel_PALADIN; its behaviour is inherited.
/// </summary>
public class Paladin_Reb : Paladin
{
	public Paladin_Reb()
	{
		unitID = EUnitID.C_Rebel_PALADIN;
	}
}
