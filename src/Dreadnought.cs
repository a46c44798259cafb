/// <summary>
/// Protector subtype whose constructor only sets unitID to C_DREADNAUGHT.
/// </summary>
public class Dreadnought : Protector
{
	public Dreadnought()
	{
		unitID = EUnitID.C_DREADNAUGHT;
	}
}
