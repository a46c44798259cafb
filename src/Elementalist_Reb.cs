/// <summary>
/// Elementalist subtype that only changes unitID to C_Rebel_ELEMENTALIST.
/// </summary>
public class Elementalist_Reb : Elementalist
{
	public Elementalist_Reb()
	{
		unitID = EUnitID.C_Rebel_ELEMENTALIST;
	}
}
