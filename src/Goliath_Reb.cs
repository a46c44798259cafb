/// <summary>
/// Goliath subtype that only changes unitID to C_Rebel_GOLIATH; its behaviour is inherited.
/// </summary>
public class Goliath_Reb : Goliath
{
	public Goliath_Reb()
	{
		unitID = EUnitID.C_Rebel_GOLIATH;
	}
}
