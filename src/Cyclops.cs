/// <summary>
/// Goliath subtype with unitID C_CYCLOPS that sets bCanBlockFlying to true.
/// </summary>
public class Cyclops : Goliath
{
	public Cyclops()
	{
		unitID = EUnitID.C_CYCLOPS;
		bCanBlockFlying = true;
	}
}
