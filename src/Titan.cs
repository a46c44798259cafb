/// <summary>
/// Goliath subtype whose constructor only sets unitID to C_TITIAN.
/// </summary>
public class Titan : Goliath
{
	public Titan()
	{
		unitID = EUnitID.C_TITIAN;
	}
}
