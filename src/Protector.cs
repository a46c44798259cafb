/// <summary>
/// Defender subtype whose constructor only sets unitID to C_PROTECTOR.
/// </summary>
public class Protector : Defender
{
	public Protector()
	{
		unitID = EUnitID.C_PROTECTOR;
	}
}
