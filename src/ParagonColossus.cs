/// <summary>
/// Colossus subtype with unitID P_COLOSSUS that keeps bCanBlockFlying set to true.
/// </summary>
public class ParagonColossus : Colossus
{
	public ParagonColossus()
	{
		unitID = EUnitID.P_COLOSSUS;
		bCanBlockFlying = true;
	}
}
