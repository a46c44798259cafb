/// <summary>
/// CombatElementalist subtype that only changes unitID to C_Rebel_COMBATELEMENTALIST.
/// </summary>
public class CombatElementalist_Reb : CombatElementalist
{
	public CombatElementalist_Reb()
	{
		unitID = EUnitID.C_Rebel_COMBATELEMENTALIST;
	}
}
