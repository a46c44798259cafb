/// <summary>
/// Elementalist subtype whose constructor only sets unitID to C_COMBATELEMENTALIST.
/// </summary>
public class CombatElementalist : Elementalist
{
	public CombatElementalist()
	{
		unitID = EUnitID.C_COMBATELEMENTALIST;
	}
}
