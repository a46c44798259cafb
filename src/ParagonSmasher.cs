/// <summary>
/// Smasher subtype that only sets unitID to P_SMASHER; its behaviour is inherited.
/// </summary>
public class ParagonSmasher : Smasher
{
	public ParagonSmasher()
	{
		unitID = EUnitID.P_SMASHER;
	}
}
