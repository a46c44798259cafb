/// <summary>
/// Cyclops subtype with unitID C_GIGANTES that keeps bCanBlockFlying set to true.
/// </summary>
public class Gigantes : Cyclops
{
	public Gigantes()
	{
		unitID = EUnitID.C_GIGANTES;
		bCanBlockFlying = true;
	}
}
