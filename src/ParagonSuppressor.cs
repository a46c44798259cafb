/// <summary>
/// Suppressor subtype that only sets unitID to P_SUPPRESSOR; it keeps the shield dash switching.
/// </summary>
public class ParagonSuppressor : Suppressor
{
	public ParagonSuppressor()
	{
		unitID = EUnitID.P_SUPPRESSOR;
	}
}
