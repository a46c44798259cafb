/// <summary>
/// Dreadnought subtype that only sets unitID to P_DREADNAUGHT; its behaviour is inherited.
/// </summary>
public class ParagonDreadnought : Dreadnought
{
	public ParagonDreadnought()
	{
		unitID = EUnitID.P_DREADNAUGHT;
	}
}
