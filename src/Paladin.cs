/// <summary>
/// Defender subtype whose constructor only sets unitID to C_PALADIN.
/// </summary>
public class Paladin : Defender
{
	public Paladin()
	{
		unitID = EUnitID.C_PALADIN;
	}
}
