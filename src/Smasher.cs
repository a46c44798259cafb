/// <summary>
/// Paladin subtype whose constructor only sets unitID to C_SMASHER.
/// </summary>
public class Smasher : Paladin
{
	public Smasher()
	{
		unitID = EUnitID.C_SMASHER;
	}
}
