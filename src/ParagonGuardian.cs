/// <summary>
/// Guardian subtype that only sets unitID to P_GUARDIAN; its behaviour is inherited.
/// </summary>
public class ParagonGuardian : Guardian
{
	public ParagonGuardian()
	{
		unitID = EUnitID.P_GUARDIAN;
	}
}
