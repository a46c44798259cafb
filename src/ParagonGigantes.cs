/// <summary>
/// Gigantes subtype with unitID P_GIGANTES that keeps bCanBlockFlying set to true.
/// </summary>
public class ParagonGigantes : Gigantes
{
	public ParagonGigantes()
	{
		unitID = EUnitID.P_GIGANTES;
		bCanBlockFlying = true;
	}
}
